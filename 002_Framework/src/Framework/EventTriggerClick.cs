/*
 * Adds click, pointer-down and pointer-up callbacks to a GameObject. Get reuses or adds the
 * component and can set a minimum interval between clicks. Clicks that arrive within that interval
 * of the last accepted click are dropped, while down and up events are always forwarded.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Framework
{
	public class EventTriggerClick : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
	{
		public Action<GameObject> OnClick;

		public EventTriggerListener.EventDelegate OnDown;

		public EventTriggerListener.EventDelegate OnUp;

		public static EventTriggerClick Get(GameObject go, float time = -1)
		{
			if (go == null) {
				return null;
			}
			EventTriggerClick click = go.GetComponent<EventTriggerClick>() ?? go.AddComponent<EventTriggerClick>();
			// A negative time, including the default of -1, keeps the current interval, which
			// starts at 0.3 seconds.
			if (time >= 0)
			{
				click._click_delta_time = time;
			}
			return click;
		}
		
		float _last_click_time = 0;
		float _click_delta_time = 0.3f;

		public virtual void OnPointerClick ( PointerEventData event_data)
		{
			float time = Time.unscaledTime;
			// Unscaled time keeps the interval independent of Time.timeScale. With 0.3, clicks at
			// 1.0 and 1.2 pass only the first, while clicks at 1.0 and 1.4 pass both.
			if (time - _last_click_time < _click_delta_time)
			{
				return;
			}
			else
			{
				_last_click_time = time;
			}

			if (OnClick != null) {
				OnClick (gameObject);
			}
		}

		public void OnPointerDown(PointerEventData event_data)
		{
			if (OnDown != null) {
				OnDown (gameObject, event_data);
			}
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			if (OnUp != null) {
				OnUp (gameObject, eventData);
			}
		}
	}
}
