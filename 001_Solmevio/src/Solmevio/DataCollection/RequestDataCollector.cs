using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Solmevio.DataCollection {
	// Collects how long each backend route takes (count, min, max, average), kept in PlayerPrefs until sent.
	public class RequestDataCollector : StatDataCollector<RequestDataCollector.RequestStat> {
		public class RequestStat {
			public string MethodType;
			public string Route;
			public int Count;
			public double TotalSeconds;
			public double MinSeconds;
			public double MaxSeconds;

			[JsonIgnore]
			public double AverageSeconds {
				get { return Count > 0 ? TotalSeconds / Count : 0; }
			}
		}

		// Lets the stats go once a day, the last send kept under the collector's own key.
		public class DailySendRule : IDataCollectorSendRule {
			private readonly string m_sLastSendKey;
			private static readonly TimeSpan s_pInterval = TimeSpan.FromDays(1);

			public DailySendRule (string sSaveName) {
				m_sLastSendKey = sSaveName + ".LastSend";
			}

			public bool CanSend {
				get {
					if (!PlayerPrefs.HasKey(m_sLastSendKey)) {
						Reset();
						return false;
					}
					long iLastSend = long.Parse(PlayerPrefs.GetString(m_sLastSendKey));
					return DateTime.UtcNow - new DateTime(iLastSend, DateTimeKind.Utc) >= s_pInterval;
				}
			}

			public void Reset () {
				PlayerPrefs.SetString(m_sLastSendKey, DateTime.UtcNow.Ticks.ToString());
			}
		}

		public RequestDataCollector () : base(new DailySendRule("DataCollection.Requests")) {
		}

		public override string Name {
			get { return "Requests"; }
		}

		public override string SaveName {
			get { return "DataCollection.Requests"; }
		}

		// A route is the request's address without its query.
		public void TrackRequest (string sMethodType, string sRequest, double fSeconds) {
			if (!Enabled) {
				return;
			}
			int iQuery = sRequest.IndexOf('?');
			string sRoute = iQuery >= 0 ? sRequest.Substring(0, iQuery) : sRequest;
			string sKey = sMethodType + " " + sRoute;

			RequestStat pStat;
			if (!m_dStats.TryGetValue(sKey, out pStat)) {
				pStat = new RequestStat { MethodType = sMethodType, Route = sRoute, MinSeconds = fSeconds, MaxSeconds = fSeconds };
				m_dStats.Add(sKey, pStat);
			}
			pStat.Count++;
			pStat.TotalSeconds += fSeconds;
			pStat.MinSeconds = Math.Min(pStat.MinSeconds, fSeconds);
			pStat.MaxSeconds = Math.Max(pStat.MaxSeconds, fSeconds);
			Save();
		}
	}
}
