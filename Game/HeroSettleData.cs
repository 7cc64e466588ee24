using System;

/// <summary>
/// Pooled per-entity battle totals for the level settlement (damage dealt, damage taken, cure
/// dealt); take it with GetInstance and return it with Discard so Reset runs before reuse.
/// </summary>
public class HeroSettleData : iSimpleManagedObjectInterface
{
    public UInt64 HeroID;
    public UInt32 HeroTemplate;
    public float  TotalExportDamaged;
    public float  TotalImportDamaged;
    public float  TotalExportCure;

    public static HeroSettleData GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<HeroSettleData>
        (
            16,
            16,
            0
        );
    }

    public static void Discard(HeroSettleData _data)
    {
        SimpleObjectPoolManager.Instance.Discard<HeroSettleData>(_data);
    }

    public override void Reset()
    {
        base.Reset();
        HeroID = 0;
        HeroTemplate = 0;
        TotalExportDamaged = 0;
        TotalImportDamaged = 0;
        TotalExportCure = 0;
    }
}
