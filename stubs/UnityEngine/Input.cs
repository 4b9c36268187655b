// Stand-in for UnityEngine.Input: one finger and the keys, fed by the host or a test.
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
        static readonly HashSet<KeyCode> gKeysDown = new HashSet<KeyCode>();
        static bool gTouching;
        static bool gTouchBegan;
        static bool gTouchEnded;
        static Vector2 gPosition;
        static Vector2 gDelta;

        public static bool multiTouchEnabled { get; set; }
        public static bool simulateMouseWithTouches { get; set; }
        public static Vector3 mousePosition { get { return gPosition; } }
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static int touchCount { get { return gTouching || gTouchEnded ? 1 : 0; } }
        public static Touch[] touches { get { return touchCount == 0 ? new Touch[0] : new[] { GetTouch(0) }; } }
        public static bool anyKeyDown { get { return gKeysDown.Count > 0 || gTouchBegan; } }

        public static Touch GetTouch(int index)
        {
            TouchPhase phase = gTouchBegan ? TouchPhase.Began : gTouchEnded ? TouchPhase.Ended : (gDelta == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved);
            return new Touch { fingerId = 0, position = gPosition, deltaPosition = gDelta, phase = phase, tapCount = 1 };
        }
        public static bool GetMouseButton(int button) { return button == 0 && gTouching; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && gTouchBegan; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && gTouchEnded; }
        public static bool GetKeyDown(KeyCode key) { return gKeysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return gKeysDown.Contains(key); }
        public static bool GetKey(KeyCode key) { return gKeysDown.Contains(key); }
        public static float GetAxis(string axisName) { return 0f; }

        // a finger put down or moved to screen pixels (x, y), y up from the bottom
        public static void drag(float x, float y)
        {
            Vector2 p = new Vector2(x, y);
            gDelta = gTouching ? p - gPosition : Vector2.zero;
            if (!gTouching) gTouchBegan = true;
            gTouching = true;
            gPosition = p;
        }
        // the finger lifted
        public static void release()
        {
            if (!gTouching) return;
            gTouching = false;
            gTouchEnded = true;
            gDelta = Vector2.zero;
        }
        // a key held for the next frame
        public static void press(KeyCode key) { gKeysDown.Add(key); }

        internal static void endFrame()
        {
            gKeysDown.Clear();
            gTouchBegan = false;
            gTouchEnded = false;
            gDelta = Vector2.zero;
        }
    }
}
