// Stand-in for UnityEngine.EventSystems.ExecuteEvents (Unity UI package): calls the handler components of a GameObject for real.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Only six event functions exist here. Unity's ExecuteEvents also has pointerEnter, pointerUp,
    /// beginDrag, scroll, submit and others, plus ExecuteHierarchy and GetEventHandler.
    /// </summary>
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static T ValidateEventData<T>(BaseEventData data) where T : class
        {
            if ((data as T) == null)
            {
                throw new ArgumentException(string.Format("Invalid type: {0} passed to event expecting {1}", data.GetType(), typeof(T)));
            }
            return data as T;
        }

        private static readonly EventFunction<IPointerDownHandler> s_PointerDownHandler = (h, d) => h.OnPointerDown(ValidateEventData<PointerEventData>(d));
        private static readonly EventFunction<IPointerClickHandler> s_PointerClickHandler = (h, d) => h.OnPointerClick(ValidateEventData<PointerEventData>(d));
        private static readonly EventFunction<IDragHandler> s_DragHandler = (h, d) => h.OnDrag(ValidateEventData<PointerEventData>(d));
        private static readonly EventFunction<IEndDragHandler> s_EndDragHandler = (h, d) => h.OnEndDrag(ValidateEventData<PointerEventData>(d));
        private static readonly EventFunction<ISelectHandler> s_SelectHandler = (h, d) => h.OnSelect(d);
        private static readonly EventFunction<IDeselectHandler> s_DeselectHandler = (h, d) => h.OnDeselect(d);

        public static EventFunction<IPointerDownHandler> pointerDownHandler { get { return s_PointerDownHandler; } }
        public static EventFunction<IPointerClickHandler> pointerClickHandler { get { return s_PointerClickHandler; } }
        public static EventFunction<IDragHandler> dragHandler { get { return s_DragHandler; } }
        public static EventFunction<IEndDragHandler> endDragHandler { get { return s_EndDragHandler; } }
        public static EventFunction<ISelectHandler> selectHandler { get { return s_SelectHandler; } }
        public static EventFunction<IDeselectHandler> deselectHandler { get { return s_DeselectHandler; } }

        private static void GetEventList<T>(GameObject go, List<T> results) where T : IEventSystemHandler
        {
            results.Clear();
            if (go == null || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in go.GetComponents<Component>())
            {
                if (!(component is T))
                {
                    continue;
                }
                Behaviour behaviour = component as Behaviour;
                if (behaviour != null && !behaviour.isActiveAndEnabled)
                {
                    continue;
                }
                results.Add((T)(object)component);
            }
        }

        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            List<T> handlers = new List<T>();
            GetEventList(target, handlers);
            foreach (T handler in handlers)
            {
                try
                {
                    functor(handler, eventData);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            return handlers.Count > 0;
        }
    }
}
