// Unity engine stand-in: RawImage (texture and UV rectangle of a UI image).
using UnityEngine;

namespace UnityEngine.UI
{
    public class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture m_Texture;
        [SerializeField] private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);


        public Texture texture
        {
            get { return m_Texture; }
            set { m_Texture = value; SetAllDirty(); }
        }

        public Rect uvRect
        {
            get { return m_UVRect; }
            set { m_UVRect = value; SetVerticesDirty(); }
        }
    }
}
