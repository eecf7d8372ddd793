namespace Solmevio.Utils {
	public static class RenrenorGeneralUtility {
		static readonly System.Random s_pRandom = new System.Random();

		// One of the values, each as likely.
		public static T GetRandomValue<T> (System.Collections.Generic.List<T> lValues) {
			return lValues[s_pRandom.Next(lValues.Count)];
		}

		// The iIndex-th part of sText cut at each cSeparator; the whole text when there is no such part.
		public static string GetStringMatch (string sText, char cSeparator, int iIndex) {
			if (string.IsNullOrEmpty(sText)) {
				return sText;
			}
			string[] aParts = sText.Split(cSeparator);
			return iIndex >= 0 && iIndex < aParts.Length ? aParts[iIndex] : sText;
		}

		// Seconds since 1970-01-01 UTC.
		public static int ToUnixDate (System.DateTime pDate) {
			return (int)(pDate.ToUniversalTime() - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalSeconds;
		}

		// A duration written as [d.]hh:mm[:ss], in seconds; none when there is no text or it is not a duration.
		public static int StringTimeToSeconds (string sTime) {
			System.TimeSpan pTime;
			if (string.IsNullOrEmpty(sTime) || !System.TimeSpan.TryParse(sTime, System.Globalization.CultureInfo.InvariantCulture, out pTime)) {
				return 0;
			}
			return (int)pTime.TotalSeconds;
		}

		// Exchanges the two values.
		public static void Swap<T> (ref T pFirst, ref T pSecond) {
			T pTemp = pFirst;
			pFirst = pSecond;
			pSecond = pTemp;
		}

		// Whether the value passes the validation: values and ranges (min-max) cut by commas, e.g. "1,5-10".
		public static bool IsValueInValidation (int iValue, string sValidation) {
			if (string.IsNullOrEmpty(sValidation)) {
				return false;
			}
			foreach (string sPart in sValidation.Split(',')) {
				string[] aBounds = sPart.Trim().Split('-');
				int iMin, iMax;
				if (aBounds.Length == 1 && int.TryParse(aBounds[0], out iMin) && iValue == iMin) {
					return true;
				}
				if (aBounds.Length == 2 && int.TryParse(aBounds[0], out iMin) && int.TryParse(aBounds[1], out iMax) && iValue >= iMin && iValue <= iMax) {
					return true;
				}
			}
			return false;
		}
	}
}
