using System.Collections;
using System.Globalization;

/// <summary>The clock the date checks use: synchronised to the server time of the last reply.</summary>
public static class TimerManager
{
	public const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

	private static long syncedUnixTime;

	/// <summary>The server time of the last reply, as text.</summary>
	public static string HABFBELOGJM() { return Api.GetServerTime().ToString(TimeFormat, CultureInfo.InvariantCulture); }

	/// <summary>Synchronises the clock to the given time (a coroutine step).</summary>
	public static IEnumerator CPAGGJOBPFB(long unixTime)
	{
		syncedUnixTime = unixTime;
		yield break;
	}
}
