/*
 * Finds services as components on the same game object, logging an error that names the type when
 * the lookup comes back null but still returning that result to the caller.
 */
using UnityEngine;

namespace MTGPQ.Service {
    public class ServiceLocator : MonoBehaviour {
        public T Get<T>() where T : IService {
            T service = GetComponent<T>();
            if (service == null)
            {
                Debug.LogError(string.Format("[SerivceLocator] Failed to locate service '{0}'", (typeof(T)).ToString()));
            }

            return service;
        }
    }
}
