// Stand-in for SyvoTra's TouchInputController (mobile touch-camera asset): turns the Input stand-in's touch or mouse state into click, finger and drag events.
using UnityEngine;
using UnityEngine.EventSystems;

namespace SyvoTra
{
    public class TouchInputController : MonoBehaviour
    {
        public delegate void InputClickDelegate(Vector3 clickPosition, bool isDoubleClick);

        public delegate void InputPositionDelegate(Vector3 position);

        public delegate void InputFingerUpDelegate();

        public delegate void InputDragUpdateDelegate(Vector3 dragPosStart, Vector3 dragPosCurrent, Vector3 correctionOffset);

        public delegate void InputDragStopDelegate(Vector3 dragStopPos, Vector3 dragFinalMomentum);

        public event InputClickDelegate OnInputClick;
        public event InputPositionDelegate OnFingerDown;
        public event InputFingerUpDelegate OnFingerUp;
        public event InputPositionDelegate OnDragStart;
        public event InputDragUpdateDelegate OnDragUpdate;
        public event InputDragStopDelegate OnDragStop;

        public bool IgnoreUI;
        public float dragStartDistance = 10f;
        public float doubleClickInterval = 0.3f;

        bool _down;
        bool _dragging;
        bool _ignored;
        Vector3 _startPos;
        Vector3 _lastPos;
        Vector3 _momentum;
        float _lastClickTime = -1f;

        void Update()
        {
            bool pressed;
            Vector3 pos;
            if (Input.touchCount > 0)
            {
                // Only the first touch is read, so no pinch or multi-finger gesture is reported,
                // unlike the asset, which raises pinch events.
                Touch touch = Input.GetTouch(0);
                pressed = touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled;
                pos = touch.position;
            }
            else
            {
                pressed = Input.GetMouseButton(0);
                pos = Input.mousePosition;
            }

            if (pressed && !_down)
            {
                _down = true;
                _dragging = false;
                _ignored = IgnoreUI && EventSystem.current != null && EventSystem.current.IsPointerOverGameObject();
                _startPos = _lastPos = pos;
                _momentum = Vector3.zero;
                if (!_ignored && OnFingerDown != null)
                {
                    OnFingerDown(pos);
                }
            }
            else if (pressed && _down)
            {
                if (_ignored)
                {
                    return;
                }
                if (!_dragging && (pos - _startPos).magnitude >= dragStartDistance)
                {
                    _dragging = true;
                    if (OnDragStart != null)
                    {
                        OnDragStart(_startPos);
                    }
                }
                if (_dragging)
                {
                    _momentum = Time.deltaTime > 0f ? (pos - _lastPos) / Time.deltaTime : Vector3.zero;
                    if (OnDragUpdate != null)
                    {
                        OnDragUpdate(_startPos, pos, Vector3.zero);
                    }
                }
                _lastPos = pos;
            }
            else if (!pressed && _down)
            {
                _down = false;
                if (_ignored)
                {
                    return;
                }
                if (_dragging)
                {
                    _dragging = false;
                    if (OnDragStop != null)
                    {
                        OnDragStop(pos, _momentum);
                    }
                }
                else
                {
                    bool isDouble = _lastClickTime >= 0f && Time.time - _lastClickTime <= doubleClickInterval;
                    _lastClickTime = Time.time;
                    if (OnInputClick != null)
                    {
                        OnInputClick(pos, isDouble);
                    }
                }
                if (OnFingerUp != null)
                {
                    OnFingerUp();
                }
            }
        }
    }
}
