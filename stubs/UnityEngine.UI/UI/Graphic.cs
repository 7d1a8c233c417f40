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
        [SerializeField]
        private bool m_RaycastTarget = true;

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

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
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

        public Canvas canvas
        {
            get { return GetComponentInParent<Canvas>(); }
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

        public virtual Material materialForRendering
        {
            get
            {
                Material currentMat = material;
                foreach (Component component in GetComponents<Component>())
                {
                    IMaterialModifier modifier = component as IMaterialModifier;
                    if (modifier != null)
                    {
                        currentMat = modifier.GetModifiedMaterial(currentMat);
                    }
                }
                return currentMat;
            }
        }

        public virtual Texture mainTexture
        {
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

        public virtual void LayoutComplete()
        {
        }

        public virtual void GraphicUpdateComplete()
        {
        }

        protected virtual void UpdateMaterial()
        {
        }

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

        protected override void OnRectTransformDimensionsChange()
        {
            if (gameObject.activeInHierarchy)
            {
                SetVerticesDirty();
            }
        }

        public virtual void SetNativeSize()
        {
        }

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

        public Rect GetPixelAdjustedRect()
        {
            return rectTransform != null ? rectTransform.rect : new Rect();
        }

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true);
        }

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

        [SerializeField]
        private bool m_Maskable = true;
        [SerializeField]
        private CullStateChangedEvent m_OnCullStateChanged = new CullStateChangedEvent();

        private bool m_IsMaskingGraphic;

        public CullStateChangedEvent onCullStateChanged
        {
            get { return m_OnCullStateChanged; }
            set { m_OnCullStateChanged = value; }
        }

        public bool maskable
        {
            get { return m_Maskable; }
            set
            {
                if (value == m_Maskable)
                {
                    return;
                }
                m_Maskable = value;
                SetMaterialDirty();
            }
        }

        public bool isMaskingGraphic
        {
            get { return m_IsMaskingGraphic; }
            set { m_IsMaskingGraphic = value; }
        }

        public virtual Material GetModifiedMaterial(Material baseMaterial)
        {
            return baseMaterial;
        }

        public virtual void Cull(Rect clipRect, bool validRect)
        {
        }

        public virtual void SetClipRect(Rect clipRect, bool validRect)
        {
        }

        public virtual void RecalculateClipping()
        {
        }

        public virtual void RecalculateMasking()
        {
        }
    }
}
