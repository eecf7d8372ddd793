using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Solmevio.DataCollection {
	// Stats collected by key, kept in PlayerPrefs (under SaveName) until sent.
	public abstract class StatDataCollector<TStat> : IDataCollector {
		protected Dictionary<string, TStat> m_dStats = new Dictionary<string, TStat>();

		protected StatDataCollector (IDataCollectorSendRule pSendRule) {
			Enabled = true;
			SendRule = pSendRule;
		}

		public abstract string Name { get; }

		public abstract string SaveName { get; }

		public bool Enabled { get; set; }

		public IDataCollectorSendRule SendRule { get; set; }

		public Dictionary<string, TStat> RequestStatList {
			get { return m_dStats; }
		}

		public void Init () {
			m_dStats = new Dictionary<string, TStat>();
		}

		public void Save () {
			PlayerPrefs.SetString(SaveName, Serialize());
		}

		public void Load () {
			string sSave = LoadSave();
			if (string.IsNullOrEmpty(sSave)) {
				Init();
				return;
			}
			m_dStats = JsonConvert.DeserializeObject<Dictionary<string, TStat>>(sSave) ?? new Dictionary<string, TStat>();
		}

		public string Serialize () {
			return JsonConvert.SerializeObject(m_dStats);
		}

		public string LoadSave () {
			return PlayerPrefs.GetString(SaveName, string.Empty);
		}

		public void ClearSave () {
			m_dStats.Clear();
			PlayerPrefs.DeleteKey(SaveName);
			SendRule.Reset();
		}
	}
}
