// Stand-in for UnityEngine.Mesh (Unity engine, not in the repository): vertex data kept as given;
// RecalculateBounds computes the bounds of the vertices.
using System;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];

        public Vector3[] vertices
        {
            get { return (Vector3[])m_Vertices.Clone(); }
            set { m_Vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
        }

        public int[] triangles { get; set; } = new int[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector4[] tangents { get; set; } = new Vector4[0];
        public Color[] colors { get; set; } = new Color[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public Bounds bounds { get; set; }
        public int subMeshCount { get; set; } = 1;

        public int vertexCount
        {
            get { return m_Vertices.Length; }
        }

        public void Clear()
        {
            Clear(true);
        }

        public void Clear(bool keepVertexLayout)
        {
            m_Vertices = new Vector3[0];
            triangles = new int[0];
            uv = new Vector2[0];
            normals = new Vector3[0];
            colors = new Color[0];
        }

        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0)
            {
                bounds = new Bounds();
                return;
            }
            Bounds b = new Bounds(m_Vertices[0], Vector3.zero);
            foreach (Vector3 v in m_Vertices)
            {
                b.Encapsulate(v);
            }
            bounds = b;
        }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, which recomputes the normals from the vertices
        /// and triangles.
        /// </summary>
        public void RecalculateNormals()
        {
        }

        public void MarkDynamic()
        {
        }

        /// <summary>
        /// The submesh index is ignored here, so every submesh shares one triangle list, unlike
        /// Unity.
        /// </summary>
        public void SetTriangles(int[] triangles, int submesh)
        {
            this.triangles = triangles;
        }

        public int[] GetTriangles(int submesh)
        {
            return triangles;
        }
    }
}
