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

		// Exchanges the two values.
		public static void Swap<T> (ref T pFirst, ref T pSecond) {
			T pTemp = pFirst;
			pFirst = pSecond;
			pSecond = pTemp;
		}

		// The seconds from 1970-01-01 UTC to the date.
		public static long ToUnixDate (System.DateTime pDate) {
			return (long)(pDate.ToUniversalTime() - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalSeconds;
		}
	}
}
