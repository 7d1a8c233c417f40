// Stand-in for UnityEngine.UI.VertexHelper (Unity UI package): a real list of UI vertices and triangle indices.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI
{
    public class VertexHelper : IDisposable
    {
        private readonly List<UIVertex> m_Verts = new List<UIVertex>();
        private readonly List<int> m_Indices = new List<int>();

        public VertexHelper()
        {
        }

        public void Clear()
        {
            m_Verts.Clear();
            m_Indices.Clear();
        }

        public int currentVertCount
        {
            get { return m_Verts.Count; }
        }

        public void PopulateUIVertex(ref UIVertex vertex, int i)
        {
            vertex = m_Verts[i];
        }

        public void SetUIVertex(UIVertex vertex, int i)
        {
            m_Verts[i] = vertex;
        }

        public void FillMesh(Mesh mesh)
        {
            mesh.Clear();
            if (m_Verts.Count >= 65000)
            {
                throw new ArgumentException("Mesh can not have more than 65000 vertices");
            }
            // Unlike Unity, which also writes uv1 to uv3, normals and tangents, only positions,
            // colors and the x and y of uv0 reach the mesh here.
            Vector3[] positions = new Vector3[m_Verts.Count];
            Vector2[] uvs = new Vector2[m_Verts.Count];
            Color[] colors = new Color[m_Verts.Count];
            for (int i = 0; i < m_Verts.Count; i++)
            {
                positions[i] = m_Verts[i].position;
                uvs[i] = m_Verts[i].uv0;
                colors[i] = m_Verts[i].color;
            }
            mesh.vertices = positions;
            mesh.uv = uvs;
            mesh.colors = colors;
            mesh.triangles = m_Indices.ToArray();
        }

        public void Dispose()
        {
            Clear();
        }

        public void AddVert(Vector3 position, Color32 color, Vector4 uv0)
        {
            UIVertex vertex = UIVertex.simpleVert;
            vertex.position = position;
            vertex.color = color;
            vertex.uv0 = uv0;
            m_Verts.Add(vertex);
        }

        public void AddVert(UIVertex v)
        {
            m_Verts.Add(v);
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            m_Indices.Add(idx0);
            m_Indices.Add(idx1);
            m_Indices.Add(idx2);
        }

        public void AddUIVertexQuad(UIVertex[] verts)
        {
            int startIndex = currentVertCount;
            for (int i = 0; i < 4; i++)
            {
                m_Verts.Add(verts[i]);
            }
            AddTriangle(startIndex, startIndex + 1, startIndex + 2);
            AddTriangle(startIndex + 2, startIndex + 3, startIndex);
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            if (verts == null)
            {
                return;
            }
            int startIndex = currentVertCount;
            for (int i = 0; i < verts.Count; i++)
            {
                m_Verts.Add(verts[i]);
                m_Indices.Add(startIndex + i);
            }
        }

        public void GetUIVertexStream(List<UIVertex> stream)
        {
            if (stream == null)
            {
                return;
            }
            stream.Clear();
            foreach (int index in m_Indices)
            {
                stream.Add(m_Verts[index]);
            }
        }
    }
}
