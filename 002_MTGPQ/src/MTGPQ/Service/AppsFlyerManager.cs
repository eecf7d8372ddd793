// Plain stand-in of the game's AppsFlyer manager: the AppsFlyer SDK is not here, so its tracking calls do nothing.
using Lorrorio.Core;

namespace MTGPQ.Service
{
	public class AppsFlyerManager : SingletonBehaviour<AppsFlyerManager>
	{
		public void TrackRevenue(double revenue)
		{
		}
	}
}
