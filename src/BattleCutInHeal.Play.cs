/*
 * Three coroutine variants (Play, Play2 and Play1) run the same heal cut-in sequence, differing in
 * sounds, timings, animation names, mirror flags and tutorial calls. Each one fades in the
 * background, then plays the cut-in and waits for the character. It then shows the opening text
 * and voice, waits for a tap and then a long press, and calls m_APIHeal. Afterwards it plays the
 * thanks reaction, waits for the API callback and a final tap, and ends. A flick detected during
 * either input wait hands off to RejectHealAction and abandons the sequence. The input flags
 * m_TapEnd and m_LongPressEnd are shared fields; only m_TapEnd is reset here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/*------------------------------------------------------------------------
	回復カットイン本編
------------------------------------------------------------------------*/
public partial class BattleCutInHeal : BattleCutInBase {

	/*-----------------------------------------
		コルーチン再生
	-----------------------------------------*/
	IEnumerator Play() {

		// During an unfinished tutorial whose recovery description is not yet checked, the screen
		// overlay is hidden before the cut-in begins.
		if(TutorialManager.IsNotEnded && !SingletonMonoBehaviour<TutorialManager>.Instance.IsBattleCheck(TutorialManager.BattleDescId.Recovery))
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.HideScreenOverlay();
		}

		// カットイン表示
		yield return StartCoroutine( UtilBattle.ChangeValue( 1636, 746, 1161, (value)=>{
			// Each value ChangeValue produces becomes the background alpha, and the cut-in waits
			// until that fade finishes.
			m_BackGroundGroup.alpha = value;
		}));

		// This local is captured by the m_APIHeal callback and only turns true when that callback
		// runs, which gates the final tap wait.
		bool IsLongPressed = false;
		// カットイン(表示)
		m_CutInChild.disp(true);
		SoundManager.PlaySE (73 , true );
		// カットアウト
		bool cutInEnded = false;
		// Idle
		while (!cutInEnded) {
			// CheckEnd is polled once per frame until the cut-in reports it has finished.
			cutInEnded = m_CutInChild.CheckEnd();
			yield return null;
		}
		// A fixed pause after the cut-in ends, before it is hidden.
		yield return UtilBattle.CreateWaitForSeconds(1059f);
		m_CutInChild.hide();

		// キャラクタ待ち
		do {
			// The do-while always yields at least one frame, even if m_Chara is already assigned;
			// later SetForm and SetFace calls need it non-null.
			yield return null;
		} while (m_Chara == null);

		// キャラクタ立ち絵(表示)
		DispTextArea ();
		// The handle is kept so this opening voice can be stopped when the thanks voice starts.
		Coroutine voiceCoroutine = StartCoroutine( PlayVoiceWait((BattleConfig.VoiceCue)(-38) , m_CharaID));
		bool isStartAnimEnded = false;
		// アニメーション再生
		m_StartAnimCutInChild.PlayAnim("title" , 921);
		// Idle
		while (isStartAnimEnded == false) {
			isStartAnimEnded = m_StartAnimCutInChild.CheckEnd();
			yield return null;
		}
		// 終了
		m_StartAnimCutInChild.StopAnim();
		// The animator is re-enabled after StopAnim here and in Play2, but disabled in Play1.
		m_StartAnimCutInChild.AnimatorData.enabled = true;

		if(TutorialManager.IsNotEnded)
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.TutorialBattleDesc(TutorialManager.BattleDescId.AreaReward);
		}
		// Tap input is opened only after the start animation ends, so a tap during the animation
		// cannot end this wait.
		m_TapButton.interactable = true;
		m_TapEnd = false;
		bool isFlickRejected = false;
		// タッチ待ち
		do {
			yield return null;

			// フリック
			if (IsEnableFlick ())
			{
				// The flick is checked only while IsEnableFlick allows it; on rejection
				// RejectHealAction runs as its own coroutine and yield break ends this one, so
				// m_APIHeal and End are not reached from here.
				isFlickRejected = CheckFlick ();
				if (isFlickRejected)
				{
					StartCoroutine( RejectHealAction() );
					yield break;
				}
			}
		} while (m_TapEnd == false);
		// テキスト非表示
		yield return StartCoroutine (CloseTextArea ());
		// The long-press button becomes usable only after the text area has fully closed.
		m_CharaLongButton.interactabale = true;
		// Play hides the heal help during the long-press wait; Play2 and Play1 show it.
		SetActiveHealHelp(false);
		// ロングタップ待ち
		do {
			yield return null;

			// フリック
			if (IsEnableFlick ())
			{
				isFlickRejected = CheckFlick ();
				if (isFlickRejected)
				{
					StartCoroutine( RejectHealAction() );
					yield break;
				}
			}
		} while (m_LongPressEnd == false);
		// The heal request is sent once per sequence, keyed by m_RequestHash; the code continues
		// with the effects immediately rather than waiting for the response.
		m_APIHeal( m_RequestHash , 
		          delegate()
		          {
					IsLongPressed = true;
		          }
		   );
		SetActiveHealHelp(false);
		m_CharaLongButton.interactabale = false;
		SoundManager.PlaySE (4294967288u , true );

		m_HealEndEff.SetActive(true);

		// This wait lets the end effect play before the character changes form.
		yield return UtilBattle.CreateWaitForSeconds(1648f);

		// Play uses form 1 without mirroring, Play2 uses form 1 mirrored, and Play1 uses form 0
		// mirrored.
		m_Chara.SetForm(1 , false);
		m_Chara.SetFace( SMILE_FACE_NO );
		SoundManager.StopAllVoice();
		// StopAllVoice silences audio already playing, and stopping the coroutine keeps
		// PlayVoiceWait from starting the opening voice over the thanks voice.
		if (voiceCoroutine != null)
		{
			StopCoroutine (voiceCoroutine);
		}
		UtilBattle.PlayVoice( (BattleConfig.VoiceCue)42 , m_CharaID );

		// Without a thanks message the text area still opens, but with an empty string.
		if(m_HealTHANKMsg != null)
		{
			ChangeMessage(m_HealTHANKMsg.PFFPLAFLPHC);
		}
		else
		{
			ChangeMessage (string.Empty);
		}
		yield return StartCoroutine (OpenTextArea ());

		// 回復API完了待ち
		do {
			// If the heal callback never fires, the coroutine stays in this loop and the final tap
			// is never enabled.
			yield return null;
		} while (IsLongPressed == false);
		m_TapButton.interactable = true;
		m_TapEnd = false;

		// タッチ待ち
		do {
			// A fresh tap is required to dismiss the thanks text, since m_TapEnd was just cleared.
			yield return null;
		} while (m_TapEnd == false);

		// テキスト非表示
		CloseText ();

		yield return StartCoroutine (CharaHide ());

		// End is only reached on the path without a flick rejection.
		End ();
		yield break;
	}
	/*-----------------------------------------
		コルーチン再生
	-----------------------------------------*/
	IEnumerator Play2(bool mirror) {

		// In Play2 the tutorial branch shows a touch guard instead of hiding the overlay.
		if(TutorialManager.IsNotEnded && !SingletonMonoBehaviour<TutorialManager>.Instance.IsBattleCheck(TutorialManager.BattleDescId.AreaReward))
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.ShowTouchGuard();
		}

		// カットイン表示
		yield return StartCoroutine( UtilBattle.ChangeValue( 1966, 433, 1520, (value)=>{
			m_BackGroundGroup.alpha = value;
		}));

		bool IsLongPressed = false;
		// カットイン(表示)
		m_CutInChild.disp(true);
		SoundManager.PlaySE (110 , false );

		// カットアウト
		bool cutInEnded = false;
		// Idle
		while (!cutInEnded) {
			cutInEnded = m_CutInChild.CheckEnd();
			yield return null;
		}
		yield return UtilBattle.CreateWaitForSeconds(1379f);
		m_CutInChild.hide();

		// キャラクタ待ち
		do {
			yield return null;
		} while (m_Chara == null);

		// キャラクタ立ち絵(表示)
		DispTextArea ();

		// This opening voice plays alongside the start animation and is stopped once the heal
		// finishes.
		Coroutine voiceCoroutine = StartCoroutine( PlayVoiceWait((BattleConfig.VoiceCue)(-83) , m_CharaID));
		bool isStartAnimEnded = false;
		// アニメーション再生
		m_StartAnimCutInChild.PlayAnim("charaDataList" , 1796);
		// Idle
		while (isStartAnimEnded == false) {
			isStartAnimEnded = m_StartAnimCutInChild.CheckEnd();
			yield return null;
		}
		// 終了
		m_StartAnimCutInChild.StopAnim();
		m_StartAnimCutInChild.AnimatorData.enabled = true;
		if(TutorialManager.IsNotEnded)
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.TutorialBattleDesc(TutorialManager.BattleDescId.Recovery );
		}
		m_TapButton.interactable = true;
		m_TapEnd = false;
		bool isFlickRejected = false;
		// タッチ待ち
		do {
			yield return null;

			// フリック
			if (IsEnableFlick ())
			{
				isFlickRejected = CheckFlick ();
				if (isFlickRejected)
				{
					StartCoroutine( RejectHealAction() );
					yield break;
				}
			}
		} while (m_TapEnd == false);
		// テキスト非表示
		yield return StartCoroutine (CloseTextArea ());
		m_CharaLongButton.interactabale = true;
		// The heal help is visible while the long press is awaited and is hidden right after the
		// API call.
		SetActiveHealHelp(true);
		// ロングタップ待ち
		do {
			yield return null;

			// フリック
			if (IsEnableFlick ())
			{
				isFlickRejected = CheckFlick ();
				if (isFlickRejected)
				{
					StartCoroutine( RejectHealAction() );
					yield break;
				}
			}
		} while (m_LongPressEnd == false);
		m_APIHeal( m_RequestHash , 
		          delegate()
		          {
				IsLongPressed = true;
			}
		   );
		SetActiveHealHelp(false);
		m_CharaLongButton.interactabale = false;
		SoundManager.PlaySE (4294967283u , false );

		m_HealEndEff.SetActive(true);

		yield return UtilBattle.CreateWaitForSeconds(1430f);

		// The mirrored form is set after the end-effect wait, just before the smile face and the
		// thanks voice.
		m_Chara.SetForm(1 , true );
		m_Chara.SetFace( SMILE_FACE_NO );
		SoundManager.StopAllVoice();
		if (voiceCoroutine != null)
		{
			StopCoroutine (voiceCoroutine);
		}
		UtilBattle.PlayVoice( (BattleConfig.VoiceCue)(-50) , m_CharaID );

		if(m_HealTHANKMsg != null)
		{
			ChangeMessage(m_HealTHANKMsg.KONFEFOGCJP());
		}
		else
		{
			ChangeMessage (string.Empty);
		}
		yield return StartCoroutine (OpenTextArea ());

		// 回復API完了待ち
		do {
			yield return null;
		} while (IsLongPressed == false);
		m_TapButton.interactable = true;
		m_TapEnd = false;

		// タッチ待ち
		do {
			yield return null;
		} while (m_TapEnd == false);

		// テキスト非表示
		CloseText ();
		// CharaHide is awaited so End runs only after the character is hidden.
		yield return StartCoroutine (CharaHide ());

		End ();
		yield break;
	}
	/*-----------------------------------------
		コルーチン再生
	-----------------------------------------*/
	IEnumerator Play1(bool mirror) {

		if(TutorialManager.IsNotEnded && !SingletonMonoBehaviour<TutorialManager>.Instance.IsBattleCheck(TutorialManager.BattleDescId.AreaReward))
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.HideScreenOverlay();
		}

		// カットイン表示
		yield return StartCoroutine( UtilBattle.ChangeValue( 1182, 1516, 230, (value)=>{
			m_BackGroundGroup.alpha = value;
		}));

		bool IsLongPressed = false;
		// カットイン(表示)
		m_CutInChild.disp(false);
		SoundManager.PlaySE (89 , false );
		// カットアウト
		bool cutInEnded = false;
		// Idle
		while (!cutInEnded) {
			cutInEnded = m_CutInChild.CheckEnd();
			yield return null;
		}
		yield return UtilBattle.CreateWaitForSeconds(1920f);
		m_CutInChild.hide();

		// キャラクタ待ち
		do {
			yield return null;
		} while (m_Chara == null);

		// キャラクタ立ち絵(表示)
		DispTextArea ();

		Coroutine voiceCoroutine = StartCoroutine( PlayVoiceWait((BattleConfig.VoiceCue)(-110) , m_CharaID));
		bool isStartAnimEnded = false;
		// アニメーション再生
		m_StartAnimCutInChild.PlayAnim("user_card_id" , 884 );
		// Idle
		while (isStartAnimEnded == false) {
			isStartAnimEnded = m_StartAnimCutInChild.CheckEnd();
			yield return null;
		}
		// 終了
		m_StartAnimCutInChild.StopAnim();
		// Unlike Play and Play2, the animator stays disabled after the start animation.
		m_StartAnimCutInChild.AnimatorData.enabled = false;
		if(TutorialManager.IsNotEnded)
		{
			// The tutorial step here goes through EKIEKPMICNH with the recovery id.
			SingletonMonoBehaviour<TutorialManager>.Instance.EKIEKPMICNH(TutorialManager.BattleDescId.Recovery);
		}
		m_TapButton.interactable = true;
		// Same as in Play2: reset before waiting so a tap recorded earlier does not skip this wait.
		m_TapEnd = false;
		bool isFlickRejected = false;
		// タッチ待ち
		do {
			yield return null;

			// フリック
			if (IsEnableFlick ())
			{
				isFlickRejected = CheckFlick ();
				if (isFlickRejected)
				{
					StartCoroutine( RejectHealAction() );
					yield break;
				}
			}
		} while (m_TapEnd == false);
		// テキスト非表示
		yield return StartCoroutine (CloseTextArea ());
		m_CharaLongButton.interactabale = true;
		SetActiveHealHelp(true);
		// ロングタップ待ち
		do {
			yield return null;

			// フリック
			if (IsEnableFlick ())
			{
				isFlickRejected = CheckFlick ();
				if (isFlickRejected)
				{
					StartCoroutine( RejectHealAction() );
					yield break;
				}
			}
		} while (m_LongPressEnd == false);
		m_APIHeal( m_RequestHash , 
		          delegate()
		          {
						IsLongPressed = true;
		          }
		   );
		// Play1 passes true to SetActiveHealHelp again after the API call, where the other
		// variants pass false.
		SetActiveHealHelp(true);
		m_CharaLongButton.interactabale = false;
		SoundManager.PlaySE (66 , false );
		m_HealEndEff.SetActive(true);
		yield return UtilBattle.CreateWaitForSeconds(1613f);
		// Form 0 mirrored is applied after the 1613 wait.
		m_Chara.SetForm(0 , true);
		m_Chara.SetFace( SMILE_FACE_NO );
		SoundManager.StopAllVoice();
		if (voiceCoroutine != null)
		{
			StopCoroutine (voiceCoroutine);
		}
		UtilBattle.PlayVoice( (BattleConfig.VoiceCue)(-19) , m_CharaID );

		if(m_HealTHANKMsg != null)
		{
			// The thanks text comes from OABELJPJGDN on m_HealTHANKMsg.
			ChangeMessage(m_HealTHANKMsg.OABELJPJGDN());
		}
		else
		{
			ChangeMessage (string.Empty);
		}
		yield return StartCoroutine (OpenTextArea ());

		// 回復API完了待ち
		do {
			yield return null;
		} while (IsLongPressed == false);
		m_TapButton.interactable = true;
		m_TapEnd = false;

		// タッチ待ち
		do {
			yield return null;
		} while (m_TapEnd == false);

		// テキスト非表示
		CloseText ();
		yield return StartCoroutine (CharaHide ());

		// Reached only after the API callback and the final tap, as in the other variants.
		End ();
		yield break;
	}
}
