/// <summary>
/// Keeps one static serial counter and a buff sync record. ResetBaseTimeLine sets the counter to 1,
/// and each SerializeNumber read returns the current value and then adds one, so reads after a
/// reset give 1, 2, 3; before any reset the first read gives 0.
/// </summary>
public class DataSerializeNumberHelper
{
    private static uint SecondTickerCount = 0;

    /// <summary>
    /// 重制基准时间线
    /// </summary>
    public static void ResetBaseTimeLine()
    {
        SecondTickerCount = 1;
    }

    /// <summary>
    /// 获取当前的时间数
    /// </summary>
    public static uint SerializeNumber
    {
        get
        {
            return SecondTickerCount++;
        }
    }
}

/// <summary>
/// 完整的一个Buff信息，除了Entity其他都用
/// </summary>
public class LocalRemoteBattleEnityBuffSyncDate : LocalRemoteBattleEntitySyncDataBase
{
    public int BuffUniqueID = int.MinValue;
    public int BuffTemplate = BuffControllerContextManager.ErrorBuffTemplateID;

    /// <summary>
    /// Both InitObject and Reset restore the initializer values before the base step runs.
    /// </summary>
    public override void InitObject()
    {
        BuffTemplate = BuffControllerContextManager.ErrorBuffTemplateID;
        BuffUniqueID = int.MinValue;
        base.InitObject();
    }
    public override void Reset()
    {
        BuffTemplate = BuffControllerContextManager.ErrorBuffTemplateID;
        BuffUniqueID = int.MinValue;
        base.Reset();
    }
}
