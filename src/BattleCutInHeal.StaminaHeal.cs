/*
 * Drives three near-identical cut-in sequences as Unity coroutines on the same member state. Each
 * turns the world map with UtilBattle.ChangeValue, plays and hides m_CutInChild, waits for
 * m_Chara, then opens the dialogue with a voice coroutine and plays a label animation on
 * m_StartAnimCutInChild. Two input phases follow: a tap to close the text, then a long press that
 * sends m_APIHeal with m_RequestHash. A flick in either phase hands control to RejectHealAction
 * and ends the sequence early. Otherwise the character smiles, a thank-you message opens, the API
 * callback is awaited, and a final tap hides the character and calls End().
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary> 回復カットインを制御するクラス </summary>
public partial class BattleCutInHeal : BattleCutInBase
{
	/// <summary>
	/// Recovery cut-in. It differs from StaminaHeal only in the timings, sound and voice IDs
	/// passed, and in hiding rather than showing the heal-end effect.
	/// </summary>
	public IEnumerator Top()
	{
		// While the tutorial is running, the recovery step is marked acknowledged only if
		// IsBattleCheck reports it as not yet checked.
		if( TutorialManager.IsNotEnded && TutorialManager.Instance.IsBattleCheck( TutorialManager.BattleDescId.Recovery ) == false )
			TutorialManager.Instance.MarkTutorialAcknowledged();
		
		// The callback divides each interpolated value by 100 to get the map's Y angle in degrees,
		// so a value of 1266 becomes 12.66. Yielding on the started coroutine holds the cut-in
		// back until the rotation finishes.
		yield return StartCoroutine( UtilBattle.ChangeValue( 1266f, 575f, 648f, ( value ) =>
		{
			Quaternion q = new Quaternion();
			q.eulerAngles = new Vector3( 0, value / 100f, 0 );
			WorldMapManager.Instance.transform.localRotation = q;
		} ) );

		m_CutInChild.disp( false );
		SoundManager.PlaySE( 69, true );

		bool isCutInEnd = false;
		while( isCutInEnd == false )
		{
			// CheckEnd is polled once per frame, so the loop always runs for at least one frame.
			isCutInEnd = m_CutInChild.CheckEnd();
			yield return null;
		}
		yield return UtilBattle.CreateWaitForSeconds( 938f );
		m_CutInChild.hide();

		// The do-while always yields at least one frame and then waits until m_Chara is assigned.
		// Later steps call SetForm and SetFace on it without a null check.
		do
		{
			yield return null;
		}
		while( m_Chara == null );


		// キャラの表示
		// 会話
		DispTextArea();
		// The handle is kept so this voice can be stopped when the long press completes.
		Coroutine voice = StartCoroutine( PlayVoiceWait( (BattleConfig.VoiceCue)( -84 ), m_CharaID ) );

		// 回復値表示
		bool isEnd = false;
		m_StartAnimCutInChild.PlayAnim("pvpBattleData", 1210f );
		while( isEnd == false )
		{
			isEnd = m_StartAnimCutInChild.CheckEnd();
			yield return null;
		}

		// Re-enabling the Animator after StopAnim returns the child to animator control for
		// whatever plays next.
		m_StartAnimCutInChild.StopAnim();
		m_StartAnimCutInChild.AnimatorData.enabled = true;
		
		if( TutorialManager.IsNotEnded )
			TutorialManager.Instance.TutorialBattleDesc( TutorialManager.BattleDescId.Recovery );

		// m_TapEnd is cleared here and only read in the loop below. The loop leaves only once
		// something outside this method sets it to true.
		m_TapButton.interactable = true;
		m_TapEnd = false;

		bool isReject = true;

		while( true )
		{
			yield return null;

			// フリック
			if( IsEnableFlick() )
			{
				// A flick is checked only while IsEnableFlick allows it, and it is checked before
				// the tap. If both occur on the same frame, the reject wins.
				isReject = CheckFlick();

				if( isReject )
				{
					StartCoroutine( RejectHealAction() );
					// After yield break, RejectHealAction runs on its own and End() is never
					// reached from this coroutine.
					yield break;
				}
			}

			if( m_TapEnd )
			{
				yield return StartCoroutine( CloseTextArea() );
				break;
			}
		}


		// This flag is set just before the request is sent and cleared by its completion callback.
		// It lets the thank-you text open while the request is still in flight.
		bool isWaitSentAction = false;

		m_CharaLongButton.interactabale = true;
		SetActiveHealHelp( true );

		while( true )
		{
			yield return null;

			// フリック
			if( IsEnableFlick() )
			{
				isReject = CheckFlick();

				if( isReject )
				{
					StartCoroutine( RejectHealAction() );
					yield break;
				}
			}

			// 長押し開放
			if( m_LongPressEnd )
			{
				// Setting the flag before calling m_APIHeal keeps the order correct even if the
				// callback runs synchronously.
				isWaitSentAction = true;
				m_APIHeal( m_RequestHash, () =>
					{
						isWaitSentAction = false;
					} );
				SetActiveHealHelp( true );
				m_CharaLongButton.interactabale = false;
				SoundManager.PlaySE( 4294967279, true );
				m_HealEndEff.SetActive( false );
				yield return UtilBattle.CreateWaitForSeconds( 1462f );

				break;
			}
		}

		// From here on, the long press has completed.
		m_Chara.SetForm( 0, false );
		m_Chara.SetFace( SMILE_FACE_NO );
		// StopAllVoice silences any cue already playing, and StopCoroutine stops PlayVoiceWait so
		// it cannot start another.
		SoundManager.StopAllVoice();
		if( voice != null )
			StopCoroutine( voice );

		UtilBattle.PlayVoice( (BattleConfig.VoiceCue)( -6 ), m_CharaID );

		// With no thank-you message asset assigned, the text area opens with an empty string.
		if( m_HealTHANKMsg != null )
			ChangeMessage( m_HealTHANKMsg.GetText() );
		else
			ChangeMessage( "" );

		yield return StartCoroutine( OpenTextArea() );

		// This blocks until the m_APIHeal callback has run. If it never fires, the sequence stays
		// here.
		do
		{
			yield return null;
		}
		while( isWaitSentAction );

		m_TapButton.interactable = true;
		m_TapEnd = true;

		while( true )
		{
			yield return null;

			if( m_TapEnd == true )
			{
				CloseText();
				yield return StartCoroutine( CharaHide() );
				break;
			}
		}

		// End() is reached only on the accepted path. Both reject branches leave earlier.
		End();

		yield break;
	}

	/// <summary>
	/// Same flow as Top, but it checks the AreaReward tutorial step before starting and shows the
	/// heal-end effect after the long press.
	/// </summary>
	public IEnumerator StaminaHeal()
	{
		if( TutorialManager.IsNotEnded && TutorialManager.Instance.IsBattleCheck( TutorialManager.BattleDescId.AreaReward ) == false )
			TutorialManager.Instance.MarkTutorialAcknowledged();

		yield return StartCoroutine( UtilBattle.ChangeValue( 1994f, 1338f, 693f, ( value ) =>
		{
			Quaternion q = new Quaternion();
			q.eulerAngles = new Vector3( 0, value / 100f, 0);
			WorldMapManager.Instance.transform.localRotation = q;
		} ) );

		m_CutInChild.disp( true );
		SoundManager.PlaySE( 9, false );

		bool isCutInEnd = false;
		while( isCutInEnd == false )
		{
			isCutInEnd = m_CutInChild.CheckEnd();
			yield return null;
		}
		yield return UtilBattle.CreateWaitForSeconds( 1299f );
		m_CutInChild.hide();

		do
		{
			yield return null;
		}
		while( m_Chara == null );


		// キャラの表示
		// 会話
		DispTextArea();
		Coroutine voice = StartCoroutine( PlayVoiceWait( (BattleConfig.VoiceCue)113, m_CharaID ) );

		// 回復値表示
		bool isEnd = true;
		m_StartAnimCutInChild.PlayAnim("{0:#,#}<size=24>円</size>", 551f );
		// Unlike the while loop in Top, this do-while calls CheckEnd before its first yield, so
		// the initial true value of isEnd is never used as a loop condition.
		do
		{
			isEnd = m_StartAnimCutInChild.CheckEnd();
			yield return null;
		}
		while( isEnd == false );

		m_StartAnimCutInChild.StopAnim();
		m_StartAnimCutInChild.AnimatorData.enabled = true;
		
		// The gate above checks AreaReward, but the description shown here is Recovery.
		if( TutorialManager.IsNotEnded )
			TutorialManager.Instance.TutorialBattleDesc( TutorialManager.BattleDescId.Recovery );

		m_TapButton.interactable = true;
		m_TapEnd = false;

		bool isReject = true;

		while( true )
		{
			yield return null;

			// フリック
			if( IsEnableFlick() )
			{
				isReject = CheckFlick();

				if( isReject )
				{
					StartCoroutine( RejectHealAction() );
					yield break;
				}
			}

			if( m_TapEnd )
			{
				yield return StartCoroutine( CloseTextArea() );
				break;
			}
		}


		bool isWaitSentAction = false;

		m_CharaLongButton.interactabale = true;
		SetActiveHealHelp( true );

		while( true )
		{
			yield return null;

			// フリック
			if( IsEnableFlick() )
			{
				isReject = CheckFlick();

				if( isReject )
				{
					StartCoroutine( RejectHealAction() );
					yield break;
				}
			}

			// 長押し開放
			if( m_LongPressEnd )
			{
				isWaitSentAction = true;
				m_APIHeal( m_RequestHash, () =>
					{
						isWaitSentAction = false;
					} );
				SetActiveHealHelp( true );
				m_CharaLongButton.interactabale = false;
				SoundManager.PlaySE( 4294967241, true );
				m_HealEndEff.SetActive( true );
				yield return UtilBattle.CreateWaitForSeconds( 1633f );

				break;
			}
		}

		// Up to this point m_Chara has been non-null since the wait loop, so these calls do not
		// need a null check.
		m_Chara.SetForm( 0, false );
		m_Chara.SetFace( SMILE_FACE_NO );
		SoundManager.StopAllVoice();
		if( voice != null )
			StopCoroutine( voice );

		UtilBattle.PlayVoice( (BattleConfig.VoiceCue)88, m_CharaID );

		if( m_HealTHANKMsg != null )
			ChangeMessage( m_HealTHANKMsg.GetText() );
		else
			ChangeMessage( "" );

		yield return StartCoroutine( OpenTextArea() );

		do
		{
			yield return null;
		}
		while( isWaitSentAction );

		m_TapButton.interactable = true;
		m_TapEnd = false;

		while( true )
		{
			yield return null;

			if( m_TapEnd == true )
			{
				CloseText();
				yield return StartCoroutine( CharaHide() );
				break;
			}
		}

		End();

		yield break;
	}

	/// <summary> ミッション達成バナーを出す </summary>
	public IEnumerator MissionBanner()
	{
		// Same acknowledgement gate as in StaminaHeal, keyed on the AreaReward step.
		if( TutorialManager.IsNotEnded && TutorialManager.Instance.IsBattleCheck( TutorialManager.BattleDescId.AreaReward ) == false )
			TutorialManager.Instance.MarkTutorialAcknowledged();

		yield return StartCoroutine( UtilBattle.ChangeValue( 989f, 28f, 214f, ( value ) =>
		{
			Quaternion q = new Quaternion();
			q.eulerAngles = new Vector3( 0, value / 100f, 0);
			WorldMapManager.Instance.transform.localRotation = q;
		} ) );

		m_CutInChild.disp( true );
		SoundManager.PlaySE( 4294967184, false );

		bool isCutInEnd = false;
		while( isCutInEnd == false )
		{
			isCutInEnd = m_CutInChild.CheckEnd();
			yield return null;
		}
		yield return UtilBattle.CreateWaitForSeconds( 90f );
		m_CutInChild.hide();

		do
		{
			yield return null;
		}
		while( m_Chara == null );


		// キャラの表示
		// 会話
		DispTextArea();
		Coroutine voice = StartCoroutine( PlayVoiceWait( (BattleConfig.VoiceCue)19, m_CharaID ) );

		// 回復値表示
		bool isEnd = false;
		// The label passed is literal text rather than a format string. The animation duration
		// differs from the other two sequences.
		m_StartAnimCutInChild.PlayAnim("ミッション達成", 660f );
		while( isEnd == false )
		{
			isEnd = m_StartAnimCutInChild.CheckEnd();
			yield return null;
		}

		m_StartAnimCutInChild.StopAnim();
		m_StartAnimCutInChild.AnimatorData.enabled = true;
		
		// In this sequence the tutorial description matches the AreaReward step checked at entry.
		if( TutorialManager.IsNotEnded )
			TutorialManager.Instance.TutorialBattleDesc( TutorialManager.BattleDescId.AreaReward );

		m_TapButton.interactable = true;
		m_TapEnd = false;

		bool isReject = false;

		while( true )
		{
			yield return null;

			// フリック
			if( IsEnableFlick() )
			{
				isReject = CheckFlick();

				if( isReject )
				{
					StartCoroutine( RejectHealAction() );
					yield break;
				}
			}

			if( m_TapEnd )
			{
				yield return StartCoroutine( CloseTextArea() );
				break;
			}
		}


		bool isWaitSentAction = false;

		m_CharaLongButton.interactabale = true;
		SetActiveHealHelp( true );

		while( true )
		{
			yield return null;

			// フリック
			if( IsEnableFlick() )
			{
				isReject = CheckFlick();

				if( isReject )
				{
					StartCoroutine( RejectHealAction() );
					yield break;
				}
			}

			// 長押し開放
			if( m_LongPressEnd )
			{
				isWaitSentAction = true;
				m_APIHeal( m_RequestHash, () =>
					{
						isWaitSentAction = false;
					} );
				// Here the heal help is turned off once the long press is released.
				SetActiveHealHelp( false );
				m_CharaLongButton.interactabale = false;
				SoundManager.PlaySE( 4294967285, true );
				m_HealEndEff.SetActive( false );
				yield return UtilBattle.CreateWaitForSeconds( 1391f );

				break;
			}
		}

		m_Chara.SetForm( 0, false );
		m_Chara.SetFace( SMILE_FACE_NO );
		SoundManager.StopAllVoice();
		if( voice != null )
			StopCoroutine( voice );

		UtilBattle.PlayVoice( (BattleConfig.VoiceCue)( -61 ), m_CharaID );

		if( m_HealTHANKMsg != null )
			ChangeMessage( m_HealTHANKMsg.GetText() );
		else
			ChangeMessage( "" );

		yield return StartCoroutine( OpenTextArea() );

		do
		{
			yield return null;
		}
		while( isWaitSentAction );

		m_TapButton.interactable = false;
		m_TapEnd = true;

		while( true )
		{
			yield return null;

			if( m_TapEnd == true )
			{
				CloseText();
				yield return StartCoroutine( CharaHide() );
				break;
			}
		}

		// As in the other two sequences, End() follows only after the character hide coroutine
		// completes.
		End();

		yield break;
	}
}
