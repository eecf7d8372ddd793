using System;
using System.Collections.Generic;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Service.Generic;

// Data the views wait for before they open, gathered once: the store's product of each planeswalker
public class DataCache
{
	public enum Cache
	{
		PlaneswalkerProducts
	}

	private Dictionary<string, Product> _planeswalkerProducts;

	// The cache gathered if it is not yet, then the callback
	public void AcquireCache(Cache eCache, Action onAcquired)
	{
		GetPlaneswalkerProducts();
		onAcquired();
	}

	// The product that grants the planeswalker of that static id, or null
	public Product GetPlaneswalkerProduct(string sStaticId)
	{
		Product pProduct;
		GetPlaneswalkerProducts().TryGetValue(sStaticId, out pProduct);
		return pProduct;
	}

	// The store's planeswalker products (NetworkPurchaseService's, read at once: the product database is loaded at the boot), by the planeswalkers they grant
	private Dictionary<string, Product> GetPlaneswalkerProducts()
	{
		if (_planeswalkerProducts == null)
		{
			_planeswalkerProducts = new Dictionary<string, Product>();
			IEnumerator<ServiceRequestStatus<IEnumerable<Product>>> pRequest = NetworkPurchaseService.GetPlaneswalkerProducts();
			pRequest.MoveNext();
			foreach (Product pProduct in pRequest.Current.Payload)
			{
				foreach (string sPlaneswalkerId in pProduct.PlaneswalkerIds)
				{
					_planeswalkerProducts[sPlaneswalkerId] = pProduct;
				}
			}
		}
		return _planeswalkerProducts;
	}
}
