// Unity engine stand-in: Image (sprite, fill amount and colour of a UI image).
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public enum Origin90
        {
            BottomLeft,
            TopLeft,
            TopRight,
            BottomRight
        }

        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private float m_FillAmount = 1.0f;


        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; SetAllDirty(); }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); SetVerticesDirty(); }
        }
    }
}
