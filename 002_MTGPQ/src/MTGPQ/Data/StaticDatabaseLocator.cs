/*
 * Finds database components on this same GameObject by interface type and logs an error naming the
 * type when Get finds none.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.Data
{
	public class StaticDatabaseLocator : MonoBehaviour
	{
		public T Get<T>() where T : IDatabase
		{
			// The null result is still returned after logging, so callers must handle it.
			T component = base.GetComponent<T>();
			if (component == null)
			{
				Debug.LogError(string.Format("[StaticDBLocator] Failed to locate db '{0}'", typeof(T)));
			}
			return component;
		}

		public IList<T> GetList<T>() where T : IDatabase
		{
			T[] components = base.GetComponents<T>();
			if (components == null)
			{
				Debug.LogError(string.Format("[StaticDBLocator] Failed to locate db '{0}'", typeof(T)));
			}
			return components;
		}
	}
}
