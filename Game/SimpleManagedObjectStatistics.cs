/// <summary>
/// Pool tags of simple managed objects. A caller hands the tag's value to
/// SimpleObjectPoolManager.GetObject as the pool's increase step.
/// </summary>
public static class SimpleManagedObjectStatistics
{
    public enum MoiPoolType
    {
        // Chosen here: 16, the increase step every other simple pool caller uses.
        PT_HeroEntityRelevantDataUnit = 16,
    }
}
