/*
 * Sets a target RectTransform's sizeDelta to one of two configured sizes, depending on whether
 * this object is active in the hierarchy. The size is applied on enable and disable, and whenever
 * UpdateTransform is called. Reset seeds both sizes from the current size, so nothing changes
 * visibly until they are edited.
 */
using UnityEngine;

namespace MTGPQ.View
{
    public class UITransformWhenVisible : MonoBehaviour
    {
        [SerializeField]
        protected RectTransform m_tTarget;

        [SerializeField]
        protected Vector2 m_vEnabledDeltaSize;
        [SerializeField]
        protected Vector2 m_vDisabledDeltaSize;

        protected void Reset()
        {
            m_tTarget = transform as RectTransform;
            if (m_tTarget != null)
            {
                m_vEnabledDeltaSize = m_tTarget.sizeDelta;
                m_vDisabledDeltaSize = m_vEnabledDeltaSize;
            }
        }

        protected void OnEnable()
        {
            UpdateTransform();
        }

        protected void OnDisable()
        {
            UpdateTransform();
        }

        public void UpdateTransform()
        {
            if(m_tTarget != null)
            {
                // During OnDisable caused by the object deactivating, activeInHierarchy is already
                // false, so the disabled size applies. Disabling only this component keeps the
                // enabled size.
                m_tTarget.sizeDelta = gameObject.activeInHierarchy ? m_vEnabledDeltaSize : m_vDisabledDeltaSize;
            }
        }
    }
}
