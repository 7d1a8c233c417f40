/*
 * Attaches one click callback to a GameObject. Get returns the object's existing ClickListener or
 * adds one. When the UI event system reports a pointer click on that object, OnClick is called
 * with the GameObject.
 */
using System.Diagnostics;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using Debug = UnityEngine.Debug;

namespace Framework
{
    public class ClickListener : MonoBehaviour, IPointerClickHandler
    {
		public delegate void VoidDelegate (GameObject go);

		public static ClickListener Get(GameObject go)
		{
			if (go == null) {
			}

			var click_listener = go.GetComponent<ClickListener>();
			if (click_listener == null)
				click_listener = go.AddComponent<ClickListener>();
			return click_listener;
		}

        public void OnPointerClick(PointerEventData event_data)
        {
            if (OnClick != null)
                OnClick(gameObject);
        }

        /// <summary>
        /// FormerlySerializedAs keeps values that were saved under the name onClick when they are
        /// loaded into OnClick.
        /// </summary>
        [FormerlySerializedAs("onClick")]
        public VoidDelegate OnClick;
    }
}
