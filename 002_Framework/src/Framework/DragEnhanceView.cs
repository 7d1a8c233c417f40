/*
 * Sends drag moves and drag ends from this item to the EnhanceScrollView given through
 * SetScrollView; the view's Start does that in NguiAndWorldInput mode. While no view is set, both
 * handlers do nothing.
 */
using UnityEngine;

namespace Framework
{
    public class DragEnhanceView : MonoBehaviour
    {
        private EnhanceScrollView _enhance_scroll_view;

        public void SetScrollView(EnhanceScrollView view)
        {
            _enhance_scroll_view = view;
        }

        private void _OnEnhanceViewDrag(Vector2 delta)
        {
            if (_enhance_scroll_view != null)
            {
                _enhance_scroll_view.OnDragEnhanceViewMove(delta);
            }
        }

        private void _OnEnhaneViewDragEnd()
        {
            if (_enhance_scroll_view != null)
            {
                _enhance_scroll_view.OnDragEnhanceViewEnd();
            }
        }
    }
}
