/*
 * Controller kinds run from manual at 0 to remote slave at 3; MCT_MAX, at 4, counts them.
 */
using UnityEngine;

public enum MainControllerType
{
	MCT_Manual = 0,
	MCT_Hero,
	MCT_AI,
	MCT_RemoteSlave,
	MCT_MAX
}
