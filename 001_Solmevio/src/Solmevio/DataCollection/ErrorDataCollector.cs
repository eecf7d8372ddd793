namespace Solmevio.DataCollection {
	// Collects the errors the game met (each kind once, with how often), kept in PlayerPrefs until sent.
	public class ErrorDataCollector : StatDataCollector<ErrorDataCollector.RequestStat> {
		public class RequestStat {
			public string ErrorType;
			public string ErrorTitle;
			public string ErrorMessage;
			public string ErrorCode;
			public string ErrorAction;
			public int Count;
		}

		public ErrorDataCollector () : base(new RequestDataCollector.DailySendRule("DataCollection.Errors")) {
		}

		public override string Name {
			get { return "Errors"; }
		}

		public override string SaveName {
			get { return "DataCollection.Errors"; }
		}

		public void TrackError (string sErrorType, string sErrorTitle, string sErrorMessage, string sErrorCode, string sErrorAction) {
			if (!Enabled) {
				return;
			}
			string sKey = sErrorType + " " + sErrorTitle + " " + sErrorMessage;
			RequestStat pStat;
			if (!m_dStats.TryGetValue(sKey, out pStat)) {
				pStat = new RequestStat { ErrorType = sErrorType, ErrorTitle = sErrorTitle, ErrorMessage = sErrorMessage, ErrorCode = sErrorCode, ErrorAction = sErrorAction };
				m_dStats.Add(sKey, pStat);
			}
			pStat.Count++;
			Save();
		}
	}
}
