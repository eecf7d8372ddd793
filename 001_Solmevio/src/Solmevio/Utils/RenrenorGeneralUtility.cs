namespace Solmevio.Utils {
	public static class RenrenorGeneralUtility {
		// The iIndex-th part of sText cut at each cSeparator; the whole text when there is no such part.
		public static string GetStringMatch (string sText, char cSeparator, int iIndex) {
			if (string.IsNullOrEmpty(sText)) {
				return sText;
			}
			string[] aParts = sText.Split(cSeparator);
			return iIndex >= 0 && iIndex < aParts.Length ? aParts[iIndex] : sText;
		}
	}
}
