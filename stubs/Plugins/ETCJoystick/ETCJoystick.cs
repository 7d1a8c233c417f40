// Stand-in for Easy Touch Controls' joystick (ETC, Unity asset): settings and events that Lua can reach; no joystick is drawn or read.
using System;
using UnityEngine;
using UnityEngine.Events;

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

    public JoystickType joystickType;
    public JoystickArea joystickArea;
    public RadiusBase radiusBase;
    public float radiusBaseValue;

    public OnMoveStartHandler onMoveStart = new OnMoveStartHandler();
    public OnMoveHandler onMove = new OnMoveHandler();
    public OnMoveSpeedHandler onMoveSpeed = new OnMoveSpeedHandler();
    public OnMoveEndHandler onMoveEnd = new OnMoveEndHandler();
    public OnTouchStartHandler onTouchStart = new OnTouchStartHandler();
    public OnTouchUpHandler onTouchUp = new OnTouchUpHandler();
    public OnDownUpHandler OnDownUp = new OnDownUpHandler();
    public OnDownDownHandler OnDownDown = new OnDownDownHandler();
    public OnDownLeftHandler OnDownLeft = new OnDownLeftHandler();
    public OnDownRightHandler OnDownRight = new OnDownRightHandler();
    public OnPressUpHandler OnPressUp = new OnPressUpHandler();
    public OnPressDownHandler OnPressDown = new OnPressDownHandler();
    public OnPressLeftHandler OnPressLeft = new OnPressLeftHandler();
    public OnPressRightHandler OnPressRight = new OnPressRightHandler();
}

public class ETCInput : MonoBehaviour
{
}
