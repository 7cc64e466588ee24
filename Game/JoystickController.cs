/*
 * Turns joystick pushes into a follow point for the manual hero in InputSystemManager and tracks
 * whether the stick is held. OnMove runs every frame while pushed, OnMoveEnd on release, and Reset
 * when manual input is turned off.
 */
using UnityEngine;

/// <summary>
/// 摇杆的状态：是否推动(手动移动的条件)，以及手动自由移动时的随机扰动值
/// </summary>
public static class JoystickController
{
    public static bool JoystickIsMoved = false;

    public static float RandomChaosValue = 0.0f;

    public static void ResetRandomChaosValue()
    {
        RandomChaosValue = 0.0f;
    }

    /// <summary>
    /// 摇杆推动(推动期间每帧): 手动英雄朝推动的方向走; 跟随点是英雄的位置加上推动的方向(在相机看到的地面上,
    /// x向屏幕右, y向屏幕上)
    /// </summary>
    public static void OnMove(Vector2 push)
    {
        iCharacterControllerBaseInterface manual = cCharacterManager.Manual;
        if (manual == null)
        {
            return;
        }
        Camera camera = cMainCameraManager.ActivedCamera;
        Vector3 right = camera != null ? camera.transform.right : Vector3.right;
        // Flattening right onto the ground and deriving forward from it keeps movement horizontal
        // even with a tilted camera.
        right.y = 0f;
        right.Normalize();
        // Example: right (1,0,0) gives forward (0,0,1), the horizontal direction the camera faces.
        Vector3 forward = Vector3.Cross(right, Vector3.up);
        // Normalizing puts the follow point one unit from the hero whatever the push strength; a
        // zero push leaves it on the hero.
        InputSystemManager.FollowPosition = manual.RootPosition + (right * push.x + forward * push.y).normalized;
        // Logs only on the first frame of a push.
        if (!JoystickIsMoved)
        {
            Debug.Log("JoystickController,MoveStart,Position:" + manual.RootPosition + " FollowPosition:" + InputSystemManager.FollowPosition);
        }
        JoystickIsMoved = true;
    }

    /// <summary>
    /// 摇杆松开: 手动移动停止
    /// </summary>
    public static void OnMoveEnd()
    {
        JoystickIsMoved = false;
        InputSystemManager.Reset();
        if (cCharacterManager.Manual != null)
        {
            Debug.Log("JoystickController,MoveEnd,Position:" + cCharacterManager.Manual.RootPosition);
        }
    }

    //关闭手动输入时松开摇杆
    public static void Reset()
    {
        // Unlike OnMoveEnd it leaves InputSystemManager untouched and also zeroes
        // RandomChaosValue.
        JoystickIsMoved = false;
        ResetRandomChaosValue();
    }
}
