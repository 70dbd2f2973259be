// Stand-in for the Unity engine's input: one touch, the pointer position that follows it, and the
// keys pressed in a step. The host presses and moves the finger through the members marked "host:".
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        private static Touch? touch;
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static int touchCount => touch.HasValue ? 1 : 0;
        public static Vector3 mousePosition { get; private set; }

        public static Touch GetTouch(int index) => touch.Value;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        // host: a finger goes down at, or moves to, a screen pixel.
        public static void TouchAt(float x, float y)
        {
            bool held = touch.HasValue && touch.Value.phase != TouchPhase.Ended;
            touch = new Touch { phase = held ? TouchPhase.Moved : TouchPhase.Began, position = new Vector2(x, y) };
            mousePosition = new Vector3(x, y, 0);
        }

        // host: the finger is lifted; the touch ends in the next step.
        public static void Release()
        {
            if (touch is Touch held)
            {
                touch = new Touch { phase = TouchPhase.Ended, position = held.position };
            }
        }

        // host: the key is down for the next step.
        public static void PressKey(KeyCode key) => keysDown.Add(key);

        internal static void EndStep()
        {
            keysDown.Clear();
            if (touch is Touch held)
            {
                touch = held.phase == TouchPhase.Ended ? null : new Touch { phase = TouchPhase.Stationary, position = held.position };
            }
        }

        internal static void Reset()
        {
            touch = null;
            keysDown.Clear();
            mousePosition = new Vector3(0, 0, 0);
        }
    }
}
