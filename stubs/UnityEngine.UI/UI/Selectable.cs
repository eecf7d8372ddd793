// Unity engine stand-in: Selectable, the base of interactive UI controls (interactable, target graphic, selection).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private Graphic m_TargetGraphic;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        public Graphic targetGraphic
        {
            get { return m_TargetGraphic; }
            set { m_TargetGraphic = value; }
        }

        public Image image
        {
            get { return m_TargetGraphic as Image; }
            set { m_TargetGraphic = value; }
        }

        public virtual bool IsInteractable()
        {
            return m_Interactable;
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
        }

        public virtual void Select()
        {
            if (EventSystem.current == null)
                return;
            EventSystem.current.SetSelectedGameObject(gameObject);
        }
    }
}
