using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.View;
using UnityEngine;

/// <summary>
/// The store's controller, enabled by the store's state once its scene is up: a bundle view for each of the store's bundle products
/// </summary>
public class StoreController : MonoBehaviour
{
	[SerializeField] private UGUIStoreView _storeView;

	private void OnEnable()
	{
		StartCoroutine(LoadBundles());
	}

	private IEnumerator LoadBundles()
	{
		var request = NetworkPurchaseService.GetStoreBundleProducts();
		yield return StartCoroutine(request);

		List<Product> products = request.Current.Payload.ToList();
		_storeView.InitAllBundles(products.Count);
		List<UGUICurrencyBundleView> bundleViews = _storeView.HardBundlesView.BundleViews;
		for (int i = 0; i < products.Count && i < bundleViews.Count; i++)
		{
			bundleViews[i].ProductId = products[i].Sku;
		}
	}
}
