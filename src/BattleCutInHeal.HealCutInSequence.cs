/*
 * Runs the heal cut-in as a hand-written coroutine state machine. It fades the background in and
 * plays the cut-in and start animations, then waits for a tap and a long press. Next it calls the
 * heal API and shows a thanks voice and message, and waits for both the API callback and a second
 * tap before hiding the character. Progress depends on flags that the owner's input handlers set,
 * such as m_TapEnd and m_LongPressEnd, and on HealCallbacks.IsLongPressed, which the API callback
 * sets. A flick during either wait can reject the heal instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Diagnostics;

public partial class BattleCutInHeal : BattleCutInBase {
		private sealed partial class HealCutInSequence : IEnumerator, IDisposable, IEnumerator<object> {
			/// <summary>
			/// The step is read and state set to -1 first, so every path returning false leaves the
			/// sequence finished. Only YieldNext moves to a new step, and yielding null makes Unity
			/// resume one frame later.
			/// </summary>
			public bool MoveNext() {
				int step = state;
				state = -1;
				switch (step) {
				case 0:
					healState = new HealCallbacks();
					healState.Parent = this;
					// The touch guard appears only while the tutorial runs and the recovery
					// description has not been checked yet.
					if (TutorialManager.IsNotEnded &&
						!SingletonMonoBehaviour<TutorialManager>.Instance.IsBattleCheck(TutorialManager.BattleDescId.Recovery)) {
						SingletonMonoBehaviour<TutorialManager>.Instance.ShowTouchGuard();
					}
					// Fades background alpha from 0 to 1 over 0.3 seconds, and yielding the
					// Coroutine resumes after the fade completes.
					return YieldNext(owner.StartCoroutine(UtilBattle.ChangeValue(0f, 1f, 0.3f, new Action<float>(healState.SetBackgroundAlphaG), (Action)null)), 1);
				case 1:
					owner.m_CutInChild.Display(false);
					SoundManager.PlaySE(29u, false);
					cutInEnded = false;
					// Checking here lets a cut-in that has already ended skip straight to the 0.4
					// second wait on the next frame.
					cutInEnded = owner.m_CutInChild.CheckEnd();
					return YieldNext(null, 2);
				case 2:
					if (cutInEnded) {
						return YieldNext(UtilBattle.CreateWaitForSeconds(0.4f), 3);
					}
					cutInEnded = owner.m_CutInChild.CheckEnd();
					return YieldNext(null, 2);
				case 3:
					owner.m_CutInChild.Hide();
					return YieldNext(null, 4);
				case 4:
					// Polls every frame until the character is assigned, so the text area and
					// voice never start without it.
					if (owner.m_Chara == null) {
						return YieldNext(null, 4);
					}
					owner.DispTextArea();
					voiceCoroutine = owner.StartCoroutine(owner.PlayVoiceWait(BattleConfig.VoiceCue.HealRequest, owner.m_CharaID));
					isStartAnimEnded = false;
					owner.m_StartAnimCutInChild.PlayAnim("Play", 0f);
					isStartAnimEnded = owner.m_StartAnimCutInChild.CheckEnd();
					return YieldNext(null, 5);
				case 5:
					if (!isStartAnimEnded) {
						isStartAnimEnded = owner.m_StartAnimCutInChild.CheckEnd();
						return YieldNext(null, 5);
					}
					owner.m_StartAnimCutInChild.StopAnim();
					owner.m_StartAnimCutInChild.AnimatorData.enabled = false;
					if (TutorialManager.IsNotEnded) {
						SingletonMonoBehaviour<TutorialManager>.Instance.TutorialBattleDesc(TutorialManager.BattleDescId.Recovery);
					}
					owner.m_TapButton.interactable = true;
					owner.m_TapEnd = false;
					isFlickRejected = false;
					return YieldNext(null, 6);
				case 6:
					// A rejecting flick starts RejectHealAction and returns false, which ends the
					// sequence without calling End.
					if (owner.IsEnableFlick()) {
						isFlickRejected = owner.CheckFlick();
						if (isFlickRejected) {
							owner.StartCoroutine(owner.RejectHealAction());
							return false;
						}
					}
					if (!owner.m_TapEnd) {
						return YieldNext(null, 6);
					}
					return YieldNext(owner.StartCoroutine(owner.CloseTextArea()), 7);
				case 7:
					owner.m_CharaLongButton.interactabale = true;
					owner.SetActiveHealHelp(true);
					return YieldNext(null, 8);
				case 8:
					if (owner.IsEnableFlick()) {
						isFlickRejected = owner.CheckFlick();
						if (isFlickRejected) {
							owner.StartCoroutine(owner.RejectHealAction());
							return false;
						}
					}
					if (!owner.m_LongPressEnd) {
						return YieldNext(null, 8);
					}
					// Cleared before Invoke, so only this call's callback can release step 11,
					// however late it arrives.
					healState.IsLongPressed = false;
					owner.m_APIHeal.Invoke(owner.m_RequestHash, new Action(healState.MarkLongPressedD));
					owner.SetActiveHealHelp(false);
					owner.m_CharaLongButton.interactabale = false;
					SoundManager.PlaySE(31u, false);
					owner.m_HealEndEff.SetActive(true);
					return YieldNext(UtilBattle.CreateWaitForSeconds(0.7f), 9);
				case 9:
					owner.m_Chara.SetForm(0, false);
					owner.m_Chara.SetFace(owner.SMILE_FACE_NO);
					SoundManager.StopAllVoice();
					// The request voice coroutine is stopped so it cannot play over the thanks
					// voice.
					if (voiceCoroutine != null) {
						owner.StopCoroutine(voiceCoroutine);
					}
					UtilBattle.PlayVoice(BattleConfig.VoiceCue.HealThanks, owner.m_CharaID, null);
					if (owner.m_HealTHANKMsg != null) {
						owner.ChangeMessage(owner.m_HealTHANKMsg.PFFPLAFLPHC);
					} else {
						owner.ChangeMessage(string.Empty);
					}
					return YieldNext(owner.StartCoroutine(owner.OpenTextArea()), 10);
				case 10:
					return YieldNext(null, 11);
				case 11:
					if (!healState.IsLongPressed) {
						return YieldNext(null, 11);
					}
					owner.m_TapButton.interactable = true;
					owner.m_TapEnd = false;
					return YieldNext(null, 12);
				case 12:
					if (!owner.m_TapEnd) {
						return YieldNext(null, 12);
					}
					owner.CloseText();
					return YieldNext(owner.StartCoroutine(owner.CharaHide()), 13);
				case 13:
					owner.End();
					state = -1;
					return false;
				default:
					return false;
				}
			}

			/// <summary>
			/// Always returns true. After Dispose, state stays -1, so the next MoveNext falls to
			/// default and returns false.
			/// </summary>
			private bool YieldNext(object value, int nextState) {
				current = value;
				if (!disposed) {
					state = nextState;
				}
				return true;
			}

			internal BattleCutInHeal owner;
			private int state;
			private object current;
			private bool disposed, cutInEnded, isStartAnimEnded, isFlickRejected;
			private HealCallbacks healState;
			private Coroutine voiceCoroutine;

			private sealed class HealCallbacks {
				internal HealCutInSequence Parent;
				internal bool IsLongPressed;
				/// <summary>
				/// Fade callback that writes each interpolated value straight to the owner's
				/// background alpha.
				/// </summary>
				internal void SetBackgroundAlphaG(float value) { Parent.owner.m_BackGroundGroup.alpha = value; }
				internal void MarkLongPressedD() { IsLongPressed = true; }
			}

			object IEnumerator.Current => current;
			void IEnumerator.Reset() { throw new NotSupportedException(); }
			/// <summary>
			/// Forces state to -1 so the coroutine stops at its next MoveNext.
			/// </summary>
			public void Dispose() { disposed = true; state = -1; }

			object IEnumerator<object>.Current {
				[DebuggerHidden]
				get {
					return current;
				}
			}
		}

	}
