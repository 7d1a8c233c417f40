using UnityEngine;
using UnityEngine.EventSystems;

namespace Framework
{
    /// <summary>
    /// The UGUI counterpart of DragEnhanceView: passes an item's drag deltas and drag end to its
    /// scroll view. Both are ignored until SetScrollView is called.
    /// </summary>
    public class UDragEnhanceView : MonoBehaviour, IDragHandler, IEndDragHandler
    {
        private EnhanceScrollView _enhance_scroll_view;

        public void SetScrollView(EnhanceScrollView view)
        {
            _enhance_scroll_view = view;
        }

        public void OnDrag(PointerEventData event_data)
        {
            if (_enhance_scroll_view != null)
            {
                _enhance_scroll_view.OnDragEnhanceViewMove(event_data.delta);
            }
        }

        public void OnEndDrag(PointerEventData event_data)
        {
            if (_enhance_scroll_view != null)
            {
                _enhance_scroll_view.OnDragEnhanceViewEnd();
            }
        }
    }
}
