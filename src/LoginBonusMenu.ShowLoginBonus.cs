/*
 * Coroutines that present one day's login bonus: a stamp animation, a sound on the final day,
 * then, for EffectType 1 entries, a character name lookup and an optional announcement image, and
 * finally a reward popup. ShowLetter dims the menu and keeps the screen modal until the
 * announcement image finishes fading in.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;



//ログインボーナス
public partial class LoginBonusMenu : BaseMenu
{
	#region コルーチン

	//ログインボーナス表示
	private IEnumerator ShowLoginBonus(MasterDataRecord2 Schedule, Difficulty ViewContext)
	{
		// LoginBonusCount is 1-based, so a count of 3 selects BonusList[2].
		LoadedSettings CurrentEntry = Schedule.BonusList[Schedule.LoginBonusCount - 1];
		isReady = false;
		yield return currentGroup.PlayStamp();

		// The sound plays only when the count reaches or passes the list's length.
		if(Schedule.LoginBonusCount >= Schedule.BonusList.Count)
			SoundManager.PlaySE(SoundManager.SEID.LOGIN_BONUS, false);

		//データあり
		if (CurrentEntry != null)
		{
			yield return new WaitForSeconds(1f);

			string ItemLabel = string.Empty;
			if (CurrentEntry.EffectType == 1)
			{
				CharaMaster ItemData = MasterTable<CharaMaster>.Lookup(CurrentEntry.LetterId.ToString());
				if(ItemData != null)
					ItemLabel = ItemData.Name;

				//告知表示
				yield return LoadIconB(CurrentEntry.LetterId);

				if(pendingIcon != null)
					yield return StartCoroutine(ShowLetter(pendingIcon));
			}

			yield return StartCoroutine(ShowRewardPopupA(Schedule.PrimaryLabel, CurrentEntry, ViewContext, ItemLabel));

			// Non-EffectType 1 rewards wait for a click only when isReady is true after the popup.
			if(CurrentEntry.EffectType != 1 && isReady == true)
			{
				yield return new WaitUntil( () => Input.GetMouseButtonDown(0) );

				SoundManager.PlaySE(SoundManager.SEID.BANNER_CLOSE_PROMOTION, false);
			}
		}
	}

	//告知表示
	private IEnumerator ShowLetter(Sprite letterSprite)
	{
		ScreenManager.ModalWindow = true;
		
		yield return StartCoroutine(TweenRunner.FadeAlpha(1f, from => m_CanvasGroup.alpha = 1 - from, null));

		bool isWaiting = true;
		SoundManager.PlaySE(SoundManager.SEID.BANNER_PROMOTION, false);
		
		//告知画像セット
		m_Letter.FadeIn(letterSprite, () => isWaiting = false);
		// Resumes once FadeIn's callback clears the flag.
		yield return new WaitWhile(() => isWaiting);
		
		ScreenManager.ModalWindow = false;
	}

	#endregion
}
