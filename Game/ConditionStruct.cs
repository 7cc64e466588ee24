/// <summary>
/// Condition row: space and condition types, two 64-bit data values, reward parameter.
/// </summary>
public class ConditionStruct : ViSealedData
{
    public ViEnum32<SpaceType> SpaceType;
    public ViEnum32<ConditionType> ConditionType;
    public long Data1;
    public long Data2;
    public int RewardParamter;
}
