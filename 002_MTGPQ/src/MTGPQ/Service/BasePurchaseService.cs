using MTGPQ.Data;
using UnityEngine;

namespace MTGPQ.Service
{
	// What the purchase services share: the store's static databases, and whether the app store answered the purchase last asked; a service is a component of the service locator
	public class BasePurchaseService : MonoBehaviour
	{
		protected static bool ReturnedFromPurchase { get; set; }

		protected static IProductDatabase ProductDatabase
		{
			get { return ApplicationContextProxy.StaticDatabaseLocator.Get<IProductDatabase>(); }
		}

		protected static IIAPDatabase IapDatabase
		{
			get { return ApplicationContextProxy.StaticDatabaseLocator.Get<IIAPDatabase>(); }
		}

		protected static IBoxDatabase BoxDatabase
		{
			get { return ApplicationContextProxy.StaticDatabaseLocator.Get<IBoxDatabase>(); }
		}

		protected static IBoosterDatabase BoosterDatabase
		{
			get { return ApplicationContextProxy.StaticDatabaseLocator.Get<IBoosterDatabase>(); }
		}
	}
}
