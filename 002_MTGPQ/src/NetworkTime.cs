using System;
using System.Collections.Generic;
using MTGPQ.Data;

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

	public static long DateTimeToTimeStamp(DateTime dateTime)
	{
		return (long)(dateTime.ToUniversalTime() - s_pUnixEpoch).TotalSeconds;
	}

	public static DateTime UnixTimeStampToDateTime(long timestamp)
	{
		return s_pUnixEpoch.AddSeconds(timestamp);
	}

	/// <summary>
	/// The range overlaps one of the ranges
	/// </summary>
	public static bool IntersectsDateRanges(DateRange range, List<DateRange> dates)
	{
		return dates.Exists(d => d.StartDate < range.EndDate && range.StartDate < d.EndDate);
	}

	// Now falls in one of the ranges (Unix timestamps in seconds, as the static data gives them)
	public static bool IsInDateRangeList(List<DateRange> dates)
	{
		long now = (long)(UtcTime() - s_pUnixEpoch).TotalSeconds;
		return dates != null && dates.Exists(d => d.StartDate <= now && now < d.EndDate);
	}

	// The range now falls in, or null
	public static DateRange GetCurrentDateRange(List<DateRange> dates)
	{
		long now = DateTimeToTimeStamp(UtcTime());
		return dates.Find(d => d.StartDate <= now && now < d.EndDate);
	}

	// Now, as a Unix timestamp in milliseconds
	public static long UtcTimestamp()
	{
		return DateTimeToTimeStampMilliseconds(UtcTime());
	}
}
