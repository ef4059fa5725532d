/*
 * Picks the next scene after a voice-data check, opens menus with a shared parameter dictionary,
 * and steps through a reward list one entry per call. Each Start method in RequestContext hands
 * Request and a bool callback to VoiceDataManager.CheckVoiceAvailable. Each Resolve method either
 * opens the download scene tagged with one AppState or loads a different AppState directly, and
 * both branches pass Params. BackFadeClosure keeps MenuParams for UnitySceneManager.LoadMenu.
 * EventResourceIterator is a hand-built enumerator whose MoveNext variants share State, Index and
 * LoadFlag and differ only in formatter source and reward category.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuCoopReward : BaseMenu
{
	private sealed partial class CoopRewardHandlers
	{
		private sealed partial class RequestContext
		{
			/// <summary>
			/// No scene is chosen here. The choice is left to OpenStoryFallback, which receives the
			/// bool that CheckVoiceAvailable produces for Request.
			/// </summary>
			internal void StartTitleRouting()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, OpenStoryFallback);
			}

			/// <summary>
			/// The two branches target different states: true opens the download scene tagged
			/// Title, while false loads Story directly, passing false as the last argument.
			/// </summary>
			internal void ResolveTitleOrStory(bool needsDownload)
			{
				if (needsDownload)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.Title, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.Story, Params, false);
				}
			}

			internal void StartMainMenuRouting()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, ResolveMainMenuOrBattle);
			}

			/// <summary>
			/// Of the Resolve methods, the ones that load Boot or TestIphone5MainMenu pass true as
			/// the last LoadScene argument, except ResolveBattleOrBootSingle. The rest pass false.
			/// </summary>
			internal void ResolveBootOrTestMenu(bool needsDownload)
			{
				if (needsDownload)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.Boot, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.TestIphone5MainMenu, Params, true);
				}
			}

			internal void ResolveMainMenuOrBattle(bool needsDownload)
			{
				if (needsDownload)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.MainMenu, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.Battle, Params, false);
				}
			}

			internal void StartStoryRouting()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, OpenTitleFallback);
			}

			internal void ResolveTestMenuOrMainMenu(bool needsDownload)
			{
				if (needsDownload)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.TestIphone5MainMenu, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.MainMenu, Params, false);
				}
			}

			internal void ResolveDownloadOrBoot(bool needsDownload)
			{
				if (needsDownload)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.Download, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.Boot, Params, true);
				}
			}

			internal void StartBattleRouting()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, ResolveBattleOrBootSingle);
			}

			internal void StartBattleBootRouting()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, ResolveBattleOrBoot);
			}

			internal void StartChcRouting()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, ReopenMainMenu);
			}

			internal void StartLengthRouting()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, ResolveLengthOrStory);
			}

			/// <summary>
			/// Passes the same callback as StartBattleBootRouting, so the two produce the same
			/// routing.
			/// </summary>
			internal void StartBattleRoutingAlt()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, ResolveBattleOrBoot);
			}

			/// <summary>
			/// Both branches target Download: true goes through OpenDownloadScene and false loads
			/// it directly.
			/// </summary>
			internal void ResolveDownload(bool needsDownload)
			{
				if (needsDownload)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.Download, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.Download, Params, false);
				}
			}

			internal void StartBootRouting()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, ResolveBootOrTestMenu);
			}

			internal void ResolveBattleOrBoot(bool needsDownload)
			{
				if (needsDownload)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.Battle, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.Boot, Params, true);
				}
			}

			internal void StartNkRouting()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, OpenTitleOrBattle);
			}

			/// <summary>
			/// Differs from ResolveBattleOrBoot only in passing false instead of true as the last
			/// LoadScene argument.
			/// </summary>
			internal void ResolveBattleOrBootSingle(bool needsDownload)
			{
				if (needsDownload)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.Battle, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.Boot, Params, false);
				}
			}

			internal void ResolveTestMenuOrBoot(bool needsDownload)
			{
				if (needsDownload)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.TestIphone5MainMenu, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.Boot, Params, true);
				}
			}

			internal void StartDownloadRouting()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, ResolveDownloadOrBoot);
			}

			internal void ResolveLengthOrStory(bool needsDownload)
			{
				if (needsDownload)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.Length, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.Story, Params, false);
				}
			}

			internal void StartJinRouting()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, ReturnToMainMenuScene);
			}

			internal void StartJlpRouting()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, OpenDownloadOrStory);
			}
		}
	}

	/// <summary>
	/// Binds one parameter dictionary so that its parameterless methods can be passed as callbacks,
	/// each opening a single menu.
	/// </summary>
	private sealed class BackFadeClosure
	{
		/// <summary>
		/// Shared by every Open method. Whatever it holds when one of them runs is what LoadMenu
		/// receives.
		/// </summary>
		internal Dictionary<string, object> MenuParams;

		/// <summary>
		/// UnionBattleMainMenu, UnionBattleRewardList and MenuUnionSelect pass false as the last
		/// LoadMenu argument, and every other Open method passes true.
		/// </summary>
		internal void OpenUnionBattleMainMenu()
		{
			UnitySceneManager.LoadMenu(SceneId.UnionBattleMainMenu, MenuParams, false);
		}

		internal void OpenAlbumCharaSelect()
		{
			UnitySceneManager.LoadMenu(SceneId.AlbumCharaSelect, MenuParams, true);
		}

		internal void OpenUnionBattleRewardList()
		{
			UnitySceneManager.LoadMenu(SceneId.UnionBattleRewardList, MenuParams, false);
		}

		internal void OpenMenuCoopMain()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuCoopMain, MenuParams, true);
		}

		internal void OpenAlbumCharaCardSelect()
		{
			UnitySceneManager.LoadMenu(SceneId.AlbumCharaCardSelect, MenuParams, true);
		}

		internal void OpenMenuUnionSelect()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuUnionSelect, MenuParams, false);
		}

		internal void OpenGachaMenu()
		{
			UnitySceneManager.LoadMenu(SceneId.GachaMenu, MenuParams, true);
		}

		internal void OpenMainMenu()
		{
			UnitySceneManager.LoadMenu(SceneId.MainMenu, MenuParams, true);
		}

		internal void OpenMenuStillStory()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuStillStory, MenuParams, true);
		}

		internal void OpenMenuCoopReward()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuCoopReward, MenuParams, true);
		}

		internal void OpenMenuCoopAllReward()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuCoopAllReward, MenuParams, true);
		}

		/// <summary>
		/// Same SceneId and the same flag as OpenMenuCoopAllReward, so both calls behave alike.
		/// </summary>
		internal void OpenMenuCoopAllRewardAgain()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuCoopAllReward, MenuParams, true);
		}
	}

	private sealed partial class EventResourceIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Position in Items of the entry loaded last. The state 0 branch sets it to 0 and the
		/// state 1 branch adds one.
		/// </summary>
		internal int Index;

		/// <summary>
		/// Count is read on every step, so the list must be set before the first MoveNext.
		/// </summary>
		internal List<AchievementReward> Items;

		/// <summary>
		/// Null is allowed and skipped. It runs once per pass, on the call that finds Index equal
		/// to Items.Count.
		/// </summary>
		internal Action OnComplete;

		/// <summary>
		/// Supplies SetLoadItemData, whose result becomes Current.
		/// </summary>
		internal MenuCoopReward Owner;

		/// <summary>
		/// Both interface Current properties return this field. It is not cleared when the list
		/// ends, so after a false result it still holds the last loaded entry.
		/// </summary>
		internal object Current;

		/// <summary>
		/// When true, a step that loads an entry leaves State at -1. The next call then returns
		/// false at once and OnComplete never runs. Dispose sets it.
		/// </summary>
		internal bool LoadFlag;

		/// <summary>
		/// 0 means start at index 0, 1 means advance by one, and -1 means finished or stopped.
		/// Every variant reads it and then sets it to -1 before doing any work.
		/// </summary>
		internal int State;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return Current;
			}
		}

		/// <summary>
		/// Plain IEnumerator use always runs MoveNextPointEntries. The other variants are reached
		/// only by calling them by name.
		/// </summary>
		public bool MoveNext() => MoveNextPointEntries();

		object IEnumerator.Current => Current;

		/// <summary>
		/// After this, any MoveNext returns false without loading or calling OnComplete. LoadFlag
		/// also keeps a step already running from restoring State to 1.
		/// </summary>
		public void Dispose() { LoadFlag = true; State = -1; }

		[DebuggerHidden]
		public void Reset()
		{
			// To rewind, set State back to 0; the next step then sets Index to 0.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Entry state 0 starts at index 0; state 1 moves one item on. Any other state returns false
		/// at once.
		/// </summary>
		public bool MoveNext59()
		{
			int state = State;
			// State is cleared before SetLoadItemData or OnComplete runs, so if either throws, the
			// iterator stays finished instead of repeating the step.
			State = -1;
			if (state == 0)
			{
				Index = 0;
			}
			else if (state == 1)
			{
				Index++;
			}
			else
			{
				// Reached with -1 after completion or Dispose. Nothing loads and OnComplete is not
				// called again.
				return false;
			}
			if (Index < Items.Count)
			{
				// The bound check above keeps Index between 0 and Count-1 for this lookup.
				Current = Owner.SetLoadItemData(Items[Index].GetTextFormatter(), MenuRewardListItem.RewardCategory.Point, null);
				// When LoadFlag is false, State 1 makes the next call move on by one.
				if (!LoadFlag)
				{
					State = 1;
				}
				// True means an item was loaded and false means the list is done.
				return true;
			}
			// OnComplete runs once, when Index reaches Items.Count. With an empty list it runs on
			// the first call.
			if (OnComplete != null)
			{
				OnComplete();
			}
			// State is already -1 from the top of the method. Setting it again keeps the finished
			// state even if OnComplete changed State.
			State = -1;
			return false;
		}

		/// <summary>
		/// Same as MoveNext59.
		/// </summary>
		public bool MoveNextPointItemsRestart()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				Index = 0;
			}
			else if (state == 1)
			{
				Index++;
			}
			else
			{
				return false;
			}
			if (Index < Items.Count)
			{
				// Same formatter call and category as MoveNext59: GetTextFormatter() with Point.
				Current = Owner.SetLoadItemData(Items[Index].GetTextFormatter(), MenuRewardListItem.RewardCategory.Point, null);
				if (!LoadFlag)
				{
					State = 1;
				}
				return true;
			}
			if (OnComplete != null)
			{
				OnComplete();
			}
			State = -1;
			return false;
		}

		/// <summary>
		/// The All-category copy of MoveNext59. When LoadFlag is false, State 1 makes the next call
		/// move on by one.
		/// </summary>
		public bool MoveNextAllItems()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				Index = 0;
			}
			else if (state == 1)
			{
				Index++;
			}
			else
			{
				return false;
			}
			if (Index < Items.Count)
			{
				// With two items and LoadFlag false, call 1 loads index 0 and call 2 loads index
				// 1. Call 3 finds Index 2 equal to Count, runs OnComplete and returns false.
				Current = Owner.SetLoadItemData(Items[Index].GetTextFormatter(), MenuRewardListItem.RewardCategory.All, null);
				if (!LoadFlag)
				{
					State = 1;
				}
				return true;
			}
			if (OnComplete != null)
			{
				OnComplete();
			}
			State = -1;
			return false;
		}

		/// <summary>
		/// Reads each item's Formatter member instead of calling GetTextFormatter(), and loads the
		/// entry under the All category.
		/// </summary>
		public bool MoveNextAllEntries()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				Index = 0;
			}
			else if (state == 1)
			{
				Index++;
			}
			else
			{
				return false;
			}
			if (Index < Items.Count)
			{
				Current = Owner.SetLoadItemData(Items[Index].Formatter, MenuRewardListItem.RewardCategory.All, null);
				if (!LoadFlag)
				{
					State = 1;
				}
				return true;
			}
			if (OnComplete != null)
			{
				OnComplete();
			}
			State = -1;
			return false;
		}

		/// <summary>
		/// True means an item was loaded, false means finished or already finished.
		/// </summary>
		public bool MoveNextAllEntriesSkip()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				Index = 0;
			}
			else if (state == 1)
			{
				Index++;
			}
			else
			{
				return false;
			}
			if (Index < Items.Count)
			{
				// Same body as MoveNextAllItems: GetTextFormatter() with All.
				Current = Owner.SetLoadItemData(Items[Index].GetTextFormatter(), MenuRewardListItem.RewardCategory.All, null);
				if (!LoadFlag)
				{
					State = 1;
				}
				return true;
			}
			if (OnComplete != null)
			{
				OnComplete();
			}
			State = -1;
			return false;
		}

		/// <summary>
		/// This loads from index 0 with the Point category and uses the same true-while-loading
		/// convention as MoveNextAllEntriesSkip.
		/// </summary>
		public bool MoveNextPointEntries()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				Index = 0;
			}
			else if (state == 1)
			{
				Index++;
			}
			else
			{
				return false;
			}
			if (Index < Items.Count)
			{
				// Because MoveNext delegates here, this Formatter-and-Point pair decides what
				// plain enumeration loads.
				Current = Owner.SetLoadItemData(Items[Index].Formatter, MenuRewardListItem.RewardCategory.Point, null);
				if (!LoadFlag)
				{
					State = 1;
				}
				return true;
			}
			if (OnComplete != null)
			{
				OnComplete();
			}
			State = -1;
			return false;
		}

		/// <summary>
		/// Identical in effect to MoveNextAllEntries: Formatter with All.
		/// </summary>
		public bool MoveNextAllEntriesFromStart()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				Index = 0;
			}
			else if (state == 1)
			{
				Index++;
			}
			else
			{
				return false;
			}
			if (Index < Items.Count)
			{
				Current = Owner.SetLoadItemData(Items[Index].Formatter, MenuRewardListItem.RewardCategory.All, null);
				if (!LoadFlag)
				{
					State = 1;
				}
				return true;
			}
			if (OnComplete != null)
			{
				OnComplete();
			}
			State = -1;
			return false;
		}

		/// <summary>
		/// Like MoveNextAllItems, the state 0 branch sets Index to 0 and each later call steps by
		/// one.
		/// </summary>
		public bool MoveNextAllItemsFromOne()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				Index = 0;
			}
			else if (state == 1)
			{
				Index++;
			}
			else
			{
				return false;
			}
			if (Index < Items.Count)
			{
				Current = Owner.SetLoadItemData(Items[Index].GetTextFormatter(), MenuRewardListItem.RewardCategory.All, null);
				if (!LoadFlag)
				{
					State = 1;
				}
				return true;
			}
			if (OnComplete != null)
			{
				OnComplete();
			}
			State = -1;
			return false;
		}

		/// <summary>
		/// Same steps as MoveNextAllItems. State 1 still advances Index by one on every call.
		/// </summary>
		public bool MoveNextAllItemsNoStep()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				Index = 0;
			}
			else if (state == 1)
			{
				Index++;
			}
			else
			{
				return false;
			}
			if (Index < Items.Count)
			{
				Current = Owner.SetLoadItemData(Items[Index].GetTextFormatter(), MenuRewardListItem.RewardCategory.All, null);
				if (!LoadFlag)
				{
					State = 1;
				}
				return true;
			}
			if (OnComplete != null)
			{
				OnComplete();
			}
			State = -1;
			return false;
		}

		/// <summary>
		/// This starts at index 0. When LoadFlag is false, State 1 makes each later call step
		/// forward, so for 3 items it loads indexes 0, 1 and 2 and then completes.
		/// </summary>
		public bool MoveNextPointEntriesFromOne()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				Index = 0;
			}
			else if (state == 1)
			{
				Index++;
			}
			else
			{
				return false;
			}
			if (Index < Items.Count)
			{
				// Formatter with Point, the same pair as MoveNextPointEntries.
				Current = Owner.SetLoadItemData(Items[Index].Formatter, MenuRewardListItem.RewardCategory.Point, null);
				if (!LoadFlag)
				{
					State = 1;
				}
				return true;
			}
			if (OnComplete != null)
			{
				OnComplete();
			}
			State = -1;
			return false;
		}

		/// <summary>
		/// This returns true while loading and false when done.
		/// </summary>
		public bool MoveNextAllEntriesNoStep()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				Index = 0;
			}
			else if (state == 1)
			{
				Index++;
			}
			else
			{
				return false;
			}
			if (Index < Items.Count)
			{
				// Formatter with All, matching MoveNextAllEntries. With an empty Items list, the
				// first call skips this block and goes straight to OnComplete.
				Current = Owner.SetLoadItemData(Items[Index].Formatter, MenuRewardListItem.RewardCategory.All, null);
				if (!LoadFlag)
				{
					State = 1;
				}
				return true;
			}
			if (OnComplete != null)
			{
				OnComplete();
			}
			State = -1;
			return false;
		}
	}
}
