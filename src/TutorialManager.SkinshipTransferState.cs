/*
 * Small holder classes pair a TutorialManager with captured arguments so their methods can run
 * tutorial steps later, each ending by highlighting one argument in a big popup.
 */
using System;
using UnityEngine;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	private sealed class ProgressTierActions
	{
		/// <summary>
		/// Only element 0 is read, so it needs at least one element.
		/// </summary>
		internal object[] Arguments;

		internal TutorialManager Owner;

		internal void SetSkinshipProgressThenStartBig()
		{
			Owner.SetFirstProgress(TutorialManager.TutorialProgress.SkinshipItemTransferBef_1, null, true);
			Owner.HighlightTarget(Arguments[0], null, TutorialManager.PopupSize.Big);
		}
	}

	private sealed class SkinshipTransferState
	{
		/// <summary>
		/// Only element 1 is read, so it needs at least two elements.
		/// </summary>
		internal object[] Arguments;

		internal TutorialManager Owner;

		internal void InvokeThenStartBigPlaySe2(Action callback)
		{
			// The callback runs first, before the highlight and sound effect.
			callback();
			Owner.HighlightTarget(Arguments[1], null, TutorialManager.PopupSize.Big);
			SoundManager.PlaySE(2u, false);
		}
	}

	private sealed partial class ResourceLoadHandlers
	{
		internal Action<SkinshipResultData, CardData4> Callback;

		internal TutorialManager Manager;
	}
}
