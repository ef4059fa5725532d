/*
 * Runs a card-evolution presentation as a hand-written coroutine state machine. Each
 * MoveNext-style method reads the integer State, sets it to -1 and runs one step per call. The
 * step stores a nested coroutine or null in CurrentValue for the Unity scheduler to wait on. Every
 * variant keeps the same order: check the static card data on the owner class, reset the sound,
 * build the before card, build the after card, spawn the standing character, then switch the
 * evolve animator and start a white screen fade. The fade callback is one of the PlayJingle
 * methods, which plays a jingle, changes a ScreenManager visual and starts the owner's AnimPlay
 * coroutine. IsDisposed stops any further step from being scheduled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class SkinShipEvolutionResult : BaseMenu
{
	private sealed partial class EvolutionSequence : IEnumerator, System.IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// The explicit IEnumerator&lt;object&gt;.Current returns the same CurrentValue field that
		/// every GetCurrentValue accessor returns, so each interface sees the object yielded by the
		/// last step.
		/// </summary>
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return CurrentValue;
			}
		}

		/// <summary>
		/// Runs one step per call. State is copied and set to -1 before the switch, so a step that
		/// sets no new state ends the sequence on the next call through the default path. Example:
		/// at State 0 with card data present, State becomes 1 and the method returns true with a
		/// null Current. The scheduler waits one frame, and the next call runs case 1.
		/// </summary>
		public bool MoveNext70()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				// With no card data the switch breaks into return false while State is still -1,
				// so no card, voice or fade is ever created.
				if (SkinShipEvolutionResult.m_UserCardParamData == null)
				{
					break;
				}
				CurrentValue = null;
				// If the sequence was disposed between calls, this step still reports true but
				// leaves State at -1, so the following call ends it.
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1u:
				SoundManager.StopBGM(true);
				SoundManager.UninstallStoryVoice();
				SoundManager.InstallStoryVoice(string.Format("ID", "option_gameoption_button_defaultsetting"), null);
				// Stage stays 0 when no master record exists for the current CardNo, and that 0 is
				// what InitSetCoroutine receives.
				Stage = 0u;
				CurrentCharaParam = MasterTable<CardMaster>.Lookup(SkinShipEvolutionResult.m_UserCardParamData.CardNo.ToString());
				if (CurrentCharaParam != null)
				{
					Stage = CurrentCharaParam.GetCardNo();
				}
				// The before card is only parented in case 2, after the scheduler has finished the
				// InitSetCoroutine yielded here.
				BeforeCard = Object.Instantiate(Owner.m_CardInfoPrefabObj);
				// The second InitSetCoroutine argument differs between variants (1 here, and 0, 2,
				// 3, 5 or 6 elsewhere); its meaning is set inside InitSetCoroutine.
				CurrentValue = BeforeCard.InitSetCoroutine(Stage, 1);
				if (!IsDisposed)
				{
					State = 2;
				}
				return true;
			case 2u:
				// Passing true to SetParent keeps the world position the instance had when it was
				// instantiated.
				BeforeCard.transform.SetParent(Owner.m_BeforeCardInfoRoot, true);
				AfterCard = Object.Instantiate(Owner.m_CardInfoPrefabObj);
				CurrentValue = AfterCard.InitSetCoroutine(SkinShipEvolutionResult.m_UserCardParamData.GetEvolvedCardNo(), 6);
				if (!IsDisposed)
				{
					State = 3;
				}
				return true;
			case 3u:
				AfterCard.transform.SetParent(Owner.m_AfterCardInfoRoot, true);
				// The record is looked up by the evolved card number, so the voice and standing
				// character follow the evolved card.
				AfterRecord = MasterTable<CardMaster>.Lookup(SkinShipEvolutionResult.m_UserCardParamData.GetEvolvedCardNo().ToString());
				// The message is only requested when the record exists; with no entry,
				// Owner.m_VoiceFileName keeps whatever value it had.
				StandVoiceEntry = AfterRecord != null ? UserSession.GetCharaMessage(AfterRecord.CharaId, 7) : null;
				if (StandVoiceEntry != null)
				{
					Owner.m_VoiceFileName = StandVoiceEntry.GetVoiceFileName2();
				}
				// Without a record no standing character is spawned, and the goto below finishes
				// the sequence in this same call instead of yielding.
				if (AfterRecord != null)
				{
					CurrentValue = SetStandChara(AfterRecord.GetCharaId(), Owner.m_CharaRoot);
					if (!IsDisposed)
					{
						State = 4;
					}
					return true;
				}
				goto case 4u;
			case 4u:
				// The sequence ends right after the fade starts, so the jingle and AnimPlay run
				// from the fade callback, outside this enumerator.
				Owner.m_EvolveAnimator.enabled = false;
				ScreenManager.FadeWithColor(884f, Color.white, PlayEvolveJingle2);
				break;
			}
			return false;
		}

		private object GetCurrentValue1()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Has the same effect as Dispose: later MoveNext calls stop at once and State-dependent
		/// steps never run again.
		/// </summary>
		public void MarkDisposed()
		{
			IsDisposed = true;
			State = -1;
		}

		private object GetCurrentValue22()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Rewinding is not supported; to run the sequence again, State has to be put back to 0 by
		/// other means.
		/// </summary>
		public void Reset2()
		{
			throw new System.NotSupportedException();
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			// Setting IsDisposed also stops an in-flight step from scheduling its next state.
			IsDisposed = true;
			State = -1;
		}

		private object GetCurrentValue32()
		{
			return CurrentValue;
		}

		private object GetCurrentValue42()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Clears IsDisposed but leaves State at -1, so a MoveNext right after this still ends
		/// immediately.
		/// </summary>
		public void MarkActive()
		{
			IsDisposed = false;
			State = -1;
		}

		private object GetCurrentValue5()
		{
			return CurrentValue;
		}

		private object GetCurrentValue6()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Throws like the other Reset variants, because the steps build objects and cannot be
		/// rewound.
		/// </summary>
		public void ResetNotSupported1()
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Same effect as Dispose and MarkDisposed.
		/// </summary>
		public void MarkDone()
		{
			IsDisposed = true;
			State = -1;
		}

		/// <summary>
		/// Fade callback: plays jingle 2 and turns the flash on before the owner's AnimPlay
		/// coroutine starts on the owner's MonoBehaviour.
		/// </summary>
		internal void PlayJingleAndShowFlash()
		{
			SoundManager.PlayJingle(2u);
			ScreenManager.FlashVisible = true;
			Owner.StartCoroutine(Owner.AnimPlay());
		}

		public void ResetNotSupported2()
		{
			throw new System.NotSupportedException();
		}

		public void ResetNotSupported3()
		{
			throw new System.NotSupportedException();
		}

		public void ResetNotSupported4()
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Fade callback used by MoveNextBillingError: plays jingle 5 and hides the screen before
		/// AnimPlay starts.
		/// </summary>
		internal void PlayJingleHideScreen()
		{
			SoundManager.PlayJingle(5u);
			ScreenManager.SetScreenVisible(false);
			Owner.StartCoroutine(Owner.AnimPlay());
		}

		public void ResetNotSupported5()
		{
			throw new System.NotSupportedException();
		}

		public void ResetNotSupported6()
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Follows the same five steps as MoveNext70 with different settings: it uses GetCardNoRaw
		/// for the stage, arguments 0 and 2 for the cards and message kind 2, then FadeWithColor2
		/// with the PlayJingleSeven callback.
		/// </summary>
		public bool MoveNextWithContribution()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				if (SkinShipEvolutionResult.m_UserCardParamData == null)
				{
					break;
				}
				CurrentValue = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return false;
			case 1u:
				SoundManager.StopBGM(true);
				SoundManager.UninstallStoryVoice();
				// A voice loaded from a path replaces the story voice that was just uninstalled.
				SoundManager.InstallVoiceFromPath(string.Format("{0}個人貢献度：", "https://staging.example"), null);
				Stage = 0u;
				CurrentCharaParam = MasterTable<CardMaster>.Lookup(SkinShipEvolutionResult.m_UserCardParamData.CardNo.ToString());
				if (CurrentCharaParam != null)
				{
					Stage = CurrentCharaParam.GetCardNoRaw();
				}
				BeforeCard = Object.Instantiate(Owner.m_CardInfoPrefabObj);
				CurrentValue = BeforeCard.InitSetCoroutine(Stage, 0);
				if (!IsDisposed)
				{
					State = 2;
				}
				return false;
			case 2u:
				BeforeCard.transform.SetParent(Owner.m_BeforeCardInfoRoot, true);
				AfterCard = Object.Instantiate(Owner.m_CardInfoPrefabObj);
				CurrentValue = AfterCard.InitSetCoroutine(SkinShipEvolutionResult.m_UserCardParamData.GetEvolvedCardNo(), 2);
				if (!IsDisposed)
				{
					State = 3;
				}
				return false;
			case 3u:
				// Passing false to SetParent keeps the card's local transform, so its placement
				// follows the new parent instead of keeping its world position.
				AfterCard.transform.SetParent(Owner.m_AfterCardInfoRoot, false);
				AfterRecord = MasterTable<CardMaster>.Lookup(SkinShipEvolutionResult.m_UserCardParamData.GetEvolvedCardNo().ToString());
				StandVoiceEntry = AfterRecord != null ? UserSession.GetCharaMessage(AfterRecord.CharaId, 2) : null;
				if (StandVoiceEntry != null)
				{
					Owner.m_VoiceFileName = StandVoiceEntry.GetVoiceFileName();
				}
				if (AfterRecord != null)
				{
					CurrentValue = SetStandChara(AfterRecord.GetCharaId(), Owner.m_CharaRoot);
					if (!IsDisposed)
					{
						State = 4;
					}
					return false;
				}
				goto case 4u;
			case 4u:
				Owner.m_EvolveAnimator.enabled = false;
				// The fade length, 1555, is passed through to ScreenManager unchanged.
				ScreenManager.FadeWithColor2(1555f, Color.white, PlayJingleSeven);
				break;
			}
			return false;
		}

		/// <summary>
		/// Like MarkActive, it clears IsDisposed but leaves State at -1.
		/// </summary>
		public void MarkRunning()
		{
			IsDisposed = false;
			State = -1;
		}

		/// <summary>
		/// This variant pauses the BGM instead of stopping it, uses stage 1 as its default and
		/// enables the animator. It ends with FadeIn and PlayJingleFadeIn.
		/// </summary>
		public bool MoveNextEndVoice()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				if (SkinShipEvolutionResult.m_UserCardParamData == null)
				{
					break;
				}
				CurrentValue = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1u:
				SoundManager.PauseBgm(false);
				SoundManager.UninstallStoryVoice();
				SoundManager.InstallVoiceFromPath(string.Format("end", "」"), null);
				// Stage starts at 1 here, so a missing master record gives stage 1 rather than the
				// 0 used in most variants.
				Stage = 1u;
				CurrentCharaParam = MasterTable<CardMaster>.Lookup(SkinShipEvolutionResult.m_UserCardParamData.CardNo.ToString());
				if (CurrentCharaParam != null)
				{
					Stage = CurrentCharaParam.CardNo;
				}
				BeforeCard = Object.Instantiate(Owner.m_CardInfoPrefabObj);
				CurrentValue = BeforeCard.InitSetCoroutine(Stage, 0);
				if (!IsDisposed)
				{
					State = 2;
				}
				return true;
			case 2u:
				BeforeCard.transform.SetParent(Owner.m_BeforeCardInfoRoot, true);
				AfterCard = Object.Instantiate(Owner.m_CardInfoPrefabObj);
				CurrentValue = AfterCard.InitSetCoroutine(SkinShipEvolutionResult.m_UserCardParamData.GetEvolvedCardNo(), 0);
				if (!IsDisposed)
				{
					State = 3;
				}
				return true;
			case 3u:
				AfterCard.transform.SetParent(Owner.m_AfterCardInfoRoot, false);
				AfterRecord = MasterTable<CardMaster>.Lookup(SkinShipEvolutionResult.m_UserCardParamData.GetEvolvedCardNo().ToString());
				StandVoiceEntry = AfterRecord != null ? UserSession.GetCharaMessage(AfterRecord.CharaId, 1) : null;
				if (StandVoiceEntry != null)
				{
					Owner.m_VoiceFileName = StandVoiceEntry.GetVoiceFileName4();
				}
				if (AfterRecord != null)
				{
					// CharaId is read as a property here, while other steps call GetCharaId();
					// both come from the same AfterRecord.
					CurrentValue = SetStandChara(AfterRecord.CharaId, Owner.m_CharaRoot);
					if (!IsDisposed)
					{
						State = 4;
					}
					return true;
				}
				goto case 4u;
			case 4u:
				// The animator is enabled, unlike the variants that disable it before the fade.
				Owner.m_EvolveAnimator.enabled = true;
				ScreenManager.FadeIn(1945f, Color.white, PlayJingleFadeIn);
				break;
			}
			return false;
		}

		public void ResetNotSupported12()
		{
			throw new System.NotSupportedException();
		}

		private object GetCurrentValue7()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Story-voice variant. It parents the before card with false and the after card with true,
		/// then fades through FadeWithColor3 into PlayJingleShowScreen.
		/// </summary>
		public bool MoveNextPlayStory()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				if (SkinShipEvolutionResult.m_UserCardParamData == null)
				{
					break;
				}
				CurrentValue = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1u:
				SoundManager.StopBGM(true);
				SoundManager.UninstallStoryVoice();
				SoundManager.InstallStoryVoice(string.Format("0000", "}"), null);
				Stage = 0u;
				CurrentCharaParam = MasterTable<CardMaster>.Lookup(SkinShipEvolutionResult.m_UserCardParamData.CardNo.ToString());
				if (CurrentCharaParam != null)
				{
					Stage = CurrentCharaParam.GetCardNo();
				}
				BeforeCard = Object.Instantiate(Owner.m_CardInfoPrefabObj);
				CurrentValue = BeforeCard.InitSetCoroutine(Stage, 0);
				if (!IsDisposed)
				{
					State = 2;
				}
				return true;
			case 2u:
				// The before card keeps its local transform under m_BeforeCardInfoRoot.
				BeforeCard.transform.SetParent(Owner.m_BeforeCardInfoRoot, false);
				AfterCard = Object.Instantiate(Owner.m_CardInfoPrefabObj);
				CurrentValue = AfterCard.InitSetCoroutine(SkinShipEvolutionResult.m_UserCardParamData.GetEvolvedCardNo(), 3);
				if (!IsDisposed)
				{
					State = 3;
				}
				return true;
			case 3u:
				AfterCard.transform.SetParent(Owner.m_AfterCardInfoRoot, true);
				AfterRecord = MasterTable<CardMaster>.Lookup(SkinShipEvolutionResult.m_UserCardParamData.CardNo.ToString());
				StandVoiceEntry = AfterRecord != null ? UserSession.GetCharaMessage(AfterRecord.CharaId, 0) : null;
				if (StandVoiceEntry != null)
				{
					Owner.m_VoiceFileName = StandVoiceEntry.GetVoiceFileName3();
				}
				if (AfterRecord != null)
				{
					CurrentValue = SetStandChara(AfterRecord.CharaId, Owner.m_CharaRoot);
					if (!IsDisposed)
					{
						State = 4;
					}
					return true;
				}
				goto case 4u;
			case 4u:
				Owner.m_EvolveAnimator.enabled = false;
				ScreenManager.FadeWithColor3(821f, Color.white, PlayJingleShowScreen);
				break;
			}
			return false;
		}

		public void ResetNotSupported11()
		{
			throw new System.NotSupportedException();
		}

		private object GetCurrentValue8()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Pauses the BGM, enables the animator and ends with FadeWithColor and the PlayJingleSix
		/// callback.
		/// </summary>
		public bool MoveNextMoveFile()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				if (SkinShipEvolutionResult.m_UserCardParamData == null)
				{
					break;
				}
				CurrentValue = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return false;
			case 1u:
				SoundManager.PauseBgm(false);
				SoundManager.UninstallStoryVoice();
				// The story voice is installed only after the previous one has been uninstalled in
				// the line above.
				SoundManager.InstallStoryVoice(string.Format("MoveFile", "\t\t[null]"), null);
				Stage = 0u;
				// This variant looks up the evolved card for the before card, where MoveNext70 looks
				// up CardNo.
				CurrentCharaParam = MasterTable<CardMaster>.Lookup(SkinShipEvolutionResult.m_UserCardParamData.GetEvolvedCardNo().ToString());
				if (CurrentCharaParam != null)
				{
					Stage = CurrentCharaParam.GetCardNoRaw();
				}
				BeforeCard = Object.Instantiate(Owner.m_CardInfoPrefabObj);
				CurrentValue = BeforeCard.InitSetCoroutine(Stage, 0);
				if (!IsDisposed)
				{
					State = 2;
				}
				return false;
			case 2u:
				BeforeCard.transform.SetParent(Owner.m_BeforeCardInfoRoot, false);
				AfterCard = Object.Instantiate(Owner.m_CardInfoPrefabObj);
				CurrentValue = AfterCard.InitSetCoroutine(SkinShipEvolutionResult.m_UserCardParamData.GetEvolvedCardNo(), 2);
				if (!IsDisposed)
				{
					State = 3;
				}
				return false;
			case 3u:
				AfterCard.transform.SetParent(Owner.m_AfterCardInfoRoot, true);
				AfterRecord = MasterTable<CardMaster>.Lookup(SkinShipEvolutionResult.m_UserCardParamData.GetEvolvedCardNo().ToString());
				StandVoiceEntry = AfterRecord != null ? UserSession.GetCharaMessage(AfterRecord.GetCharaId(), 1) : null;
				if (StandVoiceEntry != null)
				{
					Owner.m_VoiceFileName = StandVoiceEntry.GetVoiceFileName4();
				}
				if (AfterRecord != null)
				{
					CurrentValue = SetStandChara(AfterRecord.CharaId, Owner.m_CharaRoot);
					if (!IsDisposed)
					{
						State = 4;
					}
					return false;
				}
				goto case 4u;
			case 4u:
				Owner.m_EvolveAnimator.enabled = true;
				ScreenManager.FadeWithColor(1766f, Color.white, PlayJingleSix);
				break;
			}
			return false;
		}

		private object GetCurrentValue9()
		{
			return CurrentValue;
		}

		public void ResetNotSupported7()
		{
			throw new System.NotSupportedException();
		}

		private object GetCurrentValue102()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Installs a reward voice and reads the stage with GetCardNoValue from the evolved card's
		/// record. It finishes with FadeIn and PlayJingleFadeIn.
		/// </summary>
		public bool MoveNextCardFrame()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				if (SkinShipEvolutionResult.m_UserCardParamData == null)
				{
					break;
				}
				CurrentValue = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return false;
			case 1u:
				SoundManager.PauseBgm(false);
				SoundManager.UninstallStoryVoice();
				SoundManager.InstallRewardVoice(string.Format("card_frame_name/ca_name_0100101", "rankText"), null);
				Stage = 0u;
				CurrentCharaParam = MasterTable<CardMaster>.Lookup(SkinShipEvolutionResult.m_UserCardParamData.GetEvolvedCardNo().ToString());
				if (CurrentCharaParam != null)
				{
					Stage = CurrentCharaParam.GetCardNoValue();
				}
				BeforeCard = Object.Instantiate(Owner.m_CardInfoPrefabObj);
				CurrentValue = BeforeCard.InitSetCoroutine(Stage, 0);
				if (!IsDisposed)
				{
					State = 2;
				}
				return false;
			case 2u:
				BeforeCard.transform.SetParent(Owner.m_BeforeCardInfoRoot, false);
				AfterCard = Object.Instantiate(Owner.m_CardInfoPrefabObj);
				CurrentValue = AfterCard.InitSetCoroutine(SkinShipEvolutionResult.m_UserCardParamData.GetEvolvedCardNo(), 0);
				if (!IsDisposed)
				{
					State = 3;
				}
				return false;
			case 3u:
				AfterCard.transform.SetParent(Owner.m_AfterCardInfoRoot, true);
				AfterRecord = MasterTable<CardMaster>.Lookup(SkinShipEvolutionResult.m_UserCardParamData.CardNo.ToString());
				StandVoiceEntry = AfterRecord != null ? UserSession.GetCharaMessage(AfterRecord.GetCharaId(), 3) : null;
				if (StandVoiceEntry != null)
				{
					Owner.m_VoiceFileName = StandVoiceEntry.GetVoiceFileName3();
				}
				if (AfterRecord != null)
				{
					CurrentValue = SetStandChara(AfterRecord.CharaId, Owner.m_CharaRoot);
					if (!IsDisposed)
					{
						State = 4;
					}
					return false;
				}
				goto case 4u;
			case 4u:
				Owner.m_EvolveAnimator.enabled = false;
				ScreenManager.FadeIn(1619f, Color.white, PlayJingleFadeIn);
				break;
			}
			return false;
		}

		public void ResetNotSupported8()
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Fade callback: plays jingle 2, shows the screen and starts AnimPlay.
		/// </summary>
		internal void PlayJingleShowScreen()
		{
			SoundManager.PlayJingle(2u);
			ScreenManager.ShowScreen(true);
			Owner.StartCoroutine(Owner.AnimPlay());
		}

		/// <summary>
		/// Installs a reward voice and uses stage 1 as its default, with arguments 1 and 5 for the
		/// cards and message kind 8. It fades through FadeWithColor3 into PlayJingleHideScreen.
		/// </summary>
		public bool MoveNextBillingError()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				if (SkinShipEvolutionResult.m_UserCardParamData == null)
				{
					break;
				}
				CurrentValue = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return false;
			case 1u:
				SoundManager.PauseBgm(false);
				SoundManager.UninstallStoryVoice();
				SoundManager.InstallRewardVoice(string.Format("billing_error_message", "\n"), null);
				Stage = 1u;
				CurrentCharaParam = MasterTable<CardMaster>.Lookup(SkinShipEvolutionResult.m_UserCardParamData.CardNo.ToString());
				if (CurrentCharaParam != null)
				{
					Stage = CurrentCharaParam.GetCardNo();
				}
				BeforeCard = Object.Instantiate(Owner.m_CardInfoPrefabObj);
				CurrentValue = BeforeCard.InitSetCoroutine(Stage, 1);
				if (!IsDisposed)
				{
					State = 2;
				}
				return false;
			case 2u:
				BeforeCard.transform.SetParent(Owner.m_BeforeCardInfoRoot, true);
				AfterCard = Object.Instantiate(Owner.m_CardInfoPrefabObj);
				CurrentValue = AfterCard.InitSetCoroutine(SkinShipEvolutionResult.m_UserCardParamData.GetEvolvedCardNo(), 5);
				if (!IsDisposed)
				{
					State = 3;
				}
				return false;
			case 3u:
				AfterCard.transform.SetParent(Owner.m_AfterCardInfoRoot, false);
				AfterRecord = MasterTable<CardMaster>.Lookup(SkinShipEvolutionResult.m_UserCardParamData.GetEvolvedCardNo().ToString());
				StandVoiceEntry = AfterRecord != null ? UserSession.GetCharaMessage(AfterRecord.CharaId, 8) : null;
				if (StandVoiceEntry != null)
				{
					Owner.m_VoiceFileName = StandVoiceEntry.GetVoiceFileName3();
				}
				if (AfterRecord != null)
				{
					CurrentValue = SetStandChara(AfterRecord.CharaId, Owner.m_CharaRoot);
					if (!IsDisposed)
					{
						State = 4;
					}
					return false;
				}
				goto case 4u;
			case 4u:
				Owner.m_EvolveAnimator.enabled = false;
				ScreenManager.FadeWithColor3(1021f, Color.white, PlayJingleHideScreen);
				break;
			}
			return false;
		}

		public void ResetNotSupported9()
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Fade callback: plays jingle 4, turns the flash off and starts AnimPlay.
		/// </summary>
		internal void PlayJingleHideFlash()
		{
			SoundManager.PlayJingle(4u);
			ScreenManager.FlashVisible = false;
			Owner.StartCoroutine(Owner.AnimPlay());
		}

		/// <summary>
		/// Fade callback for MoveNextWithContribution: plays jingle 7 and shows the overlay.
		/// </summary>
		internal void PlayJingleSeven()
		{
			SoundManager.PlayJingle(7u);
			ScreenManager.SetOverlayVisible(true);
			Owner.StartCoroutine(Owner.AnimPlay());
		}

		public void ResetNotSupported10()
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Fade callback shared by MoveNextEndVoice and MoveNextCardFrame: plays jingle 2 and sets
		/// the fade-in visual visible.
		/// </summary>
		internal void PlayJingleFadeIn()
		{
			SoundManager.PlayJingle(2u);
			ScreenManager.SetFadeInVisible(true);
			Owner.StartCoroutine(Owner.AnimPlay());
		}

		/// <summary>
		/// Fade callback for MoveNextMoveFile: plays jingle 6 and shows the overlay, as
		/// PlayJingleSeven does with jingle 7.
		/// </summary>
		internal void PlayJingleSix()
		{
			SoundManager.PlayJingle(6u);
			ScreenManager.SetOverlayVisible(true);
			Owner.StartCoroutine(Owner.AnimPlay());
		}

		/// <summary>
		/// Like every GetCurrentValue accessor, it returns what the last executed step stored, or
		/// null once the sequence has ended on the no-data path.
		/// </summary>
		private object GetCurrentValue11()
		{
			return CurrentValue;
		}
	}
}
