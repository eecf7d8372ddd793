// Plain stand-in of a planeswalker's entry in the starter pack (no prefab/art/scene): it keeps the planeswalker of the bundle it shows.
using System.Collections;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.View
{
	public class UGUIStarterPackPlaneswalkerView : MonoBehaviour
	{
		public string PlaneswalkerId { get; private set; }

		public IEnumerator Initialize(Product bundle, int iIndex)
		{
			PlaneswalkerId = bundle.PlaneswalkerIds[iIndex];
			yield break;
		}
	}
}
