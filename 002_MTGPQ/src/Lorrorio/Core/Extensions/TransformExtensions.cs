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
	}
}
