using UnityEngine;
using UnityEngine.EventSystems;

namespace Framework
{
    /// <summary>
    /// Callback shapes of the UI event listeners, shared by EventTriggerClick and the scripts.
    /// </summary>
    public class EventTriggerListener
    {
        public delegate void VoidDelegate(GameObject go);

        public delegate void EventDelegate(GameObject go, PointerEventData event_data);

        public delegate void ClickEffectDelegate();
    }
}
