// Stand-in for UnityEngine.UI.ScrollRect (Unity UI package): the type and its nested types, which the Lua type list names.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        public enum MovementType
        {
        }

        public enum ScrollbarVisibility
        {
        }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }
    }
}
