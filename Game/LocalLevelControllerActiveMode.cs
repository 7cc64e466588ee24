/// <summary>
/// Level controller is active locally (1) or absent (2); a default zero matches neither.
/// </summary>
public enum LocalLevelControllerActiveMode
{
	LLCAM_ACTIVELOCALCONTROLLER = 1,
	LLCAM_NOLOCALCONTROLLER = 2
}
