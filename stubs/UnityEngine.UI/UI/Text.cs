// Unity engine stand-in: Text (the legacy UI label, holding its string).
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = string.Empty;


        public virtual string text
        {
            get { return m_Text; }
            set
            {
                string newText = value ?? string.Empty;
                if (m_Text == newText)
                    return;
                m_Text = newText;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }
    }
}
