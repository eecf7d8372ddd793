// Unity engine stand-in: VertexHelper (a UI mesh as vertices and triangle indices) and IMeshModifier.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        private readonly List<UIVertex> m_Vertices = new List<UIVertex>();
        private readonly List<int> m_Indices = new List<int>();

        public void Clear()
        {
            m_Vertices.Clear();
            m_Indices.Clear();
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            if (verts == null)
                return;
            int start = m_Vertices.Count;
            for (int i = 0; i < verts.Count; i++)
            {
                m_Vertices.Add(verts[i]);
                m_Indices.Add(start + i);
            }
        }

        public void GetUIVertexStream(List<UIVertex> stream)
        {
            if (stream == null)
                return;
            stream.Clear();
            for (int i = 0; i < m_Indices.Count; i++)
                stream.Add(m_Vertices[m_Indices[i]]);
        }
    }

    public interface IMeshModifier
    {
        void ModifyMesh(Mesh mesh);
        void ModifyMesh(VertexHelper verts);
    }
}
