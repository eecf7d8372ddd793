using UnityEngine;

namespace Lorrorio.Core
{
	public class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T s_pInstance;

		public static T Instance {
			get {
				if (s_pInstance == null) {
					s_pInstance = FindObjectOfType<T>();
					if (s_pInstance == null) {
						s_pInstance = new GameObject(typeof(T).Name).AddComponent<T>();
					}
				}
				return s_pInstance;
			}
		}

		private void Awake ()
		{
			if (s_pInstance == null) {
				s_pInstance = this as T;
			}
			OnSingletonAwake();
		}

		protected virtual void OnSingletonAwake ()
		{
		}

		protected virtual void OnDestroy ()
		{
			if (s_pInstance == this) {
				s_pInstance = null;
			}
		}
	}
}
