using System;
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;

// Data the views wait for before they open, gathered once from the static data: the store's product of each planeswalker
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

	private Dictionary<string, Product> GetPlaneswalkerProducts()
	{
		if (_planeswalkerProducts == null)
		{
			_planeswalkerProducts = new Dictionary<string, Product>();
			StaticDatabaseLocator pLocator = ApplicationContextProxy.StaticDatabaseLocator;
			foreach (Entity pEntity in pLocator.Get<IProductDatabase>().GetProducts())
			{
				Product pProduct = new Product(pLocator.Get<IIAPDatabase>(), pLocator.Get<IBoxDatabase>(), pLocator.Get<IBoosterDatabase>(), pEntity);
				foreach (string sPlaneswalkerId in pProduct.PlaneswalkerIds)
				{
					_planeswalkerProducts[sPlaneswalkerId] = pProduct;
				}
			}
		}
		return _planeswalkerProducts;
	}
}
