// Plain stand-in of a unique card's entry in the starter pack (no prefab/art/scene): it keeps the card of the bundle it shows.
using System.Collections;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.View
{
	public class UGUIStarterPackCardView : MonoBehaviour
	{
		public string CardId { get; private set; }

		public IEnumerator Initialize(Product bundle, int iIndex)
		{
			CardId = bundle.GetUniqueCards()[iIndex];
			yield break;
		}
	}
}
