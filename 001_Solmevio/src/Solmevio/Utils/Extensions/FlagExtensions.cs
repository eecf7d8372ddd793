using System;

namespace Solmevio.Utils.Extensions
{
	public static class FlagExtensions
	{
		public static bool Has<T>(this T eValue, T eFlag) where T : struct, IConvertible
		{
			long lFlag = Convert.ToInt64(eFlag);
			return (Convert.ToInt64(eValue) & lFlag) == lFlag;
		}
	}
}
