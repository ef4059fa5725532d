using UnityEngine;

/// <summary>State a failed request waits on before its retry: the first check (the screen's fade) and the connection.</summary>
public static class TimedUIManager
{
	public static bool GetFirstCheckFinished()
	{
		return !ScreenManager.IsFade();
	}

	public static bool NoConnect()
	{
		return Api.IsOfflineMode || Application.internetReachability == NetworkReachability.NotReachable;
	}
}
