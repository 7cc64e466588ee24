/// <summary>
/// A single event kind for dynamic objects, with the value 0.
/// </summary>
public enum DynamicObjectEvent
{
	BeizerPathReachEnd
}
