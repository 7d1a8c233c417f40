// Stand-in for Easy Touch Controls' joystick (ETC, Unity asset): the setting and event types that Lua can reach; no joystick is drawn or read.
using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Only setting enums and event types exist; unlike the real joystick, nothing reads input or
/// raises events, and ETCInput has no members.
/// </summary>
public class ETCJoystick : MonoBehaviour
{
    public enum JoystickType
    {
        Dynamic,
        Static
    }

    public enum JoystickArea
    {
        UserDefined,
        FullScreen,
        Left,
        Right,
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    public enum RadiusBase
    {
        Width,
        Height,
        UserDefined
    }

    [Serializable] public class OnMoveStartHandler : UnityEvent { }
    [Serializable] public class OnMoveSpeedHandler : UnityEvent<Vector2> { }
    [Serializable] public class OnMoveHandler : UnityEvent<Vector2> { }
    [Serializable] public class OnMoveEndHandler : UnityEvent { }
    [Serializable] public class OnTouchStartHandler : UnityEvent { }
    [Serializable] public class OnTouchUpHandler : UnityEvent { }
    [Serializable] public class OnDownUpHandler : UnityEvent { }
    [Serializable] public class OnDownDownHandler : UnityEvent { }
    [Serializable] public class OnDownLeftHandler : UnityEvent { }
    [Serializable] public class OnDownRightHandler : UnityEvent { }
    [Serializable] public class OnPressUpHandler : UnityEvent { }
    [Serializable] public class OnPressDownHandler : UnityEvent { }
    [Serializable] public class OnPressLeftHandler : UnityEvent { }
    [Serializable] public class OnPressRightHandler : UnityEvent { }
}

public class ETCInput : MonoBehaviour
{
}
