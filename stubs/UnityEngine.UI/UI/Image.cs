// Stand-in for UnityEngine.UI.Image (Unity UI package): keeps its sprite, draws nothing.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : MaskableGraphic, ILayoutElement, ICanvasRaycastFilter
    {
        public enum Type
        {
        }

        public enum FillMethod
        {
        }

        public enum OriginHorizontal
        {
        }

        public enum OriginVertical
        {
        }

        public enum Origin90
        {
        }

        public enum Origin180
        {
        }

        public enum Origin360
        {
        }

        [SerializeField]
        private Sprite m_Sprite;
        private Sprite m_OverrideSprite;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set
            {
                if (m_Sprite == value)
                {
                    return;
                }
                m_Sprite = value;
                SetAllDirty();
            }
        }

        public Sprite overrideSprite
        {
            get { return m_OverrideSprite == null ? sprite : m_OverrideSprite; }
            set
            {
                if (m_OverrideSprite == value)
                {
                    return;
                }
                m_OverrideSprite = value;
                SetAllDirty();
            }
        }

        public float pixelsPerUnit
        {
            // Fixed at 1; Unity divides the sprite's pixels per unit by the canvas reference
            // value, so preferred sizes here equal raw sprite pixels.
            get { return 1f; }
        }

        public override Texture mainTexture
        {
            get
            {
                Sprite shown = overrideSprite;
                if (shown == null)
                {
                    // With no sprite and no material texture this stub gives null, where Unity
                    // falls back to its white texture.
                    return material != null ? material.mainTexture : null;
                }
                return shown.texture;
            }
        }

        public virtual void CalculateLayoutInputHorizontal()
        {
        }

        public virtual void CalculateLayoutInputVertical()
        {
        }

        public virtual float minWidth
        {
            get { return 0; }
        }

        public virtual float preferredWidth
        {
            get { return overrideSprite == null ? 0 : overrideSprite.rect.width / pixelsPerUnit; }
        }

        public virtual float flexibleWidth
        {
            get { return -1; }
        }

        public virtual float minHeight
        {
            get { return 0; }
        }

        public virtual float preferredHeight
        {
            get { return overrideSprite == null ? 0 : overrideSprite.rect.height / pixelsPerUnit; }
        }

        public virtual float flexibleHeight
        {
            get { return -1; }
        }

        public virtual int layoutPriority
        {
            get { return 0; }
        }

        public virtual bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
        {
            return true;
        }
    }
}
