/*
 * Global holder for the battle joystick. Register wires the stick's move and move-end events to
 * JoystickController; the other methods toggle its input (component enabled) and visibility
 * (GameObject active) together or separately. Every method does nothing while no joystick is
 * registered.
 */
using UnityEngine;

/// <summary>
/// 战斗摇杆的全局入口: 场景里的摇杆(ETCJoystick)挂到mJoystick上, 界面和剧情通过这里显示/隐藏、开关输入
/// </summary>
public static class JoystickSystem
{
    public static ETCJoystick mJoystick;

    /// <summary>
    /// 挂上场景里的摇杆: 它的推动和松开交给JoystickController
    /// </summary>
    public static void Register(ETCJoystick joystick)
    {
        // Stored before the null check, so registering null clears the current joystick; listeners
        // added to an earlier joystick stay attached to it.
        mJoystick = joystick;
        if (mJoystick == null)
        {
            return;
        }
        mJoystick.onMove.AddListener(JoystickController.OnMove);
        mJoystick.onMoveEnd.AddListener(JoystickController.OnMoveEnd);
    }

    /// <summary>
    /// 显示并启用(true)或隐藏并停用(false)摇杆; 状态真的改变了才返回true, 没有摇杆时返回false
    /// </summary>
    public static bool SetJoystickActive(bool active)
    {
        if (mJoystick == null)
        {
            return false;
        }
        // Computed before assigning; example: hidden but enabled, SetJoystickActive(true) returns
        // true because activeSelf differs.
        bool changed = mJoystick.gameObject.activeSelf != active || mJoystick.enabled != active;
        mJoystick.enabled = active;
        mJoystick.gameObject.SetActive(active);
        return changed;
    }

    /// <summary>
    /// 开关摇杆的输入, 不改变显示
    /// </summary>
    public static void Enable()
    {
        if (mJoystick != null)
        {
            // Only the component is toggled, so a disabled stick stays visible.
            mJoystick.enabled = true;
        }
    }

    public static void Disable()
    {
        if (mJoystick != null)
        {
            mJoystick.enabled = false;
        }
    }

    /// <summary>
    /// 显示/隐藏摇杆, 不改变输入开关
    /// </summary>
    public static void Show()
    {
        if (mJoystick != null)
        {
            // Only visibility changes; the enabled flag keeps its value.
            mJoystick.gameObject.SetActive(true);
        }
    }

    public static void Hide()
    {
        if (mJoystick != null)
        {
            mJoystick.gameObject.SetActive(false);
        }
    }
}
