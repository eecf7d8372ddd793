using System;

namespace Lorrorio.Core.Extensions
{
	public static class StringExtensions
	{
		/// <summary>
		/// Reads an enum value by its name or number; false when the text names none
		/// </summary>
		public static bool TryParse<T>(this string sValue, out T eValue) where T : struct, Enum
		{
			return Enum.TryParse(sValue, out eValue) && Enum.IsDefined(typeof(T), eValue);
		}

		/// <summary>
		/// The enum value the text names, or the default given when it names none
		/// </summary>
		public static T ConvertEnum<T>(this string sValue, T eDefault) where T : struct, Enum
		{
			T eValue;
			return sValue.TryParse(out eValue) ? eValue : eDefault;
		}
	}
}
