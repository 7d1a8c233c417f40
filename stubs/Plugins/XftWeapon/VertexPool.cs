// Stand-in for XftWeapon's VertexPool (Xft weapon trail): vertex, colour, uv and index arrays pushed into a Mesh on a hidden GameObject.
using UnityEngine;

namespace XftWeapon
{
    public class VertexPool
    {
        public class VertexSegment
        {
            public int VertStart;
            public int VertCount;
            public int IndexStart;
            public int IndexCount;
            public VertexPool Pool;

            public VertexSegment(int start, int count, int istart, int icount, VertexPool pool)
            {
                VertStart = start;
                VertCount = count;
                IndexStart = istart;
                IndexCount = icount;
                Pool = pool;
            }
        }

        public Vector3[] Vertices = new Vector3[0];
        public int[] Indices = new int[0];
        public Vector2[] UVs = new Vector2[0];
        public Color[] Colors = new Color[0];

        public bool IndiceChanged;
        public bool ColorChanged;
        public bool UVChanged;
        public bool VertChanged;

        public Mesh MyMesh;
        public Material Material;

        protected GameObject _meshObj;
        protected int VertexUsed;
        protected int IndexUsed;

        public VertexPool(Material material, int layer)
        {
            Material = material;
            MyMesh = new Mesh();
            _meshObj = new GameObject("_XWeaponTrailMesh");
            _meshObj.layer = layer;
            _meshObj.AddComponent<MeshFilter>().sharedMesh = MyMesh;
            _meshObj.AddComponent<MeshRenderer>().sharedMaterial = material;
        }

        public VertexSegment GetVertices(int vcount, int icount)
        {
            VertexSegment segment = new VertexSegment(VertexUsed, vcount, IndexUsed, icount, this);
            VertexUsed += vcount;
            IndexUsed += icount;
            System.Array.Resize(ref Vertices, VertexUsed);
            System.Array.Resize(ref UVs, VertexUsed);
            System.Array.Resize(ref Colors, VertexUsed);
            System.Array.Resize(ref Indices, IndexUsed);
            VertChanged = UVChanged = ColorChanged = IndiceChanged = true;
            return segment;
        }

        public void SetMeshObjectActive(bool flag)
        {
            if (_meshObj != null)
            {
                _meshObj.SetActive(flag);
            }
        }

        public void LateUpdate(float elapsed)
        {
            if (MyMesh == null)
            {
                return;
            }
            if (VertChanged)
            {
                MyMesh.vertices = Vertices;
            }
            if (UVChanged)
            {
                MyMesh.uv = UVs;
            }
            if (ColorChanged)
            {
                MyMesh.colors = Colors;
            }
            if (IndiceChanged)
            {
                MyMesh.triangles = Indices;
            }
            if (VertChanged || IndiceChanged)
            {
                MyMesh.RecalculateBounds();
            }
            VertChanged = UVChanged = ColorChanged = IndiceChanged = false;
        }

        public void Destroy()
        {
            if (_meshObj != null)
            {
                Object.Destroy(_meshObj);
                _meshObj = null;
            }
            if (MyMesh != null)
            {
                Object.Destroy(MyMesh);
                MyMesh = null;
            }
        }
    }
}
