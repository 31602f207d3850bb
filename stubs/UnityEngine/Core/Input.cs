// Stands in for UnityEngine.Input and its KeyCode, Touch, TouchPhase and IMECompositionMode (Unity engine). Nothing
// is pressed or touched unless the start program sets it (SetKey, SetMouseButton, SetTouches, mousePosition);
// what it sets shows as down/up in the next frame. A finger that lands where the pointer was not reaches a Windows
// build as the pointer's move to it and then the press: a mouse button pressed as the pointer moves shows a frame later.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Return = 13, Escape = 27, KeypadEnter = 271, UpArrow = 273, DownArrow = 274 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum IMECompositionMode { Auto, On, Off }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<int> held = new HashSet<int>(), down = new HashSet<int>(), up = new HashSet<int>();
        static readonly Dictionary<int, bool> pending = new Dictionary<int, bool>();
        static Touch[] touches = new Touch[0];
        static Vector3 lastPosition;
        const int Mouse = 10000;

        public static Vector3 mousePosition { get; set; }
        public static Vector2 mouseScrollDelta { get; set; }
        public static Vector3 acceleration { get; set; }
        public static bool simulateMouseWithTouches { get; set; } = true;
        public static bool touchSupported { get { return false; } }
        public static bool multiTouchEnabled { get; set; } = true;
        public static IMECompositionMode imeCompositionMode { get; set; }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetKey(KeyCode key) { return held.Contains((int)key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains((int)key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains((int)key); }
        public static bool GetMouseButton(int button) { return held.Contains(Mouse + button); }
        public static bool GetMouseButtonDown(int button) { return down.Contains(Mouse + button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains(Mouse + button); }

        /// <summary>Presses or releases a key from the next frame on (stand-in only).</summary>
        public static void SetKey(KeyCode key, bool pressed) { pending[(int)key] = pressed; }
        /// <summary>Presses or releases a mouse button from the next frame on (stand-in only).</summary>
        public static void SetMouseButton(int button, bool pressed) { pending[Mouse + button] = pressed; }
        /// <summary>Sets the touches that GetTouch returns (stand-in only).</summary>
        public static void SetTouches(params Touch[] current) { touches = current ?? new Touch[0]; }

        internal static void NextFrame()
        {
            down.Clear();
            up.Clear();
            bool moved = mousePosition != lastPosition;
            lastPosition = mousePosition;
            foreach (KeyValuePair<int, bool> p in new List<KeyValuePair<int, bool>>(pending))
            {
                if (moved && p.Value && p.Key >= Mouse) continue;
                if (p.Value && held.Add(p.Key)) down.Add(p.Key);
                if (!p.Value && held.Remove(p.Key)) up.Add(p.Key);
                pending.Remove(p.Key);
            }
        }
    }
}
