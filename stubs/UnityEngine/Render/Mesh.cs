// Stand-in for UnityEngine.Mesh, MeshFilter, and CombineInstance (Unity engine): keeps the vertex data on the CPU; nothing is uploaded or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public int subMeshIndex { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    // Arrays are replaced, never changed in place, so a shallow copy made by Instantiate stays independent.
    public sealed class Mesh : Object
    {
        private Vector3[] _vertices = new Vector3[0];
        private Vector3[] _normals = new Vector3[0];
        private Vector4[] _tangents = new Vector4[0];
        private Color[] _colors = new Color[0];
        private Vector4[][] _uvs = new Vector4[8][];
        private int[][] _submeshes = new int[][] { new int[0] };

        public Bounds bounds { get; set; }

        public int vertexCount
        {
            get { return _vertices.Length; }
        }

        public int subMeshCount
        {
            get { return _submeshes.Length; }
        }

        public Vector3[] vertices
        {
            get { return (Vector3[])_vertices.Clone(); }
            set { _vertices = Copy(value); }
        }

        public Vector3[] normals
        {
            get { return (Vector3[])_normals.Clone(); }
            set { _normals = Copy(value); }
        }

        public Vector4[] tangents
        {
            get { return (Vector4[])_tangents.Clone(); }
            set { _tangents = Copy(value); }
        }

        public Color[] colors
        {
            get { return (Color[])_colors.Clone(); }
            set { _colors = Copy(value); }
        }

        public Vector2[] uv
        {
            get { return GetUV2(0); }
            set { SetUV2(0, value); }
        }

        public int[] triangles
        {
            get
            {
                var all = new List<int>();
                foreach (var sub in _submeshes)
                {
                    all.AddRange(sub);
                }
                return all.ToArray();
            }
            set
            {
                // As in Unity, setting triangles recalculates the bounds. No index is checked
                // against vertexCount here, unlike Unity, which refuses triangles that reference
                // vertices out of range and logs an error.
                _submeshes = new int[][] { Copy(value) };
                RecalculateBounds();
            }
        }

        public void SetUVs(int channel, List<Vector4> uvs)
        {
            SetChannel(channel, uvs.ToArray());
        }

        public void GetUVs(int channel, List<Vector4> uvs)
        {
            uvs.Clear();
            uvs.AddRange(_uvs[channel] ?? new Vector4[0]);
        }

        public void Clear()
        {
            Clear(true);
        }

        /// <summary>
        /// keepVertexLayout is ignored: every channel and sub-mesh is dropped and bounds reset
        /// whether it is true or false. In Unity, false also resets the vertex layout.
        /// </summary>
        public void Clear(bool keepVertexLayout)
        {
            _vertices = new Vector3[0];
            _normals = new Vector3[0];
            _tangents = new Vector4[0];
            _colors = new Color[0];
            _uvs = new Vector4[8][];
            _submeshes = new int[][] { new int[0] };
            bounds = new Bounds();
        }

        public void RecalculateBounds()
        {
            if (_vertices.Length == 0)
            {
                bounds = new Bounds();
                return;
            }
            Vector3 min = _vertices[0];
            Vector3 max = _vertices[0];
            foreach (var v in _vertices)
            {
                min = Vector3.Min(min, v);
                max = Vector3.Max(max, v);
            }
            var b = new Bounds();
            b.SetMinMax(min, max);
            bounds = b;
        }

        /// <summary>
        /// Nothing is uploaded, and the CPU data stays readable even when markNoLongerReadable is
        /// true. Unity then frees that data, so the mesh's arrays can no longer be read from
        /// script.
        /// </summary>
        public void UploadMeshData(bool markNoLongerReadable)
        {
        }

        // Appends every instance's vertices (moved by its matrix when useMatrices) and the triangles of its
        // sub-mesh, as one sub-mesh each or merged into one.
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            var vertices = new List<Vector3>();
            var normals = new List<Vector3>();
            var tangents = new List<Vector4>();
            var colors = new List<Color>();
            var uvs = new List<Vector4>[8];
            var submeshes = new List<int[]>();
            var merged = new List<int>();
            bool has_normals = false, has_tangents = false, has_colors = false;
            var has_uvs = new bool[8];
            foreach (var ci in combine)
            {
                if (ci.mesh == null)
                {
                    continue;
                }
                has_normals |= ci.mesh._normals.Length > 0;
                has_tangents |= ci.mesh._tangents.Length > 0;
                has_colors |= ci.mesh._colors.Length > 0;
                for (int c = 0; c < 8; c++)
                {
                    has_uvs[c] |= ci.mesh._uvs[c] != null && ci.mesh._uvs[c].Length > 0;
                }
            }
            for (int c = 0; c < 8; c++)
            {
                uvs[c] = new List<Vector4>();
            }
            foreach (var ci in combine)
            {
                var mesh = ci.mesh;
                if (mesh == null)
                {
                    continue;
                }
                int start = vertices.Count;
                int count = mesh._vertices.Length;
                var matrix = ci.transform;
                for (int i = 0; i < count; i++)
                {
                    vertices.Add(useMatrices ? matrix.MultiplyPoint3x4(mesh._vertices[i]) : mesh._vertices[i]);
                    if (has_normals)
                    {
                        var n = i < mesh._normals.Length ? mesh._normals[i] : Vector3.zero;
                        normals.Add(useMatrices ? matrix.MultiplyVector(n).normalized : n);
                    }
                    if (has_tangents)
                    {
                        tangents.Add(i < mesh._tangents.Length ? mesh._tangents[i] : Vector4.zero);
                    }
                    if (has_colors)
                    {
                        colors.Add(i < mesh._colors.Length ? mesh._colors[i] : Color.white);
                    }
                    for (int c = 0; c < 8; c++)
                    {
                        if (has_uvs[c])
                        {
                            var channel = mesh._uvs[c];
                            uvs[c].Add(channel != null && i < channel.Length ? channel[i] : Vector4.zero);
                        }
                    }
                }
                var source = ci.subMeshIndex >= 0 && ci.subMeshIndex < mesh._submeshes.Length ? mesh._submeshes[ci.subMeshIndex] : new int[0];
                var shifted = new int[source.Length];
                for (int i = 0; i < source.Length; i++)
                {
                    shifted[i] = source[i] + start;
                }
                if (mergeSubMeshes)
                {
                    merged.AddRange(shifted);
                }
                else
                {
                    submeshes.Add(shifted);
                }
            }
            _vertices = vertices.ToArray();
            _normals = normals.ToArray();
            _tangents = tangents.ToArray();
            _colors = colors.ToArray();
            _uvs = new Vector4[8][];
            for (int c = 0; c < 8; c++)
            {
                _uvs[c] = has_uvs[c] ? uvs[c].ToArray() : null;
            }
            if (mergeSubMeshes || submeshes.Count == 0)
            {
                _submeshes = new int[][] { merged.ToArray() };
            }
            else
            {
                _submeshes = submeshes.ToArray();
            }
            RecalculateBounds();
        }

        internal void CopyFrom(Mesh source)
        {
            _vertices = source._vertices;
            _normals = source._normals;
            _tangents = source._tangents;
            _colors = source._colors;
            _uvs = (Vector4[][])source._uvs.Clone();
            _submeshes = (int[][])source._submeshes.Clone();
            bounds = source.bounds;
        }

        private Vector2[] GetUV2(int channel)
        {
            var values = _uvs[channel] ?? new Vector4[0];
            var result = new Vector2[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                result[i] = new Vector2(values[i].x, values[i].y);
            }
            return result;
        }

        private void SetUV2(int channel, Vector2[] values)
        {
            var converted = new Vector4[values == null ? 0 : values.Length];
            for (int i = 0; i < converted.Length; i++)
            {
                converted[i] = new Vector4(values[i].x, values[i].y, 0f, 0f);
            }
            SetChannel(channel, converted);
        }

        private void SetChannel(int channel, Vector4[] values)
        {
            var uvs = (Vector4[][])_uvs.Clone();
            uvs[channel] = values;
            _uvs = uvs;
        }

        private static T[] Copy<T>(T[] values)
        {
            return values == null ? new T[0] : (T[])values.Clone();
        }
    }

    public sealed class MeshFilter : Component
    {
        private Mesh _mesh;
        private bool _instanced;

        public Mesh sharedMesh
        {
            get { return _mesh; }
            set
            {
                _mesh = value;
                _instanced = false;
            }
        }

        // Unity's copy on first access: the filter gets its own mesh.
        public Mesh mesh
        {
            get
            {
                if (!_instanced)
                {
                    var copy = new Mesh();
                    if (_mesh != null)
                    {
                        copy.CopyFrom(_mesh);
                        copy.name = _mesh.name + " Instance";
                    }
                    _mesh = copy;
                    _instanced = true;
                }
                return _mesh;
            }
            set
            {
                _mesh = value;
                _instanced = true;
            }
        }
    }
}
