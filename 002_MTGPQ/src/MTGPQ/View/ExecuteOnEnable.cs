/*
 * Invokes the UnityEvent assigned in the inspector every time this component becomes enabled.
 */
using UnityEngine;
using UnityEngine.Events;

namespace MTGPQ.View
{
    public class ExecuteOnEnable : MonoBehaviour
    {
        public UnityEvent m_pInvokeOnEnable;

        protected void OnEnable()
        {
            m_pInvokeOnEnable.Invoke();
        }
    }
}
