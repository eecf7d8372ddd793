using UnityEngine;

namespace Lorrorio.Core.Extensions
{
	public static class TransformExtensions
	{
		public static void DestroyAllChildren(this Transform pTransform)
		{
			foreach (Transform pChild in pTransform)
			{
				Object.Destroy(pChild.gameObject);
			}
		}

		public static void DestroyAllChildrenImmediate(this Transform pTransform)
		{
			for (int i = pTransform.childCount - 1; i >= 0; i--)
			{
				Object.DestroyImmediate(pTransform.GetChild(i).gameObject);
			}
		}
	}
}
