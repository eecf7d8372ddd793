namespace Lorrorio.Localization.Data 
{
	public static class LocalizationDataUtils
	{
		// "en-us" -> "enUS"
		public static string FormatToFourCharsCode(string locale)
		{
			string code = locale.Replace("-", string.Empty).Replace("_", string.Empty);
			return code.Substring(0, 2).ToLowerInvariant() + code.Substring(2).ToUpperInvariant();
		}
	}
}
