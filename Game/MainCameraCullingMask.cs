/*
 * Four culling presets numbered 0 to 3; MAX, at 4, counts them.
 */
using UnityEngine;

public enum MainCameraCullingMask
{
	Default,
	DefaultWithoutGround,
	RoleBindCameraDefault,
	RoleBindCameraDefaultWithoutGround,
	MAX
}
