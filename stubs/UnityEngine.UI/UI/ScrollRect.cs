// Unity engine stand-in: ScrollRect (content and normalized scroll positions, no scrolling computed).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour
    {
        [SerializeField] private RectTransform m_Content;
        private Vector2 m_NormalizedPosition;

        public RectTransform content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        public float horizontalNormalizedPosition
        {
            get { return m_NormalizedPosition.x; }
            set { m_NormalizedPosition = new Vector2(value, m_NormalizedPosition.y); }
        }

        public float verticalNormalizedPosition
        {
            get { return m_NormalizedPosition.y; }
            set { m_NormalizedPosition = new Vector2(m_NormalizedPosition.x, value); }
        }
    }
}
