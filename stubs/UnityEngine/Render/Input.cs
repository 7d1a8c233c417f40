// Stand-in for UnityEngine.Input (Unity engine): nothing is pressed unless a test sets it with SetKey/SetMouseButton/SetTouches or the mousePosition setter.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        A = 97,
        B = 98,
        LeftAlt = 308,
        Mouse0 = 323
    }

    public sealed class Input
    {
        // Frame from which a key is held / was released: a change shows from the next frame on,
        // as Unity samples input at the start of a frame.
        private static readonly Dictionary<KeyCode, int> _pressed = new Dictionary<KeyCode, int>();
        private static readonly Dictionary<KeyCode, int> _released = new Dictionary<KeyCode, int>();
        private static Touch[] _touches = new Touch[0];

        public static Vector3 mousePosition { get; set; }
        public static bool touchSupported { get; set; }

        // Stand-in: presses (true) or releases (false) a key or a mouse button (KeyCode.Mouse0 + button).
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed)
            {
                _released.Remove(key);
                if (!_pressed.ContainsKey(key))
                {
                    _pressed[key] = Time.frameCount + 1;
                }
            }
            else if (_pressed.Remove(key))
            {
                _released[key] = Time.frameCount + 1;
            }
        }

        public static void SetMouseButton(int button, bool pressed)
        {
            SetKey(KeyCode.Mouse0 + button, pressed);
        }

        // Stand-in: the touches reported from now on (none by default).
        public static void SetTouches(params Touch[] touches)
        {
            _touches = touches ?? new Touch[0];
        }

        public static bool GetKey(KeyCode key)
        {
            int frame;
            return _pressed.TryGetValue(key, out frame) && frame <= Time.frameCount;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            int frame;
            return _pressed.TryGetValue(key, out frame) && frame == Time.frameCount;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            int frame;
            return _released.TryGetValue(key, out frame) && frame == Time.frameCount;
        }

        public static bool GetMouseButton(int button)
        {
            return GetKey(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetKeyDown(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return GetKeyUp(KeyCode.Mouse0 + button);
        }

        public static int touchCount
        {
            get { return _touches.Length; }
        }

        public static Touch[] touches
        {
            get { return (Touch[])_touches.Clone(); }
        }

        public static Touch GetTouch(int index)
        {
            return _touches[index];
        }
    }
}
