// Stand-in for the Unity engine: Input and Touch. Empty unless the host feeds it (EngineHost's caller:
// Input.SetKey/mousePosition/AddTouch); keys and buttons pressed this frame count as "down" until the frame ends.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>(), s_down = new HashSet<KeyCode>(), s_up = new HashSet<KeyCode>();
        static readonly List<Touch> s_touches = new List<Touch>();

        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches => s_touches.ToArray();

        public static bool GetKey(KeyCode key) => s_held.Contains(key);
        public static bool GetKeyUp(KeyCode key) => s_up.Contains(key);
        public static bool GetMouseButtonDown(int button) => s_down.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => s_up.Contains(KeyCode.Mouse0 + button);
        public static Touch GetTouch(int index) => s_touches[index];

        // The host's side: press or release a key or mouse button (KeyCode.Mouse0 + n), add a touch for this frame.
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && s_held.Add(key)) s_down.Add(key);
            else if (!pressed && s_held.Remove(key)) s_up.Add(key);
        }

        public static void AddTouch(Touch touch) => s_touches.Add(touch);

        internal static void EndFrame()
        {
            s_down.Clear();
            s_up.Clear();
            s_touches.Clear();
        }

        internal static void Clear()
        {
            EndFrame();
            s_held.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        A = 97,
        E = 101,
        H = 104,
        I = 105,
        J = 106,
        K = 107,
        M = 109,
        N = 110,
        Q = 113,
        U = 117,
        Keypad1 = 257,
        Keypad2 = 258,
        Keypad3 = 259,
        Keypad4 = 260,
        Keypad5 = 261,
        Keypad6 = 262,
        Keypad7 = 263,
        Keypad8 = 264,
        Mouse0 = 323,
    }
}
