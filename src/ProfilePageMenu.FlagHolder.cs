/*
 * Runs staged profile edits as steps of a Unity coroutine, on behalf of ProfilePageMenu, using a
 * response object (SourceData), the field being edited (EditField) and the owning menu. MoveNext
 * hands iteration to the menu's CardReloadCallback coroutine, which is created on the first call
 * and then reused, and mirrors that coroutine's Current. The Advance*Flow methods share one state
 * machine over State. Step 0 reads the response, stages values in UserSession, sends an update
 * request and yields a WaitUntil on a CallbackState flag. Step 1 or 2 then copies a value into one
 * of the menu's input fields, runs a check and shows a confirmation popup. Each flag is set before
 * its request and cleared by that request's callback, so the wait ends only after the callback has
 * run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class ProfilePageMenu : BaseMenu
{
	private sealed partial class FlagHolder : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Response object passed to CardReloadCallback and parsed at step 0 of every Advance*Flow
		/// method. When it is null, those flows end on their first call with no request and no
		/// popup.
		/// </summary>
		internal object SourceData;
		/// <summary>
		/// Chooses the branch at step 0. Each flow tests USERNAME and one other FlowType (NICKNAME,
		/// PASSWORD, YELL or PARAMETER). Any other value shows the confirmation popup at once and
		/// ends the flow.
		/// </summary>
		internal ProfilePageMenu.FlowType EditField;
		/// <summary>
		/// Menu whose coroutine MoveNext runs and whose profile inputs and check methods steps 1
		/// and 2 use. It must be set before either is reached, since both dereference it.
		/// </summary>
		internal ProfilePageMenu OwnerMenu;
		/// <summary>
		/// Step of the Advance*Flow state machine. It starts at 0 as the int default. Every Advance
		/// call sets it to -1 on entry, and only a sent request moves it on to 1 or 2.
		/// </summary>
		private int State;
		/// <summary>
		/// Set by Dispose and MarkFinished. Step 0 checks it after sending a request, so a disposed
		/// instance stays at -1 instead of moving to step 1 or 2.
		/// </summary>
		private bool IsDisposed;
		/// <summary>
		/// Value returned by both Current properties: the inner coroutine's Current after MoveNext,
		/// or the WaitUntil produced by step 0.
		/// </summary>
		private object CurrentValue;
		private DataReader RootData;
		/// <summary>
		/// Reader over a value nested in RootData. It is kept across the yield because steps 1 and
		/// 2 read the input text from it.
		/// </summary>
		private DataReader UserData;
		/// <summary>
		/// Localized title fetched at step 0 and reused by whichever step shows the popup that ends
		/// the flow.
		/// </summary>
		private string PopupTitle;

		/// <summary>
		/// Created fresh on each step 0 run. The request callback and the WaitUntil predicate are
		/// both bound to this instance, so flags are never shared between runs.
		/// </summary>
		private CallbackState Flags;
		private IEnumerator run;

		/// <summary>
		/// Runs the menu's response coroutine (CardReloadCallback) for the stored response and
		/// flow type.
		/// </summary>
		public bool MoveNext()
		{
			// The inner coroutine is created only once. Changing SourceData or EditField after the
			// first MoveNext has no effect on the coroutine already running.
			if (run == null) { run = OwnerMenu.CardReloadCallback(SourceData, EditField); }
			bool more = run.MoveNext();
			// Copied after every step so that Current reports what the inner coroutine yielded,
			// for example a WaitUntil that Unity then polls.
			CurrentValue = run.Current;
			return more;
		}

		/// <summary>
		/// The flags a staged edit waits on: set before the request is sent, cleared by the
		/// request's callback, which ends the wait.
		/// </summary>
		internal sealed class CallbackState
		{
			internal FlagHolder Owner;
			/// <summary>
			/// True while a name request is pending. ClearPrimary5, and each method that forwards
			/// to it, sets it back to false.
			/// </summary>
			internal bool IsNameChecked;
			/// <summary>
			/// True while a nickname request is pending. SetSecondary1, and each method that
			/// forwards to it, sets it back to false.
			/// </summary>
			internal bool IsNicknameChecked;
			/// <summary>
			/// The result argument is ignored: the flag clears whether the request reported true or
			/// false, so the wait ends either way and the flow goes on to step 1.
			/// </summary>
			internal void ClearPrimary5(bool result) { IsNameChecked = false; }
			/// <summary>
			/// The remaining primary-side callbacks all forward here. Any of them can be passed as
			/// a name request callback with the same effect.
			/// </summary>
			internal void ClearPrimary7(bool result) { ClearPrimary5(result); }
			internal void SetNameOnAccept(bool result) { ClearPrimary5(result); }
			internal void ClearNameOnClose(bool result) { ClearPrimary5(result); }
			internal void SetNameOnConfirm(bool result) { ClearPrimary5(result); }
			/// <summary>
			/// Nickname counterpart of ClearPrimary5. It also ignores result, and the six methods
			/// below forward to it.
			/// </summary>
			internal void SetSecondary1(bool result) { IsNicknameChecked = false; }
			internal void SetSecondary4(bool result) { SetSecondary1(result); }
			internal void SetSecondary6(bool result) { SetSecondary1(result); }
			internal void ClearSecondary3(bool result) { SetSecondary1(result); }
			internal void ClearSecondary5(bool result) { SetSecondary1(result); }
			internal void SetNicknameOnCancel(bool result) { SetSecondary1(result); }
			internal void SetNicknameOnCallback(bool result) { SetSecondary1(result); }
			/// <summary>
			/// WaitUntil predicate. Example: after step 0 sets IsNameChecked to true, this returns
			/// false on every poll; once ClearPrimary5 runs it returns true and the coroutine
			/// resumes. The six methods below return the same value.
			/// </summary>
			internal bool IsPrimarySet1() { return !IsNameChecked; }
			internal bool IsPrimarySet2() { return IsPrimarySet1(); }
			internal bool IsPrimarySet3() { return IsPrimarySet1(); }
			internal bool IsPrimaryClear4() { return IsPrimarySet1(); }
			internal bool IsNameMissing() { return IsPrimarySet1(); }
			internal bool IsNameOpen() { return IsPrimarySet1(); }
			internal bool IsNameChosen() { return IsPrimarySet1(); }
			/// <summary>
			/// Nickname predicate: false while IsNicknameChecked is true. The six methods below
			/// return the same value.
			/// </summary>
			internal bool IsSecondarySet2() { return !IsNicknameChecked; }
			internal bool IsSecondarySet10() { return IsSecondarySet2(); }
			internal bool IsSecondaryClear5() { return IsSecondarySet2(); }
			internal bool IsNicknameBlank() { return IsSecondarySet2(); }
			internal bool IsNicknameNone() { return IsSecondarySet2(); }
			internal bool IsNicknameClear() { return IsSecondarySet2(); }
			internal bool IsNicknameSaved() { return IsSecondarySet2(); }
		}

		/// <summary>
		/// Each call runs one step. It returns true after yielding a wait at step 0 and false when
		/// the flow ends. Example with EditField USERNAME: call one (State 0) stages the name,
		/// sends RequestNameUpdate and returns true; Unity waits until ClearPrimary5 clears the
		/// flag; call two (State 1) fills the name input, runs OnUserNameValueCheck, shows the
		/// popup and returns false.
		/// </summary>
		public bool AdvanceStoryNameFlow()
		{
			int state = this.State;
			// Because State is cleared before the switch, any path that doesn't set a new step
			// ends the flow. A further call then matches no case and returns false.
			this.State = -1;
			switch (state)
			{
			case 0:
				if (this.SourceData == null)
				{
					break;
				}
				this.RootData = new DataReader(this.SourceData);
				// If the key test fails, the flow ends silently, without the popup that the
				// unmatched-EditField path shows.
				if (this.RootData == null || !this.RootData.HasDataKeyOrFalse("story_name"))
				{
					break;
				}
				this.UserData = new DataReader(this.RootData.GetValue<object>("areaID"));
				if (this.UserData == null)
				{
					break;
				}
				// Fetched before branching so that steps 1 and 2 can reuse it after the yield.
				this.PopupTitle = TextLocalizer.GetText(TextKeys.ConfirmTitle, string.Empty);
				this.Flags = new ProfilePageMenu.FlagHolder.CallbackState();
				this.Flags.Owner = this;
				if (this.EditField == ProfilePageMenu.FlowType.USERNAME)
				{
					UserSession.PendingName = this.UserData.GetValue<string>("DeleteFile");
					UserSession.GetProfile().DisplayName = this.UserData.GetValue<string>("item");
					// The flag has to be set before the request is sent. If the callback ran
					// inside RequestNameUpdate and the flag were set afterwards, it would stay
					// true and the wait would never end.
					this.Flags.IsNameChecked = true;
					UserSession.RequestNameUpdate(new Action<bool>(this.Flags.ClearPrimary5));
					// Unity resumes this coroutine once IsPrimarySet3, that is !IsNameChecked,
					// returns true.
					this.CurrentValue = new WaitUntil(new Func<bool>(this.Flags.IsPrimarySet3));
					// A disposed instance keeps State at -1, so its next call returns false
					// without touching the UI.
					if (!this.IsDisposed)
					{
						this.State = 1;
					}
					return true;
				}
				if (this.EditField == ProfilePageMenu.FlowType.NICKNAME)
				{
					UserSession.SetPendingNickName(this.UserData.GetValue<string>("chara_message_type"));
					UserSession.GetCachedProfile().SetComment(this.UserData.GetValue<string>("百"));
					this.Flags.IsNicknameChecked = true;
					UserSession.RequestNickNameUpdate(new Action<bool>(this.Flags.SetSecondary1));
					this.CurrentValue = new WaitUntil(new Func<bool>(this.Flags.IsSecondarySet10));
					if (!this.IsDisposed)
					{
						this.State = 2;
					}
					return true;
				}
				// EditField matched neither branch: the popup is shown without any request being
				// sent.
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, false);
				break;
			case 1:
				// Step 1 runs after the name callback. It writes a value from UserData into the
				// name input, then runs OnUserNameValueCheck on the updated text.
				this.OwnerMenu.m_UserProfileUI.m_UserNameInput.text = this.UserData.GetValue<string>(".");
				this.OwnerMenu.OnUserNameValueCheck();
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, false);
				break;
			case 2:
				// Step 2 does the same for the nickname input, followed by
				// OnUserNickNameValueCheck.
				this.OwnerMenu.m_UserProfileUI.m_UserNickNameInput.text = this.UserData.GetValue<string>("/webview/tos/agreement.html");
				this.OwnerMenu.OnUserNickNameValueCheck();
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, false);
				break;
			}
			return false;
		}

		private object GetCurrentValue1()
		{
			return this.CurrentValue;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentValue2()
		{
			return this.CurrentValue;
		}

		/// <summary>
		/// Same step layout as AdvanceStoryNameFlow. Here the USERNAME branch sends
		/// RequestProfileUpdate and waits on the name flag, and the PASSWORD branch stages nickname
		/// and comment values and leads to step 2.
		/// </summary>
		public bool AdvanceCdnDataFlow()
		{
			int state = this.State;
			this.State = -1;
			switch (state)
			{
			case 0:
				if (this.SourceData == null)
				{
					break;
				}
				this.RootData = new DataReader(this.SourceData);
				// This flow tests its key with IsNullOrHasKey; the step-0 flow otherwise matches
				// the other flows.
				if (this.RootData == null || !this.RootData.IsNullOrHasKey("https://cdn.game.example"))
				{
					break;
				}
				this.UserData = new DataReader(this.RootData.GetValue<object>("backData"));
				if (this.UserData == null)
				{
					break;
				}
				this.PopupTitle = TextLocalizer.GetText(TextKeys.ConfirmTitle, string.Empty);
				this.Flags = new ProfilePageMenu.FlagHolder.CallbackState();
				this.Flags.Owner = this;
				if (this.EditField == ProfilePageMenu.FlowType.USERNAME)
				{
					UserSession.PendingName = this.UserData.GetValue<string>("mission2_complete_flg");
					UserSession.GetCurrentProfile().DisplayName = this.UserData.GetValue<string>("vsChara");
					this.Flags.IsNameChecked = true;
					UserSession.RequestProfileUpdate(new Action<bool>(this.Flags.SetNameOnAccept));
					this.CurrentValue = new WaitUntil(new Func<bool>(this.Flags.IsNameMissing));
					if (!this.IsDisposed)
					{
						this.State = 1;
					}
					return true;
				}
				// Although this branch checks PASSWORD, it writes the pending nickname and comment
				// and then fills the nickname input at step 2.
				if (this.EditField == ProfilePageMenu.FlowType.PASSWORD)
				{
					UserSession.SetPendingNickName(this.UserData.GetValue<string>("status_lvl2"));
					UserSession.GetProfile().SetComment(this.UserData.GetValue<string>("last_login_time"));
					this.Flags.IsNicknameChecked = true;
					UserSession.RequestNickNameUpdate(new Action<bool>(this.Flags.SetNicknameOnCancel));
					this.CurrentValue = new WaitUntil(new Func<bool>(this.Flags.IsNicknameBlank));
					if (!this.IsDisposed)
					{
						this.State = 2;
					}
					return true;
				}
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, false);
				break;
			case 1:
				this.OwnerMenu.m_UserProfileUI.m_UserNameInput.text = this.UserData.GetValue<string>("入力してください");
				this.OwnerMenu.OnUserNameValueCheck();
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, false);
				break;
			case 2:
				this.OwnerMenu.m_UserProfileUI.m_UserNickNameInput.text = this.UserData.GetValue<string>("status_total_power");
				this.OwnerMenu.OnUserNickNameValueCheck();
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, false);
				break;
			}
			return false;
		}

		private object GetCurrentValue5()
		{
			return this.CurrentValue;
		}

		/// <summary>
		/// Same layout again. USERNAME sends RequestNickNameUpdate but waits on the name flag, and
		/// YELL sends RequestProfileUpdate and waits on the nickname flag. Step 2 calls
		/// ApplyNickNameFrameStyle instead of OnUserNickNameValueCheck.
		/// </summary>
		public bool AdvanceOptionMenuFlow()
		{
			int state = this.State;
			this.State = -1;
			switch (state)
			{
			case 0:
				if (this.SourceData == null)
				{
					break;
				}
				this.RootData = new DataReader(this.SourceData);
				if (this.RootData == null || !this.RootData.HasDataKeyOrFalse("option_menu_button_itemlist"))
				{
					break;
				}
				this.UserData = new DataReader(this.RootData.GetValue<object>("back_data"));
				if (this.UserData == null)
				{
					break;
				}
				this.PopupTitle = TextLocalizer.GetText(TextKeys.ConfirmTitle, string.Empty);
				this.Flags = new ProfilePageMenu.FlagHolder.CallbackState();
				this.Flags.Owner = this;
				if (this.EditField == ProfilePageMenu.FlowType.USERNAME)
				{
					UserSession.PendingName = this.UserData.GetValue<string>("multi");
					UserSession.GetProfile().SetDisplayName(this.UserData.GetValue<string>("raid_spr"));
					this.Flags.IsNameChecked = true;
					// The callback decides which flag clears, whatever kind of request is sent.
					// SetNameOnAccept resets IsNameChecked, which is what the IsNameOpen wait
					// polls.
					UserSession.RequestNickNameUpdate(new Action<bool>(this.Flags.SetNameOnAccept));
					this.CurrentValue = new WaitUntil(new Func<bool>(this.Flags.IsNameOpen));
					if (!this.IsDisposed)
					{
						this.State = 1;
					}
					return true;
				}
				if (this.EditField == ProfilePageMenu.FlowType.YELL)
				{
					UserSession.PendingNickName = this.UserData.GetValue<string>("achieveID");
					UserSession.GetCurrentProfile().SetComment(this.UserData.GetValue<string>("Tutorial"));
					this.Flags.IsNicknameChecked = true;
					// SetSecondary4 forwards to SetSecondary1, so IsNicknameNone becomes true once
					// this profile request's callback runs.
					UserSession.RequestProfileUpdate(new Action<bool>(this.Flags.SetSecondary4));
					this.CurrentValue = new WaitUntil(new Func<bool>(this.Flags.IsNicknameNone));
					if (!this.IsDisposed)
					{
						this.State = 2;
					}
					return true;
				}
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, false);
				break;
			case 1:
				this.OwnerMenu.m_UserProfileUI.m_UserNameInput.text = this.UserData.GetValue<string>("recoveryType");
				this.OwnerMenu.OnUserNameValueCheck();
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, false);
				break;
			case 2:
				this.OwnerMenu.m_UserProfileUI.m_UserNickNameInput.text = this.UserData.GetValue<string>("{0}/{1}");
				this.OwnerMenu.ApplyNickNameFrameStyle();
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, false);
				break;
			}
			return false;
		}

		/// <summary>
		/// Throws like Reset. The enumerator can't be rewound, so running a flow again needs a new
		/// FlagHolder.
		/// </summary>
		public void ResetUnsupportedA()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same effect as Dispose: any later Advance call matches no case and returns false.
		/// </summary>
		public void MarkFinished()
		{
			this.IsDisposed = true;
			this.State = -1;
		}

		private object GetCurrentValue3()
		{
			return this.CurrentValue;
		}

		private object GetCurrentValue4()
		{
			return this.CurrentValue;
		}

		public void ResetUnsupportedB()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Both Current implementations return CurrentValue, so the generic and non-generic views
		/// agree.
		/// </summary>
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}

		private object GetCurrentValue6()
		{
			return this.CurrentValue;
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			// Forcing State to -1 ends any flow that is waiting. The next Advance call returns
			// false and leaves the input fields untouched.
			this.IsDisposed = true;
			this.State = -1;
		}

		/// <summary>
		/// Same step layout as AdvanceStoryNameFlow, with its own response keys and update calls.
		/// </summary>
		public bool AdvanceAchieveTypeFlow()
		{
			int state = this.State;
			this.State = -1;
			switch (state)
			{
			case 0:
				if (this.SourceData == null)
				{
					break;
				}
				this.RootData = new DataReader(this.SourceData);
				if (this.RootData == null || !this.RootData.IsEmptyOrHasKey("achieveType"))
				{
					break;
				}
				this.UserData = new DataReader(this.RootData.GetValue<object>("unionDisplayIndex"));
				if (this.UserData == null)
				{
					break;
				}
				this.PopupTitle = TextLocalizer.GetText(TextKeys.ConfirmTitle, string.Empty);
				this.Flags = new ProfilePageMenu.FlagHolder.CallbackState();
				this.Flags.Owner = this;
				if (this.EditField == ProfilePageMenu.FlowType.USERNAME)
				{
					UserSession.SetPendingName(this.UserData.GetValue<string>("mst_event_id"));
					UserSession.GetProfile().DisplayName = this.UserData.GetValue<string>("item_limit_count");
					this.Flags.IsNameChecked = true;
					// ClearPrimary7 forwards to ClearPrimary5, so this nickname-kind request still
					// clears the name flag that IsPrimarySet1 polls.
					UserSession.RequestNickNameUpdate(new Action<bool>(this.Flags.ClearPrimary7));
					this.CurrentValue = new WaitUntil(new Func<bool>(this.Flags.IsPrimarySet1));
					if (!this.IsDisposed)
					{
						this.State = 1;
					}
					return true;
				}
				if (this.EditField == ProfilePageMenu.FlowType.PARAMETER)
				{
					UserSession.SetPendingNickName(this.UserData.GetValue<string>("mstCardId"));
					// Unlike the other flows, this one assigns the Comment property directly
					// rather than calling a setter method.
					UserSession.GetCurrentProfile().Comment = this.UserData.GetValue<string>("shop/consumptionCancel");
					this.Flags.IsNicknameChecked = true;
					UserSession.RequestProfileUpdate(new Action<bool>(this.Flags.ClearSecondary5));
					this.CurrentValue = new WaitUntil(new Func<bool>(this.Flags.IsNicknameClear));
					if (!this.IsDisposed)
					{
						this.State = 2;
					}
					return true;
				}
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, false);
				break;
			case 1:
				this.OwnerMenu.m_UserProfileUI.m_UserNameInput.text = this.UserData.GetValue<string>("mstEventRaidID");
				this.OwnerMenu.OnUserNameValueCheck();
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, false);
				break;
			case 2:
				this.OwnerMenu.m_UserProfileUI.m_UserNickNameInput.text = this.UserData.GetValue<string>("breakawayCardIDs");
				this.OwnerMenu.ApplyNickNameFrameStyle();
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, false);
				break;
			}
			return false;
		}

		/// <summary>
		/// Same layout. Each branch sends the request kind that the other branch used elsewhere,
		/// but each callback still clears its own branch's flag. Step 2 calls OnNickNameNextCheck.
		/// </summary>
		public bool AdvanceBillingErrorFlow()
		{
			int state = this.State;
			this.State = -1;
			switch (state)
			{
			case 0:
				if (this.SourceData == null)
				{
					break;
				}
				this.RootData = new DataReader(this.SourceData);
				if (this.RootData == null || !this.RootData.IsEmptyOrHasKey("billing_useid_error_ttl"))
				{
					break;
				}
				this.UserData = new DataReader(this.RootData.GetValue<object>("%"));
				if (this.UserData == null)
				{
					break;
				}
				this.PopupTitle = TextLocalizer.GetText(TextKeys.ConfirmTitle, string.Empty);
				this.Flags = new ProfilePageMenu.FlagHolder.CallbackState();
				this.Flags.Owner = this;
				if (this.EditField == ProfilePageMenu.FlowType.USERNAME)
				{
					UserSession.SetPendingName(this.UserData.GetValue<string>("battlemenu_troopselect_unitorganize_title"));
					UserSession.GetCurrentProfile().SetDisplayName(this.UserData.GetValue<string>("story/eventList"));
					this.Flags.IsNameChecked = true;
					UserSession.RequestNickNameUpdate(new Action<bool>(this.Flags.ClearNameOnClose));
					this.CurrentValue = new WaitUntil(new Func<bool>(this.Flags.IsPrimarySet2));
					if (!this.IsDisposed)
					{
						this.State = 1;
					}
					return true;
				}
				if (this.EditField == ProfilePageMenu.FlowType.NICKNAME)
				{
					UserSession.SetPendingNickName(this.UserData.GetValue<string>("common_pay_sengokuishi"));
					UserSession.GetCurrentProfile().ApplyComment(this.UserData.GetValue<string>("status_lvl2"));
					this.Flags.IsNicknameChecked = true;
					// SetNicknameOnCallback clears IsNicknameChecked, which matches the
					// IsSecondarySet2 wait even though a name request is sent.
					UserSession.RequestNameUpdate(new Action<bool>(this.Flags.SetNicknameOnCallback));
					this.CurrentValue = new WaitUntil(new Func<bool>(this.Flags.IsSecondarySet2));
					if (!this.IsDisposed)
					{
						this.State = 2;
					}
					return true;
				}
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, false);
				break;
			case 1:
				this.OwnerMenu.m_UserProfileUI.m_UserNameInput.text = this.UserData.GetValue<string>("MainMenu");
				this.OwnerMenu.OnUserNameValueCheck();
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, false);
				break;
			case 2:
				this.OwnerMenu.m_UserProfileUI.m_UserNickNameInput.text = this.UserData.GetValue<string>(" Object");
				this.OwnerMenu.OnNickNameNextCheck();
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, false);
				break;
			}
			return false;
		}

		public void ResetUnsupportedC()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Leaves State at 0, so the first Advance call runs step 0. SourceData, EditField and
		/// OwnerMenu are assigned through their internal fields after construction.
		/// </summary>
		[DebuggerHidden]
		public FlagHolder()
		{
		}

		/// <summary>
		/// Same layout, using PARAMETER as the second branch. All three popup calls pass true as
		/// the last argument, where the other flows pass false.
		/// </summary>
		public bool AdvanceUserCardFlow()
		{
			int state = this.State;
			this.State = -1;
			switch (state)
			{
			case 0:
				if (this.SourceData == null)
				{
					break;
				}
				this.RootData = new DataReader(this.SourceData);
				if (this.RootData == null || !this.RootData.IsEmptyOrHasKey("userCardID"))
				{
					break;
				}
				this.UserData = new DataReader(this.RootData.GetValue<object>("battleUserData"));
				if (this.UserData == null)
				{
					break;
				}
				this.PopupTitle = TextLocalizer.GetText(TextKeys.ConfirmTitle, string.Empty);
				this.Flags = new ProfilePageMenu.FlagHolder.CallbackState();
				this.Flags.Owner = this;
				if (this.EditField == ProfilePageMenu.FlowType.USERNAME)
				{
					UserSession.SetPendingName(this.UserData.GetValue<string>("still/st_k_010101"));
					UserSession.GetCachedProfile().DisplayName = this.UserData.GetValue<string>("?");
					this.Flags.IsNameChecked = true;
					UserSession.RequestProfileUpdate(new Action<bool>(this.Flags.ClearPrimary5));
					this.CurrentValue = new WaitUntil(new Func<bool>(this.Flags.IsPrimaryClear4));
					if (!this.IsDisposed)
					{
						this.State = 1;
					}
					return true;
				}
				if (this.EditField == ProfilePageMenu.FlowType.PARAMETER)
				{
					UserSession.PendingNickName = this.UserData.GetValue<string>("common_army");
					UserSession.GetCachedProfile().SetComment(this.UserData.GetValue<string>("×{0}"));
					this.Flags.IsNicknameChecked = true;
					UserSession.RequestNickNameUpdate(new Action<bool>(this.Flags.SetSecondary6));
					this.CurrentValue = new WaitUntil(new Func<bool>(this.Flags.IsNicknameSaved));
					if (!this.IsDisposed)
					{
						this.State = 2;
					}
					return true;
				}
				// The only Advance method whose popups pass true here, in all three popup calls.
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, true);
				break;
			case 1:
				this.OwnerMenu.m_UserProfileUI.m_UserNameInput.text = this.UserData.GetValue<string>("event/");
				this.OwnerMenu.OnUserNameValueCheck();
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, true);
				break;
			case 2:
				this.OwnerMenu.m_UserProfileUI.m_UserNickNameInput.text = this.UserData.GetValue<string>("userID");
				this.OwnerMenu.OnUserNickNameValueCheck();
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, true);
				break;
			}
			return false;
		}

		/// <summary>
		/// Same layout, testing its key with HasDataKey. The PASSWORD branch stages a token through
		/// SetPendingToken and a comment through UpdateComment, waits on the nickname flag, and
		/// step 2 calls ApplyNickNameFrameStyle.
		/// </summary>
		public bool AdvanceUserIdFlow()
		{
			int state = this.State;
			this.State = -1;
			switch (state)
			{
			case 0:
				if (this.SourceData == null)
				{
					break;
				}
				this.RootData = new DataReader(this.SourceData);
				if (this.RootData == null || !this.RootData.HasDataKey("userID"))
				{
					break;
				}
				this.UserData = new DataReader(this.RootData.GetValue<object>("id"));
				if (this.UserData == null)
				{
					break;
				}
				this.PopupTitle = TextLocalizer.GetText(TextKeys.ConfirmTitle, string.Empty);
				this.Flags = new ProfilePageMenu.FlagHolder.CallbackState();
				this.Flags.Owner = this;
				if (this.EditField == ProfilePageMenu.FlowType.USERNAME)
				{
					UserSession.PendingName = this.UserData.GetValue<string>("title");
					UserSession.GetCurrentProfile().DisplayName = this.UserData.GetValue<string>("#ffe5bfff");
					this.Flags.IsNameChecked = true;
					UserSession.RequestNameUpdate(new Action<bool>(this.Flags.SetNameOnConfirm));
					this.CurrentValue = new WaitUntil(new Func<bool>(this.Flags.IsNameChosen));
					if (!this.IsDisposed)
					{
						this.State = 1;
					}
					return true;
				}
				if (this.EditField == ProfilePageMenu.FlowType.PASSWORD)
				{
					// This branch writes nothing to the pending nickname. The value staged here
					// goes through SetPendingToken, yet the flow still resumes at step 2, which
					// fills the nickname input.
					UserSession.SetPendingToken(this.UserData.GetValue<string>("appAccessToken"));
					UserSession.GetCachedProfile().UpdateComment(this.UserData.GetValue<string>("result_reward_cammaformat"));
					this.Flags.IsNicknameChecked = true;
					UserSession.RequestNickNameUpdate(new Action<bool>(this.Flags.ClearSecondary3));
					this.CurrentValue = new WaitUntil(new Func<bool>(this.Flags.IsSecondaryClear5));
					if (!this.IsDisposed)
					{
						this.State = 2;
					}
					return true;
				}
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, false);
				break;
			case 1:
				this.OwnerMenu.m_UserProfileUI.m_UserNameInput.text = this.UserData.GetValue<string>("android.os.StatFs");
				this.OwnerMenu.OnUserNameValueCheck();
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, false);
				break;
			case 2:
				this.OwnerMenu.m_UserProfileUI.m_UserNickNameInput.text = this.UserData.GetValue<string>("point_receive_time");
				this.OwnerMenu.ApplyNickNameFrameStyle();
				PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmMessage, string.Empty), this.PopupTitle, null, false);
				break;
			}
			return false;
		}
	}
}
