using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Service;

namespace MTGPQ.Model
{
	/// <summary>
	/// The data the screens load once and share: a cache is loaded on its first request, then its callbacks run (at once when loaded)
	/// </summary>
	public class DataCache
	{
		public enum Cache
		{
			PlaneswalkerProducts
		}

		private readonly HashSet<Cache> _acquired = new HashSet<Cache>();

		public void AcquireCache(Cache cache, Action onAcquired)
		{
			if (_acquired.Contains(cache))
			{
				onAcquired();
				return;
			}
			CoroutineHelper.Instance.StartCoroutine(Load(cache, onAcquired));
		}

		// The planeswalker products are read from the product database once it is loaded
		private IEnumerator Load(Cache cache, Action onAcquired)
		{
			var request = NetworkPurchaseService.GetPlaneswalkerProducts();
			while (request.MoveNext() && request.Current == null)
			{
				yield return null;
			}
			_acquired.Add(cache);
			onAcquired();
		}
	}
}
