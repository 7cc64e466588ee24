/// <summary>
/// Base node holding a float Key, with no other fields or behavior.
/// </summary>
public class ViHeapNode
{
	public float Key;
	public ViHeapNode()
	{
	}
}
