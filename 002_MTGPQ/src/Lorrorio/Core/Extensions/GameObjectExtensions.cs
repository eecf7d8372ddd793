using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.Core.Extensions
{
	public static class GameObjectExtensions
	{
		public static void SetAllActive(this GameObject[] vObjects, bool bActive)
		{
			foreach (GameObject pObject in vObjects)
			{
				pObject.SetActive(bActive);
			}
		}

		public static void SetChildrenActive(this GameObject pObject, bool bActive)
		{
			foreach (Transform pChild in pObject.transform)
			{
				pChild.gameObject.SetActive(bActive);
			}
		}

		public static void SetLayerRecursively(this GameObject pObject, int iLayer)
		{
			pObject.layer = iLayer;
			foreach (Transform pChild in pObject.transform)
			{
				pChild.gameObject.SetLayerRecursively(iLayer);
			}
		}

		public static T GetOrAddComponent<T>(this GameObject pObject) where T : Component
		{
			T pComponent = pObject.GetComponent<T>();
			return pComponent != null ? pComponent : pObject.AddComponent<T>();
		}

		public static List<T> GetListComponentsInChildren<T>(this GameObject pObject) where T : Component
		{
			return new List<T>(pObject.GetComponentsInChildren<T>());
		}

		public static void DestroyAllChildrenImmediate(this GameObject pObject)
		{
			pObject.transform.DestroyAllChildrenImmediate();
		}
	}
}
