/// <summary>
/// 以_center为中心的区域
/// </summary>
public abstract class ViArea
{
    /// <summary>
    /// Subclasses own these; this base class never assigns or reads them itself.
    /// </summary>
    protected ViVector3 _center;
    protected float _range;

    public abstract bool InArea(ViVector3 pos);
    //pos带半径range
    public abstract bool InArea(ViVector3 pos, float range);
}
