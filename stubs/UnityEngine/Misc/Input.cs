// Stand-in for UnityEngine.Input: mouse, buttons, keys and wheel as the host sets them.
// The core must call Input.EndFrame() at the end of every frame: it clears the Down/Up edges and the wheel.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>(), s_Down = new HashSet<KeyCode>(),
            s_Up = new HashSet<KeyCode>(), s_ReleaseAtEndOfFrame = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }
        public static Vector2 mouseScrollDelta { get; private set; }

        public static bool GetKey(KeyCode key) => s_Held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_Down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => s_Up.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        // Host side.
        public static void SetMouse(Vector3 position) => mousePosition = position;
        public static void SetButton(int button, bool down) => SetKey(KeyCode.Mouse0 + button, down);
        public static void SetKey(KeyCode key, bool down)
        {
            if (down && s_Held.Add(key)) s_Down.Add(key);
            else if (!down && s_Held.Remove(key)) s_Up.Add(key);
        }
        // Down this frame, released at the end of it (so GetKeyUp answers on the next frame).
        public static void PressKey(KeyCode key) { SetKey(key, true); s_ReleaseAtEndOfFrame.Add(key); }
        // One frame of wheel movement (positive = away from the user).
        public static void SetScroll(float y) => mouseScrollDelta = new Vector2(0f, y);

        public static void EndFrame()
        {
            s_Down.Clear();
            s_Up.Clear();
            mouseScrollDelta = Vector2.zero;
            foreach (KeyCode key in s_ReleaseAtEndOfFrame) SetKey(key, false);
            s_ReleaseAtEndOfFrame.Clear();
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2
    }
}
