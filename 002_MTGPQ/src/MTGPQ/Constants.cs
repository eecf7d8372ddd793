namespace MTGPQ
{
	public static class Constants
	{
		/// <summary>
		/// Key of a server message's localization map whose value is a localization key rather than a text
		/// </summary>
		public const string kServerMessageLocMarker = "locKey";

		/// <summary>
		/// How many characters of a long server answer a debug log shows
		/// </summary>
		public const int kDebugStringLength = 1024;

		public const string kHelpshiftEnabledKey = "helpshift_enabled";
	}
}
