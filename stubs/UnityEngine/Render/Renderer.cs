// Stand-in for UnityEngine.Renderer, MeshRenderer, SkinnedMeshRenderer, LineRenderer and Sprite (Unity engine): keep materials and settings; draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] _materials = new Material[0];
        // Materials this renderer made for itself (Unity's copy on access) or was given through material(s).
        private List<Material> _owned = new List<Material>();

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }

        internal override void ResetEngineState()
        {
            base.ResetEngineState();
            _materials = (Material[])_materials.Clone();
            _owned = new List<Material>(_owned);
        }

        public Material sharedMaterial
        {
            get { return _materials.Length > 0 ? _materials[0] : null; }
            set
            {
                if (_materials.Length == 0)
                {
                    _materials = new Material[1];
                }
                _materials[0] = value;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])_materials.Clone(); }
            set { _materials = value == null ? new Material[0] : (Material[])value.Clone(); }
        }

        public Material material
        {
            get
            {
                if (_materials.Length == 0 || _materials[0] == null)
                {
                    return null;
                }
                _materials[0] = Instance(_materials[0]);
                return _materials[0];
            }
            set
            {
                sharedMaterial = value;
                if (value != null && !_owned.Contains(value))
                {
                    _owned.Add(value);
                }
            }
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < _materials.Length; i++)
                {
                    if (_materials[i] != null)
                    {
                        _materials[i] = Instance(_materials[i]);
                    }
                }
                return (Material[])_materials.Clone();
            }
            set
            {
                sharedMaterials = value;
                foreach (var m in _materials)
                {
                    if (m != null && !_owned.Contains(m))
                    {
                        _owned.Add(m);
                    }
                }
            }
        }

        private Material Instance(Material shared)
        {
            if (_owned.Contains(shared))
            {
                return shared;
            }
            var copy = new Material(shared);
            copy.name = shared.name + " (Instance)";
            _owned.Add(copy);
            return copy;
        }
    }

    public class MeshRenderer : Renderer
    {
        public Mesh additionalVertexStreams { get; set; }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        private Transform[] _bones = new Transform[0];

        public Mesh sharedMesh { get; set; }

        public Transform[] bones
        {
            get { return (Transform[])_bones.Clone(); }
            set { _bones = value == null ? new Transform[0] : (Transform[])value.Clone(); }
        }

        // No skinning here: the baked mesh is the shared mesh in its bind pose.
        public void BakeMesh(Mesh mesh)
        {
            if (sharedMesh != null)
            {
                mesh.CopyFrom(sharedMesh);
            }
            else
            {
                mesh.Clear();
            }
        }
    }

    public class LineRenderer : Renderer
    {
        private Vector3[] _positions = new Vector3[0];

        public bool useWorldSpace { get; set; } = true;
        public bool loop { get; set; }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;

        public int positionCount
        {
            get { return _positions.Length; }
            set { System.Array.Resize(ref _positions, System.Math.Max(0, value)); }
        }

        internal override void ResetEngineState()
        {
            base.ResetEngineState();
            _positions = (Vector3[])_positions.Clone();
        }

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }

        public void SetVertexCount(int count)
        {
            positionCount = count;
        }

        public void SetPosition(int index, Vector3 position)
        {
            _positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return _positions[index];
        }
    }

    public enum SpriteMeshType
    {
        Tight = 1
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }
        public Vector4 border { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f, 0, SpriteMeshType.Tight, Vector4.zero);
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
        {
            // pivot is given relative to the rect (0..1) and kept in pixels, as Unity does.
            return new Sprite
            {
                texture = texture,
                rect = rect,
                textureRect = rect,
                pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                pixelsPerUnit = pixelsPerUnit,
                border = border
            };
        }
    }
}
