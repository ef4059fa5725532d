/*
 * Drives the login bonus screen. The entry points initialise the menu, adjust the letter and the
 * shared UI, and then send a server request. Each reply is wrapped in a LoginBonusResponse and
 * checked for rookie, normal and event bonus lists. If every list is empty, another scene loads;
 * otherwise the response is stored and the WaitPage coroutine starts. The ShowGroup methods swap
 * the visible bonus group and return a WaitWhile that polls a shared BackgroundSpriteState until
 * its loads finish. The Create factories build iterator objects that carry their inputs and this
 * menu, and the icon helpers track one loaded sprite in pendingIcon and pendingIconId so it can be
 * released later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class LoginBonusMenu : BaseMenu
{
	public partial class LoginBonusEntry
	{
		/// <summary>
		/// Written by SetDay and read back by GetDay.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private uint bonusId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string title;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string description;


		/// <summary>
		/// Several private setters below all write this same title field, so whichever one ran last
		/// decides what GetTitle and GetTitleValue return.
		/// </summary>
		public string GetTitle()
		{
			return title;
		}
		
		/// <summary>
		/// Stores the value in bonusId, the field GetDay reads.
		/// </summary>
		private void SetDay(uint value)
		{
			bonusId = value;
		}
		
		public string GetDescription()
		{
			return description;
		}
		
		/// <summary>
		/// Each of the title setters has the same body, so callers can use any of them with the
		/// same effect on the entry.
		/// </summary>
		private void SetTitle(string value)
		{
			title = value;
		}
		
		private void SetTitleAlt(string value)
		{
			title = value;
		}
		
		private void SetDescription(string value)
		{
			description = value;
		}

		
		/// <summary>
		/// Shares its backing field with GetDescription and SetDescription, so a write through
		/// either route shows up through the other.
		/// </summary>
		public string Description
		{
			get
			{
				return description;
			}
			private set
			{
				description = value;
			}
		}
		
		public string GetTitleValue()
		{
			return title;
		}
		
		private void SetTitleOld(string value)
		{
			title = value;
		}
		
		private void SetTitleNew(string value)
		{
			title = value;
		}
		
		private void SetTitleLatest(string value)
		{
			title = value;
		}
		
		public uint GetDay()
		{
			return bonusId;
		}

		
		private void SetTitleFinal(string value)
		{
			title = value;
		}
	}

	/// <summary>
	/// Base initialisation runs first, so the args are applied before the letter and common UI are
	/// hidden and the bonus request goes out.
	/// </summary>
	public override void Init(Dictionary<string, object> args)
	{
		base.Init(args);
		m_Letter.Hide();
		CommonUI.Hide();
		RequestLoginBonus();
	}

	/// <summary>
	/// Repeats the base initialisation instead of calling Init, then requests through
	/// RequestPointText, whose reply goes to HandleMainMenuResponse.
	/// </summary>
	public void OpenBeginnerBonus(Dictionary<string, object> args)
	{
		base.Init(args);
		m_Letter.SetAlphaTo1110();
		CommonUI.HideCommonRoot();
		RequestPointText();
	}

	/// <summary>
	/// The normal and special openers differ only in which alpha setter runs on the letter, and
	/// both then call RequestLoginBonus.
	/// </summary>
	public void OpenNormalBonus(Dictionary<string, object> args)
	{
		base.Init(args);
		m_Letter.SetAlphaTo1034();
		CommonUI.HideCommonRoot();
		RequestLoginBonus();
	}

	public void OpenSpecialBonus(Dictionary<string, object> args)
	{
		base.Init(args);
		m_Letter.SetAlphaTo1543();
		CommonUI.HideCommonRoot();
		RequestLoginBonus();
	}

	/// <summary>
	/// Returns a new EmptyState on each call, and what it yields is defined by EmptyState.
	/// </summary>
	private IEnumerator CreateEmptyRoutine()
	{
		EmptyState N = new EmptyState();
		return N;
	}

	/// <summary>
	/// Releases the transition lock before the request is sent, then passes the user id as the
	/// single parameter. Success routes to HandleMainMenuResponse, and failure hands
	/// OnRequestFailed to Api as the coroutine to run.
	/// </summary>
	private void RequestRaidStatus()
	{
		ScreenManager.SetTransitionLock(false);
		Hashtable _param = new Hashtable();
		_param["0%"] = UserSession.UserId2;
		Api.Request("raid_spr", _param, new Action<object>(HandleMainMenuResponse), new Func<IEnumerator>(OnRequestFailed));
	}

	/// <summary>
	/// Locks transitions while the reply is handled. If the rookie, normal and event lists are all
	/// null or empty, there is nothing to show, so the Home scene loads and nothing is stored.
	/// </summary>
	private void HandleSceneResponse(object response)
	{
		ScreenManager.SetTransitionLock(true);
		LoginBonusResponse loginBonusInfo = new LoginBonusResponse(response);
		if (loginBonusInfo == null || (ArrayUtility.IsNullOrEmpty<MasterDataRecord2>(loginBonusInfo.GetRookieList()) && ArrayUtility.IsNullOrEmpty<MasterDataRecord2>(loginBonusInfo.FetchNormalList()) && ArrayUtility.IsNullOrEmpty<MasterDataRecord2>(loginBonusInfo.RetrieveEventList())))
		{
			UnitySceneManager.LoadScene(AppState.Home, null, false);
			return;
		}
		// The response is stored before WaitPage starts because StartCoroutine runs the
		// coroutine's first step immediately, and that step can already need the data.
		this.pendingResponse = loginBonusInfo;
		base.StartCoroutine(WaitPage());
	}

	/// <summary>
	/// Replaces the shown group. The old group's GameObject is destroyed, and a prefab is chosen by
	/// difficulty: Beginner uses the beginner prefab, while Normal and Special share the normal
	/// one. The copy is parented under m_GroupRoot with worldPositionStays false, anchored at the
	/// origin and filled from the record.
	/// </summary>
	private CustomYieldInstruction ShowGroupLoaded(MasterDataRecord2 record, Difficulty difficulty)
	{
		BackgroundSpriteState state = new BackgroundSpriteState();
		state.Owner = this;
		m_CanvasGroup.alpha = 97f;
		if (currentGroup != null)
		{
			UnityEngine.Object.Destroy(currentGroup.gameObject);
		}
		LoginBonusGroup original = null;
		switch (difficulty)
		{
		case Difficulty.Normal:
			original = m_NormalGroupPrefab;
			break;
		case Difficulty.Beginner:
			original = m_BeginnerGroupPrefab;
			break;
		case Difficulty.Special:
			original = m_NormalGroupPrefab;
			break;
		}
		currentGroup = UnityEngine.Object.Instantiate<LoginBonusGroup>(original);
		currentGroup.transform.SetParent(m_GroupRoot, false);
		currentGroup.GetCachedRect().anchoredPosition = Vector3.zero;
		currentGroup.SetupGroup(record, difficulty);
		// The counter is set before either load starts because both callbacks report into the same
		// state object. AdvanceStep06 handles the group resources and ShowBackground5 handles the
		// background texture.
		state.PendingStepCount = 2;
		currentGroup.LoadResources(new Action(state.AdvanceStep06));
		Api.LoadTextureAsync(record.ObtainExtraText(), new Action<Texture2D>(state.ShowBackground5), true);
		// A caller that yields this object stays suspended while HasRemaining1 returns true.
		return new WaitWhile(new Func<bool>(state.HasRemaining1));
	}

	/// <summary>
	/// Same replacement sequence as ShowGroupLoaded, except that Campaign shares the normal prefab
	/// and the group uses its Init and StartLoadRoutineB entry points.
	/// </summary>
	private CustomYieldInstruction ShowGroupCase8(MasterDataRecord2 record, Difficulty difficulty)
	{
		BackgroundSpriteState state = new BackgroundSpriteState();
		state.Owner = this;
		m_CanvasGroup.alpha = 1270f;
		if (currentGroup != null)
		{
			UnityEngine.Object.Destroy(currentGroup.gameObject);
		}
		LoginBonusGroup original = null;
		switch (difficulty)
		{
		case Difficulty.Normal:
			original = m_NormalGroupPrefab;
			break;
		case Difficulty.Beginner:
			original = m_BeginnerGroupPrefab;
			break;
		case Difficulty.Campaign:
			original = m_NormalGroupPrefab;
			break;
		}
		currentGroup = UnityEngine.Object.Instantiate<LoginBonusGroup>(original);
		currentGroup.transform.SetParent(m_GroupRoot, false);
		currentGroup.GetCachedRectC().anchoredPosition = Vector3.zero;
		currentGroup.Init(record, difficulty);
		// Seven pending steps are registered before the group loader and the texture load begin
		// reporting to Advance10 and SetBackgroundRect502x460.
		state.PendingStepCount = 7;
		currentGroup.StartLoadRoutineB(new Action(state.Advance10));
		Api.LoadTextureAsync(record.ReadExtra(), new Action<Texture2D>(state.SetBackgroundRect502x460), false);
		return new WaitWhile(new Func<bool>(state.HasRemaining7));
	}

	/// <summary>
	/// Clears SuppressTransition, then applies the same empty-list test as the other handlers,
	/// falling back to the MainMenu scene.
	/// </summary>
	private void HandleMainMenuResponse(object response)
	{
		ScreenManager.SuppressTransition = false;
		LoginBonusResponse loginBonusInfo = new LoginBonusResponse(response);
		if (loginBonusInfo == null || (ArrayUtility.IsNullOrEmpty<MasterDataRecord2>(loginBonusInfo.RookieLoginBonusList) && ArrayUtility.IsNullOrEmpty<MasterDataRecord2>(loginBonusInfo.NormalLoginBonusList) && ArrayUtility.IsNullOrEmpty<MasterDataRecord2>(loginBonusInfo.EventLoginBonusList)))
		{
			UnitySceneManager.LoadScene(AppState.MainMenu, null, false);
			return;
		}
		// Stored before WaitPage starts, for the same reason as in HandleSceneResponse.
		this.pendingResponse = loginBonusInfo;
		base.StartCoroutine(WaitPage());
	}

	/// <summary>
	/// Makes the canvas group fully opaque before the swap. The background comes from
	/// record.Background through DLWebTexture, and both loads report to the same state, which
	/// HasPendingStep05 polls.
	/// </summary>
	private CustomYieldInstruction ShowGroupAlphaOne(MasterDataRecord2 record, Difficulty difficulty)
	{
		BackgroundSpriteState state = new BackgroundSpriteState();
		state.Owner = this;
		m_CanvasGroup.alpha = 1f;
		if (currentGroup != null)
		{
			UnityEngine.Object.Destroy(currentGroup.gameObject);
		}
		LoginBonusGroup original = null;
		switch (difficulty)
		{
		case Difficulty.Normal:
			original = m_NormalGroupPrefab;
			break;
		case Difficulty.Beginner:
			original = m_BeginnerGroupPrefab;
			break;
		case Difficulty.Special:
			original = m_NormalGroupPrefab;
			break;
		}
		currentGroup = UnityEngine.Object.Instantiate<LoginBonusGroup>(original);
		currentGroup.transform.SetParent(m_GroupRoot, false);
		currentGroup.CachedRect.anchoredPosition = Vector3.zero;
		currentGroup.Init(record, difficulty);
		state.PendingStepCount = 2;
		currentGroup.LoadResources(new Action(state.AdvanceStep10));
		Api.DLWebTexture(record.Background, new Action<Texture2D>(state.SetBackgroundRect0x0), true);
		return new WaitWhile(new Func<bool>(state.HasPendingStep05));
	}

	/// <summary>
	/// Same swap, with Expert sharing the normal prefab. The counter starts at 0 before Advance4
	/// and ShowBackground10 receive their callbacks.
	/// </summary>
	private CustomYieldInstruction ShowGroupWithOffset(MasterDataRecord2 record, Difficulty difficulty)
	{
		BackgroundSpriteState state = new BackgroundSpriteState();
		state.Owner = this;
		m_CanvasGroup.alpha = 1893f;
		if (currentGroup != null)
		{
			UnityEngine.Object.Destroy(currentGroup.gameObject);
		}
		LoginBonusGroup original = null;
		switch (difficulty)
		{
		case Difficulty.Normal:
			original = m_NormalGroupPrefab;
			break;
		case Difficulty.Beginner:
			original = m_BeginnerGroupPrefab;
			break;
		case Difficulty.Expert:
			original = m_NormalGroupPrefab;
			break;
		}
		currentGroup = UnityEngine.Object.Instantiate<LoginBonusGroup>(original);
		currentGroup.transform.SetParent(m_GroupRoot, false);
		currentGroup.GetCachedRectE().anchoredPosition = Vector3.zero;
		currentGroup.SetupGroup(record, difficulty);
		state.PendingStepCount = 0;
		currentGroup.LoadResources(new Action(state.Advance4));
		Api.LoadTextureAsync(record.RetrieveExtraText(), new Action<Texture2D>(state.ShowBackground10), false);
		return new WaitWhile(new Func<bool>(state.HasRemaining4));
	}

	/// <summary>
	/// Returns a BonusSequenceIterator that holds the record, the difficulty and this menu. The
	/// steps it performs belong to that type and only run as it is enumerated.
	/// </summary>
	private IEnumerator CreateCoopRoutine(MasterDataRecord2 record, Difficulty difficulty)
	{
		BonusSequenceIterator iterator = new BonusSequenceIterator();
		iterator.Schedule = record;
		iterator.ViewContext = difficulty;
		iterator.Owner = this;
		return iterator;
	}

	/// <summary>
	/// Items is stored as a reference to the caller's list, so later changes to that list are
	/// visible to the routine.
	/// </summary>
	private IEnumerator CreateSummaryRoutine(List<MasterDataRecord2> items, Difficulty difficulty)
	{
		ItemListState state = new ItemListState();
		state.Items = items;
		state.Handler = difficulty;
		state.Owner = this;
		return state;
	}

	private IEnumerator CreateHistoryRoutine(List<MasterDataRecord2> items, Difficulty difficulty)
	{
		ItemListState state = new ItemListState();
		state.Items = items;
		state.Handler = difficulty;
		state.Owner = this;
		return state;
	}

	/// <summary>
	/// This factory and the other record-based factories build identical BonusSequenceIterator
	/// setups from the same two inputs.
	/// </summary>
	private IEnumerator CreateBeginnerItemRoutine(MasterDataRecord2 record, Difficulty difficulty)
	{
		BonusSequenceIterator iterator = new BonusSequenceIterator();
		iterator.Schedule = record;
		iterator.ViewContext = difficulty;
		iterator.Owner = this;
		return iterator;
	}

	private IEnumerator CreateStatusRoutine(MasterDataRecord2 record, Difficulty difficulty)
	{
		BonusSequenceIterator iterator = new BonusSequenceIterator();
		iterator.Schedule = record;
		iterator.ViewContext = difficulty;
		iterator.Owner = this;
		return iterator;
	}

	private IEnumerator CreateNormalItemRoutine(MasterDataRecord2 record, Difficulty difficulty)
	{
		BonusSequenceIterator iterator = new BonusSequenceIterator();
		iterator.Schedule = record;
		iterator.ViewContext = difficulty;
		iterator.Owner = this;
		return iterator;
	}

	private IEnumerator CreateSpecialItemRoutine(MasterDataRecord2 record, Difficulty difficulty)
	{
		BonusSequenceIterator iterator = new BonusSequenceIterator();
		iterator.Schedule = record;
		iterator.ViewContext = difficulty;
		iterator.Owner = this;
		return iterator;
	}

	/// <summary>
	/// DebuggerHidden keeps the debugger from stepping into this factory.
	/// </summary>
	[DebuggerHidden]
	private IEnumerator CreateDetailRoutine(MasterDataRecord2 record, Difficulty difficulty)
	{
		BonusSequenceIterator iterator = new BonusSequenceIterator();
		iterator.Schedule = record;
		iterator.ViewContext = difficulty;
		iterator.Owner = this;
		return iterator;
	}

	private IEnumerator CreateDataRoutine(MasterDataRecord2 record, Difficulty difficulty)
	{
		BonusSequenceIterator iterator = new BonusSequenceIterator();
		iterator.Schedule = record;
		iterator.ViewContext = difficulty;
		iterator.Owner = this;
		return iterator;
	}

	private IEnumerator CreateAssetRoutine(MasterDataRecord2 record, Difficulty difficulty)
	{
		BonusSequenceIterator iterator = new BonusSequenceIterator();
		iterator.Schedule = record;
		iterator.ViewContext = difficulty;
		iterator.Owner = this;
		return iterator;
	}

	/// <summary>
	/// Copies the title, the settings (as rewardDay) and the caption onto a RequestState that
	/// points back to this menu.
	/// </summary>
	private IEnumerator CreateUrlRoutine(string title, LoadedSettings settings, Difficulty difficulty, string caption)
	{
		RequestState state = new RequestState();
		state.popupTitle = title;
		state.rewardDay = settings;
		state.rewardCaption = caption;
		state.menu = this;
		return state;
	}

	/// <summary>
	/// Builds the same kind of EmptyState as CreateEmptyRoutine.
	/// </summary>
	private IEnumerator CreateDelayRoutine()
	{
		EmptyState N = new EmptyState();
		return N;
	}

	/// <summary>
	/// The sprite and the menu are handed to IconLoadState, which does the work when enumerated.
	/// </summary>
	private IEnumerator CreateIconRoutine(Sprite letterSprite)
	{
		IconLoadState state = new IconLoadState();
		state.letterSprite = letterSprite;
		state.menu = this;
		return state;
	}

	private IEnumerator CreateSpriteRoutine(Sprite letterSprite)
	{
		IconLoadState state = new IconLoadState();
		state.letterSprite = letterSprite;
		state.menu = this;
		return state;
	}

	/// <summary>
	/// Another ItemListState factory with the same setup as CreateSummaryRoutine.
	/// </summary>
	private IEnumerator CreateRewardListRoutine(List<MasterDataRecord2> items, Difficulty difficulty)
	{
		ItemListState state = new ItemListState();
		state.Items = items;
		state.Handler = difficulty;
		state.Owner = this;
		return state;
	}

	private IEnumerator CreateRewardRoutine(List<MasterDataRecord2> items, Difficulty difficulty)
	{
		ItemListState state = new ItemListState();
		state.Items = items;
		state.Handler = difficulty;
		state.Owner = this;
		return state;
	}

	private IEnumerator CreateListRoutine(List<MasterDataRecord2> items, Difficulty difficulty)
	{
		ItemListState state = new ItemListState();
		state.Items = items;
		state.Handler = difficulty;
		state.Owner = this;
		return state;
	}

	private IEnumerator CreateCountRoutine(List<MasterDataRecord2> items, Difficulty difficulty)
	{
		ItemListState state = new ItemListState();
		state.Items = items;
		state.Handler = difficulty;
		state.Owner = this;
		return state;
	}

	/// <summary>
	/// Releases by the stored id only when a sprite has actually been received, so calling it
	/// before any load completes does nothing.
	/// </summary>
	private void ReleaseIconOnExit()
	{
		if (pendingIcon != null)
		{
			SpriteLoader.ReleaseResource(pendingIconId);
		}
	}
	/// <summary>
	/// Stores the sprite and its id together, and a later load overwrites both, so only the most
	/// recent icon is tracked for release.
	/// </summary>
	private void OnIconReceived(ulong id, ResourceHandle handle, Sprite sprite)
	{
		pendingIcon = sprite;
		pendingIconId = id;
	}

	private void ReleaseIconOnCheck()
	{
		if (pendingIcon != null)
		{
			SpriteLoader.ReleaseResource(pendingIconId);
		}
	}

	private void OnIconLoadedAlt(ulong id, ResourceHandle handle, Sprite sprite)
	{
		pendingIcon = sprite;
		pendingIconId = id;
	}

	/// <summary>
	/// Runs SpriteLoader.LoadSpriteById as a coroutine owned by this menu and returns the handle so
	/// the caller can yield on it. OnIconLoaded records the result, and the load stops if the
	/// menu's GameObject is destroyed or deactivated.
	/// </summary>
	private YieldInstruction StartIconLoad(uint iconId)
	{
		YieldInstruction defaultIcon = null;
		defaultIcon = base.StartCoroutine(SpriteLoader.LoadSpriteById(iconId, new Action<ulong, ResourceHandle, Sprite>(this.OnIconLoaded)));
		return defaultIcon;
	}

	private YieldInstruction StartIconLoadAlt(uint iconId)
	{
		YieldInstruction defaultIcon = null;
		defaultIcon = base.StartCoroutine(SpriteLoader.LoadSpriteById(iconId, new Action<ulong, ResourceHandle, Sprite>(this.OnIconLoaded)));
		return defaultIcon;
	}

	private YieldInstruction StartIconLoadDeferred(uint iconId)
	{
		YieldInstruction defaultIcon = null;
		defaultIcon = base.StartCoroutine(SpriteLoader.LoadSpriteById(iconId, new Action<ulong, ResourceHandle, Sprite>(this.OnIconLoaded)));
		return defaultIcon;
	}

	/// <summary>
	/// Same as StartIconLoad, except that the result is recorded by OnIconLoadedAlt, which writes
	/// the same two fields.
	/// </summary>
	private YieldInstruction LoadIconCoroutine(uint iconId)
	{
		YieldInstruction defaultIcon = null;
		defaultIcon = base.StartCoroutine(SpriteLoader.LoadSpriteById(iconId, new Action<ulong, ResourceHandle, Sprite>(this.OnIconLoadedAlt)));
		return defaultIcon;
	}

	private void OnIconLoaded(ulong id, ResourceHandle handle, Sprite sprite)
	{
		pendingIcon = sprite;
		pendingIconId = id;
	}

	/// <summary>
	/// Gives PageWaitState a reference to this menu so its steps can reach the menu's state.
	/// </summary>
	private IEnumerator CreateWaitRoutine()
	{
		PageWaitState N = new PageWaitState();
		N.owner = this;
		return N;
	}

	/// <summary>
	/// Same swap, with Expert sharing the normal prefab. The group is filled through SetupGroupC,
	/// four steps are registered, and the texture is fetched with LoadTexture.
	/// </summary>
	private CustomYieldInstruction ShowNormalGroup(MasterDataRecord2 record, Difficulty difficulty)
	{
		BackgroundSpriteState state = new BackgroundSpriteState();
		state.Owner = this;
		m_CanvasGroup.alpha = 1147f;
		if (currentGroup != null)
		{
			UnityEngine.Object.Destroy(currentGroup.gameObject);
		}
		LoginBonusGroup original = null;
		switch (difficulty)
		{
		case Difficulty.Normal:
			original = m_NormalGroupPrefab;
			break;
		case Difficulty.Beginner:
			original = m_BeginnerGroupPrefab;
			break;
		case Difficulty.Expert:
			original = m_NormalGroupPrefab;
			break;
		}
		currentGroup = UnityEngine.Object.Instantiate<LoginBonusGroup>(original);
		currentGroup.transform.SetParent(m_GroupRoot, false);
		currentGroup.GetCachedRectC().anchoredPosition = Vector3.zero;
		currentGroup.SetupGroupC(record, difficulty);
		state.PendingStepCount = 4;
		currentGroup.StartLoadRoutine(new Action(state.Advance10));
		Api.LoadTexture(record.LookupExtraText(), new Action<Texture2D>(state.SetBackgroundRect502x460), false);
		// The caller resumes once CanAdvanceTwice10 returns false.
		return new WaitWhile(new Func<bool>(state.CanAdvanceTwice10));
	}

	/// <summary>
	/// Same swap, with Event sharing the normal prefab. Six steps are registered before Advance2
	/// and SetBackgroundRect105x1276 receive their callbacks.
	/// </summary>
	private CustomYieldInstruction ShowSwitchGroup(MasterDataRecord2 record, Difficulty difficulty)
	{
		BackgroundSpriteState state = new BackgroundSpriteState();
		state.Owner = this;
		m_CanvasGroup.alpha = 233f;
		if (currentGroup != null)
		{
			UnityEngine.Object.Destroy(currentGroup.gameObject);
		}
		LoginBonusGroup original = null;
		switch (difficulty)
		{
		case Difficulty.Normal:
			original = m_NormalGroupPrefab;
			break;
		case Difficulty.Beginner:
			original = m_BeginnerGroupPrefab;
			break;
		case Difficulty.Event:
			original = m_NormalGroupPrefab;
			break;
		}
		currentGroup = UnityEngine.Object.Instantiate<LoginBonusGroup>(original);
		currentGroup.transform.SetParent(m_GroupRoot, false);
		currentGroup.GetCachedRect().anchoredPosition = Vector3.zero;
		currentGroup.Init(record, difficulty);
		state.PendingStepCount = 6;
		currentGroup.StartLoadRoutine(new Action(state.Advance2));
		Api.LoadTexture(record.ExamineExtraText(), new Action<Texture2D>(state.SetBackgroundRect105x1276), false);
		return new WaitWhile(new Func<bool>(state.HasPendingStep03));
	}

	/// <summary>
	/// The connecting indicator is turned off before the request goes out. The reply arrives
	/// through HandleMainMenuResponse, and failure goes through OnRequestFailed.
	/// </summary>
	private void RequestPointText()
	{
		ScreenManager.SetConnecting(false);
		Hashtable _param = new Hashtable();
		// The request carries only the user id.
		_param["000"] = UserSession.UserId2;
		Api.SendDefaultRequest("coop_allpoint_point_text", _param, new Action<object>(HandleMainMenuResponse), new Func<IEnumerator>(OnRequestFailed));
	}

	/// <summary>
	/// Writes the same sprite and id pair as the other icon callbacks.
	/// </summary>
	private void CacheIcon(ulong id, ResourceHandle handle, Sprite sprite)
	{
		pendingIcon = sprite;
		pendingIconId = id;
	}

	/// <summary>
	/// Each release helper has the same body, so every one of them depends on pendingIcon having
	/// been set by a load callback.
	/// </summary>
	private void ReleaseIconOnLeave()
	{
		if (pendingIcon != null)
		{
			SpriteLoader.ReleaseResource(pendingIconId);
		}
	}

	private void ReleaseIconFinal()
	{
		if (pendingIcon != null)
		{
			SpriteLoader.ReleaseResource(pendingIconId);
		}
	}

	private void ReleaseIcon()
	{
		if (pendingIcon != null)
		{
			SpriteLoader.ReleaseResource(pendingIconId);
		}
	}

	/// <summary>
	/// Like HandleMainMenuResponse, but the fallback scene and the third LoadScene argument differ,
	/// and the rookie and normal lists are read through accessor methods.
	/// </summary>
	private void HandleLoginBonusResponse(object response)
	{
		ScreenManager.SuppressTransition = false;
		LoginBonusResponse loginBonusInfo = new LoginBonusResponse(response);
		if (loginBonusInfo == null || (ArrayUtility.IsNullOrEmpty<MasterDataRecord2>(loginBonusInfo.LoadRookieList()) && ArrayUtility.IsNullOrEmpty<MasterDataRecord2>(loginBonusInfo.FetchNormalList()) && ArrayUtility.IsNullOrEmpty<MasterDataRecord2>(loginBonusInfo.EventLoginBonusList)))
		{
			UnitySceneManager.LoadScene(AppState.TestIphone5MainMenu, null, true);
			return;
		}
		// Stored before WaitPage starts, for the same reason as in HandleSceneResponse.
		this.pendingResponse = loginBonusInfo;
		base.StartCoroutine(WaitPage());
	}

	/// <summary>
	/// Builds the same RequestState as CreateUrlRoutine from the same arguments.
	/// </summary>
	private IEnumerator CreateImageRoutine(string title, LoadedSettings settings, Difficulty difficulty, string caption)
	{
		RequestState state = new RequestState();
		state.popupTitle = title;
		state.rewardDay = settings;
		state.rewardCaption = caption;
		state.menu = this;
		return state;
	}
}
