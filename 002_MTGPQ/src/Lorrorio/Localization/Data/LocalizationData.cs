using System.Collections.Generic;

namespace Lorrorio.Localization.Data 
{
	// The strings of one locale.
	public class LocalizationData
	{
		public string Locale;
		public Dictionary<string, string> Strings = new Dictionary<string, string>();
	}
}
