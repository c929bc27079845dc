// Stand-in for UnityEngine.Input and KeyCode (Unity's engine is not available here): the host
// holds axes and keys, and the scripts read them.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds only some of Unity's key codes, each at the same number Unity gives it.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Pause = 19,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
        JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9,
        JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13, JoystickButton14,
        JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19
    }

    public static class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        /// <summary>
        /// An axis the host never set reads 0 in this stub, unlike Unity, which throws for an axis
        /// name that is not set up in its input settings.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        /// <summary>The host's values are not smoothed, so raw and smoothed agree.</summary>
        public static float GetAxisRaw(string axisName)
        {
            return GetAxis(axisName);
        }

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static bool anyKey
        {
            get { return keys.Count > 0; }
        }

        /// <summary>Stand-in only: the host holds an axis at a value.</summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        /// <summary>Stand-in only: the host holds or releases a key.</summary>
        public static void SetKey(KeyCode key, bool held)
        {
            if (held)
            {
                keys.Add(key);
            }
            else
            {
                keys.Remove(key);
            }
        }

        internal static void Reset()
        {
            axes.Clear();
            keys.Clear();
        }
    }
}
