/// <summary>
/// Destination test accepting any step whose ViAstarStep.Distance to Dest is below Diff.
/// </summary>
internal class ViPixelNavigateDestChecker_1 : ViAstarDestChecker
{
    public override bool IsDest(ViAstarStep step)
    {
        return ViAstarStep.Distance(step, this.Dest) < this.Diff;
    }

    public ViAstarStep Dest;

    public float Diff;
}
