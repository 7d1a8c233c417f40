// Stand-in for UnityEngine.Input (Unity engine): nothing is pressed unless a test sets it with SetKey/SetMouseButton/SetTouches or the mousePosition setter.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public enum TouchType
    {
        Direct = 0,
        Indirect = 1,
        Stylus = 2
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
        public float pressure { get; set; }
        public TouchType type { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Pause = 19,
        Escape = 27,
        Space = 32,
        Alpha0 = 48,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        Alpha4 = 52,
        Alpha5 = 53,
        Alpha6 = 54,
        Alpha7 = 55,
        Alpha8 = 56,
        Alpha9 = 57,
        A = 97,
        B = 98,
        C = 99,
        D = 100,
        E = 101,
        F = 102,
        G = 103,
        H = 104,
        I = 105,
        J = 106,
        K = 107,
        L = 108,
        M = 109,
        N = 110,
        O = 111,
        P = 112,
        Q = 113,
        R = 114,
        S = 115,
        T = 116,
        U = 117,
        V = 118,
        W = 119,
        X = 120,
        Y = 121,
        Z = 122,
        Delete = 127,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Insert = 277,
        Home = 278,
        End = 279,
        PageUp = 280,
        PageDown = 281,
        F1 = 282,
        F2 = 283,
        F3 = 284,
        F4 = 285,
        F5 = 286,
        F6 = 287,
        F7 = 288,
        F8 = 289,
        F9 = 290,
        F10 = 291,
        F11 = 292,
        F12 = 293,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }

    public sealed class Input
    {
        // Frame from which a key is held / was released: a change shows from the next frame on,
        // as Unity samples input at the start of a frame.
        private static readonly Dictionary<KeyCode, int> _pressed = new Dictionary<KeyCode, int>();
        private static readonly Dictionary<KeyCode, int> _released = new Dictionary<KeyCode, int>();
        private static Touch[] _touches = new Touch[0];

        public static Vector3 mousePosition { get; set; }
        public static Vector2 mouseScrollDelta { get; set; }
        public static Vector3 acceleration { get; set; }
        public static bool touchSupported { get; set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool mousePresent { get; set; } = true;

        // Stand-in: presses (true) or releases (false) a key or a mouse button (KeyCode.Mouse0..Mouse2).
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

        public static bool anyKey
        {
            get
            {
                foreach (var frame in _pressed.Values)
                {
                    if (frame <= Time.frameCount)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public static bool anyKeyDown
        {
            get
            {
                foreach (var frame in _pressed.Values)
                {
                    if (frame == Time.frameCount)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public static float GetAxis(string axisName)
        {
            return 0f;
        }

        public static float GetAxisRaw(string axisName)
        {
            return 0f;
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
