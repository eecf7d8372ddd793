using System;

/// <summary>
/// The time the game counts with: UTC, and Unix timestamps in milliseconds as the server sends them
/// </summary>
public static class NetworkTime
{
	private static readonly DateTime s_pUnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	public static DateTime UtcTime()
	{
		return DateTime.UtcNow;
	}

	public static long DateTimeToTimeStampMilliseconds(DateTime dateTime)
	{
		return (long)(dateTime.ToUniversalTime() - s_pUnixEpoch).TotalMilliseconds;
	}

	public static DateTime UnixTimeStampToDateTimeMilliseconds(long timestamp)
	{
		return s_pUnixEpoch.AddMilliseconds(timestamp);
	}
}
