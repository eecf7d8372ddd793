/*
 * Base for pointer-aware list items: it forwards each click to its owning container before its own
 * OnClick hook, and it exposes pointer enter and exit as overridable hooks.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace GALROTEC.Flow
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class ItemBase : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
    {
        /// <summary>
        /// RequireComponent guarantees a RectTransform, so this cast does not yield null.
        /// </summary>
        public RectTransform RTransform { get { return transform as RectTransform; } }
        public IContainer Container {  get; set; }
        public int Index { get; set; }
        public bool Selected {  get; set; }

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            // Container must be assigned before the first click, or this dereference throws.
            Container.OnItemClicked(this, eventData);
            OnClick(eventData);
        }

        void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData) => OnEnter(eventData);
        void IPointerExitHandler.OnPointerExit(PointerEventData eventData) => OnExit(eventData);

        protected virtual void OnClick(PointerEventData eventData) { }
        protected virtual void OnEnter(PointerEventData eventData) { }
        protected virtual void OnExit(PointerEventData eventData) { }
    }
}
