// TextMesh Pro stand-in: TMP_Text and TextMeshProUGUI (text, font, colour gradient, margin, line spacing held as values).
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] protected string m_text = string.Empty;
        [SerializeField] protected TMP_FontAsset m_fontAsset;
        [SerializeField] protected VertexGradient m_fontColorGradient = new VertexGradient(Color.white);
        [SerializeField] protected Vector4 m_margin = new Vector4(0, 0, 0, 0);
        [SerializeField] protected float m_lineSpacing = 0;

        public virtual string text
        {
            get { return m_text; }
            set
            {
                if (m_text == value)
                    return;
                m_text = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        public TMP_FontAsset font
        {
            get { return m_fontAsset; }
            set { m_fontAsset = value; SetAllDirty(); }
        }

        public VertexGradient colorGradient
        {
            get { return m_fontColorGradient; }
            set { m_fontColorGradient = value; SetVerticesDirty(); }
        }

        public virtual Vector4 margin
        {
            get { return m_margin; }
            set { m_margin = value; SetVerticesDirty(); }
        }

        public float lineSpacing
        {
            get { return m_lineSpacing; }
            set { m_lineSpacing = value; SetVerticesDirty(); }
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
