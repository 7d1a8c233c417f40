// Stand-in for UnityEngine.EventSystems.EventTrigger (Unity UI package): the type and its nested types, which the Lua type list names.
using System;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public class EventTrigger : MonoBehaviour
    {
        [Serializable]
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        [Serializable]
        public class Entry
        {
        }
    }
}
