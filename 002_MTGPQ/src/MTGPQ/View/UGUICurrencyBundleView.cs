// Plain stand-in of a currency bundle's view in the store (no prefab/art/scene): it keeps the product it shows.
using UnityEngine;

namespace MTGPQ.View
{
	public class UGUICurrencyBundleView : MonoBehaviour
	{
		public string ProductId { get; set; }
	}
}
