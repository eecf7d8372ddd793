using System;

// Bit tests on [Flags]-like enums (ManaColor: Azorius = White | Blue)
public static class FlagsHelper
{
	public static bool IsSet<T>(T flags, T flag) where T : struct, Enum
	{
		long lFlag = Convert.ToInt64(flag);
		return (Convert.ToInt64(flags) & lFlag) == lFlag;
	}
}
