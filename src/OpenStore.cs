using UnityEngine;

/// <summary>
/// Opens an app's store page when the app itself could not be opened (PopupOptionSns).
/// </summary>
public static class OpenStore
{
	public static void Open(string url)
	{
		Application.OpenURL(url);
	}
}
