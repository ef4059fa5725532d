using System;
using System.Globalization;

/// <summary>Time conversions.</summary>
public static class SystemTime
{
	/// <summary>Unix seconds of a "yyyy-MM-dd HH:mm:ss" time (UTC).</summary>
	public static long GetUnixtimeFromString(string time)
	{
		DateTime t = DateTime.ParseExact(time, TimerManager.TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
		return new DateTimeOffset(t, TimeSpan.Zero).ToUnixTimeSeconds();
	}
}
