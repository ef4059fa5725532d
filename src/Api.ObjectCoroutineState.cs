/*
 * Nested one-shot enumerators of Api, each driven by an integer State in which 0 means the first
 * step has not run. ReceiveRoutine methods look up a string in Reader by key and hand it to
 * AppEnvironment.OpenUrl. ObjectCoroutineState methods wrap Source in a DataReader, read two
 * strings and start a dialog coroutine on Owner. That dialog gets a close handler, cached in a
 * shared static field, that loads the Title or Boot scene. EmptyCoroutineState steps across two
 * calls, yielding a ScreenManager result until the screen reaches a given state, then loads a
 * scene. Each stepping method stores -1 in State before acting, so its first-step body runs only
 * while State is still 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class Api : global::SingletonMonoBehaviour<Api>
{
	private sealed partial class ReceiveRoutine : IDisposable, IEnumerator<object>, IEnumerator
	{
		/// <summary>
		/// Both the generic and non-generic Current return the same CurrentValue field, so either
		/// interface view yields the same object.
		/// </summary>
		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}

		[DebuggerHidden]
		public ReceiveRoutine()
		{
		}

		/// <summary>
		/// Looks up "market_url" in Reader and opens it, but only when State was 0. Returning false
		/// ends the enumeration, so a coroutine running this finishes on its first step.
		/// </summary>
		public bool MoveNext()
		{
			int num = this.State;
			// Storing -1 before the work means a repeated call skips the body, even one made after
			// OpenUrl threw.
			this.State = -1;
			if (num == 0)
			{
				string url = this.Reader.GetValue<string>("market_url");
				AppEnvironment.OpenUrl(url);
			}
			return false;
		}

		[DebuggerHidden]
		public void Dispose()
		{
		}

		/// <summary>
		/// Reset is unsupported, so running the routine again needs a new instance.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same one-shot pattern with a different key, but it returns true. The first call (State
		/// 0) opens the URL and returns true. Every later call finds State -1, skips the body and
		/// still returns true.
		/// </summary>
		public bool ShowStoryMenuSelect()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				string url = this.Reader.GetValue<string>("StoryMenuSelect");
				AppEnvironment.OpenUrl(url);
			}
			return true;
		}

		/// <summary>
		/// Like MoveNext, it returns false after its single step.
		/// </summary>
		public bool ShowFollowText()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				string url = this.Reader.GetValue<string>("com_display_follow");
				AppEnvironment.OpenUrl(url);
			}
			return false;
		}

		public bool ShowDateError()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				string url = this.Reader.GetValue<string>("{0}月{1}日は存在しない日付です。");
				AppEnvironment.OpenUrl(url);
			}
			return true;
		}

		public bool ShowGameOptionOff()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				string url = this.Reader.GetValue<string>("option_gameoption_off");
				AppEnvironment.OpenUrl(url);
			}
			return false;
		}

		public bool ShowMenuEmpty()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				string url = this.Reader.GetValue<string>("MenuEmpty");
				AppEnvironment.OpenUrl(url);
			}
			return false;
		}

		public bool ShowCardThumb()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				string url = this.Reader.GetValue<string>("card_btl_thum/ca_btl_thum_");
				AppEnvironment.OpenUrl(url);
			}
			return false;
		}

		/// <summary>
		/// Returns true, so later calls keep returning true without opening anything.
		/// </summary>
		public bool ShowTargetId()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				string url = this.Reader.GetValue<string>("targetID");
				AppEnvironment.OpenUrl(url);
			}
			return true;
		}

		public bool ShowSellPopup()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				string url = this.Reader.GetValue<string>("unitedit_sell_popup_text");
				AppEnvironment.OpenUrl(url);
			}
			return false;
		}

		public bool ShowNotice()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				string url = this.Reader.GetValue<string>("注意");
				AppEnvironment.OpenUrl(url);
			}
			return true;
		}

		public bool ShowAlreadyReceived()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				string url = this.Reader.GetValue<string>("common_receive_already");
				AppEnvironment.OpenUrl(url);
			}
			return false;
		}

		public bool ShowCardNo()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				string url = this.Reader.GetValue<string>("card_no");
				AppEnvironment.OpenUrl(url);
			}
			return true;
		}

		public bool ShowBilling()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				string url = this.Reader.GetValue<string>("Billing");
				AppEnvironment.OpenUrl(url);
			}
			return true;
		}
	}

	/// <summary>
	/// Holds the inputs for one dialog: Source supplies the two strings and Owner runs the dialog.
	/// A new DataReader is built on each first step, not stored.
	/// </summary>
	private sealed class ObjectCoroutineState : IDisposable, IEnumerator<object>, IEnumerator
	{
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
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
		public ObjectCoroutineState()
		{
		}

		/// <summary>
		/// Reads "title" and "message" from Source. It then has Owner start ShowDialogCoroutine
		/// with them, the cached handler, the literal "OK" and an empty string.
		/// </summary>
		public bool MoveNext()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				DataReader reader = new DataReader(this.Source);
				string title = reader.GetValue<string>("title");
				string message = reader.GetValue<string>("message");
				Api owner = this.Owner;
				// SceneCallback is static and shared by every routine in this class. Each routine
				// sets it to its own handler before passing it to the dialog.
				if (SceneCallback != (Action<int>)LoadTitleScene5)
				{
					SceneCallback = new Action<int>(LoadTitleScene5);
				}
				// The dialog is started on Owner, not yielded from here, so it lives with the Api
				// component and this enumerator returns false without waiting for it.
				owner.StartCoroutine(owner.ShowDialogCoroutine(title, message, SceneCallback, "OK", string.Empty));
			}
			return false;
		}

		[DebuggerHidden]
		public void Dispose()
		{
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same shape as MoveNext with other keys and the LoadBootScene1 handler. It returns true,
		/// so any later step does nothing and returns true again.
		/// </summary>
		public bool RunPurchaseTimeCoroutine()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				DataReader reader = new DataReader(this.Source);
				string title = reader.GetValue<string>("purchaseTime");
				string message = reader.GetValue<string>("rewardCount");
				Api owner = this.Owner;
				// The comparison is delegate equality, which for these static handlers matches on
				// the method. The field is only replaced when the last routine cached a different
				// handler. Example: after MoveNext cached LoadTitleScene5, this call swaps in
				// LoadBootScene1, but a dialog opened earlier keeps the delegate it was already
				// given.
				if (SceneCallback != (Action<int>)LoadBootScene1)
				{
					SceneCallback = new Action<int>(LoadBootScene1);
				}
				owner.StartCoroutine(owner.ShowDialogCoroutine(title, message, SceneCallback, "story_script_name", string.Empty));
			}
			return true;
		}

		/// <summary>
		/// Uses ShowDialogSequence instead of ShowDialogCoroutine, with the same argument order:
		/// title, message, handler, a literal string and an empty string.
		/// </summary>
		public bool RunEnemyUserCoroutine()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				DataReader reader = new DataReader(this.Source);
				string title = reader.GetValue<string>("enemyUserID");
				string message = reader.GetValue<string>("first_rewards");
				Api owner = this.Owner;
				if (SceneCallback != (Action<int>)LoadTitleScene11)
				{
					SceneCallback = new Action<int>(LoadTitleScene11);
				}
				owner.StartCoroutine(owner.ShowDialogSequence(title, message, SceneCallback, "[{0}]\n{1}", string.Empty));
			}
			return false;
		}

		public bool RunStartTimeRewardCoroutine()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				DataReader reader = new DataReader(this.Source);
				string title = reader.GetValue<string>("start_time");
				string message = reader.GetValue<string>("achieveRewardList2");
				Api owner = this.Owner;
				if (SceneCallback != (Action<int>)LoadBootScene5)
				{
					SceneCallback = new Action<int>(LoadBootScene5);
				}
				owner.StartCoroutine(owner.ShowDialogCoroutine(title, message, SceneCallback, "id", string.Empty));
			}
			return true;
		}

		public bool RunCoopRaidCoroutine()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				DataReader reader = new DataReader(this.Source);
				string title = reader.GetValue<string>("charaID");
				string message = reader.GetValue<string>("chapterID");
				Api owner = this.Owner;
				if (SceneCallback != (Action<int>)LoadTitleScene2)
				{
					SceneCallback = new Action<int>(LoadTitleScene2);
				}
				owner.StartCoroutine(owner.ShowDialogSequence(title, message, SceneCallback, "MenuCoopRaid", string.Empty));
			}
			return true;
		}

		public bool RunBattleConsumptionCoroutine()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				DataReader reader = new DataReader(this.Source);
				string title = reader.GetValue<string>("battlemenu_troopselect_bp_consumption");
				string message = reader.GetValue<string>("mst_event_id");
				Api owner = this.Owner;
				if (SceneCallback != (Action<int>)LoadTitleScene3)
				{
					SceneCallback = new Action<int>(LoadTitleScene3);
				}
				owner.StartCoroutine(owner.ShowDialogCoroutine(title, message, SceneCallback, "Success", string.Empty));
			}
			return true;
		}

		public bool RunBattleComebackCoroutine()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				DataReader reader = new DataReader(this.Source);
				string title = reader.GetValue<string>("pvp/battleComeback");
				string message = reader.GetValue<string>("on");
				Api owner = this.Owner;
				// Shares LoadTitleScene5 with MoveNext. When these two run back to back, the
				// cached delegate already compares equal and no new one is allocated.
				if (SceneCallback != (Action<int>)LoadTitleScene5)
				{
					SceneCallback = new Action<int>(LoadTitleScene5);
				}
				owner.StartCoroutine(owner.ShowDialogSequence(title, message, SceneCallback, "title", string.Empty));
			}
			return false;
		}

		public bool RunCardListCoroutine()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				DataReader reader = new DataReader(this.Source);
				string title = reader.GetValue<string>("card_list_thum/ca_list_thum_");
				string message = reader.GetValue<string>("card_stand/ca_stand_mini_");
				Api owner = this.Owner;
				if (SceneCallback != (Action<int>)LoadBootScene4)
				{
					SceneCallback = new Action<int>(LoadBootScene4);
				}
				owner.StartCoroutine(owner.ShowDialogCoroutine(title, message, SceneCallback, "shop_minor_popup_content1", string.Empty));
			}
			return false;
		}

		/// <summary>
		/// Shares LoadTitleScene6 with RunAppTokenCoroutine, so either one can reuse the other's
		/// cached delegate.
		/// </summary>
		public bool RunLineTextCoroutine()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				DataReader reader = new DataReader(this.Source);
				string title = reader.GetValue<string>("line_text");
				string message = reader.GetValue<string>("open_menu");
				Api owner = this.Owner;
				if (SceneCallback != (Action<int>)LoadTitleScene6)
				{
					SceneCallback = new Action<int>(LoadTitleScene6);
				}
				owner.StartCoroutine(owner.ShowDialogCoroutine(title, message, SceneCallback, "AlbumCharaCardSelect", string.Empty));
			}
			return false;
		}

		public bool RunMissionCoroutine()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				DataReader reader = new DataReader(this.Source);
				string title = reader.GetValue<string>("mission3_complete_flg");
				string message = reader.GetValue<string>("first_rewards");
				Api owner = this.Owner;
				if (SceneCallback != (Action<int>)LoadBootScene2)
				{
					SceneCallback = new Action<int>(LoadBootScene2);
				}
				owner.StartCoroutine(owner.ShowDialogCoroutine(title, message, SceneCallback, "storage", string.Empty));
			}
			return true;
		}

		public bool RunAppTokenCoroutine()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				DataReader reader = new DataReader(this.Source);
				string title = reader.GetValue<string>("1");
				string message = reader.GetValue<string>("itemList");
				Api owner = this.Owner;
				if (SceneCallback != (Action<int>)LoadTitleScene6)
				{
					SceneCallback = new Action<int>(LoadTitleScene6);
				}
				owner.StartCoroutine(owner.ShowDialogSequence(title, message, SceneCallback, "appAccessToken", string.Empty));
			}
			return false;
		}

		public bool RunRankingRewardCoroutine()
		{
			int num = this.State;
			this.State = -1;
			if (num == 0)
			{
				DataReader reader = new DataReader(this.Source);
				string title = reader.GetValue<string>("0000");
				string message = reader.GetValue<string>("last_login_time");
				Api owner = this.Owner;
				if (SceneCallback != (Action<int>)LoadTitleScene3)
				{
					SceneCallback = new Action<int>(LoadTitleScene3);
				}
				owner.StartCoroutine(owner.ShowDialogSequence(title, message, SceneCallback, "receiveRankingRewardFlg", string.Empty));
			}
			return true;
		}

		/// <summary>
		/// Each close handler ignores its int argument, so every dialog outcome leads to the same
		/// scene load. LoadTitleScene2, 3 and 11 pass false as the third LoadScene argument, while
		/// 5 and 6 pass true.
		/// </summary>
		private static void LoadTitleScene2(int result)
		{
			UnitySceneManager.LoadScene(AppState.Title, null, false);
		}

		private static void LoadTitleScene3(int result)
		{
			UnitySceneManager.LoadScene(AppState.Title, null, false);
		}

		private static void LoadTitleScene5(int result)
		{
			UnitySceneManager.LoadScene(AppState.Title, null, true);
		}

		private static void LoadTitleScene6(int result)
		{
			UnitySceneManager.LoadScene(AppState.Title, null, true);
		}

		private static void LoadTitleScene11(int result)
		{
			UnitySceneManager.LoadScene(AppState.Title, null, false);
		}

		/// <summary>
		/// Among the Boot handlers, 1 and 2 pass true and 4 and 5 pass false as the third argument.
		/// </summary>
		private static void LoadBootScene1(int result)
		{
			UnitySceneManager.LoadScene(AppState.Boot, null, true);
		}

		private static void LoadBootScene2(int result)
		{
			UnitySceneManager.LoadScene(AppState.Boot, null, true);
		}

		private static void LoadBootScene4(int result)
		{
			UnitySceneManager.LoadScene(AppState.Boot, null, false);
		}

		private static void LoadBootScene5(int result)
		{
			UnitySceneManager.LoadScene(AppState.Boot, null, false);
		}

		/// <summary>
		/// Raw data wrapped by a new DataReader on the first step only; later steps never read it.
		/// </summary>
		internal object Source;

		/// <summary>
		/// Api instance whose StartCoroutine and dialog methods are used. If it is null when the
		/// first step runs, owner.StartCoroutine throws NullReferenceException.
		/// </summary>
		internal Api Owner;

		internal object CurrentValue;

		internal bool Initialized;

		/// <summary>
		/// Starts at 0 by default, meaning the body is still to run. Every stepping method sets it
		/// to -1 before acting.
		/// </summary>
		internal int State;

		private static Action<int> SceneCallback;
	}

	private sealed partial class EmptyCoroutineState : IDisposable, IEnumerator<object>, IEnumerator
	{
		/// <summary>
		/// Returns CurrentItem, which holds whatever ScreenManager call result was yielded on the
		/// first step.
		/// </summary>
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentItem;
			}
		}

		/// <summary>
		/// Two-step transition. With State 0 and ScreenManager.LDPFKFPJAJP not yet FadeIn, it
		/// yields ScreenManager.NDKNKEFJJPH(null), moves to State 1 unless Initialized is set, and
		/// returns true. The next call lands in case 1 and loads TestIphone5MainMenu. If the screen
		/// is already FadeIn, it skips the yield and loads the scene on the first call.
		/// </summary>
		public bool RunIphone5MenuTransition()
		{
			// The uint cast turns -1 into 4294967295, so a finished or cleared routine matches no
			// case and falls to default, returning false.
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
				if (ScreenManager.LDPFKFPJAJP != ScreenManager.ScreenState.FadeIn)
				{
					this.CurrentItem = ScreenManager.NDKNKEFJJPH(null);
					// When Initialized is true, State stays -1 after the yield. The next call then
					// returns false and this instance never loads the scene.
					if (!this.Initialized)
					{
						this.State = 1;
					}
					return true;
				}
				break;
			case 1u:
				break;
			default:
				return false;
			}
			UnitySceneManager.LoadScene(AppState.TestIphone5MainMenu, null, false);
			return false;
		}

		/// <summary>
		/// After this, both run methods return false on their next call, since State -1 lands in
		/// the default case.
		/// </summary>
		public void ClearInitialized()
		{
			this.Initialized = false;
			this.State = -1;
		}

		/// <summary>
		/// Mirrors RunIphone5MenuTransition, but waits on FadeOut, yields
		/// ScreenManager.FadeOut(null) and loads MainMenu with true as the third argument.
		/// </summary>
		public bool RunFadeOutTransition()
		{
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
				if (ScreenManager.LDPFKFPJAJP != ScreenManager.ScreenState.FadeOut)
				{
					this.CurrentItem = ScreenManager.FadeOut(null);
					if (!this.Initialized)
					{
						this.State = 1;
					}
					return true;
				}
				break;
			case 1u:
				break;
			default:
				return false;
			}
			UnitySceneManager.LoadScene(AppState.MainMenu, null, true);
			return false;
		}

		/// <summary>
		/// Value exposed through Current; it is set only on the step that yields.
		/// </summary>
		internal object CurrentItem;

		/// <summary>
		/// Checked after the yield: when true, the routine does not advance to State 1.
		/// </summary>
		internal bool Initialized;

		/// <summary>
		/// 0 means the first step, 1 means the step after the yield, and -1 means finished or
		/// cleared.
		/// </summary>
		internal int State;
	}
}
