using UnityEngine;

namespace Lorrorio.Core
{
	public class IndestructibleSingletonBehaviour<T> : SingletonBehaviour<T> where T : MonoBehaviour
	{
		protected override void OnSingletonAwake ()
		{
			DontDestroyOnLoad(gameObject);
		}
	}
}
