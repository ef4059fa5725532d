/*
 * Scene-transition actions for the tutorial flow, with no return values and no branching except in
 * ConditionalSceneLoader. AreaBattleState's methods hide either the whole common UI
 * (CommonUI.Hide) or only its root (CommonUI.HideCommonRoot). They then ask UnitySceneManager to
 * load one AppState, passing the SceneParams dictionary. BattleResultState runs the same two steps
 * and then makes one call on its Tutorial field and one SoundManager call, so Tutorial must be
 * non-null. ConditionalSceneLoader uses a bool to choose between passing a target state to
 * VoiceDataManager.OpenDownloadScene with Host and loading a scene directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Provides methods for running the Tutorial.
/// </summary>
public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	#region Actions

	private sealed partial class AreaBattleState
	{
		/// <summary>
		/// Every method in this class makes exactly two calls: the UI call first, then the
		/// LoadScene request. Names starting with HideUi call CommonUI.Hide, and names starting
		/// with ShowUi call CommonUI.HideCommonRoot. The third LoadScene argument is true where the
		/// name ends in Async, Async2 or Async3, and false where it ends in Sync or Sync2.
		/// </summary>
		internal void HideUiLoadBootAsync()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Boot, SceneParams, true);
		}

		/// <summary>
		/// Under the naming rule, the Iphone5Menu part of a name loads
		/// AppState.TestIphone5MainMenu, so this method hides the common root and requests that
		/// state with true.
		/// </summary>
		internal void ShowUiLoadIphone5MenuAsync()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.TestIphone5MainMenu, SceneParams, true);
		}

		internal void ShowUiLoadStoryAsync()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Story, SceneParams, true);
		}

		internal void HideUiLoadBattleAsync()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Battle, SceneParams, true);
		}

		/// <summary>
		/// Has the same body as ShowUiLoadMainMenuAsync2. It differs from ShowUiLoadMainMenuSync
		/// only in passing true rather than false to LoadScene.
		/// </summary>
		internal void ShowUiLoadMainMenuAsync()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.MainMenu, SceneParams, true);
		}

		/// <summary>
		/// HideUiLoadLengthSync2 repeats these two calls exactly. ShowUiLoadLengthSync differs only
		/// in hiding the common root instead of the whole common UI.
		/// </summary>
		internal void HideUiLoadLengthSync()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Length, SceneParams, false);
		}

		internal void ShowUiLoadLengthSync()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Length, SceneParams, false);
		}

		internal void HideUiLoadBootSync()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Boot, SceneParams, false);
		}

		/// <summary>
		/// A separate copy of HideUiLoadLengthSync; the bodies are not shared, so changing one
		/// leaves the other as it is.
		/// </summary>
		internal void HideUiLoadLengthSync2()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Length, SceneParams, false);
		}

		internal void ShowUiLoadMainMenuAsync2()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.MainMenu, SceneParams, true);
		}

		/// <summary>
		/// ShowUiLoadScene8Async2 and ShowUiLoadScene8Async3 have this same body; all three request
		/// AppState.Scene8 with true.
		/// </summary>
		internal void ShowUiLoadScene8Async()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Scene8, SceneParams, true);
		}

		internal void ShowUiLoadLengthAsync()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Length, SceneParams, true);
		}

		internal void ShowUiLoadMainMenuSync()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.MainMenu, SceneParams, false);
		}

		internal void ShowUiLoadBootSync()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Boot, SceneParams, false);
		}

		internal void ShowUiLoadTitleAsync()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Title, SceneParams, true);
		}

		internal void HideUiLoadIphone5MenuSync()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.TestIphone5MainMenu, SceneParams, false);
		}

		internal void HideUiLoadTitleAsync()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Title, SceneParams, true);
		}

		/// <summary>
		/// Identical to ShowUiLoadScene8Async and ShowUiLoadScene8Async3.
		/// </summary>
		internal void ShowUiLoadScene8Async2()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Scene8, SceneParams, true);
		}

		internal void ShowUiLoadStorySync()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Story, SceneParams, false);
		}

		internal void ShowUiLoadBattleAsync()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Battle, SceneParams, true);
		}

		internal void HideUiLoadScene8Sync()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Scene8, SceneParams, false);
		}

		/// <summary>
		/// Identical to ShowUiLoadStoryAsync; ShowUiLoadStorySync is the variant that passes false.
		/// </summary>
		internal void ShowUiLoadStoryAsync2()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Story, SceneParams, true);
		}

		/// <summary>
		/// Paired with ShowUiLoadDownloadSync, which loads the same state with the same flag but
		/// hides only the common root.
		/// </summary>
		internal void HideUiLoadDownloadSync()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Download, SceneParams, false);
		}

		internal void ShowUiLoadDownloadSync()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Download, SceneParams, false);
		}

		internal void ShowUiLoadScene8Async3()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Scene8, SceneParams, true);
		}

		/// <summary>
		/// The only Story transition in this class that hides the whole common UI; the other three
		/// Story methods call HideCommonRoot.
		/// </summary>
		internal void HideUiLoadStoryAsync()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Story, SceneParams, true);
		}

		/// <summary>
		/// Same body as HideUiLoadScene8Sync.
		/// </summary>
		internal void HideUiLoadScene8Sync2()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Scene8, SceneParams, false);
		}

		/// <summary>
		/// Counterpart of HideUiLoadIphone5MenuSync with true in place of false; both hide the
		/// whole common UI first.
		/// </summary>
		internal void HideUiLoadIphone5MenuAsync()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.TestIphone5MainMenu, SceneParams, true);
		}
	}

	#endregion


	#region Actions (with tutorial & sound)

	/// <summary>
	/// Each method makes four calls in a fixed order: the UI call, the LoadScene request, one
	/// Tutorial call and one SoundManager call. The first two follow the same HideUi/ShowUi and
	/// Async/Sync naming rule as AreaBattleState. The tutorial and sound steps therefore run after
	/// the load has been requested, within the same method call.
	/// </summary>
	private sealed class BattleResultState
	{
		/// <summary>
		/// Passed as-is to every LoadScene call in this class; no method here reads or changes its
		/// entries.
		/// </summary>
		internal Dictionary<string, object> SceneParams;
		/// <summary>
		/// Dereferenced in every method only after the CommonUI and LoadScene calls. If it is null,
		/// the method throws NullReferenceException after the UI has been hidden and the load
		/// requested, and the sound step never runs.
		/// </summary>
		internal TutorialManager Tutorial;

		/// <summary>
		/// The name part after Sync or Async picks the Tutorial call: Refresh calls
		/// MarkTutorialAcknowledged, Guard calls ShowTouchGuard, and Advance calls
		/// HideScreenOverlay. Every method in this class follows that mapping.
		/// </summary>
		internal void HideUiLoadLengthSyncRefreshMuteBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Length, SceneParams, false);
			Tutorial.MarkTutorialAcknowledged();
			SoundManager.PauseBgm(false);
		}

		internal void ShowUiLoadLengthSyncGuardMuteBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Length, SceneParams, false);
			Tutorial.ShowTouchGuard();
			SoundManager.PauseBgm(false);
		}

		/// <summary>
		/// The last name part picks the sound call. PlayBgm passes true to SoundManager.PauseBgm
		/// and MuteBgm passes false to it; StopBgm passes false to SoundManager.StopBGM and
		/// StopBgmFade passes true to it. Go by these arguments rather than the words, since a name
		/// ending in PlayBgm still calls PauseBgm.
		/// </summary>
		internal void HideUiLoadBattleSyncAdvancePlayBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Battle, SceneParams, false);
			Tutorial.HideScreenOverlay();
			SoundManager.PauseBgm(true);
		}

		/// <summary>
		/// Traced with the rules above: Hide gives CommonUI.Hide, Title and Async give
		/// LoadScene(AppState.Title, SceneParams, true), Guard gives ShowTouchGuard, and PlayBgm
		/// gives PauseBgm(true).
		/// </summary>
		internal void HideUiLoadTitleAsyncGuardPlayBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Title, SceneParams, true);
			Tutorial.ShowTouchGuard();
			SoundManager.PauseBgm(true);
		}

		internal void ShowUiLoadStoryAsyncRefreshStopBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Story, SceneParams, true);
			Tutorial.MarkTutorialAcknowledged();
			SoundManager.StopBGM(false);
		}

		internal void HideUiLoadScene8AsyncAdvanceStopBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Scene8, SceneParams, true);
			Tutorial.HideScreenOverlay();
			SoundManager.StopBGM(false);
		}

		internal void HideUiLoadDownloadSyncRefreshMuteBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Download, SceneParams, false);
			Tutorial.MarkTutorialAcknowledged();
			SoundManager.PauseBgm(false);
		}

		internal void HideUiLoadMainMenuSyncGuardStopBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.MainMenu, SceneParams, false);
			Tutorial.ShowTouchGuard();
			SoundManager.StopBGM(false);
		}

		internal void ShowUiLoadTitleAsyncGuardMuteBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Title, SceneParams, true);
			Tutorial.ShowTouchGuard();
			SoundManager.PauseBgm(false);
		}

		internal void ShowUiLoadIphone5MenuSyncGuardStopBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.TestIphone5MainMenu, SceneParams, false);
			Tutorial.ShowTouchGuard();
			SoundManager.StopBGM(false);
		}

		/// <summary>
		/// Differs from ShowUiLoadDownloadSyncAdvanceStopBgm in two places: it hides the whole
		/// common UI, and it passes true to StopBGM where that method passes false.
		/// </summary>
		internal void HideUiLoadDownloadSyncAdvanceStopBgmFade()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Download, SceneParams, false);
			Tutorial.HideScreenOverlay();
			SoundManager.StopBGM(true);
		}

		internal void HideUiLoadScene8SyncGuardStopBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Scene8, SceneParams, false);
			Tutorial.ShowTouchGuard();
			SoundManager.StopBGM(false);
		}

		internal void ShowUiLoadLengthAsyncAdvanceMuteBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Length, SceneParams, true);
			Tutorial.HideScreenOverlay();
			SoundManager.PauseBgm(false);
		}

		internal void HideUiLoadStoryAsyncAdvanceMuteBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Story, SceneParams, true);
			Tutorial.HideScreenOverlay();
			SoundManager.PauseBgm(false);
		}

		internal void ShowUiLoadDownloadAsyncAdvanceMuteBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Download, SceneParams, true);
			Tutorial.HideScreenOverlay();
			SoundManager.PauseBgm(false);
		}

		internal void ShowUiLoadDownloadSyncAdvanceStopBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Download, SceneParams, false);
			Tutorial.HideScreenOverlay();
			SoundManager.StopBGM(false);
		}

		internal void ShowUiLoadStorySyncAdvancePlayBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Story, SceneParams, false);
			Tutorial.HideScreenOverlay();
			SoundManager.PauseBgm(true);
		}

		internal void HideUiLoadBootAsyncGuardStopBgmFade()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Boot, SceneParams, true);
			Tutorial.ShowTouchGuard();
			SoundManager.StopBGM(true);
		}

		internal void ShowUiLoadDownloadAsyncAdvanceStopBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Download, SceneParams, true);
			Tutorial.HideScreenOverlay();
			SoundManager.StopBGM(false);
		}

		/// <summary>
		/// Shares the UI call, scene, flag and tutorial step with
		/// HideUiLoadDownloadSyncAdvanceStopBgmFade. Only the sound step differs: PauseBgm(false)
		/// here against StopBGM(true) there.
		/// </summary>
		internal void HideUiLoadDownloadSyncAdvanceMuteBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Download, SceneParams, false);
			Tutorial.HideScreenOverlay();
			SoundManager.PauseBgm(false);
		}

		internal void ShowUiLoadTitleSyncGuardStopBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Title, SceneParams, false);
			Tutorial.ShowTouchGuard();
			SoundManager.StopBGM(false);
		}

		/// <summary>
		/// As in AreaBattleState, the Iphone5Menu part loads AppState.TestIphone5MainMenu; here the
		/// load is followed by MarkTutorialAcknowledged and StopBGM(true).
		/// </summary>
		internal void HideUiLoadIphone5MenuSyncRefreshStopBgmFade()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.TestIphone5MainMenu, SceneParams, false);
			Tutorial.MarkTutorialAcknowledged();
			SoundManager.StopBGM(true);
		}

		internal void HideUiLoadScene8AsyncGuardStopBgmFade()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Scene8, SceneParams, true);
			Tutorial.ShowTouchGuard();
			SoundManager.StopBGM(true);
		}

		internal void HideUiLoadStoryAsyncAdvanceStopBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Story, SceneParams, true);
			Tutorial.HideScreenOverlay();
			SoundManager.StopBGM(false);
		}

		internal void HideUiLoadBattleAsyncGuardStopBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Battle, SceneParams, true);
			Tutorial.ShowTouchGuard();
			SoundManager.StopBGM(false);
		}

		internal void ShowUiLoadScene8SyncGuardStopBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Scene8, SceneParams, false);
			Tutorial.ShowTouchGuard();
			SoundManager.StopBGM(false);
		}

		/// <summary>
		/// Differs from HideUiLoadLengthSyncRefreshMuteBgm only in calling HideCommonRoot instead
		/// of Hide.
		/// </summary>
		internal void ShowUiLoadLengthSyncRefreshMuteBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Length, SceneParams, false);
			Tutorial.MarkTutorialAcknowledged();
			SoundManager.PauseBgm(false);
		}

		internal void ShowUiLoadMainMenuSyncGuardStopBgmFade()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.MainMenu, SceneParams, false);
			Tutorial.ShowTouchGuard();
			SoundManager.StopBGM(true);
		}

		internal void HideUiLoadScene8AsyncAdvanceMuteBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Scene8, SceneParams, true);
			Tutorial.HideScreenOverlay();
			SoundManager.PauseBgm(false);
		}

		internal void HideUiLoadStoryAsyncGuardStopBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Story, SceneParams, true);
			Tutorial.ShowTouchGuard();
			SoundManager.StopBGM(false);
		}

		internal void ShowUiLoadBootAsyncGuardMuteBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Boot, SceneParams, true);
			Tutorial.ShowTouchGuard();
			SoundManager.PauseBgm(false);
		}

		internal void HideUiLoadIphone5MenuAsyncAdvancePlayBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.TestIphone5MainMenu, SceneParams, true);
			Tutorial.HideScreenOverlay();
			SoundManager.PauseBgm(true);
		}

		internal void ShowUiLoadMainMenuSyncRefreshStopBgmFade()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.MainMenu, SceneParams, false);
			Tutorial.MarkTutorialAcknowledged();
			SoundManager.StopBGM(true);
		}

		internal void ShowUiLoadScene8AsyncGuardPlayBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Scene8, SceneParams, true);
			Tutorial.ShowTouchGuard();
			SoundManager.PauseBgm(true);
		}

		internal void ShowUiLoadScene8AsyncAdvanceStopBgmFade()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Scene8, SceneParams, true);
			Tutorial.HideScreenOverlay();
			SoundManager.StopBGM(true);
		}

		/// <summary>
		/// Matches ShowUiLoadMainMenuSyncRefreshStopBgmFade up to the tutorial step; the sound step
		/// is PauseBgm(false) instead of StopBGM(true).
		/// </summary>
		internal void ShowUiLoadMainMenuSyncRefreshMuteBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.MainMenu, SceneParams, false);
			Tutorial.MarkTutorialAcknowledged();
			SoundManager.PauseBgm(false);
		}

		internal void ShowUiLoadBootSyncRefreshPlayBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Boot, SceneParams, false);
			Tutorial.MarkTutorialAcknowledged();
			SoundManager.PauseBgm(true);
		}

		internal void HideUiLoadScene8SyncRefreshPlayBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Scene8, SceneParams, false);
			Tutorial.MarkTutorialAcknowledged();
			SoundManager.PauseBgm(true);
		}

		internal void HideUiLoadLengthAsyncRefreshStopBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Length, SceneParams, true);
			Tutorial.MarkTutorialAcknowledged();
			SoundManager.StopBGM(false);
		}

		internal void ShowUiLoadMainMenuAsyncRefreshPlayBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.MainMenu, SceneParams, true);
			Tutorial.MarkTutorialAcknowledged();
			SoundManager.PauseBgm(true);
		}

		internal void HideUiLoadTitleSyncRefreshMuteBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Title, SceneParams, false);
			Tutorial.MarkTutorialAcknowledged();
			SoundManager.PauseBgm(false);
		}

		internal void ShowUiLoadBattleSyncGuardMuteBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Battle, SceneParams, false);
			Tutorial.ShowTouchGuard();
			SoundManager.PauseBgm(false);
		}

		internal void ShowUiLoadLengthSyncGuardPlayBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Length, SceneParams, false);
			Tutorial.ShowTouchGuard();
			SoundManager.PauseBgm(true);
		}

		internal void HideUiLoadMainMenuSyncGuardPlayBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.MainMenu, SceneParams, false);
			Tutorial.ShowTouchGuard();
			SoundManager.PauseBgm(true);
		}

		internal void HideUiLoadScene8SyncAdvancePlayBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Scene8, SceneParams, false);
			Tutorial.HideScreenOverlay();
			SoundManager.PauseBgm(true);
		}

		internal void ShowUiLoadStoryAsyncGuardPlayBgm()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Story, SceneParams, true);
			Tutorial.ShowTouchGuard();
			SoundManager.PauseBgm(true);
		}

		/// <summary>
		/// Same first three calls as HideUiLoadBattleAsyncGuardStopBgm; here the sound step is
		/// PauseBgm(true) rather than StopBGM(false).
		/// </summary>
		internal void HideUiLoadBattleAsyncGuardPlayBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Battle, SceneParams, true);
			Tutorial.ShowTouchGuard();
			SoundManager.PauseBgm(true);
		}
	}

	#endregion


	#region Conditional transitions

	private sealed partial class ConditionalSceneLoader
	{
		/// <summary>
		/// Read only on the confirmed path, where it is passed to
		/// VoiceDataManager.OpenDownloadScene; the direct-load path never uses it.
		/// </summary>
		internal ScreenData Host;
		/// <summary>
		/// Used on both paths: passed to OpenDownloadScene when confirmed and to LoadScene
		/// otherwise.
		/// </summary>
		internal Dictionary<string, object> SceneParams;

		/// <summary>
		/// Each method here makes one of two calls. With confirmed true, it passes the state named
		/// after To to OpenDownloadScene with Host. Otherwise it loads the state named after Load
		/// directly, with true for names ending in Async and false for Sync. Example: true here
		/// gives OpenDownloadScene(Host, AppState.Title, SceneParams), and false gives
		/// LoadScene(AppState.Length, SceneParams, false).
		/// </summary>
		internal void TransitionToTitleOrLoadLengthSync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Title, SceneParams);
				// Returning here keeps the direct load below from also running, so each invocation
				// makes exactly one of the two calls.
				return;
			}

			// Unlike the other two classes, neither path makes a CommonUI, tutorial or sound call.
			UnitySceneManager.LoadScene(AppState.Length, SceneParams, false);
		}

		internal void TransitionToStoryOrLoadBootSync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Story, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Boot, SceneParams, false);
		}

		internal void TransitionToDownloadOrLoad8Sync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Download, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Scene8, SceneParams, false);
		}

		/// <summary>
		/// Both paths target AppState.Story; confirmed only decides whether the request goes
		/// through OpenDownloadScene or straight to LoadScene.
		/// </summary>
		internal void TransitionToStoryOrLoadStoryAsync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Story, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Story, SceneParams, true);
		}

		internal void TransitionTo8OrLoadBootAsync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Scene8, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Boot, SceneParams, true);
		}

		internal void TransitionToMainMenuOrLoadStorySync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.MainMenu, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Story, SceneParams, false);
		}

		internal void TransitionToMainMenuOrLoadBootAsync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.MainMenu, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Boot, SceneParams, true);
		}

		internal void TransitionTo8OrLoadLengthSync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Scene8, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Length, SceneParams, false);
		}

		internal void TransitionToDownloadOrLoadLengthAsync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Download, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Length, SceneParams, true);
		}

		/// <summary>
		/// Same body as TransitionToStoryOrLoadBootSync.
		/// </summary>
		internal void TransitionToStoryOrLoadBootSync2(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Story, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Boot, SceneParams, false);
		}

		internal void TransitionToBootOrLoadStoryAsync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Boot, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Story, SceneParams, true);
		}

		internal void TransitionToStoryOrLoadLengthAsync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Story, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Length, SceneParams, true);
		}

		/// <summary>
		/// Both paths target Story, as in TransitionToStoryOrLoadStoryAsync, but here the direct
		/// load passes false.
		/// </summary>
		internal void TransitionToStoryOrLoadStorySync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Story, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Story, SceneParams, false);
		}

		/// <summary>
		/// The Iphone5 part of the name refers to AppState.TestIphone5MainMenu, which this method
		/// uses only on the unconfirmed path.
		/// </summary>
		internal void TransitionToMainMenuOrLoadIphone5Async(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.MainMenu, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.TestIphone5MainMenu, SceneParams, true);
		}

		internal void TransitionToBootOrLoad8Sync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Boot, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Scene8, SceneParams, false);
		}

		internal void TransitionToLengthOrLoadMainMenuAsync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Length, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.MainMenu, SceneParams, true);
		}

		internal void TransitionTo8OrLoadMainMenuSync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Scene8, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.MainMenu, SceneParams, false);
		}

		internal void TransitionToBattleOrLoadMainMenuAsync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Battle, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.MainMenu, SceneParams, true);
		}

		internal void TransitionToLengthOrLoadStorySync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Length, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Story, SceneParams, false);
		}

		internal void TransitionToBattleOrLoad8Async(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Battle, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Scene8, SceneParams, true);
		}

		/// <summary>
		/// Same body as TransitionToStoryOrLoadLengthAsync.
		/// </summary>
		internal void TransitionToStoryOrLoadLengthAsync2(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Story, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Length, SceneParams, true);
		}

		internal void TransitionToIphone5OrLoadLengthSync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.TestIphone5MainMenu, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Length, SceneParams, false);
		}

		internal void TransitionToBattleOrLoadBootSync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Battle, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Boot, SceneParams, false);
		}

		/// <summary>
		/// Same body as TransitionTo8OrLoadBootAsync; the 8 in these names refers to
		/// AppState.Scene8.
		/// </summary>
		internal void TransitionTo8OrLoadBootAsync2(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Scene8, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Boot, SceneParams, true);
		}

		internal void TransitionToTitleOrLoadLengthAsync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Title, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Length, SceneParams, true);
		}

		internal void TransitionToIphone5OrLoadBootAsync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.TestIphone5MainMenu, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Boot, SceneParams, true);
		}

		internal void TransitionToDownloadOrLoadMainMenuAsync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Download, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.MainMenu, SceneParams, true);
		}

		/// <summary>
		/// Passes AppState.Boot to OpenDownloadScene on the confirmed path; the fallback loads
		/// AppState.Title with false.
		/// </summary>
		internal void TransitionToBootOrLoadTitleSync(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Boot, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Title, SceneParams, false);
		}

		/// <summary>
		/// Differs from TransitionToDownloadOrLoad8Sync only in passing true instead of false on
		/// the direct-load path.
		/// </summary>
		internal void TransitionToDownloadOrLoad8Async(bool confirmed)
		{
			if (confirmed)
			{
				VoiceDataManager.OpenDownloadScene(Host, AppState.Download, SceneParams);
				return;
			}

			UnitySceneManager.LoadScene(AppState.Scene8, SceneParams, true);
		}
	}

	#endregion
}
