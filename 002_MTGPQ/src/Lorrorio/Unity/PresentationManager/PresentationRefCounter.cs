/*
 * Counts holders of its game object, starting at 1 for the creator. For example, one IncreaseCount
 * then two DecreaseCount calls destroys the object immediately on the second.
 */
using UnityEngine;

namespace Lorrorio.Unity.PresentationManager
{
    public sealed class PresentationRefCounter : MonoBehaviour
    {
        [SerializeField]
        private int _refCount = 1;

        public void IncreaseCount()
        {
            _refCount += 1;
        }

        public void DecreaseCount()
        {
            if ((_refCount -= 1) <= 0)
            {
                DestroyImmediate(gameObject);
            }
        }
    }
}
