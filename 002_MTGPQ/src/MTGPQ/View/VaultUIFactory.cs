// Plain stand-in of the vault's view factory (no prefab/art/scene): it makes the booster previews from the prefab it holds.
using UnityEngine;

namespace MTGPQ.View
{
	public class VaultUIFactory : MonoBehaviour
	{
		[SerializeField]
		private GameObject _booster3DPrefab;

		public GameObject CreateBooster3D()
		{
			return Instantiate(_booster3DPrefab);
		}
	}
}
