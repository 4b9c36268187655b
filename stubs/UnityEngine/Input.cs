// Stand-in for UnityEngine.Input: fingers by id and the keys, fed by the host or a test.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Menu = 319, Home = 278, Mouse0 = 323 }
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public static class Input
    {
        // a finger on the screen, by its id
        class Finger { public Vector2 position, delta; public bool began, ended; }

        static readonly HashSet<KeyCode> gKeysDown = new HashSet<KeyCode>();
        static readonly SortedDictionary<int, Finger> gFingers = new SortedDictionary<int, Finger>();

        public static bool multiTouchEnabled { get; set; }
        public static bool simulateMouseWithTouches { get; set; }
        // the mouse follows the first finger, as Unity simulates it from the touches
        public static Vector3 mousePosition { get { Touch[] t = touches; return t.Length == 0 ? Vector3.zero : (Vector3)t[0].position; } }
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static int touchCount { get { return gFingers.Count; } }
        public static Touch[] touches
        {
            get
            {
                List<Touch> list = new List<Touch>();
                foreach (KeyValuePair<int, Finger> f in gFingers)
                {
                    TouchPhase phase = f.Value.began ? TouchPhase.Began : f.Value.ended ? TouchPhase.Ended : (f.Value.delta == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved);
                    list.Add(new Touch { fingerId = f.Key, position = f.Value.position, deltaPosition = f.Value.delta, phase = phase, tapCount = 1 });
                }
                return list.ToArray();
            }
        }
        public static bool anyKeyDown { get { return gKeysDown.Count > 0 || began(); } }

        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetMouseButton(int button) { return button == 0 && gFingers.Count > 0 && !GetMouseButtonUp(0); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && began(); }
        public static bool GetMouseButtonUp(int button) { foreach (Finger f in gFingers.Values) if (!f.ended) return false; return button == 0 && gFingers.Count > 0; }
        public static bool GetKeyDown(KeyCode key) { return gKeysDown.Contains(key); }
        /// <summary>
        /// True in the frame the key is pressed, the same as GetKeyDown, unlike Unity, where it is
        /// true in the frame of release.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) { return gKeysDown.Contains(key); }
        /// <summary>
        /// Only true in the frame of the press, unlike Unity, where it stays true while the key is
        /// held.
        /// </summary>
        public static bool GetKey(KeyCode key) { return gKeysDown.Contains(key); }
        /// <summary>
        /// Always zero here, unlike Unity, which reads the input axes.
        /// </summary>
        public static float GetAxis(string axisName) { return 0f; }

        static bool began() { foreach (Finger f in gFingers.Values) if (f.began) return true; return false; }

        // a finger put down or moved to screen pixels (x, y), y up from the bottom
        public static void drag(float x, float y, int finger = 0)
        {
            Vector2 p = new Vector2(x, y);
            Finger f;
            if (!gFingers.TryGetValue(finger, out f) || f.ended) gFingers[finger] = f = new Finger { position = p, began = true };
            f.delta = p - f.position;
            f.position = p;
        }
        // the finger lifted
        public static void release(int finger = 0)
        {
            Finger f;
            if (!gFingers.TryGetValue(finger, out f)) return;
            f.ended = true;
            f.delta = Vector2.zero;
        }
        // a key held for the next frame
        public static void press(KeyCode key) { gKeysDown.Add(key); }

        internal static void endFrame()
        {
            gKeysDown.Clear();
            foreach (KeyValuePair<int, Finger> f in new List<KeyValuePair<int, Finger>>(gFingers))
            {
                if (f.Value.ended) gFingers.Remove(f.Key);
                f.Value.began = false;
                f.Value.delta = Vector2.zero;
            }
        }
    }
}
