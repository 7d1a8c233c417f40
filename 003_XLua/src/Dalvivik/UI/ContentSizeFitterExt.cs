/*
 * Extends ContentSizeFitter so the horizontal size can be capped. When m_LimitWidth is on and the
 * preferred width reaches m_MaxWidth, the width is set to m_MaxWidth; otherwise the normal fitter
 * logic runs.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Dalvivik.UI
{
    [System.Serializable]
    public class ContentSizeFitterExt : ContentSizeFitter
    {
        [SerializeField]
        private bool m_LimitWidth = false;
        [SerializeField]
        private float m_MaxWidth = 100f;

        [System.NonSerialized]
        private RectTransform m_Rect;
        private RectTransform rectTransform
        {
            get
            {
                if (m_Rect == null)
                {
                    m_Rect = GetComponent<RectTransform>();
                }
                return m_Rect;
            }
        }

        public override void SetLayoutHorizontal()
        {
            float width = LayoutUtility.GetPreferredSize(rectTransform, 0);
            // Example: a preferred width of 150 with a max of 100 sets the width to 100, while 80
            // falls through to the base fitter.
            if (m_LimitWidth && width >= m_MaxWidth)
            {
                rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, m_MaxWidth);
            }
            else
            {
                base.SetLayoutHorizontal();
            }
        }
    }
}
