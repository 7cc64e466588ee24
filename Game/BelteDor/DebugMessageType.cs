/*
 * Three debug message levels in rising order of severity, valued 0 to 2.
 */
namespace BelteDor
{
	public enum DebugMessageType
	{
		LOG,
		WARNING,
		ERROR
	}
}
