// Stand-in for UnityEngine.Canvas, CanvasGroup, CanvasRenderer, Font, TextGenerator, UIVertex and RectTransformUtility (Unity engine): values are kept, text is not laid out (no font engine), nothing is drawn; RectTransformUtility does the real maths.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        ScreenSpaceCamera = 1,
        WorldSpace = 2
    }

    [Flags]
    public enum AdditionalCanvasShaderChannels
    {
        None = 0,
        TexCoord1 = 1,
        TexCoord2 = 2,
        TexCoord3 = 4,
        Normal = 8,
        Tangent = 16
    }

    public enum FontStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldAndItalic = 3
    }

    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8
    }

    public enum HorizontalWrapMode
    {
        Wrap = 0,
        Overflow = 1
    }

    public enum VerticalWrapMode
    {
        Truncate = 0,
        Overflow = 1
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool overrideSorting { get; set; }
        public bool pixelPerfect { get; set; }
        public float planeDistance { get; set; } = 100f;
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public int targetDisplay { get; set; }
        public AdditionalCanvasShaderChannels additionalShaderChannels { get; set; }

        public bool isRootCanvas
        {
            get
            {
                var parent = transform.parent;
                return parent == null || parent.GetComponentInParent<Canvas>() == null;
            }
        }

        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                var t = transform.parent;
                while (t != null)
                {
                    var c = t.GetComponent<Canvas>();
                    if (c != null)
                    {
                        root = c;
                    }
                    t = t.parent;
                }
                return root;
            }
        }
    }

    public sealed class CanvasGroup : Behaviour, ICanvasRaycastFilter
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }

        public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
        {
            return blocksRaycasts;
        }
    }

    public sealed class CanvasRenderer : Component
    {
        private Color _color = Color.white;
        private Material[] _materials = new Material[1];

        public bool cull { get; set; }
        public bool hasMoved
        {
            get { return false; }
        }

        public int absoluteDepth
        {
            get { return -1; }
        }

        public int materialCount
        {
            get { return _materials.Length; }
            set { Array.Resize(ref _materials, Math.Max(0, value)); }
        }

        public Texture texture { get; private set; }
        public Mesh mesh { get; private set; }
        public Rect clipRect { get; private set; }
        public bool hasRectClipping { get; private set; }

        internal override void ResetEngineState()
        {
            base.ResetEngineState();
            _materials = (Material[])_materials.Clone();
        }

        public void SetColor(Color color)
        {
            _color = color;
        }

        public Color GetColor()
        {
            return _color;
        }

        public void SetAlpha(float alpha)
        {
            _color.a = alpha;
        }

        public float GetAlpha()
        {
            return _color.a;
        }

        public void SetMaterial(Material material, int index)
        {
            if (index >= _materials.Length)
            {
                materialCount = index + 1;
            }
            _materials[index] = material;
        }

        public void SetMaterial(Material material, Texture texture)
        {
            SetMaterial(material, 0);
            SetTexture(texture);
        }

        public Material GetMaterial()
        {
            return GetMaterial(0);
        }

        public Material GetMaterial(int index)
        {
            return index < _materials.Length ? _materials[index] : null;
        }

        public void SetTexture(Texture texture)
        {
            this.texture = texture;
        }

        public void SetMesh(Mesh mesh)
        {
            this.mesh = mesh;
        }

        public void EnableRectClipping(Rect rect)
        {
            clipRect = rect;
            hasRectClipping = true;
        }

        public void DisableRectClipping()
        {
            hasRectClipping = false;
        }

        public void Clear()
        {
            mesh = null;
            texture = null;
        }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Vector4 tangent;
        public Color32 color;
        public Vector4 uv0;
        public Vector4 uv1;
        public Vector4 uv2;
        public Vector4 uv3;

        public static UIVertex simpleVert = new UIVertex
        {
            position = Vector3.zero,
            normal = Vector3.back,
            tangent = new Vector4(1f, 0f, 0f, -1f),
            color = new Color32(255, 255, 255, 255),
            uv0 = Vector4.zero,
            uv1 = Vector4.zero,
            uv2 = Vector4.zero,
            uv3 = Vector4.zero
        };
    }

    public struct UICharInfo
    {
        public Vector2 cursorPos;
        public float charWidth;
    }

    public struct UILineInfo
    {
        public int startCharIdx;
        public int height;
        public float topY;
        public float leading;
    }

    public struct CharacterInfo
    {
        public int index;
        public int size;
        public FontStyle style;
        public int advance { get; set; }
    }

    public sealed class Font : Object
    {
        public Material material { get; set; }
        public string[] fontNames { get; set; }
        public int fontSize { get; set; }
        public bool dynamic
        {
            get { return true; }
        }

        public int lineHeight { get; set; }
        public int ascent { get; set; }
        public CharacterInfo[] characterInfo { get; set; } = new CharacterInfo[0];

        public Font()
        {
        }

        public Font(string name)
        {
            this.name = name;
        }

        public bool HasCharacter(char c)
        {
            return false;
        }

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            info = new CharacterInfo();
            return false;
        }

        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
        }
    }

    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public float scaleFactor;
        public FontStyle fontStyle;
        public TextAnchor textAnchor;
        public bool alignByGeometry;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize;
        public int resizeTextMaxSize;
        public bool updateBounds;
        public VerticalWrapMode verticalOverflow;
        public HorizontalWrapMode horizontalOverflow;
        public Vector2 generationExtents;
        public Vector2 pivot;
        public bool generateOutOfBounds;
    }

    // No font engine here: text is given no glyphs, so the vertex, character and line lists stay empty
    // and the preferred sizes are 0.
    public sealed class TextGenerator
    {
        private readonly List<UIVertex> _verts = new List<UIVertex>();
        private readonly List<UICharInfo> _characters = new List<UICharInfo>();
        private readonly List<UILineInfo> _lines = new List<UILineInfo>();

        public TextGenerator()
        {
        }

        public TextGenerator(int initialCapacity)
        {
        }

        public IList<UIVertex> verts
        {
            get { return _verts; }
        }

        public IList<UICharInfo> characters
        {
            get { return _characters; }
        }

        public IList<UILineInfo> lines
        {
            get { return _lines; }
        }

        public Rect rectExtents { get; private set; }

        public int vertexCount
        {
            get { return _verts.Count; }
        }

        public int characterCount
        {
            get { return _characters.Count; }
        }

        public int characterCountVisible
        {
            get { return 0; }
        }

        public int lineCount
        {
            get { return _lines.Count; }
        }

        public int fontSizeUsedForBestFit { get; private set; }

        public bool Populate(string str, TextGenerationSettings settings)
        {
            _verts.Clear();
            _characters.Clear();
            _lines.Clear();
            fontSizeUsedForBestFit = settings.fontSize;
            rectExtents = new Rect(Vector2.zero, settings.generationExtents);
            return true;
        }

        public bool PopulateWithErrors(string str, TextGenerationSettings settings, GameObject context)
        {
            return Populate(str, settings);
        }

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            return 0f;
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            return 0f;
        }

        public void Invalidate()
        {
        }

        public UIVertex[] GetVerticesArray()
        {
            return _verts.ToArray();
        }
    }

    public sealed class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            Vector3 origin;
            Vector3 direction;
            if (cam == null)
            {
                origin = new Vector3(screenPoint.x, screenPoint.y, -100f);
                direction = Vector3.forward;
            }
            else
            {
                var ray = cam.ScreenPointToRay(screenPoint);
                origin = ray.origin;
                direction = ray.direction;
            }
            Vector3 normal = rect.rotation * Vector3.back;
            float denom = Vector3.Dot(direction, normal);
            if (Mathf.Abs(denom) < 1e-6f)
            {
                return false;
            }
            float enter = Vector3.Dot(rect.position - origin, normal) / denom;
            if (enter < 0f)
            {
                return false;
            }
            worldPoint = origin + direction * enter;
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 world;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world))
            {
                return false;
            }
            Vector3 local = rect.InverseTransformPoint(world);
            localPoint = new Vector2(local.x, local.y);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            return RectangleContainsScreenPoint(rect, screenPoint, null);
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 local;
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local) && rect.rect.Contains(local);
        }

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null)
            {
                return new Vector2(worldPoint.x, worldPoint.y);
            }
            Vector3 screen = cam.WorldToScreenPoint(worldPoint);
            return new Vector2(screen.x, screen.y);
        }
    }
}
