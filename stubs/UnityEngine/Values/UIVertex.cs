// Unity engine stand-in: UIVertex (one vertex of a UI mesh: position, color, first UV).
using System;

namespace UnityEngine
{
    [Serializable]
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
    }
}
