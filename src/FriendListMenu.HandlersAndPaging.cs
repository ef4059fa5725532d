/*
 * Keeps two user lists, following and followers, each with its own sort order and page index, and
 * picks between them with SelectedTab. In most getters and setters, 0 means the follow list and
 * any other value means the follower list. Tab and sort buttons change this state, and
 * SetFollowPage and SetPageAndReload store a page, sort the active list, write it back and start a
 * coroutine to rebuild it. Factory methods wrap hand-written iterator classes so they can be run
 * as coroutines, each holding a reference back to this menu. FriendSpriteLoader is a state
 * machine: it builds user data from a source object, yields nested loading iterators for the
 * follow list and then the follower list, and finally yields a routine that sets the header and
 * fades in with a tutorial callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// フレンド一覧メニュー
/// </summary>
public partial class FriendListMenu : BaseMenu
{
	#region Field
	/// <summary>フォロー中リスト</summary>
	private List<UserProfile> FollowList = new List<UserProfile>();
	/// <summary>フォロワーリスト</summary>
	private List<UserProfile> FollowerList = new List<UserProfile>();
	/// <summary>フォロー中リストのソート順</summary>
	private int FollowTabSortOrder = 1;
	/// <summary>フォロワーリストのソート順</summary>
	private int FollowerTabSortOrder = 1;
	/// <summary>フォロー中リストのページ</summary>
	private int FollowPageIndex = 1;
	/// <summary>フォロワーリストのページ</summary>
	private int FollowerPageIndex = 1;
	/// <summary>ボタンタップタイプ</summary>
	private int SelectedTab = 1;
	#endregion

	#region Method
	/// <summary>
	/// 状態コールバック削除
	/// </summary>
	private void RemoveStateHandler(System.Action in_handler)
	{
		// Removing a delegate that was never added leaves PendingCallbacks unchanged.
		PendingCallbacks -= in_handler;
	}

	/// <summary>
	/// 状態コールバック追加
	/// </summary>
	private void AddStateHandler(System.Action in_handler)
	{
		// The state, refresh and list-changed Add methods all subscribe to the same
		// PendingCallbacks, so RemoveStateHandler detaches a handler added through any of them.
		// Adding the same handler twice registers it twice.
		PendingCallbacks += in_handler;
	}

	/// <summary>
	/// 更新コールバック追加
	/// </summary>
	private void AddRefreshHandler(System.Action in_handler)
	{
		PendingCallbacks += in_handler;
	}

	/// <summary>
	/// リスト変更コールバック追加
	/// </summary>
	private void AddListChangedHandler(System.Action in_handler)
	{
		PendingCallbacks += in_handler;
	}

	/// <summary>
	/// データ変更コールバック追加
	/// </summary>
	private void AddSecondaryHandler(System.Action in_handler)
	{
		// Unlike the other Add methods, this one subscribes to DataChanged, so RemoveStateHandler
		// does not detach it.
		DataChanged += in_handler;
	}

	/// <summary>
	/// リスト生成
	/// </summary>
	private IEnumerator CreateSpriteLoadIterator(int in_limit, List<UserProfile> in_list)
	{
		// The iterator only starts when the caller yields it or passes it to StartCoroutine;
		// BatchLimit is stored exactly as given.
		AvatarLoadIterator iterator = new AvatarLoadIterator();
		iterator.FriendEntries = in_list;
		iterator.BatchLimit = in_limit;
		iterator.Owner = this;
		return iterator;
	}

	/// <summary>
	/// リスト生成
	/// </summary>
	private IEnumerator CreateFriendListIterator(List<UserProfile> in_list)
	{
		// The three friend-list factories build the same kind of FriendListPopulator and differ
		// only in name.
		FriendListPopulator iterator = new FriendListPopulator();
		iterator.Friends = in_list;
		iterator.Menu = this;
		return iterator;
	}

	/// <summary>
	/// リスト生成
	/// </summary>
	private IEnumerator CreateFriendListIteratorForSort(List<UserProfile> in_list)
	{
		FriendListPopulator iterator = new FriendListPopulator();
		iterator.Friends = in_list;
		iterator.Menu = this;
		return iterator;
	}

	/// <summary>
	/// リスト生成
	/// </summary>
	private IEnumerator CreateFriendListIteratorForRefresh(List<UserProfile> in_list)
	{
		FriendListPopulator iterator = new FriendListPopulator();
		iterator.Friends = in_list;
		iterator.Menu = this;
		return iterator;
	}

	/// <summary>
	/// リスト生成待ち
	/// </summary>
	private IEnumerator CreateCallbackIterator(System.Action in_callback)
	{
		// Only wires the callback and menu into a new FriendListLoader; nothing runs until the
		// iterator is advanced.
		FriendListLoader iterator = new FriendListLoader();
		iterator.CompletedCallback = in_callback;
		iterator.menu = this;
		return iterator;
	}

	/// <summary>
	/// ページ更新
	/// </summary>
	private IEnumerator CreateFriendPageRefreshIterator(int in_index, List<UserProfile> in_list)
	{
		// StartIndex takes in_index unchanged, with no range check here.
		CountedListRoutine iterator = new CountedListRoutine();
		iterator.Friends = in_list;
		iterator.StartIndex = in_index;
		iterator.Menu = this;
		return iterator;
	}

	/// <summary>
	/// 画像読み込み
	/// </summary>
	private IEnumerator CreateSpriteLoadIteratorForData(object in_data)
	{
		// The three sprite-loader factories are identical. The State field of each new loader
		// starts at 0, the default for int, which is the entry case of MoveNextLoadSprites.
		FriendSpriteLoader iterator = new FriendSpriteLoader();
		iterator.Source = in_data;
		iterator.Owner = this;
		return iterator;
	}

	/// <summary>
	/// 画像読み込み
	/// </summary>
	private IEnumerator CreateSpriteLoadIteratorForSource(object in_data)
	{
		FriendSpriteLoader iterator = new FriendSpriteLoader();
		iterator.Source = in_data;
		iterator.Owner = this;
		return iterator;
	}

	/// <summary>
	/// 画像読み込み
	/// </summary>
	private IEnumerator CreateSpriteLoadIteratorForFetch(object in_data)
	{
		FriendSpriteLoader iterator = new FriendSpriteLoader();
		iterator.Source = in_data;
		iterator.Owner = this;
		return iterator;
	}

	/// <summary>
	/// 1フレーム待ち
	/// </summary>
	private IEnumerator CreatePlaceholderIterator()
	{
		return new DelayOneFrameIterator();
	}

	/// <summary>
	/// タイトル情報セット
	/// </summary>
	private void ShowBattleTitleOrStory()
	{
		//タイトル情報セット
		CommonUI.ShowTitle(CommonUI.ContentCategory.Story, TextLocalizer.GetText(TextKeys.NDMMKHAHBFB, string.Empty));
		CommonUI.NoOpD();
		CommonUI.ShowHome();

		// Besides the content category, the layout also differs from ShowBattleTitle: LayoutB
		// here, LayoutA there. Both use the same title text key with an empty fallback.
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutB);
	}

	/// <summary>
	/// タイトル情報セット
	/// </summary>
	private void ShowBattleTitle()
	{
		//タイトル情報セット
		CommonUI.ShowTitle(CommonUI.ContentCategory.Battle, TextLocalizer.GetText(TextKeys.NDMMKHAHBFB, string.Empty));
		CommonUI.PlaceholderUpdate();
		CommonUI.ShowHome();

		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
	}

	/// <summary>
	/// リスト更新
	/// </summary>
	private void RefreshFriendList()
	{
		// Only calls UnsubscribeAll; no list is rebuilt or sorted in this method.
		UnsubscribeAll();
	}

	#endregion

	#region ボタンリスナー
	/// <summary>
	/// タブ選択
	/// </summary>
	public void SelectTab(int in_idx)
	{
		// This method clears IsTabInputReady and never sets it back, so later taps are ignored
		// until the flag is set true again.
		if (!IsTabInputReady)
		{
			return;
		}
		IsTabInputReady = false;
		SoundManager.PlaySE(0, true);
		// Stored before RefreshLabels is called, so anything that reads SelectedTab during that
		// call sees the new value.
		SelectedTab = in_idx;
		RefreshLabels();
		// For in_idx 1 the follow-list scroll sound is enabled; for any other index the
		// follower-list one is disabled.
		if (SelectedTab == 1)
		{
			m_FollowListScrollSe.SetSeEnabledL(true);
		}
		else
		{
			m_FollowerListScrollSe.SetSeEnabledE(false);
		}
	}

	/// <summary>
	/// ソートタイプ変更
	/// </summary>
	public void ToggleSortOrder()
	{
		SoundManager.PlaySE(6, true);
		// Each tab toggles only its own order between 1 and 0; a stored value other than 1 becomes
		// 1 on the first press. Example: FollowerTabSortOrder goes 1 → 0 → 1 over two presses.
		if (SelectedTab == 0)
		{
			FollowTabSortOrder = FollowTabSortOrder == 1 ? 0 : 1;
		}
		else
		{
			FollowerTabSortOrder = FollowerTabSortOrder == 1 ? 0 : 1;
		}
		// The arrow is updated first, then the list is reversed and refreshed.
		UpdateSortArrow2();
		ReverseAndRefresh();
	}
	/// <summary>
	/// ソートタイプ画像セット
	/// </summary>
	private void UpdateSortArrowRotation()
	{
		// An order of 1 keeps the arrow at zero rotation; any other value, such as 0 after a
		// toggle, uses FlippedArrowRotation.
		int in_type = GetSortOrder2();
		if (in_type == 1)
		{
			m_UpDownSortBtnLblImg.transform.eulerAngles = Vector3.zero;
		}
		else
		{
			m_UpDownSortBtnLblImg.transform.eulerAngles = FlippedArrowRotation;
		}
	}
	#endregion

	#region ソートしたリストを取得
	/// <summary>
	/// リスト整理--レベル
	/// </summary>
	private static int CompareByScore(UserProfile x, UserProfile y)
	{
		// Subtraction gives List.Sort its sign. For example, if x.GetUserLevelFinal() is 5 and
		// y.GetUserLevelValue() is 8, it returns -3 and x goes first.
		return x.GetUserLevelFinal() - y.GetUserLevelValue();
	}
	/// <summary>
	/// リスト整理--最終ログイン
	/// </summary>
	private static int CompareByName(UserProfile x, UserProfile y)
	{
		// Ascending by last login time, so the oldest login sorts first.
		return x.GetLastLoginTimeValue().CompareTo(y.LastLoginTime);
	}
	/// <summary>
	/// リスト整理--最終ログイン(降順)
	/// </summary>
	private static int CompareByNameDescending(UserProfile x, UserProfile y)
	{
		// Swapping the operands reverses the order, so the most recent login sorts first.
		return y.LastLoginTime.CompareTo(x.LastLoginTime);
	}
	#endregion

	#region GetIndex
	/// <summary>
	/// ソートのタイプ
	/// </summary>
	/// <returns></returns>
	private int GetSortOrder()
	{
		int ret_idx = 0;
		if (SelectedTab == 0)
		{
			ret_idx = FollowTabSortOrder;
		}
		else
		{
			ret_idx = FollowerTabSortOrder;
		}
		return ret_idx;
	}
	/// <summary>
	/// ソートのタイプ
	/// </summary>
	/// <returns></returns>
	private int GetFollowerSortOrder()
	{
		// Reads FollowTabSortOrder when SelectedTab is 1 and FollowerTabSortOrder otherwise; the
		// starting value of 1 is always overwritten.
		int ret_idx = 1;
		if (SelectedTab == 1)
		{
			ret_idx = FollowTabSortOrder;
		}
		else
		{
			ret_idx = FollowerTabSortOrder;
		}
		return ret_idx;
	}
	/// <summary>
	/// ページのIndex取得
	/// </summary>
	/// <returns></returns>
	private int GetFollowPage()
	{
		// The starting value of 1 is always overwritten by one of the branches; GetPageIndex
		// returns the same result.
		int ret_idx = 1;
		if (SelectedTab == 0)
		{
			ret_idx = FollowPageIndex;
		}
		else
		{
			ret_idx = FollowerPageIndex;
		}
		return ret_idx;
	}
	/// <summary>
	/// ページのIndex取得
	/// </summary>
	/// <returns></returns>
	private int GetPageIndex()
	{
		int ret_idx = 1;
		if (SelectedTab == 0)
		{
			ret_idx = FollowPageIndex;
		}
		else
		{
			ret_idx = FollowerPageIndex;
		}
		return ret_idx;
	}
	#endregion

	#region ページ
	/// <summary>
	/// ページセット
	/// </summary>
	private void SetFollowPage(int in_page)
	{
		// The page is stored before the empty check, so the index is kept even when there is
		// nothing to rebuild.
		if (SelectedTab == 0)
		{
			FollowPageIndex = in_page;
		}
		else
		{
			FollowerPageIndex = in_page;
		}
		if (GetActiveList().Count == 0)
		{
			return;
		}
		// For an empty selected list, GetActiveList2 returns a new empty list rather than the
		// field.
		List<UserProfile> list_sort = SortFriendList(GetActiveList2());
		AssignActiveList(list_sort);
		// The sorted list is written back before the coroutine starts, so the stored list and the
		// rebuilt one share the same order.
		StartCoroutine(LoadFollowRoutine(list_sort));
	}

	/// <summary>
	/// ページセットしてリスト再生成
	/// </summary>
	private void SetPageAndReload(int in_page)
	{
		if (SelectedTab == 0)
		{
			FollowPageIndex = in_page;
		}
		else
		{
			FollowerPageIndex = in_page;
		}
		// The empty check here uses GetNonEmptyList, while the sort uses GetActiveList.
		if (GetNonEmptyList().Count == 0)
		{
			return;
		}
		List<UserProfile> list_sort = SortFriendList(GetActiveList());
		SetActiveList(list_sort);
		StartCoroutine(CreateListRoutine(list_sort));
	}
	#endregion

	/// <summary>
	/// Listレベル画像を取得
	/// </summary>
	/// <param name="in_rank"></param>
	/// <returns></returns>
	private Sprite GetSprite(int in_rank)
	{
		// in_rank must lie in 0..SpriteCache.Length-1, or an IndexOutOfRangeException is thrown.
		// MoveNextLoadSprites sizes SpriteCache to the follower count.
		return SpriteCache[in_rank];
	}

	/// <summary>
	/// 選択中タブのユーザーリスト取得
	/// </summary>
	/// <returns></returns>
	private List<UserProfile> GetActiveList2()
	{
		// Returns the field itself, not a copy, so sorting or editing the result changes
		// FollowList or FollowerList.
		List<UserProfile> list_cache = new List<UserProfile>();
		if (SelectedTab == 0)
		{
			if (FollowList.Count > 0)
			{
				list_cache = FollowList;
			}
		}
		else
		{
			if (FollowerList.Count > 0)
			{
				list_cache = FollowerList;
			}
		}
		return list_cache;
	}


	#region ボタンリスナー

	/// <summary>
	/// ユーザー詳細画面へ遷移
	/// </summary>
	private void FadeOutToFriendProfile(uint in_id)
	{
		MenuLoader loader = new MenuLoader();
		loader.SceneArguments = new Dictionary<string, object>();
		// The id is stored as a boxed uint under the key "targetUserID".
		loader.SceneArguments.Add("targetUserID", in_id);
		ScreenManager.SuppressTransition = true;

		// OpenProfilePageMenu is the fade callback, so the profile menu opens only after the
		// fade-out.
		ScreenManager.FadeOut(new System.Action(loader.OpenProfilePageMenu));
	}

	/// <summary>
	/// メインメニューを開く
	/// </summary>
	private static void OpenMainMenu()
	{
		UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
	}

	/// <summary>
	/// フォロワータブが押された
	/// </summary>
	public void OnFollowerTabPressed()
	{
		SoundManager.PlaySE(2, true);
		ScreenManager.EACMHFJMLGK(false);

		// The delegate is created once and reused, and OnBackPressed shares the same ReturnAction.
		if (ReturnAction == null)
		{
			ReturnAction = new System.Action(LoadFriendSearch);
		}
		ScreenManager.OEBOPNNKIHG(ReturnAction);
	}
	#endregion

	#region ボタンリスナー
	/// <summary>
	/// 戻るボタンが押された
	/// </summary>
	public void OnBackPressed()
	{
		SoundManager.PlaySE(0, false);
		ScreenManager.SuppressTransition = true;
		if (ReturnAction == null)
		{
			ReturnAction = new System.Action(LoadFriendSearch);
		}
		ScreenManager.NDKNKEFJJPH(ReturnAction);
	}
	#endregion

	/// <summary>
	/// 画像読み込みとリスト生成
	/// </summary>
	private sealed partial class FriendSpriteLoader : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Turned into UserListData in state 0; a null Source ends the iteration at once.
		/// </summary>
		internal object Source;
		internal FriendListMenu Owner;
		/// <summary>
		/// Holds the nested iterator yielded by the current step.
		/// </summary>
		internal object Current;
		internal bool IsDisposed;
		/// <summary>
		/// 0 at start, 1 after the follow list is yielded, 2 after the follower list, 3 after the
		/// final action, and -1 while a step runs or once finished.
		/// </summary>
		internal int State;
		/// <summary>
		/// Static, so it is shared by every loader; methods that only fill it when null reuse
		/// whatever another method stored first.
		/// </summary>
		private static System.Action cachedFadeCallback;

		object IEnumerator<object>.Current
		{
			get
			{
				return Current;
			}
		}

		public void ResetIterator()
		{
			IsDisposed = false;
			// -1 reaches the default case, so the next MoveNextLoadSprites call returns false
			// instead of restarting at 0.
			State = -1;
		}

		public void MarkStopRequested()
		{
			// Once IsDisposed is set, no step stores a new state, so the iteration ends after the
			// current step.
			IsDisposed = true;
			State = -1;
		}

		public bool MoveNextLoadSprites()
		{
			int state = State;
			// Cleared before the step runs, so a step that returns false or is stopped leaves the
			// loader finished.
			State = -1;
			switch (state)
			{
				case 0:
					if (Source == null)
					{
						return false;
					}
					Owner.sortState = new UserListData(Source);
					if (Owner.sortState == null)
					{
						return false;
					}
					Owner.subscribedIds = new List<ulong>();
					//フォローリスト
					if (Owner.sortState.GetFollowList6() != null)
					{
						// Sized from the follow list count before the nested iterator runs.
						Owner.followIconSprites = new Sprite[Owner.sortState.GetFollowList3().Count];
						// As a Unity coroutine, the yielded IEnumerator runs to its end before
						// this loader resumes in state 1.
						Current = Owner.CreateSpriteLoadIterator(7, Owner.SortFriendList(Owner.sortState.GetFollowList2()));
						if (!IsDisposed)
						{
							State = 1;
						}
						return true;
					}
					// Without a follow list, control falls through to the follower section while
					// still in state 0.
					break;
				case 1:
					// Starts a separate coroutine without waiting for it, then goes on to the
					// follower section.
					Owner.StartCoroutine(Owner.CreateIndexedRoutine(-21, Owner.SortFriendList(Owner.sortState.GetFollowList2())));
					break;
				case 2:
					Owner.StartCoroutine(Owner.CreatePagedRoutine(48, Owner.SortFriendList2(Owner.sortState.GetFollowerList16())));
					break;
				default:
					return false;
			}
			//フォロワーリスト
			if (state != 2 && Owner.sortState.GetFollowerList14() != null)
			{
				// GetSprite reads from this array, so it holds one slot per follower.
				Owner.SpriteCache = new Sprite[Owner.sortState.GetFollowerList4().Count];
				Current = Owner.CreatePagedListRoutine(23, Owner.SortFriendList2(Owner.sortState.GetFollowerList8()));
				if (!IsDisposed)
				{
					State = 2;
				}
				return true;
			}
			// The final step yields a routine that runs ShowFadeInAndReturn; state 3 then hits the
			// default case and ends the iteration.
			Current = Owner.CreateActionRoutine(new System.Action(ShowFadeInAndReturn));
			if (!IsDisposed)
			{
				State = 3;
			}
			return true;
		}

		internal void ShowFadeInAndReturn()
		{
			Owner.ShowGachaHeader();
			// Delegate equality compares method and target, so after this call the shared cache
			// always holds RunTutorialStepC.
			if (cachedFadeCallback == null || cachedFadeCallback != new System.Action(RunTutorialStepC))
			{
				cachedFadeCallback = new System.Action(RunTutorialStepC);
			}
			ScreenManager.LGLHMDAMHPJ(cachedFadeCallback);
		}

		internal void ShowHomeAfterLoad()
		{
			Owner.ShowBattleTitleOrStory();
			// This fills the cache only when it is null. After ShowFadeInAndReturn has run, it
			// passes RunTutorialStepC, which also ends in ShowFriendTutorial.
			if (cachedFadeCallback == null)
			{
				cachedFadeCallback = new System.Action(RunTutorialStepB);
			}
			ScreenManager.KJFDAJEEMFJ(cachedFadeCallback);
		}

		internal void FadeInFromBattle()
		{
			Owner.ShowTitleForFollowers();
			if (cachedFadeCallback == null)
			{
				cachedFadeCallback = new System.Action(ShowFriendTutorial);
			}
			ScreenManager.FadeIn(cachedFadeCallback);
		}

		internal void ShowStoryAndReturn()
		{
			Owner.ShowBattleTitleOrStory();
			// Builds a new delegate on each call and leaves the shared cache untouched.
			ScreenManager.LGLHMDAMHPJ(new System.Action(RunSkinshipTutorial));
		}

		internal void FadeInAfterProfile()
		{
			Owner.ShowHomeLayout();
			if (cachedFadeCallback == null)
			{
				cachedFadeCallback = new System.Action(ShowFriendTutorial);
			}
			ScreenManager.FadeIn(cachedFadeCallback);
		}

		internal void FadeInFromMenu()
		{
			Owner.ShowGachaHeader();
			if (cachedFadeCallback == null)
			{
				cachedFadeCallback = new System.Action(RunTutorialStepC);
			}
			ScreenManager.FadeIn(cachedFadeCallback);
		}

		internal void FadeOutToMenu()
		{
			Owner.ShowHomeLayout();
			if (cachedFadeCallback == null)
			{
				cachedFadeCallback = new System.Action(RunTutorialStepC);
			}
			ScreenManager.KJFDAJEEMFJ(cachedFadeCallback);
		}

		/// <summary>
		/// Both wrappers simply forward to ShowFriendTutorial.
		/// </summary>
		private static void RunTutorialStepB() { ShowFriendTutorial(); }

		private static void RunTutorialStepC() { ShowFriendTutorial(); }

		//チュートリアル-フレンド画面
		private static void ShowFriendTutorial()
		{
			// Runs the Friend tutorial step with no completion callback.
			TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.Friend, null);
		}
	}
}
