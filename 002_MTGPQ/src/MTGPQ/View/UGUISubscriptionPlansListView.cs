/*
 * Exposes the serialized root of a plan list. It can remove all of the root's children, or only
 * those that carry a given component type.
 */
using Lorrorio.Core.Extensions;
using Solmevio.Utils;
using UnityEngine;

namespace MTGPQ.View
{
    public class UGUISubscriptionPlansListView : AutoReferenceMonoBehaviour
    {
        [SerializeField]
        private RectTransform m_tListRoot;

        public RectTransform ListRoot
        {
            get
            {
                return m_tListRoot;
            }
        }

        public void Clean()
        {
            m_tListRoot.DestroyAllChildren();
        }

        public void Clean<T>() where T : Component
        {
            int iChildCount = m_tListRoot.childCount;

            // Walks the children from last to first and destroys each one that has T on its own
            // GameObject.
            for (int i = iChildCount - 1; i >= 0; i--)
            {
                var tChild = m_tListRoot.GetChild(i);
                // GetComponent looks only at the child itself, so a child whose T sits on a deeper
                // descendant is kept.
                var tComponent = tChild.GetComponent<T>();

                if (tComponent != null)
                {
                    GameObject.Destroy(tChild.gameObject);
                }
            }
        }
    }
}
