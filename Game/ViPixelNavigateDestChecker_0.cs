/// <summary>
/// Destination test matching only the exact Dest step instance, compared by reference.
/// </summary>
internal class ViPixelNavigateDestChecker_0 : ViAstarDestChecker
{
    public override bool IsDest(ViAstarStep step)
    {
        return object.ReferenceEquals(step, this.Dest);
    }

    public ViAstarStep Dest;
}
