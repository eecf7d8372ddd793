/*
 * Logs whether request caching is enabled at startup and, if so, hands the cache routes and
 * lifetime to RenrenorHTTPRequest.Setup.
 */
using UnityEngine;
using Lorrorio.Unity.BuildTools;

namespace MTGPQ.Service.Generic
{
	public class RenrenorBackendCache : MonoBehaviour {

		void Start()
		{
			Debug.Log("Uses Request cache: " + BuildInfo.UseCache);
			if (BuildInfo.UseCache) {
				RenrenorHTTPRequest.Setup(this, BuildInfo.CacheRouteList, BuildInfo.CacheTimeInSeconds);
			}
		}
	}
}
