/*
 * Wires the tutorial's download phase together through three callback holders and an iterator.
 * ProgressRequest forwards tutorial steps to its Owner, either finishing them (OnComplete, then
 * touch-guard cleanup) or starting a second progress with a follow-up callback.
 * ConditionalFadeContext builds an argument dictionary for UnitySceneManager.LoadScene, and
 * DownloadCallbacks starts downloads or toggles Owner.downloadPending. EmptyRoutineState is a
 * coroutine that shows the download menu, waits until downloadPending becomes true, fades out,
 * then destroys the menu and moves progress to DLEnd.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;



public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	private sealed partial class ProgressRequest
	{
		/// <summary>
		/// Hands StepId, cast to int, to Owner.JOPKFJDMDJF and passes FinishAndContinue as the
		/// callback, so OnComplete and the touch-guard cleanup run only when Owner invokes that
		/// callback.
		/// </summary>
		internal void RunStepWithContinue()
		{
			Owner.JOPKFJDMDJF( ( int )StepId, new Action( FinishAndContinue ) );
		}
		/// <summary>
		/// OnComplete is optional and is skipped when null. The touch guard is cleared only after
		/// OnComplete returns, so an exception thrown by a handler leaves the guard in place.
		/// </summary>
		internal void CompleteAndContinue()
		{
			if ( OnComplete != null ){ OnComplete.Invoke(); }
			Owner.ClearTouchGuard();
		}
		/// <summary>
		/// Same body as CompleteAndContinue. It is the callback RunStepWithContinue registers.
		/// </summary>
		internal void FinishAndContinue()
		{
			if ( OnComplete != null ){ OnComplete.Invoke(); }
			Owner.ClearTouchGuard();
		}
		/// <summary>
		/// Differs from the CompleteAndContinue variants only in calling Owner.HideTouchGuard
		/// rather than Owner.ClearTouchGuard after OnComplete.
		/// </summary>
		internal void CompleteAndHideGuard()
		{
			if ( OnComplete != null ){ OnComplete.Invoke(); }
			Owner.HideTouchGuard();
		}
		internal void CompleteAndContinue2()
		{
			if ( OnComplete != null ){ OnComplete.Invoke(); }
			Owner.ClearTouchGuard();
		}
		internal void CompleteAndContinue3()
		{
			if ( OnComplete != null ){ OnComplete.Invoke(); }
			Owner.ClearTouchGuard();
		}
		/// <summary>
		/// Each SetSecondProgress* method passes the same StepId to Owner.SetSeccondProgress and
		/// differs only in which callback Owner will invoke later.
		/// </summary>
		internal void SetSecondProgressDownload()
		{
			Owner.SetSeccondProgress( ( int )StepId, new Action( DMEEKNFBBDD ) );
		}
		internal void SetSecondProgressWait()
		{
			Owner.SetSeccondProgress( ( int )StepId, new Action( OALENAKGCBH ) );
		}
		internal void SetSecondProgressFinish()
		{
			Owner.SetSeccondProgress( ( int )StepId, new Action( JOGNDBMKEMH ) );
		}
		internal void SetSecondProgressStart()
		{
			Owner.SetSeccondProgress( ( int )StepId, new Action( DCFHAGKAKMK ) );
		}
		internal void CompleteAndHideGuard2()
		{
			if ( OnComplete != null ){ OnComplete.Invoke(); }
			Owner.HideTouchGuard();
		}
		internal void SetSecondProgressNext()
		{
			Owner.SetSeccondProgress( ( int )StepId, new Action( NKNBOBALLEJ ) );
		}
		internal void SetSecondProgressSkip()
		{
			Owner.SetSeccondProgress( ( int )StepId, new Action( KECFJLGHMLG ) );
		}
		/// <summary>
		/// The follow-up here is CompleteAndContinue2, so when Owner calls back, OnComplete runs
		/// and the touch guard is cleared.
		/// </summary>
		internal void SetSecondProgressComplete()
		{
			Owner.SetSeccondProgress( ( int )StepId, new Action( CompleteAndContinue2 ) );
		}
	}

	/// <summary>
	/// Each Load* method builds a new top-level dictionary of four entries: an AppState, ArgInt, a
	/// DownloadMenu.DownloadCategory, and ArgMap nested under its own key. It then passes that
	/// dictionary to UnitySceneManager.LoadScene together with a target AppState and a bool.
	/// </summary>
	private sealed class ConditionalFadeContext
	{
		/// <summary>
		/// Copied into every outgoing argument dictionary unchanged.
		/// </summary>
		internal int ArgInt;
		/// <summary>
		/// Written into ArgMap, not into the top-level dictionary, before ArgMap is nested.
		/// </summary>
		internal SceneId ArgValue;
		/// <summary>
		/// Shared and mutated in place. Every Load* call adds or overwrites one key in this same
		/// instance, so entries from earlier calls stay in it, and every dictionary already handed
		/// to LoadScene holds a reference to it. ArgMap must be assigned before any Load* call.
		/// </summary>
		internal Dictionary<string, object> ArgMap;
		internal void LoadMainMenuScene()
		{
			Dictionary<string, object> args = new Dictionary<string, object>();
			args[ "last_login_time" ] = AppState.Battle;
			args[ "ResourceLoad Faild uKey=" ] = ArgInt;
			args[ "\n" ] = DownloadMenu.DownloadCategory.Chara;
			// Writing ArgValue into the shared map comes before nesting it. The nested entry is
			// the same object, not a snapshot.
			ArgMap[ "000" ] = ArgValue;
			args[ "cad_icon_type_{0}" ] = ArgMap;
			// The methods that pass true are LoadMainMenuScene, LoadTitleScene, LoadDownloadScene,
			// LoadTestMainMenuScene, LoadBootScene, LoadBattleGeneratorScene and
			// LoadBootSceneAnnounce. Every other Load* method passes false.
			UnitySceneManager.LoadScene( AppState.MainMenu, args, true );
		}
		internal void LoadTitleScene()
		{
			Dictionary<string, object> args = new Dictionary<string, object>();
			args[ "back_menu" ] = AppState.Title;
			args[ "common_symbol_slash" ] = ArgInt;
			args[ "mission_name" ] = DownloadMenu.DownloadCategory.Chara;
			ArgMap[ "{0}/{1}" ] = ArgValue;
			args[ "bgm_play" ] = ArgMap;
			UnitySceneManager.LoadScene( AppState.Title, args, true );
		}
		internal void LoadDownloadScene()
		{
			Dictionary<string, object> args = new Dictionary<string, object>();
			args[ "nextScene" ] = AppState.MainMenu;
			args[ "dlType" ] = ArgInt;
			args[ "tipsType" ] = DownloadMenu.DownloadCategory.Chara;
			ArgMap[ "open_menu" ] = ArgValue;
			args[ "passHash" ] = ArgMap;
			UnitySceneManager.LoadScene( AppState.Download, args, true );
		}
		internal void LoadTestMainMenuScene()
		{
			Dictionary<string, object> args = new Dictionary<string, object>();
			args[ "deviceName" ] = AppState.Story;
			args[ "masterVersion" ] = ArgInt;
			args[ "voiceDownloadData" ] = DownloadMenu.DownloadCategory.Chara;
			ArgMap[ "password" ] = ArgValue;
			args[ "common_symbol_cross" ] = ArgMap;
			UnitySceneManager.LoadScene( AppState.TestIphone5MainMenu, args, true );
		}
		/// <summary>
		/// Pairs AppState.Length with DownloadCategory.Nothing in the arguments and targets
		/// AppState.Boot.
		/// </summary>
		internal void LoadBootScene()
		{
			Dictionary<string, object> args = new Dictionary<string, object>();
			args[ "back_menu" ] = AppState.Length;
			args[ "mst_item" ] = ArgInt;
			args[ "Appear_armys" ] = DownloadMenu.DownloadCategory.Nothing;
			ArgMap[ "user_id" ] = ArgValue;
			args[ "jp.beldarel.lib.notification.NotificationManager" ] = ArgMap;
			UnitySceneManager.LoadScene( AppState.Boot, args, true );
		}
		/// <summary>
		/// The scene actually loaded is AppState.BattleTeamRecommended. The AppState stored in the
		/// arguments is TestIphone5MainMenu.
		/// </summary>
		internal void LoadBattleGeneratorScene()
		{
			Dictionary<string, object> args = new Dictionary<string, object>();
			args[ "data_regist_popup_content" ] = AppState.TestIphone5MainMenu;
			args[ "バトル選択" ] = ArgInt;
			args[ "friend_follow_and_follower_limit" ] = DownloadMenu.DownloadCategory.Nothing;
			ArgMap[ "tutorial/battleGenerator" ] = ArgValue;
			args[ "red" ] = ArgMap;
			UnitySceneManager.LoadScene( AppState.BattleTeamRecommended, args, true );
		}
		/// <summary>
		/// Targets AppState.Story with the bool false and stores AppState.Download in the
		/// arguments.
		/// </summary>
		internal void LoadStoryScene()
		{
			Dictionary<string, object> args = new Dictionary<string, object>();
			args[ "user_bp" ] = AppState.Download;
			args[ "silver" ] = ArgInt;
			args[ "_" ] = DownloadMenu.DownloadCategory.Nothing;
			ArgMap[ " " ] = ArgValue;
			args[ "\n" ] = ArgMap;
			UnitySceneManager.LoadScene( AppState.Story, args, false );
		}
		internal void LoadUnionRewardScene()
		{
			Dictionary<string, object> args = new Dictionary<string, object>();
			args[ "open_menu" ] = AppState.Length;
			args[ "type" ] = ArgInt;
			args[ "{0} : {1} : {2}" ] = DownloadMenu.DownloadCategory.Nothing;
			ArgMap[ "UnionBattleUnionRewardMenu" ] = ArgValue;
			args[ "voiceDownloadData" ] = ArgMap;
			UnitySceneManager.LoadScene( AppState.TestIphone5MainMenu, args, false );
		}
		/// <summary>
		/// Loads AppState.Title like LoadTitleScene, but with different keys and the bool false.
		/// </summary>
		internal void LoadTitleSceneNoFade()
		{
			Dictionary<string, object> args = new Dictionary<string, object>();
			args[ ">" ] = AppState.MainMenu;
			args[ "mstEventSupporterID" ] = ArgInt;
			args[ "shop_list_popup_title" ] = DownloadMenu.DownloadCategory.Chara;
			ArgMap[ "result_lvup_get_num" ] = ArgValue;
			args[ "skinship/process" ] = ArgMap;
			UnitySceneManager.LoadScene( AppState.Title, args, false );
		}
		/// <summary>
		/// Loads AppState.Length with the bool false and DownloadCategory.Nothing.
		/// </summary>
		internal void LoadLengthSceneNoFade()
		{
			Dictionary<string, object> args = new Dictionary<string, object>();
			args[ "cardstory_title" ] = AppState.Battle;
			args[ "eventRaid/bossResult" ] = ArgInt;
			args[ "user_nickname" ] = DownloadMenu.DownloadCategory.Nothing;
			ArgMap[ " Object" ] = ArgValue;
			args[ "mainstory_unlock_key_lack" ] = ArgMap;
			UnitySceneManager.LoadScene( AppState.Length, args, false );
		}
		internal void LoadTitleSceneSkill()
		{
			Dictionary<string, object> args = new Dictionary<string, object>();
			args[ "status" ] = AppState.Battle;
			args[ "coop_item_receive_notachieve" ] = ArgInt;
			args[ "menu_prebox_btn_filter_all" ] = DownloadMenu.DownloadCategory.Chara;
			ArgMap[ "card/" ] = ArgValue;
			args[ "skillInfo" ] = ArgMap;
			UnitySceneManager.LoadScene( AppState.Title, args, false );
		}
		internal void LoadDownloadSceneChara()
		{
			Dictionary<string, object> args = new Dictionary<string, object>();
			args[ "actionTypeValue" ] = AppState.Download;
			args[ "注意" ] = ArgInt;
			args[ "charaVoiceFileName" ] = DownloadMenu.DownloadCategory.Chara;
			ArgMap[ "chara" ] = ArgValue;
			args[ "-" ] = ArgMap;
			UnitySceneManager.LoadScene( AppState.Download, args, false );
		}
		internal void LoadTitleSceneFriend()
		{
			Dictionary<string, object> args = new Dictionary<string, object>();
			args[ "user_id" ] = AppState.Story;
			args[ "shop_settlement_popup_title" ] = ArgInt;
			args[ "Blank" ] = DownloadMenu.DownloadCategory.Nothing;
			ArgMap[ "mRegisterationId" ] = ArgValue;
			args[ "still_file_name" ] = ArgMap;
			UnitySceneManager.LoadScene( AppState.Title, args, false );
		}
		internal void LoadTestMainMenuSceneSlide()
		{
			Dictionary<string, object> args = new Dictionary<string, object>();
			args[ "PopupDescription" ] = AppState.Battle;
			args[ "missionDataList" ] = ArgInt;
			args[ "correlation_union_format" ] = DownloadMenu.DownloadCategory.Chara;
			ArgMap[ "https://cdn.example" ] = ArgValue;
			args[ "slideR" ] = ArgMap;
			UnitySceneManager.LoadScene( AppState.TestIphone5MainMenu, args, false );
		}
		/// <summary>
		/// Targets AppState.Boot with the bool true, like LoadBootScene, but stores
		/// AppState.Download in the arguments.
		/// </summary>
		internal void LoadBootSceneAnnounce()
		{
			Dictionary<string, object> args = new Dictionary<string, object>();
			args[ "status_exp" ] = AppState.Download;
			args[ "mstEventNoticeID" ] = ArgInt;
			args[ "com_display_{0}" ] = DownloadMenu.DownloadCategory.Nothing;
			ArgMap[ "event/announce/EventAnnounce_text" ] = ArgValue;
			args[ "img_thum_{0:D2}" ] = ArgMap;
			UnitySceneManager.LoadScene( AppState.Boot, args, true );
		}
	}

	/// <summary>
	/// Two kinds of members act on the Owner. Set/ClearBusyFlag* write Owner.downloadPending, the
	/// flag EmptyRoutineState checks in its steps 1 and 2. Start*AndNotify methods call
	/// Owner.downloadMenu.StartDL with one ContentDownloader.DownloadMode and then invoke
	/// OnDownloaded.
	/// </summary>
	private sealed class DownloadCallbacks
	{
		/// <summary>
		/// Invoked without a null check by every Start*AndNotify method, so it must be assigned
		/// before any of them runs.
		/// </summary>
		internal Action OnDownloaded;
		/// <summary>
		/// Must be set, and its downloadMenu must exist, before a Start* method is called.
		/// </summary>
		internal TutorialManager Owner;
		/// <summary>
		/// Setting downloadPending to false makes EmptyRoutineState's step 1 show the menu and fade
		/// in again, and keeps its step 2 waiting.
		/// </summary>
		internal void ClearBusyFlag() { Owner.downloadPending = false; }
		/// <summary>
		/// Setting downloadPending to true releases EmptyRoutineState's WaitUntil in step 2.
		/// Reached at step 1, it makes the routine skip showing the menu.
		/// </summary>
		internal void SetBusyFlag() { Owner.downloadPending = true; }
		internal void ClearBusyFlag2() { Owner.downloadPending = false; }
		internal void StartShortDownloadAndNotify()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short );
			// OnDownloaded runs as soon as StartDL returns. Nothing here waits for the download
			// itself to end.
			OnDownloaded.Invoke();
		}
		internal void ClearBusyFlag3() { Owner.downloadPending = false; }
		internal void StartVoiceDownloadAndNotify()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Voice );
			OnDownloaded.Invoke();
		}
		internal void ClearBusyFlag4() { Owner.downloadPending = false; }
		internal void StartShort4DownloadAndNotify()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short4 );
			OnDownloaded.Invoke();
		}
		internal void SetBusyFlag2() { Owner.downloadPending = true; }
		internal void SetBusyFlag3() { Owner.downloadPending = true; }
		internal void SetBusyFlag4() { Owner.downloadPending = true; }
		internal void ClearBusyFlag5() { Owner.downloadPending = false; }
		internal void SetBusyFlag5() { Owner.downloadPending = true; }
		/// <summary>
		/// The Kind6, Kind7 and Kind8 variants all pass DownloadMode.Short2, the same mode as the
		/// Short2 methods.
		/// </summary>
		internal void StartKind6DownloadAndNotify()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		internal void StartKind7DownloadAndNotify()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		internal void SetBusyFlag6() { Owner.downloadPending = true; }
		internal void ClearBusyFlag6() { Owner.downloadPending = false; }
		internal void ClearBusyFlag7() { Owner.downloadPending = false; }
		internal void StartKind8DownloadAndNotify()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		internal void StartShort2DownloadAndNotify()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		/// <summary>
		/// The Normal variants are the only ones here that use DownloadMode.Normal.
		/// </summary>
		internal void StartNormalDownloadAndNotify()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Normal );
			OnDownloaded.Invoke();
		}
		internal void ClearBusyFlag8() { Owner.downloadPending = false; }
		internal void StartKind7DownloadAndNotify2()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		internal void SetBusyFlag7() { Owner.downloadPending = true; }
		internal void SetBusyFlag8() { Owner.downloadPending = true; }
		internal void StartKind8DownloadAndNotify2()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		internal void StartShort2DownloadAndNotify2()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		internal void StartShort3DownloadAndNotify()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short3 );
			OnDownloaded.Invoke();
		}
		internal void StartShort2DownloadAndNotify3()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		internal void StartKind8DownloadAndNotify3()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		internal void StartVoiceDownloadAndNotify2()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Voice );
			OnDownloaded.Invoke();
		}
		internal void ClearBusyFlag9() { Owner.downloadPending = false; }
		internal void SetBusyFlag9() { Owner.downloadPending = true; }
		internal void StartShort4DownloadAndNotify2()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short4 );
			OnDownloaded.Invoke();
		}
		internal void SetBusyFlag10() { Owner.downloadPending = true; }
		internal void StartShort2DownloadAndNotify4()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		internal void StartNormalDownloadAndNotify2()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Normal );
			OnDownloaded.Invoke();
		}
		internal void ClearBusyFlag10() { Owner.downloadPending = false; }
		internal void StartKind7DownloadAndNotify3()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		internal void StartVoiceDownloadAndNotify3()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Voice );
			OnDownloaded.Invoke();
		}
		internal void ClearBusyFlag11() { Owner.downloadPending = false; }
		internal void ClearBusyFlag12() { Owner.downloadPending = false; }
		internal void StartShort2DownloadAndNotify5()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		internal void StartKind8DownloadAndNotify4()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		internal void StartShort3DownloadAndNotify2()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short3 );
			OnDownloaded.Invoke();
		}
		internal void StartShort3DownloadAndNotify3()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short3 );
			OnDownloaded.Invoke();
		}
		internal void StartKind6DownloadAndNotify2()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		internal void SetBusyFlag11() { Owner.downloadPending = true; }
		internal void SetBusyFlag12() { Owner.downloadPending = true; }
		internal void StartKind6DownloadAndNotify3()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		internal void StartShort4DownloadAndNotify3()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short4 );
			OnDownloaded.Invoke();
		}
		internal void SetBusyFlag13() { Owner.downloadPending = true; }
		internal void StartKind6DownloadAndNotify4()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		internal void SetBusyFlag14() { Owner.downloadPending = true; }
		internal void StartNormalDownloadAndNotify3()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Normal );
			OnDownloaded.Invoke();
		}
		internal void ClearBusyFlag13() { Owner.downloadPending = false; }
		internal void StartKind7DownloadAndNotify4()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		internal void StartKind8DownloadAndNotify5()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		internal void StartKind8DownloadAndNotify6()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		internal void StartShort4DownloadAndNotify4()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short4 );
			OnDownloaded.Invoke();
		}
		internal void ClearBusyFlag14() { Owner.downloadPending = false; }
		internal void StartKind7DownloadAndNotify5()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short2 );
			OnDownloaded.Invoke();
		}
		internal void StartShortDownloadAndNotify2()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short );
			OnDownloaded.Invoke();
		}
		internal void StartShortDownloadAndNotify3()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short );
			OnDownloaded.Invoke();
		}
		internal void StartShortDownloadAndNotify4()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short );
			OnDownloaded.Invoke();
		}
		internal void SetBusyFlag15() { Owner.downloadPending = true; }
		internal void SetBusyFlag16() { Owner.downloadPending = true; }
		internal void StartShort4DownloadAndNotify5()
		{
			Owner.downloadMenu.StartDL( ContentDownloader.DownloadMode.Short4 );
			OnDownloaded.Invoke();
		}
		internal void SetBusyFlag17() { Owner.downloadPending = true; }
	}

	private sealed partial class EmptyRoutineState : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Source of downloadMenu and downloadPending, which every step reads or clears.
		/// </summary>
		internal TutorialManager Owner;
		/// <summary>
		/// The object last yielded to the coroutine runner: a WaitUntil or whatever FadeIn or
		/// FadeOut returned.
		/// </summary>
		internal object CurrentWait;
		/// <summary>
		/// When true, MoveNext leaves State at -1, so the next MoveNext call falls through every
		/// step and returns false.
		/// </summary>
		internal bool IsDisposing;
		/// <summary>
		/// Resume point, 0 to 4. It must start at 0 for the routine to do anything, and any other
		/// value, including -1, ends it.
		/// </summary>
		internal int State;
		/// <summary>
		/// Created only when step 0 has to open the download menu. It keeps the ready flag alive
		/// for both the callback and the WaitUntil predicate.
		/// </summary>
		private WaitStepState StepHolder;

		object IEnumerator.Current => CurrentWait;

		object IEnumerator<object>.Current => CurrentWait;

		/// <summary>True once the download menu's finish callback has set downloadPending.</summary>
		internal bool LJMOKEHGAHJ() => Owner.downloadPending;

		/// <summary>Holds the "download menu is ready" flag that ShowDownloadMenu's callback sets.</summary>
		private sealed class WaitStepState
		{
			internal EmptyRoutineState EANCNPHGPLN;
			internal bool COLHEIOJKMB;
			/// <summary>
			/// Passed to ShowDownloadMenu as its callback. Once it sets the flag, the WaitUntil in
			/// step 0 completes on its next poll.
			/// </summary>
			internal void LJMOKEHGAHJ() { COLHEIOJKMB = true; }
			internal bool DMEEKNFBBDD() => COLHEIOJKMB;
		}

		public void ThrowUnsupportedSetter()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Ends the routine. State -1 makes every later MoveNext return false.
		/// </summary>
		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			IsDisposing = true;
			State = -1;
		}

		/// <summary>
		/// Clears the disposing mark but also sets State to -1, so MoveNext still returns false
		/// afterwards.
		/// </summary>
		public void RewindState()
		{
			IsDisposing = false;
			State = -1;
		}

		/// <summary>
		/// Same value as LJMOKEHGAHJ, the downloadPending flag of Owner.
		/// </summary>
		internal bool IsTutorialActive()
		{
			return Owner.downloadPending;
		}

		public void ThrowUnsupportedCurrent()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Rewinding is not supported. The routine can only be run once from State 0.
		/// </summary>
		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Hand-written coroutine state machine. Each call reads State, resets it to -1, runs from
		/// that step, and yields by setting CurrentWait and returning true. A step whose condition
		/// is already met falls through to the next within the same call. For example, with the
		/// menu present and downloadPending already true, the first call goes straight from step 0
		/// to step 2 and yields its WaitUntil.
		/// </summary>
		public bool MoveNext()
		{
			// Resetting State first means a call that yields without storing a new State, or one
			// that ends, leaves the routine finished.
			int step = State;
			State = -1;
			if ( step == 0 )
			{
				// If a menu already exists, the creation step is skipped and the routine goes on
				// to show it in step 1.
				if ( Owner.downloadMenu == null )
				{
					StepHolder = new WaitStepState();
					StepHolder.EANCNPHGPLN = this;
					StepHolder.COLHEIOJKMB = false;
					// The callback is registered before the WaitUntil is created. If
					// ShowDownloadMenu invokes it at once, the first poll already returns true.
					Owner.ShowDownloadMenu( new Action( StepHolder.LJMOKEHGAHJ ) );
					CurrentWait = new WaitUntil( new Func<bool>( StepHolder.DMEEKNFBBDD ) );
					if ( !IsDisposing ){ State = 1; }
					return true;
				}
				step = 1;
			}
			if ( step == 1 )
			{
				// Once the download has finished (downloadPending set), DestroyAllMenu, Show and
				// FadeIn are skipped and the routine goes straight to the wait in step 2.
				if ( !Owner.downloadPending )
				{
					UnitySceneManager.DestroyAllMenu();
					Owner.downloadMenu.Show();
					CurrentWait = ScreenManager.FadeIn();
					if ( !IsDisposing ){ State = 2; }
					return true;
				}
				step = 2;
			}
			if ( step == 2 )
			{
				// Polls downloadPending each frame. Something else, such as a
				// DownloadCallbacks.SetBusyFlag* method, must set it to true for the routine to
				// continue.
				CurrentWait = new WaitUntil( new Func<bool>( LJMOKEHGAHJ ) );
				if ( !IsDisposing ){ State = 3; }
				return true;
			}
			if ( step == 3 )
			{
				// Fades out only if the screen is not already in FinishFadeOut, so an existing
				// fade-out is not repeated.
				if ( ScreenManager.LDPFKFPJAJP != ScreenManager.ScreenState.FinishFadeOut )
				{
					CurrentWait = ScreenManager.FadeOut();
					if ( !IsDisposing ){ State = 4; }
					return true;
				}
				step = 4;
			}
			if ( step == 4 )
			{
				// The menu object is destroyed and the reference cleared, so a later step 0 would
				// open a new menu.
				UnityEngine.Object.Destroy( Owner.downloadMenu.gameObject );
				Owner.downloadMenu = null;
				// Only after the menu is gone does progress move to DLEnd and the static
				// TutorialProcessRun start. Reversing these would run the next tutorial phase with
				// the menu still present.
				Owner.SetFirstProgress( TutorialProgress.DLEnd, null, true );
				TutorialManager.TutorialProcessRun();
			}
			// Reached after step 4, or at once for any State outside 0 to 4, which ends the
			// coroutine.
			return false;
		}
	}
}
