/// <summary>
/// Default destination test that accepts every step; subclasses override IsDest.
/// </summary>
public class ViAstarDestChecker
{
	public ViAstarDestChecker()
	{
	}
	public virtual bool IsDest(ViAstarStep kStep)
	{
		return true;
	}
}
