using UnityEngine;

/// <summary>
/// The hand-control input of the battle and city scenes: whether manual input is taken at all,
/// which input mode the player uses, the on-screen joystick (JoystickSystem) it shows, hides,
/// enables and disables, and the world point the joystick steers the manual hero toward.
/// </summary>
public static class InputSystemManager
{
    public enum InputMode
    {
        Joystick,
        Click,
    }

    /// <summary>
    /// While set, no manual move or skill command is carried out.
    /// </summary>
    public static bool DisableManualInput = false;

    public static InputMode Mode = InputMode.Joystick;

    public static bool IsJoystickMode { get { return Mode == InputMode.Joystick; } }

    /// <summary>
    /// The world point the joystick's current push points at; the manual hero moves toward it.
    /// </summary>
    public static Vector3 FollowPosition = Vector3.zero;

    /// <summary>
    /// Starts the input: joystick mode, and the joystick the start scene holds registered with
    /// JoystickSystem, so its push steers the manual hero.
    /// </summary>
    public static void Init()
    {
        Mode = InputMode.Joystick;
        JoystickSystem.Register(Object.FindObjectOfType<ETCJoystick>());
        Reset();
    }

    /// <summary>
    /// Drops the steering point, so no stale push moves the next manual hero.
    /// </summary>
    public static void Reset()
    {
        FollowPosition = cCharacterManager.Manual != null ? cCharacterManager.Manual.RootPosition : Vector3.zero;
    }

    public static void Show() { JoystickSystem.Show(); }
    public static void Hide() { JoystickSystem.Hide(); }
    public static void Enable() { JoystickSystem.Enable(); }
    public static void Disable() { JoystickSystem.Disable(); }
}
