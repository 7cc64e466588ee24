// 主角配置表.
public class PlayerConfigStruct : ViSealedData
{
    public int Job;
    public string prefabName;
    public string icon;
    public ViMask32<ActionStateMask> Mask;
    public int Radius;
    public int Speed;
    public int ControlLevel;//角色霸体等级
    public ViValueRange AttackRange;//强打中的判定格数，主要用于播放不同受击动作
    public ViForeignKey32<AutoAttackStructView> AutoAttackSpell;
    /// <summary>
    /// Points back to an OccupationStruct row, whose m_PlayerConfig points to this table, so the
    /// two tables link both ways.
    /// </summary>
    public ViForeignKey32<OccupationStruct> CreateRoleConfig;
    public int Reserve3;
    public int Reserve4;
    public int Reserve5;
    public int Reserve6;
    public int Reserve7;
    /// <summary>
    /// Embedded directly rather than by key; it carries six heavy-hit death effect entries.
    /// </summary>
    public HeavyHitEffectStruct HeavyHitEffect = new HeavyHitEffectStruct();
}
