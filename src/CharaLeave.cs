using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Letting selected cards leave for gold: asks to confirm (names and total price), then sends
/// card/leaveMember with the master card ids; the callback gets whether they left.
/// </summary>
public static class CharaLeave
{
	public static IEnumerator LeaveMemberCoroutine(string cardNames, int totalPrice, List<uint> mstCardIds, Action<bool> onEnd)
	{
		bool? confirmed = null;
		PopupManager.ShowMultiSelect(TextLocalizer.GetText("cardselect_leave_title", string.Empty),
			string.Format(TextLocalizer.GetText("cardselect_leave_message", "{0}\n{1}"), cardNames, totalPrice),
			(num, end) => { end(); confirmed = num == 1; },
			TextLocalizer.GetText(TextKeys.POPUP_CANCEL, string.Empty), TextLocalizer.GetText(TextKeys.POPUP_OK, string.Empty));
		while (confirmed == null) yield return null;
		if (confirmed == false)
		{
			onEnd(false);
			yield break;
		}
		yield return AddAlbum.SendCards("card/leaveMember", mstCardIds, onEnd);
	}
}
