/*
 * A Unity login-bonus menu whose public entry points take an argument dictionary, set up the menu
 * and the reward letter, hide the shared UI, and then send one server request keyed by the current
 * user id. Each response handler wraps the raw reply in a LoginBonusResponse and passes its
 * rookie, normal and event lists to ArrayUtility.JKBEBHHCBAD. When that check holds for all three
 * lists, the handler leaves for a fixed scene. Otherwise it stores the reply in pendingResponse
 * and starts a page-wait coroutine. The coroutine methods return hand-built state objects that
 * hold a reference back to this menu. Icon loads keep the last sprite and its id in shared fields,
 * and that id is released later.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;




public partial class LoginBonusMenu : BaseMenu
{
	/// <summary>
	/// The normal, beginner and special group prefabs are chosen by LoadGroup from the Difficulty
	/// it is given; an instance of one of them becomes currentGroup.
	/// </summary>
	[Header("--通常ログボ一覧プレハブ")] [SerializeField]
	LoginBonusGroup m_NormalGroupPrefab;

	[Header("--初心者ログボ一覧プレハブ")] [SerializeField]
	LoginBonusGroup m_BeginnerGroupPrefab;

	[Header("--特別ログボ一覧プレハブ")] [SerializeField]
	LoginBonusGroup m_SpecialGroupPrefab;

	/// <summary>
	/// Container for the instantiated group. LoadGroup parents the group here with
	/// worldPositionStays false, so the prefab keeps its local layout and is then moved to the
	/// anchor origin.
	/// </summary>
	[Header("--ログボ一覧オブジェの親")] [SerializeField]
	RectTransform m_GroupRoot;
	[Header("--背景画像")] [SerializeField]
	Image m_BGImage;

	[Header("--獲得時用項目プレハブ")] [SerializeField] LoginBonusItem m_ItemPrefab;

	[Header("--手紙")] [SerializeField]
	RewardLetter m_Letter;

	[Header("--CanvasGroup")] [SerializeField]
	CanvasGroup m_CanvasGroup;

	/// <summary>
	/// Holds at most one live group at a time, because LoadGroup destroys the previous group's
	/// GameObject before it creates a new one.
	/// </summary>
	private LoginBonusGroup currentGroup;
	
	/// <summary>
	/// Written by every response handler just before it starts a page-wait coroutine; the state
	/// objects are built with Owner set to this menu.
	/// </summary>
	private LoginBonusResponse pendingResponse;

	
	/// <summary>
	/// Init runs first, so the menu is set up before the request goes out and before any response
	/// callback can arrive.
	/// </summary>
	public void DOJMNOHDJHN(System.Collections.Generic.Dictionary<string, object> args)
	{
		Init(args);
		m_Letter.SetAlphaTo1110();
		CommonUI.Hide();
		
		
		RequestFrame();
	}


	/// <summary>
	/// The &amp;&amp; chain sends control to the Battle scene only when the check returns true for
	/// all three lists; if any one list fails the check, control goes to the page flow instead. For
	/// example, a true rookie result with a false normal result still reaches WaitPageF.
	/// </summary>
	private void HandleBattleResponse(System.Object response)
	{
		ScreenManager.NNCPIHMHKJI(false);
		
		
		LoginBonusResponse loginBonus = new LoginBonusResponse(response);
		if(loginBonus == null 
			||
			(
			ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.GetRookieList()) 
			&& ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.ReadNormalList())
			&& ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.GetEventList())
			))
		{
			UnitySceneManager.LoadScene(AppState.Battle, null, false);
			
		}
		else
		{
			
			
			pendingResponse = loginBonus;
			StartCoroutine(WaitPageF());
		}
	}
	
	bool isReady = false;
	/// <summary>
	/// pendingIcon only records whether a load has delivered a sprite; the release itself uses
	/// pendingIconId.
	/// </summary>
	Sprite pendingIcon;
	ulong pendingIconId;
	
	/// <summary>
	/// Releases by id only when a sprite has been stored. pendingIcon is not reset here.
	/// </summary>
	void FreeIcon()
	{
		if(pendingIcon != null)
			SpriteLoader.ReleaseAsset(pendingIconId);
	}
	
	/// <summary>
	/// Pairs the request with HandleStagingResponse on success and OnStagingRequestFailed on
	/// failure.
	/// </summary>
	void RequestStaging()
	{
		ScreenManager.AAGADFMMIJK(false);
		
		// Every request builder in this class sends UserSession.UserId under a key specific to
		// that request.
		Hashtable parameters = new Hashtable();
		parameters[@"nothing tag"] = UserSession.UserId; 
		Api.SendRequestWithLoading("https://stg-game.example", parameters, HandleStagingResponse, OnStagingRequestFailed);
	}


	
	/// <summary>
	/// Same order as the other entry points, but it hides only the common root rather than calling
	/// CommonUI.Hide.
	/// </summary>
	public void CJHCKOCMMDM(System.Collections.Generic.Dictionary<string, object> args)
	{
		Init(args);
		m_Letter.SetAlphaTo1110();
		CommonUI.HideCommonRoot();
		
		RequestRibbon();
	}


	
	public void IPELGNDLKJG(System.Collections.Generic.Dictionary<string, object> args)
	{
		Init(args);
		m_Letter.SetAlphaTo877();
		CommonUI.Hide();
		
		
		RequestEventMovie();
	}


	public void LNMHEMHDFDA(System.Collections.Generic.Dictionary<string, object> args)
	{
		Init(args);
		m_Letter.SetAlphaTo70();
		CommonUI.Hide();

		RequestRibbon();
	}


	/// <summary>
	/// Falls back to TestHudMainMenu with true as the third LoadScene argument. Otherwise it
	/// continues through WaitPage.
	/// </summary>
	private void HandleEventResponse(System.Object response)
	{
		ScreenManager.AAGADFMMIJK(true);
		
		
		LoginBonusResponse loginBonus = new LoginBonusResponse(response);
		if(loginBonus == null 
			||
			(
			ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.FetchRookieList()) 
			&& ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.GetNormalList())
			&& ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.GetEventList())
			))
		{
			UnitySceneManager.LoadScene(AppState.TestHudMainMenu, null, true);
			
		}
		else
		{
			
			pendingResponse = loginBonus;
			StartCoroutine(WaitPage());
		}
	}

	private void HandleRookieResponse(System.Object response)
	{
		ScreenManager.EACMHFJMLGK(true);

		LoginBonusResponse loginBonus = new LoginBonusResponse(response);
		if(loginBonus == null
			||
			(
			ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.ResolveRookieList())
			&& ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.NormalLoginBonusList)
			&& ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.LoadEventList())
			))
		{
			UnitySceneManager.LoadScene(AppState.TestHudMainMenu, null, true);
		}
		else
		{
			pendingResponse = loginBonus;
			StartCoroutine(WaitPageE());
		}
	}
	
	/// <summary>
	/// Sets ScreenManager.FNOHEOJKIOF to true. The paired callback, HandleTitleResponse, sets it
	/// back to false before it routes the reply.
	/// </summary>
	void RequestEventMovie()
	{
		ScreenManager.FNOHEOJKIOF = true;
		Hashtable parameters = new Hashtable();
		parameters[@"eventMovieData"] = UserSession.UserId; 
		Api.SendDefaultRequest("wYgkYPjTHDsY2gAhFDWdES", parameters, HandleTitleResponse, OnRequestFailed);
	}
	/// <summary>
	/// When the three-list check passes, control goes to the Title scene. Otherwise it goes through
	/// WaitPageD.
	/// </summary>
	private void HandleTitleResponse(System.Object response)
	{
		ScreenManager.FNOHEOJKIOF = false;
		
		
		LoginBonusResponse loginBonus = new LoginBonusResponse(response);
		if(loginBonus == null 
			||
			(
			ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.ReadRookieList()) 
			&& ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.GetNormalList())
			&& ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.RetrieveEventList())
			))
		{
			UnitySceneManager.LoadScene(AppState.Title, null, false);
			
		}
		else
		{
			
			pendingResponse = loginBonus;
			StartCoroutine(WaitPageD());
		}
	}

	/// <summary>
	/// Routes like HandleTitleResponse, but it calls ScreenManager.AGAOHOGBGHB(true) instead of
	/// clearing the flag.
	/// </summary>
	private void HandleTitleResponseWithOverlay(System.Object response)
	{
		ScreenManager.AGAOHOGBGHB(true);

		LoginBonusResponse loginBonus = new LoginBonusResponse(response);
		if(loginBonus == null
			||
			(
			ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.ReadRookieList())
			&& ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.FetchNormalList())
			&& ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.LoadEventList())
			))
		{
			UnitySceneManager.LoadScene(AppState.Title, null, false);
		}
		else
		{
			pendingResponse = loginBonus;
			StartCoroutine(WaitPageD());
		}
	}
	
	/// <summary>
	/// Uses BOICFIAAFEJ as its success callback, the same one RequestCharaReward uses, and
	/// OnFrameRequestFailed for failures.
	/// </summary>
	void RequestFrame()
	{
		ScreenManager.AAGADFMMIJK(false);
		
		Hashtable parameters = new Hashtable();
		parameters[@" s"] = UserSession.UserId; 
		
		Api.Request(@"com_chara_frame_bright", parameters, BOICFIAAFEJ, OnFrameRequestFailed);
	}

	/// <summary>
	/// Shares the DCOKFFAOALA success callback with RequestRibbon, but the two differ in the Api
	/// method, the parameter key and the failure callback.
	/// </summary>
	void RequestLoginBonus()
	{
		ScreenManager.FNOHEOJKIOF = true;
		Hashtable parameters = new Hashtable();
		
		
		
		
		parameters[@"userID"] = UserSession.UserId; 
		Api.Request(@"common/loginBonus", parameters, DCOKFFAOALA, OnRequestFailed);
	}

	void RequestRibbon()
	{
		ScreenManager.EACMHFJMLGK(true);
		Hashtable parameters = new Hashtable();
		parameters[@"redirect_uri"] = UserSession.UserId;
		Api.SendRequestSilently("cad_ribbon_{0}", parameters, DCOKFFAOALA, KCKFLABBGLB);
	}


	
	/// <summary>
	/// The entry point that leads to RequestCharaReward; the letter alpha setter is the only other
	/// step that differs from the other entry points.
	/// </summary>
	public void OOFCDANBIJD(System.Collections.Generic.Dictionary<string, object> args)
	{
		Init(args);
		m_Letter.SetAlphaTo1543();
		CommonUI.Hide();
		
		
		RequestCharaReward();
	}
	
	void RequestCharaReward()
	{
		ScreenManager.EACMHFJMLGK(true);
		Hashtable parameters = new Hashtable();
		parameters[@"af_currency"] = UserSession.UserId; 
		Api.SendDefaultRequest("loginbonus_reward_from_chara", parameters, BOICFIAAFEJ, OnRewardRequestFailed);
	}

	/// <summary>
	/// When the three-list check passes, control goes to the Story scene. Otherwise it continues
	/// through WaitPageG.
	/// </summary>
	void HandleStoryResponse(System.Object response)
	{
		ScreenManager.AGAOHOGBGHB(true);
		
		
		LoginBonusResponse loginBonus = new LoginBonusResponse(response);
		if(loginBonus == null 
			||
			(
			ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.CollectRookieList()) 
			&& ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.FetchNormalList())
			&& ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.GetEventList())
			))
		{
			UnitySceneManager.LoadScene(AppState.Story, null, false);
			
		}
		else
		{
			
			pendingResponse = loginBonus;
			StartCoroutine(WaitPageG());
		}
	}

	/// <summary>
	/// The handle argument is ignored. Each call overwrites the stored sprite and id, so only the
	/// most recently loaded icon's id is released later.
	/// </summary>
	void StoreIcon(ulong id, ResourceHandle handle, Sprite sprite)
	{
		pendingIcon = sprite;
		pendingIconId = id;
	}
	
	/// <summary>
	/// Each WaitPage variant returns a new PageWaitState rather than using a compiler-built
	/// iterator; StartCoroutine drives that object directly as the enumerator.
	/// </summary>
	IEnumerator WaitPageE()
	{
		return new PageWaitState { Owner = this };
	}
	
	
	/// <summary>
	/// Releases the stored icon id when the menu's GameObject is destroyed, using the same test as
	/// FreeIcon.
	/// </summary>
	private void OnDestroy()
	{
		if(pendingIcon !=null)
			SpriteLoader.ReleaseAsset(pendingIconId);
	}

	
	IEnumerator WaitPageG()
	{
		return new PageWaitState { Owner = this };
	}
	
	
	IEnumerator WaitPageD()
	{
		return new PageWaitState { Owner = this };
	}
	
	IEnumerator WaitPage()
	{
		return new PageWaitState { Owner = this };
	}

	IEnumerator WaitPageA()
	{
		return new PageWaitState { Owner = this };
	}

	IEnumerator WaitPageC()
	{
		return new PageWaitState { Owner = this };
	}

	IEnumerator WaitPageF()
	{
		return new PageWaitState { Owner = this };
	}
	
	/// <summary>
	/// Packs the list and the difficulty into an ItemListState; the difficulty is stored in its
	/// Handler field.
	/// </summary>
	IEnumerator ShowItemListA(List<MasterDataRecord2> items, Difficulty difficulty)
	{
		return new ItemListState { Items = items, Handler = difficulty, Owner = this };
	}

	IEnumerator ShowItemListB(List<MasterDataRecord2> items, Difficulty difficulty)
	{
		return new ItemListState { Items = items, Handler = difficulty, Owner = this };
	}

	IEnumerator ShowItemListC(List<MasterDataRecord2> items, Difficulty difficulty)
	{
		return new ItemListState { Items = items, Handler = difficulty, Owner = this };
	}
	
	/// <summary>
	/// Replaces the displayed group, starts two asynchronous loads and returns a wait object for
	/// the caller to yield on. For example, with Difficulty.Beginner the previous group is
	/// destroyed, m_BeginnerGroupPrefab is instantiated under m_GroupRoot, and it is initialised
	/// with the record.
	/// </summary>
	CustomYieldInstruction LoadGroup(MasterDataRecord2 record, Difficulty difficulty)
	{
		BackgroundSpriteState state = new BackgroundSpriteState();
		state.Owner = this;
		m_CanvasGroup.alpha = 1779f;
		if(currentGroup != null)
			Destroy(currentGroup.gameObject);

		LoginBonusGroup prefab = null;
		switch (difficulty)
		{
			case Difficulty.Normal:
				prefab = m_NormalGroupPrefab;
				break;
			case Difficulty.Beginner:
				prefab = m_BeginnerGroupPrefab;
				break;
			
			case Difficulty.Special:
				prefab = m_SpecialGroupPrefab;
				break;
		}
		
		// Difficulty values other than Normal, Beginner and Special leave prefab null at this
		// point.
		currentGroup = Instantiate(prefab);
		currentGroup.transform.SetParent(m_GroupRoot, false);
		// Vector3.zero converts implicitly to the Vector2 anchoredPosition, which places the group
		// at its anchors.
		currentGroup.GetCachedRectB().anchoredPosition = Vector3.zero;
		currentGroup.Init(record, difficulty);
		// Set to 2 before either load starts, so a callback that finishes immediately still finds
		// the count. The two loads are the group's resources and the background texture taken from
		// record.ReadExtraValue().
		state.PendingStepCount = 2;
		currentGroup.LoadResources(state.AdvanceStep12);
		Api.DLWebTexture(record.ReadExtraValue(), state.ShowBackground1, false);
		// The caller stays suspended while state.HasPendingStep03 returns true.
		return new WaitWhile(state.HasPendingStep03);
	}
	

	/// <summary>
	/// Identical in effect to StoreIcon and StoreIconAlt: the shared icon fields are overwritten
	/// and the handle is dropped.
	/// </summary>
	void KeepIcon(ulong id, ResourceHandle handle,Sprite sprite)
	{
		pendingIcon = sprite;
		pendingIconId = id;
	}
	
	/// <summary>
	/// Every failure callback of this shape returns a new EmptyState as its enumerator.
	/// </summary>
	IEnumerator OnRequestFailedA()
	{
		return new EmptyState();
	}

	IEnumerator OnRequestFailed()
	{
		return new EmptyState();
	}

	IEnumerator OnFrameRequestFailed()
	{
		return new EmptyState();
	}

	IEnumerator OnRequestFailedB()
	{
		return new EmptyState();
	}

	IEnumerator OnRequestFailedC()
	{
		return new EmptyState();
	}
	
	/// <summary>
	/// Clears FNOHEOJKIOF and falls back to TestHudMainMenu with true as the third LoadScene
	/// argument.
	/// </summary>
	private void HandleQueryResponse(System.Object response)
	{
		ScreenManager.FNOHEOJKIOF = false;
		
		
		LoginBonusResponse loginBonus = new LoginBonusResponse(response);
		if(loginBonus == null 
			||
			(
			ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.QueryRookieList()) 
			&& ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.NormalLoginBonusList)
			&& ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.FetchEventList())
			))
		{
			UnitySceneManager.LoadScene(AppState.TestHudMainMenu, null, true);
			
		}
		else
		{
			
			pendingResponse = loginBonus;
			StartCoroutine(WaitPage());
		}
	}

	/// <summary>
	/// Reads the rookie and normal lists through properties rather than methods, and passes false
	/// as the third LoadScene argument.
	/// </summary>
	private void HandleStagingResponse(System.Object response)
	{
		ScreenManager.FNOHEOJKIOF = false;

		LoginBonusResponse loginBonus = new LoginBonusResponse(response);
		if(loginBonus == null
			||
			(
			ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.RookieLoginBonusList)
			&& ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.NormalLoginBonusList)
			&& ArrayUtility.JKBEBHHCBAD<MasterDataRecord2>(loginBonus.ReadEventList())
			))
		{
			UnitySceneManager.LoadScene(AppState.TestHudMainMenu, null, false);
		}
		else
		{
			pendingResponse = loginBonus;
			StartCoroutine(WaitPage());
		}
	}

	
	void StoreIconAlt(ulong id, ResourceHandle handle,Sprite sprite)
	{
		pendingIcon = sprite;
		pendingIconId = id;
	}
	
	void ReleaseIconAlt()
	{
		if(pendingIcon != null)
			SpriteLoader.ReleaseAsset(pendingIconId);
	}
	
	IEnumerator WaitPageB()
	{
		return new PageWaitState { Owner = this };
	}
	
	IEnumerator OnRewardRequestFailed()
	{
		return new EmptyState();
	}
	
	IEnumerator OnStagingRequestFailed()
	{
		return new EmptyState();
	}
	
	
	
	/// <summary>
	/// Each ShowLetter variant wraps the given sprite in an IconLoadState that also refers back to
	/// this menu.
	/// </summary>
	IEnumerator ShowLetterD(Sprite sprite)
	{
		return new IconLoadState { letterSprite = sprite, menu = this };
	}

	
	IEnumerator ShowLetterC(Sprite sprite)
	{
		return new IconLoadState { letterSprite = sprite, menu = this };
	}

	IEnumerator ShowLetterA(Sprite sprite)
	{
		return new IconLoadState { letterSprite = sprite, menu = this };
	}

	IEnumerator ShowLetterB(Sprite sprite)
	{
		return new IconLoadState { letterSprite = sprite, menu = this };
	}

	IEnumerator ShowLetterE(Sprite sprite)
	{
		return new IconLoadState { letterSprite = sprite, menu = this };
	}

	IEnumerator ShowLetterF(Sprite sprite)
	{
		return new IconLoadState { letterSprite = sprite, menu = this };
	}

	IEnumerator ShowLetterG(Sprite sprite)
	{
		return new IconLoadState { letterSprite = sprite, menu = this };
	}

	IEnumerator ShowLetterH(Sprite sprite)
	{
		return new IconLoadState { letterSprite = sprite, menu = this };
	}

	/// <summary>
	/// The title, day and caption are copied into the RequestState's popup fields.
	/// </summary>
	IEnumerator ShowRewardPopupA(string title, LoadedSettings day, Difficulty difficulty, string caption)
	{
		return new RequestState { popupTitle = title, rewardDay = day, rewardCaption = caption, menu = this };
	}

	IEnumerator ShowRewardPopupB(string title, LoadedSettings day, Difficulty difficulty, string caption)
	{
		return new RequestState { popupTitle = title, rewardDay = day, rewardCaption = caption, menu = this };
	}

	IEnumerator ShowRewardPopupC(string title, LoadedSettings day, Difficulty difficulty, string caption)
	{
		return new RequestState { popupTitle = title, rewardDay = day, rewardCaption = caption, menu = this };
	}

	/// <summary>
	/// Every PlaySequence variant builds a BonusSequenceIterator from the schedule record, with the
	/// difficulty stored as its ViewContext.
	/// </summary>
	IEnumerator PlaySequenceC(MasterDataRecord2 schedule, Difficulty difficulty)
	{
		return new BonusSequenceIterator { Schedule = schedule, ViewContext = difficulty, Owner = this };
	}

	IEnumerator PlaySequenceA(MasterDataRecord2 schedule, Difficulty difficulty)
	{
		return new BonusSequenceIterator { Schedule = schedule, ViewContext = difficulty, Owner = this };
	}

	IEnumerator PlaySequenceB(MasterDataRecord2 schedule, Difficulty difficulty)
	{
		return new BonusSequenceIterator { Schedule = schedule, ViewContext = difficulty, Owner = this };
	}

	IEnumerator PlaySequenceD(MasterDataRecord2 schedule, Difficulty difficulty)
	{
		return new BonusSequenceIterator { Schedule = schedule, ViewContext = difficulty, Owner = this };
	}

	IEnumerator PlaySequenceE(MasterDataRecord2 schedule, Difficulty difficulty)
	{
		return new BonusSequenceIterator { Schedule = schedule, ViewContext = difficulty, Owner = this };
	}

	/// <summary>
	/// Starts SpriteLoader.AGBDNPGEAAL as a coroutine and returns the Coroutine so the caller can
	/// yield until it ends. The variants differ only in the callback they pass.
	/// </summary>
	YieldInstruction LoadIconA(uint iconId)
	{
		return StartCoroutine(SpriteLoader.AGBDNPGEAAL(iconId, cua));
	}

	YieldInstruction LoadIconB(uint iconId)
	{
		return StartCoroutine(SpriteLoader.AGBDNPGEAAL(iconId, OnIconLoaded));
	}

	YieldInstruction LoadIconC(uint iconId)
	{
		// Passes StoreIcon, so this load writes the shared pendingIcon fields that FreeIcon and
		// OnDestroy release.
		return StartCoroutine(SpriteLoader.AGBDNPGEAAL(iconId, StoreIcon));
	}

	YieldInstruction LoadIconD(uint iconId)
	{
		return StartCoroutine(SpriteLoader.AGBDNPGEAAL(iconId, OnIconLoaded));
	}

	YieldInstruction LoadIconE(uint iconId)
	{
		return StartCoroutine(SpriteLoader.AGBDNPGEAAL(iconId, OnIconLoaded));
	}

	YieldInstruction LoadIconF(uint iconId)
	{
		return StartCoroutine(SpriteLoader.AGBDNPGEAAL(iconId, OnIconLoaded));
	}

	YieldInstruction LoadIconG(uint iconId)
	{
		return StartCoroutine(SpriteLoader.AGBDNPGEAAL(iconId, cua));
	}

	YieldInstruction LoadIconH(uint iconId)
	{
		// Passes StoreIconAlt, which writes the same shared fields as StoreIcon.
		return StartCoroutine(SpriteLoader.AGBDNPGEAAL(iconId, StoreIconAlt));
	}
	
}
