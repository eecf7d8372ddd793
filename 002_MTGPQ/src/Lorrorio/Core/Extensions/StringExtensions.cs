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
	}
}
