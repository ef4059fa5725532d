/*
 * Runs the union battle menu's entry flow as an enumerator that is stepped by hand. Each Run
 * method, and MoveNext through the first one, is a resumable state machine over the shared State
 * field. State 0 reads the menu arguments and locks the tutorial back key. It then either hands
 * text lines to Owner.EventADVPlaying, or sends an event status update and yields a WaitUntil that
 * polls a BattleStepHandler. Resuming in state 1 builds scene arguments and loads a menu. State 2
 * falls through to a shared tail that either fades the screen in or requests top data. Successful
 * responses start Owner.GetUnionBattleTopDataSuccess on the owning menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class UnionBattleMainMenu : BaseMenu
{
	private sealed partial class EventFlowEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// The IEnumerator step delegates to the first sequence; the other Run methods use the same
		/// fields but are not reached through MoveNext.
		/// </summary>
		public bool MoveNext() => MoveNext74();

		/// <summary>
		/// Rewinding is not supported, so a new enumerator is needed to run the flow again.
		/// </summary>
		public void Reset75()
		{
			throw new NotSupportedException();
		}

		public bool MoveNext74()
		{
			// State is captured and then cleared to -1 before dispatch. A call that arrives while
			// no resume state has been set therefore lands in the default branch and returns
			// false.
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				// The back target falls back to SceneId.LoginBonus when the argument is absent.
				Owner.m_BackMenu = ParamReader.GetValue<SceneId>(Arguments, "type", SceneId.LoginBonus);
				TutorialManager.SetBackKeyLock(TutorialManager.ProgressStepInfo.UnionBattle);
				Owner.m_ImgBlink.StartBlink();
				// All three keys must be present. If any one is missing, the event block is
				// skipped and control goes straight to the shared tail after the switch.
				if (Arguments.ContainsKey("voice_delete_complete") && Arguments.ContainsKey("Base Layer.Text") && Arguments.ContainsKey("DeleteFile"))
				{
					AdvTextLines = new List<string>();
					// These are direct casts and unboxings, so they throw InvalidCastException if
					// an argument holds another type. The count of the text list read here decides
					// whether the ADV path runs.
					AdvTextLines = (List<string>)Arguments["getPointText"];
					AdvCharaId = (EventDataSet.EventStatus)Arguments["quest/"];
					AdvUnionId = (ProfileData.TimingPhase)Arguments["common_next"];
					EventId = ParamReader.GetValue<uint>(Arguments, "_Color", 1U);
					// A non-empty text list hands playback to the owner and ends the flow without
					// yielding anything.
					if (AdvTextLines.Count != 0)
					{
						Owner.EventADVPlaying(AdvTextLines, AdvCharaId, EventId, AdvUnionId);
						return false;
					}
					// A new handler is made on each pass through this block. The WaitUntil below
					// polls one of its methods, while the status update gets another of its
					// methods as the callback.
					Callbacks = new BattleStepHandler();
					Callbacks.Parent = this;
					// Only the two status values tested here yield a wait; any other status skips
					// to the shared tail.
					if (AdvCharaId == EventDataSet.EventStatus.STATUS_FOREVER_EVENT)
					{
						Callbacks.ResultFlag = true;
						Owner.EventStatusUpdateAPI(EventId, -10, new Action<bool>(Callbacks.OnResultReset));
						// Unity's coroutine runner polls this WaitUntil and calls MoveNext again
						// only after its predicate returns true.
						currentValue = new WaitUntil(new Func<bool>(Callbacks.IsResultPending));
						// When Completed is set, State stays -1, so the step after the wait
						// returns false and the flow ends there.
						if (!Completed)
						{
							// Resuming in state 1 builds the arguments and loads the next
							// menu.
							State = 1;
						}
						return true;
					}
					if (AdvCharaId == EventDataSet.EventStatus.STATUS_THANKS_EVENT)
					{
						Callbacks.DoneFlag = false;
						Owner.EventStatusUpdateAPI(EventId, 101, new Action<bool>(Callbacks.OnDoneSignaled));
						currentValue = new WaitUntil(new Func<bool>(Callbacks.IsSequenceRunning));
						if (!Completed)
						{
							State = 2;
						}
						return true;
					}
				}
				break;
			case 1:
				// SceneArgs is rebuilt on each entry to state 1 and holds the event id read in
				// state 0.
				Callbacks.SceneArgs = new Dictionary<string, object>();
				Callbacks.SceneArgs["option_gameoption_section_textspeed"] = EventId;
				Callbacks.SceneArgs["back_cardStatusFlg"] = 3;
				// Input is switched off before either the direct load or the fade starts.
				ScreenManager.SetInputEnabled(false);
				// When the screen is already faded out, the menu loads at once; otherwise loading
				// is left to the handler callback passed to the fade.
				if (ScreenManager.CurrentState == ScreenManager.ScreenState.FadedOut)
				{
					UnitySceneManager.LoadMenu(SceneId.EventStory, Callbacks.SceneArgs, false);
				}
				else
				{
					ScreenManager.FadeOutImmediate(new Action(Callbacks.OpenMenuWhenReady));
				}
				// Returning false ends this enumerator; the scene change goes on through the load
				// or the fade callback.
				return false;
			case 2:
				break;
			default:
				return false;
			}
			// The shared tail is reached from state 2, from a missing argument key, or from a
			// status with no wait. When the key is present it only fades in; otherwise it requests
			// top data.
			if (Arguments.ContainsKey("/sound"))
			{
				// The fade-in callback is created once and reused on every later pass through the
				// tail.
				if (CachedCallback == null)
				{
					CachedCallback = new Action(SetScreenFlagOn);
				}
				ScreenManager.FadeInImmediate(CachedCallback);
			}
			else
			{
				Hashtable hashtable = new Hashtable();
				// The request body pairs the session's user id with a uint argument that defaults
				// to 0.
				hashtable["common_decision"] = UserSession.UserId;
				hashtable["user_id"] = ParamReader.GetValue<uint>(Arguments, "common_filter", 0U);
				// Failure goes to the owner's GetUnionBattleTopDataFaild. The enumerator returns
				// false right after sending and does not wait for the reply.
				Api.SendDefaultRequest("skinship/evolution", hashtable, new Action<object>(StartTopDataCoroutineA), new Func<IEnumerator>(Owner.GetUnionBattleTopDataFaild));
			}
			return false;
		}

		/// <summary>
		/// The response object is passed unchanged into the owner's GetUnionBattleTopDataSuccess.
		/// That coroutine is started through Owner.StartCoroutine, so it runs apart from this
		/// enumerator.
		/// </summary>
		internal void OnDataReceivedA(object data)
		{
			Owner.StartCoroutine(Owner.GetUnionBattleTopDataSuccess(data));
		}

		/// <summary>
		/// Like the other reset methods here, this one always throws.
		/// </summary>
		public void ResetAlt()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Each current-value accessor returns whatever the last wait branch stored in
		/// currentValue.
		/// </summary>
		private object GetCurrentA()
		{
			return currentValue;
		}

		/// <summary>
		/// Turns screen input back on; it touches no instance state, so it is static.
		/// </summary>
		private static void ShowMenuScreen()
		{
			ScreenManager.SetInputEnabled(true);
		}

		/// <summary>
		/// Same three-state shape as the first sequence, with a MainMenu back default, the second
		/// tutorial lock and a stopped blink. Every exit except the default branch returns true.
		/// </summary>
		public bool RunSecondSequence()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				Owner.m_BackMenu = ParamReader.GetValue<SceneId>(Arguments, "mst_event_supporter_id", SceneId.MainMenu);
				TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.ProgressStepInfo.UnionBattle);
				Owner.m_ImgBlink.StopBlink();
				if (Arguments.ContainsKey("Appear_armys") && Arguments.ContainsKey("00") && Arguments.ContainsKey("00000"))
				{
					AdvTextLines = new List<string>();
					AdvTextLines = (List<string>)Arguments["tutorialNo"];
					AdvCharaId = (EventDataSet.EventStatus)Arguments["enemyUnitSkillDataList"];
					AdvUnionId = (ProfileData.TimingPhase)Arguments["status_after_evolution"];
					EventId = ParamReader.GetValue<uint>(Arguments, "nextScene", 1U);
					if (AdvTextLines.Count != 0)
					{
						Owner.EventADVPlaying(AdvTextLines, AdvCharaId, EventId, AdvUnionId);
						return true;
					}
					Callbacks = new BattleStepHandler();
					Callbacks.Parent = this;
					// The result flag starts true and the handler's OnResultAcknowledged is the
					// status-update callback for this status.
					if (AdvCharaId == EventDataSet.EventStatus.STATUS_FOREVER_EVENT)
					{
						Callbacks.ResultFlag = true;
						Owner.EventStatusUpdateAPI(EventId, 38, new Action<bool>(Callbacks.OnResultAcknowledged));
						currentValue = new WaitUntil(new Func<bool>(Callbacks.IsResultPending));
						if (!Completed)
						{
							State = 1;
						}
						return true;
					}
					if (AdvCharaId == EventDataSet.EventStatus.STATUS_THANKS_EVENT)
					{
						Callbacks.DoneFlag = false;
						Owner.EventStatusUpdateAPI(EventId, 67, new Action<bool>(Callbacks.ClearDoneFlag));
						currentValue = new WaitUntil(new Func<bool>(Callbacks.IsSequenceDone));
						if (!Completed)
						{
							State = 2;
						}
						return true;
					}
				}
				break;
			case 1:
				Callbacks.SceneArgs = new Dictionary<string, object>();
				Callbacks.SceneArgs["0.00"] = EventId;
				Callbacks.SceneArgs["mission_requirement_id"] = 7;
				ScreenManager.InputEnabled = false;
				// This variant loads MenuEmpty directly only when the screen state is None, and it
				// passes true as the third LoadMenu argument.
				if (ScreenManager.CurrentState == ScreenManager.ScreenState.None)
				{
					UnitySceneManager.LoadMenu(SceneId.MenuEmpty, Callbacks.SceneArgs, true);
				}
				else
				{
					ScreenManager.FadeOut(new Action(Callbacks.OpenMenuWhenReady));
				}
				return true;
			case 2:
				break;
			default:
				return false;
			}
			// Same tail as the first sequence, but the fade-in callback is SetScreenFlagOff.
			if (Arguments.ContainsKey("user_id"))
			{
				if (CachedCallback == null)
				{
					CachedCallback = new Action(SetScreenFlagOff);
				}
				ScreenManager.FadeInImmediate(CachedCallback);
			}
			else
			{
				Hashtable hashtable = new Hashtable();
				hashtable["achive_type"] = UserSession.UserId;
				hashtable["charaIcon"] = ParamReader.GetValue<uint>(Arguments, "atkSeNo", 0U);
				// Uses Api.Request rather than SendDefaultRequest, with OnDataReceivedC handling
				// success.
				Api.Request("rare", hashtable, new Action<object>(OnDataReceivedC), new Func<IEnumerator>(Owner.GetUnionBattleTopDataFaild));
			}
			return true;
		}

		/// <summary>
		/// Clearing Completed lets later wait branches set a resume state again. State -1 keeps the
		/// next step in the default branch until State is set to 0.
		/// </summary>
		public void ResetState()
		{
			Completed = false;
			State = -1;
		}

		/// <summary>
		/// Handles success the same way as OnDataReceivedA.
		/// </summary>
		internal void OnDataReceivedB(object data)
		{
			Owner.StartCoroutine(Owner.GetUnionBattleTopDataSuccess(data));
		}

		/// <summary>
		/// Like the first two sequences, both status branches here return true after setting
		/// their resume state.
		/// </summary>
		public bool RunThirdSequence()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				Owner.m_BackMenu = ParamReader.GetValue<SceneId>(Arguments, "friendType", SceneId.LoginBonus);
				TutorialManager.SetBackKeyLock(TutorialManager.ProgressStepInfo.UnionBattle);
				Owner.m_ImgBlink.StartBlink();
				if (Arguments.ContainsKey("card_name") && Arguments.ContainsKey("battle/battleComeback") && Arguments.ContainsKey("next_menu"))
				{
					AdvTextLines = new List<string>();
					AdvTextLines = (List<string>)Arguments["story_id"];
					AdvCharaId = (EventDataSet.EventStatus)Arguments["mst_shop_id"];
					AdvUnionId = (ProfileData.TimingPhase)Arguments["userDeckDataList"];
					EventId = ParamReader.GetValue<uint>(Arguments, "DeleteFile", 1U);
					if (AdvTextLines.Count != 0)
					{
						Owner.EventADVPlaying(AdvTextLines, AdvCharaId, EventId, AdvUnionId);
						return true;
					}
					Callbacks = new BattleStepHandler();
					Callbacks.Parent = this;
					if (AdvCharaId == EventDataSet.EventStatus.STATUS_FOREVER_EVENT)
					{
						// Here the result flag starts false and, in the other branch, the done
						// flag starts true before the update call.
						Callbacks.ResultFlag = false;
						Owner.EventStatusUpdateAPI(EventId, -84, new Action<bool>(Callbacks.OnResultConfirmed));
						currentValue = new WaitUntil(new Func<bool>(Callbacks.IsResultPending));
						if (!Completed)
						{
							State = 1;
						}
						return true;
					}
					if (AdvCharaId == EventDataSet.EventStatus.STATUS_THANKS_EVENT)
					{
						Callbacks.DoneFlag = true;
						Owner.EventStatusUpdateAPI(EventId, 107, new Action<bool>(Callbacks.ClearDoneFlag));
						currentValue = new WaitUntil(new Func<bool>(Callbacks.IsSequenceComplete));
						if (!Completed)
						{
							State = 2;
						}
						return true;
					}
				}
				break;
			case 1:
				Callbacks.SceneArgs = new Dictionary<string, object>();
				Callbacks.SceneArgs["fade"] = EventId;
				Callbacks.SceneArgs["presentBox/presentList"] = 7;
				// This variant turns input on, not off, before the scene change.
				ScreenManager.InputEnabled = true;
				// EventTop loads directly only when the screen is Covered; otherwise the fade-out
				// calls OpenMenuFromFade.
				if (ScreenManager.GetCurrentState() == ScreenManager.ScreenState.Covered)
				{
					UnitySceneManager.LoadMenu(SceneId.EventTop, Callbacks.SceneArgs, false);
				}
				else
				{
					ScreenManager.FadeOut(new Action(Callbacks.OpenMenuFromFade));
				}
				return true;
			case 2:
				break;
			default:
				// The default branch returns true here, so an exhausted third sequence still
				// reports another step.
				return true;
			}
			// The fade-in here goes through FadeInAlt, while the request path calls
			// OnDataReceivedD on success.
			if (Arguments.ContainsKey("consumePurchaseFailedEvent: "))
			{
				if (CachedCallback == null)
				{
					CachedCallback = new Action(SetScreenFlagOff);
				}
				ScreenManager.FadeInAlt(CachedCallback);
			}
			else
			{
				Hashtable hashtable = new Hashtable();
				hashtable[" "] = UserSession.UserId;
				hashtable["common_week_wednesday"] = ParamReader.GetValue<uint>(Arguments, "0.00", 0U);
				Api.SendDefaultRequest("targets", hashtable, new Action<object>(OnDataReceivedD), new Func<IEnumerator>(Owner.GetUnionBattleTopDataFaild));
			}
			return true;
		}

		private object GetCurrentB()
		{
			return currentValue;
		}

		private object GetCurrentC()
		{
			return currentValue;
		}

		private object GetCurrentD()
		{
			return currentValue;
		}

		/// <summary>
		/// Pauses the blink rather than starting or stopping it. Both wait branches return true,
		/// while the ADV, state 1 and tail exits return false.
		/// </summary>
		public bool RunFourthSequence()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				Owner.m_BackMenu = ParamReader.GetValue<SceneId>(Arguments, "downloadVersion", SceneId.LoginBonus);
				TutorialManager.SetBackKeyLock(TutorialManager.ProgressStepInfo.UnionBattle);
				Owner.m_ImgBlink.Pause();
				if (Arguments.ContainsKey(" instance") && Arguments.ContainsKey("userID") && Arguments.ContainsKey("option_gameoption_title"))
				{
					AdvTextLines = new List<string>();
					AdvTextLines = (List<string>)Arguments["bgm"];
					AdvCharaId = (EventDataSet.EventStatus)Arguments["https://server.example"];
					AdvUnionId = (ProfileData.TimingPhase)Arguments["mst_card_id"];
					EventId = ParamReader.GetValue<uint>(Arguments, "+", 1U);
					if (AdvTextLines.Count != 0)
					{
						Owner.EventADVPlaying(AdvTextLines, AdvCharaId, EventId, AdvUnionId);
						return false;
					}
					Callbacks = new BattleStepHandler();
					Callbacks.Parent = this;
					if (AdvCharaId == EventDataSet.EventStatus.STATUS_FOREVER_EVENT)
					{
						Callbacks.ResultFlag = true;
						// The result flag starts true and IsAwaitingResult is the polled predicate
						// for this status.
						Owner.EventStatusUpdateAPI(EventId, 87, new Action<bool>(Callbacks.OnResultReceived));
						currentValue = new WaitUntil(new Func<bool>(Callbacks.IsAwaitingResult));
						if (!Completed)
						{
							State = 1;
						}
						return true;
					}
					if (AdvCharaId == EventDataSet.EventStatus.STATUS_THANKS_EVENT)
					{
						Callbacks.DoneFlag = false;
						Owner.EventStatusUpdateAPI(EventId, -16, new Action<bool>(Callbacks.OnDoneSignaled));
						currentValue = new WaitUntil(new Func<bool>(Callbacks.IsSequenceRunning));
						if (!Completed)
						{
							// State 2 resumes at the shared post-switch path on resume.
							State = 2;
						}
						return true;
					}
				}
				break;
			case 1:
				Callbacks.SceneArgs = new Dictionary<string, object>();
				Callbacks.SceneArgs["userItemDataList"] = EventId;
				Callbacks.SceneArgs["gachaSetID"] = 2;
				// Touch input is switched on before the EventBattle load or the FadeOutAlt call.
				ScreenManager.SetTouchEnabled(true);
				if (ScreenManager.CurrentState == ScreenManager.ScreenState.None)
				{
					UnitySceneManager.LoadMenu(SceneId.EventBattle, Callbacks.SceneArgs, false);
				}
				else
				{
					ScreenManager.FadeOutAlt(new Action(Callbacks.OpenMenuWhenReady));
				}
				return false;
			case 2:
				break;
			default:
				return false;
			}
			// With the key present, the tail fades in using EnableScreenOverlayAlt as the cached
			// callback.
			if (Arguments.ContainsKey("albumFlag"))
			{
				if (CachedCallback == null)
				{
					CachedCallback = new Action(EnableScreenOverlayAlt);
				}
				ScreenManager.FadeIn(CachedCallback);
			}
			else
			{
				Hashtable hashtable = new Hashtable();
				hashtable["万"] = UserSession.UserId;
				// Unlike the other sequences, the uint argument in this request defaults to 1.
				hashtable["open_stone_count"] = ParamReader.GetValue<uint>(Arguments, "bgm_play", 1U);
				Api.SendDefaultRequest("gachaResultList", hashtable, new Action<object>(StartTopDataCoroutineD), new Func<IEnumerator>(Owner.GetUnionBattleTopDataFaild));
			}
			return false;
		}

		/// <summary>
		/// Performs the same reset as ResetState: Completed is cleared and State is left at -1.
		/// </summary>
		public void ResetFlags2()
		{
			Completed = false;
			State = -1;
		}

		private object GetCurrentE()
		{
			return currentValue;
		}

		/// <summary>
		/// Same shape as the fourth sequence's returns, but the event id defaults to 0 and the
		/// blink is stopped.
		/// </summary>
		public bool RunFifthSequence()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				Owner.m_BackMenu = ParamReader.GetValue<SceneId>(Arguments, "mst_card_id", SceneId.LoginBonus);
				TutorialManager.SetBackKeyLock(TutorialManager.ProgressStepInfo.UnionBattle);
				Owner.m_ImgBlink.StopBlink();
				if (Arguments.ContainsKey("in_time") && Arguments.ContainsKey("rewardDataList") && Arguments.ContainsKey("{0} / {1}"))
				{
					AdvTextLines = new List<string>();
					AdvTextLines = (List<string>)Arguments["mst_enemy_id"];
					AdvCharaId = (EventDataSet.EventStatus)Arguments["/"];
					AdvUnionId = (ProfileData.TimingPhase)Arguments["story_name"];
					EventId = ParamReader.GetValue<uint>(Arguments, "friend/followExec", 0U);
					if (AdvTextLines.Count != 0)
					{
						Owner.EventADVPlaying(AdvTextLines, AdvCharaId, EventId, AdvUnionId);
						return false;
					}
					Callbacks = new BattleStepHandler();
					Callbacks.Parent = this;
					if (AdvCharaId == EventDataSet.EventStatus.STATUS_FOREVER_EVENT)
					{
						// The result flag starts false and the done flag starts true, matching the
						// third sequence's starting values.
						Callbacks.ResultFlag = false;
						Owner.EventStatusUpdateAPI(EventId, 97, new Action<bool>(Callbacks.OnResultAcknowledged));
						currentValue = new WaitUntil(new Func<bool>(Callbacks.IsResultPending));
						if (!Completed)
						{
							State = 1;
						}
						return true;
					}
					if (AdvCharaId == EventDataSet.EventStatus.STATUS_THANKS_EVENT)
					{
						Callbacks.DoneFlag = true;
						Owner.EventStatusUpdateAPI(EventId, 67, new Action<bool>(Callbacks.OnDoneSignaled));
						currentValue = new WaitUntil(new Func<bool>(Callbacks.IsSequenceDone));
						if (!Completed)
						{
							State = 2;
						}
						return true;
					}
				}
				break;
			case 1:
				Callbacks.SceneArgs = new Dictionary<string, object>();
				Callbacks.SceneArgs["lotsID error"] = EventId;
				Callbacks.SceneArgs["voice_name"] = 2;
				ScreenManager.InputEnabled = false;
				// UnionSelect loads directly only while the screen state is Fading; otherwise
				// FadeOutAlt defers the load to OpenUnionSelectMenu.
				if (ScreenManager.CurrentState == ScreenManager.ScreenState.Fading)
				{
					UnitySceneManager.LoadMenu(SceneId.UnionSelect, Callbacks.SceneArgs, false);
				}
				else
				{
					ScreenManager.FadeOutAlt(new Action(Callbacks.OpenUnionSelectMenu));
				}
				return false;
			case 2:
				break;
			default:
				return false;
			}
			// With the key present the tail fades in through FadeInAlt; otherwise it sends the
			// request through SendRequestSilently.
			if (Arguments.ContainsKey("battle_effect/"))
			{
				if (CachedCallback == null)
				{
					CachedCallback = new Action(EnableScreenFadeInAlt);
				}
				ScreenManager.FadeInAlt(CachedCallback);
			}
			else
			{
				Hashtable hashtable = new Hashtable();
				hashtable["PopupSelectPeriod"] = UserSession.UserId;
				hashtable["000"] = ParamReader.GetValue<uint>(Arguments, "load_menu", 0U);
				// Success goes to OnDataReceivedE and failure to the owner's failure factory; the
				// step then returns false.
				Api.SendRequestSilently("requestHash", hashtable, new Action<object>(OnDataReceivedE), new Func<IEnumerator>(Owner.GetUnionBattleTopDataFaild));
			}
			return false;
		}

		internal void OnDataReceivedC(object data)
		{
			Owner.StartCoroutine(Owner.GetUnionBattleTopDataSuccess(data));
		}

		internal void OnDataReceivedD(object data)
		{
			Owner.StartCoroutine(Owner.GetUnionBattleTopDataSuccess(data));
		}

		/// <summary>
		/// The IEnumerator.Reset implementation always throws, so each instance can be stepped
		/// through only once.
		/// </summary>
		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentF()
		{
			return currentValue;
		}

		/// <summary>
		/// Like the other success handlers, it passes the response straight to the owner's success
		/// coroutine.
		/// </summary>
		internal void OnDataReceivedE(object data)
		{
			Owner.StartCoroutine(Owner.GetUnionBattleTopDataSuccess(data));
		}

		internal void OnDataReceivedF(object data)
		{
			Owner.StartCoroutine(Owner.GetUnionBattleTopDataSuccess(data));
		}
	}
}
