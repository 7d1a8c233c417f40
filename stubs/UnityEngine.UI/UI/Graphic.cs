// Stand-in for UnityEngine.UI.Graphic and MaskableGraphic (Unity UI package): keeps colour and material, builds its mesh on Rebuild, draws nothing.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(RectTransform))]
    [RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour, ICanvasElement
    {
        private static Material s_DefaultUI;
        private static Mesh s_Mesh;
        private static readonly VertexHelper s_VertexHelper = new VertexHelper();

        [SerializeField]
        protected Material m_Material;
        [SerializeField]
        private Color m_Color = Color.white;

        private RectTransform m_RectTransform;
        private CanvasRenderer m_CanvasRenderer;
        private Color m_FadeColor = Color.white;

        public static Material defaultGraphicMaterial
        {
            get
            {
                if (s_DefaultUI == null)
                {
                    s_DefaultUI = new Material(Shader.Find("UI/Default"));
                }
                return s_DefaultUI;
            }
        }

        protected static Mesh workerMesh
        {
            get
            {
                if (s_Mesh == null)
                {
                    s_Mesh = new Mesh();
                }
                return s_Mesh;
            }
        }

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                if (m_Color == value)
                {
                    return;
                }
                m_Color = value;
                SetVerticesDirty();
            }
        }

        public RectTransform rectTransform
        {
            get
            {
                if (ReferenceEquals(m_RectTransform, null))
                {
                    m_RectTransform = transform as RectTransform;
                    if (ReferenceEquals(m_RectTransform, null))
                    {
                        m_RectTransform = GetComponent<RectTransform>();
                    }
                }
                return m_RectTransform;
            }
        }

        public CanvasRenderer canvasRenderer
        {
            get
            {
                if (m_CanvasRenderer == null)
                {
                    m_CanvasRenderer = GetComponent<CanvasRenderer>();
                    if (m_CanvasRenderer == null)
                    {
                        m_CanvasRenderer = gameObject.AddComponent<CanvasRenderer>();
                    }
                }
                return m_CanvasRenderer;
            }
        }

        public virtual Material defaultMaterial
        {
            get { return defaultGraphicMaterial; }
        }

        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultMaterial; }
            set
            {
                if (m_Material == value)
                {
                    return;
                }
                m_Material = value;
                SetMaterialDirty();
            }
        }

        public virtual Texture mainTexture
        {
            // This is null here, whereas Unity's Graphic returns the white texture.
            get { return null; }
        }

        public virtual void SetAllDirty()
        {
            SetLayoutDirty();
            SetVerticesDirty();
            SetMaterialDirty();
        }

        public virtual void SetLayoutDirty()
        {
        }

        /// <summary>
        /// All three Set...Dirty methods do nothing here, so nothing schedules Rebuild. Unity's
        /// Graphic registers itself with the canvas update registry and raises its dirty callbacks.
        /// </summary>
        public virtual void SetVerticesDirty()
        {
        }

        public virtual void SetMaterialDirty()
        {
        }

        public virtual void Rebuild(CanvasUpdate update)
        {
            if (update == CanvasUpdate.PreRender)
            {
                UpdateGeometry();
                UpdateMaterial();
            }
        }

        protected virtual void UpdateMaterial()
        {
        }

        /// <summary>
        /// The filled worker mesh is never passed to canvasRenderer.SetMesh, unlike in Unity, so
        /// nothing reaches the screen. UpdateMaterial is empty and likewise sets no material or
        /// texture.
        /// </summary>
        protected virtual void UpdateGeometry()
        {
            s_VertexHelper.Clear();
            if (rectTransform != null && rectTransform.rect.width >= 0 && rectTransform.rect.height >= 0)
            {
                OnPopulateMesh(s_VertexHelper);
            }
            foreach (Component component in GetComponents<Component>())
            {
                IMeshModifier modifier = component as IMeshModifier;
                if (modifier != null)
                {
                    modifier.ModifyMesh(s_VertexHelper);
                }
            }
            s_VertexHelper.FillMesh(workerMesh);
        }

        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = GetPixelAdjustedRect();
            Color32 color32 = color;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), color32, new Vector4(0f, 0f, 0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax), color32, new Vector4(0f, 1f, 0f, 0f));
            vh.AddVert(new Vector3(r.xMax, r.yMax), color32, new Vector4(1f, 1f, 0f, 0f));
            vh.AddVert(new Vector3(r.xMax, r.yMin), color32, new Vector4(1f, 0f, 0f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetAllDirty();
        }

        protected override void OnDisable()
        {
            base.OnDisable();
        }

        /// <summary>
        /// Only raycast filters on this GameObject are checked here. Unity's Graphic also walks up
        /// the parents, honouring CanvasGroup ignoreParentGroups and stopping at a canvas that
        /// overrides sorting.
        /// </summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled)
            {
                return false;
            }
            foreach (Component component in GetComponents<Component>())
            {
                ICanvasRaycastFilter filter = component as ICanvasRaycastFilter;
                Behaviour behaviour = component as Behaviour;
                if (filter == null || (behaviour != null && !behaviour.enabled))
                {
                    continue;
                }
                if (!filter.IsRaycastLocationValid(sp, eventCamera))
                {
                    return false;
                }
            }
            return true;
        }

        public Vector2 PixelAdjustPoint(Vector2 point)
        {
            return point;
        }

        /// <summary>
        /// No pixel snapping is done here, unlike Unity, which adjusts the rect for pixel-perfect
        /// canvases; PixelAdjustPoint is likewise left unchanged.
        /// </summary>
        public Rect GetPixelAdjustedRect()
        {
            return rectTransform != null ? rectTransform.rect : new Rect();
        }

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true);
        }

        /// <summary>
        /// The colour is applied at once, ignoring duration and ignoreTimeScale, whereas Unity
        /// tweens it over the duration. CrossFadeAlpha below does the same.
        /// </summary>
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            if (!useRGB && !useAlpha)
            {
                return;
            }
            Color faded = m_FadeColor;
            if (useRGB)
            {
                faded.r = targetColor.r;
                faded.g = targetColor.g;
                faded.b = targetColor.b;
            }
            if (useAlpha)
            {
                faded.a = targetColor.a;
            }
            m_FadeColor = faded;
            canvasRenderer.SetColor(faded);
        }

        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            m_FadeColor.a = alpha;
            canvasRenderer.SetAlpha(alpha);
        }
    }

    public abstract class MaskableGraphic : Graphic, IClippable, IMaskable, IMaterialModifier
    {
        [Serializable]
        public class CullStateChangedEvent : UnityEvent<bool>
        {
        }
    }
}
