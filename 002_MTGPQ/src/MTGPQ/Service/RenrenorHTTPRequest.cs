using System;
using System.Collections;
using System.Collections.Generic;
using BestHTTP;
using UnityEngine;

namespace MTGPQ.Service
{
	// The backend's HTTP request: a BestHTTP request whose GET answers can be kept for a while for the routes set up in the cache.
	public class RenrenorHTTPRequest : HTTPRequest
	{
		private class CachedResponse
		{
			public HTTPResponse Response;
			public DateTime Time;
		}

		private static MonoBehaviour s_pCacheOwner;
		private static List<string> s_lCacheRoutes;
		private static TimeSpan s_pCacheTime;
		private static readonly Dictionary<string, CachedResponse> s_dCache = new Dictionary<string, CachedResponse>();

		private readonly HTTPMethods m_eMethod;

		public RenrenorHTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
			: base(uri, methodType, callback)
		{
			m_eMethod = methodType;
		}

		public static void Setup(MonoBehaviour pOwner, List<string> lRoutes, int iCacheTimeInSeconds)
		{
			s_pCacheOwner = pOwner;
			s_lCacheRoutes = lRoutes;
			s_pCacheTime = TimeSpan.FromSeconds(iCacheTimeInSeconds);
			s_dCache.Clear();
		}

		public override void Send()
		{
			if (!IsCacheable())
			{
				base.Send();
				return;
			}

			string sKey = Uri.ToString();
			CachedResponse pCached;
			if (s_dCache.TryGetValue(sKey, out pCached) && DateTime.UtcNow - pCached.Time < s_pCacheTime)
			{
				Response = pCached.Response;
				s_pCacheOwner.StartCoroutine(AnswerFromCache());
				return;
			}

			OnRequestFinishedDelegate pCallback = Callback;
			Callback = (request, response) =>
			{
				if (response != null && response.IsSuccess)
				{
					s_dCache[sKey] = new CachedResponse { Response = response, Time = DateTime.UtcNow };
				}
				if (pCallback != null)
				{
					pCallback(request, response);
				}
			};
			base.Send();
		}

		private bool IsCacheable()
		{
			if (s_pCacheOwner == null || s_lCacheRoutes == null || m_eMethod != HTTPMethods.Get)
			{
				return false;
			}
			string sPath = Uri.AbsolutePath;
			foreach (string sRoute in s_lCacheRoutes)
			{
				if (!string.IsNullOrEmpty(sRoute) && sPath.Contains(sRoute))
				{
					return true;
				}
			}
			return false;
		}

		// A cached answer still reaches the callback on a later frame, as a sent request's would.
		private IEnumerator AnswerFromCache()
		{
			yield return null;
			if (Callback != null)
			{
				Callback(this, Response);
			}
		}
	}
}
