/*
 * Spawns the assigned prefab once, as a child of this object, the first time it is enabled, at
 * zero local position and unit scale.
 */
using UnityEngine;

namespace MTGPQ
{
    public class PrefabInstanceProxy : MonoBehaviour
    {
        public GameObject m_pPrefab;

        GameObject m_pPrefabInstance;

        protected void OnEnable()
        {
            // Re-enabling keeps the existing instance instead of spawning another.
            if (m_pPrefabInstance == null &&
                m_pPrefab != null)
            {
                m_pPrefabInstance = Object.Instantiate(m_pPrefab) as GameObject;
                Transform pTransform = m_pPrefabInstance.transform;
                // Passing false keeps the instance's local values instead of its world placement.
                pTransform.SetParent(transform, false);
                pTransform.localScale = Vector3.one;
                pTransform.localPosition = Vector3.zero;
            }
        }
    }
}
