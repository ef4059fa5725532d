using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Putting selected cards into the album: asks to confirm (names), then sends album/addAlbum with
/// the master card ids; the callback gets whether they were added.
/// </summary>
public static class AddAlbum
{
	public static IEnumerator AddAlbumCoroutine(string cardNames, List<uint> mstCardIds, Action<bool> onEnd)
	{
		bool? confirmed = null;
		PopupManager.ShowMultiSelect(TextLocalizer.GetText("cardselect_album_title", string.Empty),
			string.Format(TextLocalizer.GetText("cardselect_album_message", "{0}"), cardNames),
			(num, end) => { end(); confirmed = num == 1; },
			TextLocalizer.GetText(TextKeys.POPUP_CANCEL, string.Empty), TextLocalizer.GetText(TextKeys.POPUP_OK, string.Empty));
		while (confirmed == null) yield return null;
		if (confirmed == false)
		{
			onEnd(false);
			yield break;
		}
		yield return SendCards("album/addAlbum", mstCardIds, onEnd);
	}

	/// <summary>Sends the user id and the comma-joined master card ids; onEnd(true) on the reply, onEnd(false) on failure.</summary>
	internal static IEnumerator SendCards(string api, List<uint> mstCardIds, Action<bool> onEnd)
	{
		bool done = false;
		Hashtable param = new Hashtable();
		param["userID"] = UserSession.UserId;
		param["mstCardIDs"] = string.Join(",", mstCardIds);
		Api.Request(api, param, _ => { done = true; onEnd(true); }, () => { done = true; onEnd(false); return null; });
		while (!done) yield return null;
	}
}
