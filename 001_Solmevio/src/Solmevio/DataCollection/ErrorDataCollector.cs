using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Solmevio.DataCollection {
	// Collects the errors the game met (each kind once, with how often), kept in PlayerPrefs until sent.
	public class ErrorDataCollector : IDataCollector {
		public class RequestStat {
			public string ErrorType;
			public string ErrorTitle;
			public string ErrorMessage;
			public string ErrorCode;
			public string ErrorAction;
			public int Count;
		}

		private Dictionary<string, RequestStat> m_dRequestStats = new Dictionary<string, RequestStat>();

		public ErrorDataCollector () {
			Enabled = true;
			SendRule = new RequestDataCollector.DailySendRule();
		}

		public string Name {
			get { return "Errors"; }
		}

		public string SaveName {
			get { return "DataCollection.Errors"; }
		}

		public bool Enabled { get; set; }

		public IDataCollectorSendRule SendRule { get; set; }

		public Dictionary<string, RequestStat> RequestStatList {
			get { return m_dRequestStats; }
		}

		public void Init () {
			m_dRequestStats = new Dictionary<string, RequestStat>();
		}

		public void TrackError (string sErrorType, string sErrorTitle, string sErrorMessage, string sErrorCode, string sErrorAction) {
			if (!Enabled) {
				return;
			}
			string sKey = sErrorType + " " + sErrorTitle + " " + sErrorMessage;
			RequestStat pStat;
			if (!m_dRequestStats.TryGetValue(sKey, out pStat)) {
				pStat = new RequestStat { ErrorType = sErrorType, ErrorTitle = sErrorTitle, ErrorMessage = sErrorMessage, ErrorCode = sErrorCode, ErrorAction = sErrorAction };
				m_dRequestStats.Add(sKey, pStat);
			}
			pStat.Count++;
			Save();
		}

		public void Save () {
			PlayerPrefs.SetString(SaveName, Serialize());
		}

		public void Load () {
			string sSave = LoadSave();
			m_dRequestStats = string.IsNullOrEmpty(sSave) ? new Dictionary<string, RequestStat>() : JsonConvert.DeserializeObject<Dictionary<string, RequestStat>>(sSave);
		}

		public string Serialize () {
			return JsonConvert.SerializeObject(m_dRequestStats);
		}

		public string LoadSave () {
			return PlayerPrefs.GetString(SaveName, string.Empty);
		}

		public void ClearSave () {
			m_dRequestStats.Clear();
			PlayerPrefs.DeleteKey(SaveName);
			SendRule.Reset();
		}
	}
}
