/*
 * Shows the outcome of a gacha draw and handles the buttons on that screen. An entry method reads
 * a PopupDataModel, a GachaInfo and an optional union index from a parameter dictionary, then
 * picks a presentation by the model's Mode. Single presentations hand one card to
 * m_GachaResultStatus. Grid presentations fill m_CardList with one click callback per card, and
 * each opened card reports back to a closer that sets the grid's visibility and currentPhase. When
 * a presentation ends, the rewards are taken from the model, the common header is laid out and,
 * after a screen transition, a reward popup opens if there are rewards. Button handlers either
 * roll again through GachaManager or load another menu, and the back and confirm handlers branch
 * on currentPhase. An entry method must run first, because every later step reads resultData and
 * gachaInfo.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GachaResult : BaseMenu
{
	/// <summary>
	/// Only the four phases listed here have names. The class also stores the raw values 4 through
	/// 8 by casting, and its back, confirm and submit handlers compare against those casts, so a
	/// switch over the named members alone does not cover every state currentPhase can hold.
	/// </summary>
	public enum GachaPhase : int
	{
		None					= 0,
		SingleResult			= 1,
		MultiResult				= 2,
		MultiResultStatus		= 3,
	}

	/// <summary>
	/// Set by each Play method and by the grid and status toggles. It is passed to every
	/// m_GachaResultStatus.Init call and read by the back and confirm handlers to decide between
	/// closing a view and leaving the screen.
	/// </summary>
	private GachaResult.GachaPhase currentPhase;
	/// <summary>
	/// Null until an entry method assigns it. Each entry method reads its Text, Slot and Mode right
	/// after the key checks, so the dictionary has to supply it.
	/// </summary>
	private PopupDataModel resultData;		// detail
	private GachaInfo gachaInfo;			// mst
	/// <summary>
	/// Starts as an empty list so the Count check in the popup methods works when the model carries
	/// no rewards. A finished handler replaces it with the model's own list reference, not a copy.
	/// </summary>
	private List<RewardPresentEntry> rewardList = new List<RewardPresentEntry>();
	/// <summary>
	/// -1 stands for the plain gacha: the roll handlers then use gachaInfo.SingleRoll or MultiRoll.
	/// Any other value indexes gachaInfo.UnionItems and must be within that list's range.
	/// </summary>
	private int unionIndex = -1;
	/// <summary>
	/// Stays empty when the model's Text is null or empty, and is passed as-is as the reward
	/// popup's title.
	/// </summary>
	private string rewardTitle = string.Empty;

	[SerializeField]
	private GachaResultStatus m_GachaResultStatus;
	[SerializeField]
	private CardList m_CardList;
	[SerializeField]
	private GameObject m_OkButton;

	/// <summary>
	/// Stays 0 unless the model's Slot is nonzero. The same value goes to every status view this
	/// screen opens.
	/// </summary>
	private int maxLevel;

	#region publicメソッド
	/// <summary>
	/// 演出開始
	/// </summary>
	/// <param name="param">引数</param>
	public override void Init(Dictionary<string, object> param)
	{
		// Base setup runs before any field is read from the dictionary.
		base.Init(param);
		
		// senddata受け取り
		if (param.ContainsKey("gachaResultList"))
			this.resultData = ((PopupDataModel)param["gachaResultList"]);
		if (param.ContainsKey("gachaListParam"))
			this.gachaInfo = ((GachaInfo)param["gachaListParam"]);

		// The unboxing cast needs a boxed int exactly; a boxed long or short stored under this key
		// throws InvalidCastException.
		if (param.ContainsKey("unionSelectIndex")) unionIndex = (int)param["unionSelectIndex"];
		// タイトル取得
		if (!string.IsNullOrEmpty(resultData.Text))        // Titleが無い場合もあり
			rewardTitle						= resultData.Text;
		// 最大Lv取得
		if(resultData.Slot != 0)
			maxLevel						= resultData.Slot;

		// Mode 1 opens the single status view for the first card, and Mode 2 opens the card grid.
		// Any other value starts nothing, so no finished callback fires and the reward popup never
		// appears.
		switch (resultData.Mode)
		{
		case 1:
			PlaySingle();
			break;
		case 2:
			PlayMulti();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Follows the same steps as Init with its own keys and Mode mapping. Mode 1 opens the single
	/// status view, which ends in OnSingleFinished, and Mode 4 opens the hidden grid of
	/// PlayMultiStatus.
	/// </summary>
	public void SetUpResultFromCards(Dictionary<string, object> param)
	{
		base.Init(param);

		// senddata受け取り
		if (param.ContainsKey("com_btn_tab_off_{0}"))	resultData = ((PopupDataModel)param["charaName"]);
		if (param.ContainsKey("id"))	gachaInfo = ((GachaInfo)param["vsChara"]);
		if (param.ContainsKey("cardLevel"))	unionIndex = ((int)param["mst_gacha_display_id"]);
		
		// タイトル取得
		if (!string.IsNullOrEmpty(resultData.Text))        // Titleが無い場合もあり
			rewardTitle						= resultData.Text;
		// 最大Lv取得
		if(resultData.Slot != 0)
			maxLevel						= resultData.Slot;
		
		switch (resultData.Mode)
		{
		case 1:
			PlaySingleResult();
			break;
		case 4:
			PlayMultiStatus();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Same steps as Init. Mode 0 opens the single status view, and Mode 6 opens the hidden grid of
	/// PlaySingleNoUpdate, whose phase value 7 is what OnConfirmNext checks.
	/// </summary>
	public void SetUpResultFromBanner(Dictionary<string, object> param)
	{
		base.Init(param);
		
		// senddata受け取り
		if (param.ContainsKey("scriptName"))	resultData = ((PopupDataModel)param["banner_image"]);
		if (param.ContainsKey("face"))	gachaInfo = ((GachaInfo)param["yellow"]);
		if (param.ContainsKey("last_login_str"))	unionIndex = ((int)param["card_stand/ca_stand_"]);
		
		// タイトル取得
		if (!string.IsNullOrEmpty(resultData.Text))        // Titleが無い場合もあり
			rewardTitle						= resultData.Text;
		// 最大Lv取得
		if (resultData.Slot != 0)
			maxLevel = resultData.Slot;

		switch (resultData.Mode)
		{
		case 0:
			PlaySingleResult();
			break;
		case 6:
			PlaySingleNoUpdate();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Mode 0 runs the same PlaySingle as Init's Mode 1. Mode 4 opens the PlaySingleTemp grid,
	/// whose phase value 8 is what OnStatusCloseRequest matches.
	/// </summary>
	public void SetUpResultFromStory(Dictionary<string, object> param)
	{
		base.Init(param);
		
		// senddata受け取り
		if (param.ContainsKey("client_id"))	resultData = ((PopupDataModel)param["common_symbol_cross"]);
		if (param.ContainsKey("mstCardId"))	gachaInfo = ((GachaInfo)param["chara_height"]);
		if (param.ContainsKey("MenuStoryCorrelation"))	unionIndex = ((int)param["newStoryNames"]);
		
		// タイトル取得
		if (!string.IsNullOrEmpty(resultData.Text))        // Titleが無い場合もあり
			rewardTitle						= resultData.Text;
		// 最大Lv取得
		if(resultData.Slot != 0)
			maxLevel						= resultData.Slot;
		
		switch (resultData.Mode)
		{
		case 0:
			PlaySingle();
			break;
		case 4:
			PlaySingleTemp();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Mode 1 gives the single status view and Mode 2 the PlaySingleTemp grid; other modes start
	/// nothing.
	/// </summary>
	public void SetUpResultFromUnion(Dictionary<string, object> param)
	{
		base.Init(param);
		
		// senddata受け取り
		if (param.ContainsKey("skp_icon_bottle_{0}"))	resultData = ((PopupDataModel)param["common_symbol_cross"]);
		if (param.ContainsKey("\r\n"))	gachaInfo = ((GachaInfo)param["00"]);
		if (param.ContainsKey("unionmove_text_set_id"))	unionIndex = ((int)param["common_week_sunday"]);
		
		// タイトル取得
		if (!string.IsNullOrEmpty(resultData.Text))        // Titleが無い場合もあり
			rewardTitle						= resultData.Text;
		// 最大Lv取得
		if(resultData.Slot != 0)
			maxLevel						= resultData.Slot;
		
		switch (resultData.Mode)
		{
		case 1:
			PlaySingleResult();
			break;
		case 2:
			PlaySingleTemp();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Mode 0 shows the second card through PlayUnionSingle, so the model's card list needs at
	/// least two entries. Mode 3 opens the PlaySingleNoUpdate grid.
	/// </summary>
	public void SetUpResultFromRaid(Dictionary<string, object> param)
	{
		base.Init(param);

		// senddata受け取り
		if (param.ContainsKey("userAp"))	resultData = ((PopupDataModel)param["chara_message"]);
		if (param.ContainsKey("runOnUiThread"))	gachaInfo = ((GachaInfo)param["id"]);
		if (param.ContainsKey("atk")) unionIndex = (int)param["0"];
		
		// タイトル取得
		if (!string.IsNullOrEmpty(resultData.Text))        // Titleが無い場合もあり
			rewardTitle						= resultData.Text;
		// 最大Lv取得
		if (resultData.Slot != 0)
			maxLevel = resultData.Slot;

		switch (resultData.Mode)
		{
		case 0:
			PlayUnionSingle();
			break;
		case 3:
			PlaySingleNoUpdate();
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Mode 1 gives the single status view. Mode 4 opens the grid whose card clicks go to
	/// OnItemOpenClick and whose completion runs OnMultiFinished.
	/// </summary>
	public void SetUpResultFromMenu(Dictionary<string, object> param)
	{
		base.Init(param);
		
		// senddata受け取り
		if (param.ContainsKey("SETimeline"))	resultData = ((PopupDataModel)param["evolution_raid_boss_image"]);
		if (param.ContainsKey("stone"))	gachaInfo = ((GachaInfo)param["status_total_power"]);
		if (param.ContainsKey("option_sns_url_android_line")) unionIndex = (int)param["def_max"];
		
		// タイトル取得
		if (!string.IsNullOrEmpty(resultData.Text))        // Titleが無い場合もあり
			rewardTitle						= resultData.Text;
		// 最大Lv取得
		if (resultData.Slot != 0)
			maxLevel = resultData.Slot;
		
		switch (resultData.Mode)
		{
		case 1:
			PlaySingleResult();
			break;
		case 4:
			PlayMultiItems();
			break;
		default:
			break;
		}
	}

	public override void OnExit()
	{
		base.OnExit();
		// The footer is shown again on exit because SetHeaderLayoutB and SetTimerLayoutA call
		// HideFooter while the result is on screen.
		CommonUI.ShowFooter();
	}

	/// <summary>
	/// Does the same two steps as OnExit, and so do the seven methods after it. They call
	/// base.OnExit directly, so a subclass override of OnExit is not reached through them.
	/// </summary>
	public void ExitAndShowFooterOne()
	{
		base.OnExit();
		CommonUI.ShowFooter();
	}

	public void ExitAndShowFooterTwo()
	{
		base.OnExit();
		CommonUI.ShowFooter();
	}

	public void ExitAndShowFooterThree()
	{
		base.OnExit();
		CommonUI.ShowFooter();
	}

	public void ExitAndShowFooterFour()
	{
		base.OnExit();
		CommonUI.ShowFooter();
	}

	public void ExitAndShowFooterFive()
	{
		base.OnExit();
		CommonUI.ShowFooter();
	}

	public void ExitAndShowFooterSix()
	{
		base.OnExit();
		CommonUI.ShowFooter();
	}

	public void ExitAndShowFooterSeven()
	{
		base.OnExit();
		CommonUI.ShowFooter();
	}

	public void ExitAndShowFooterEight()
	{
		base.OnExit();
		CommonUI.ShowFooter();
	}
	#endregion
	#region privateメソッド
	/// <summary>
	/// シングル演出
	/// </summary>
	void PlaySingle()
	{
		// The phase is set before Init because Init receives it as an argument.
		currentPhase = GachaResult.GachaPhase.SingleResult;

		// Uses only the first card, so an empty card list throws ArgumentOutOfRangeException.
		// BuildConfig.MaxFriendCount fills the argument that the grid callbacks fill with
		// item.GetMaxLimitBreakCount.
		m_GachaResultStatus.Init(resultData.CardList[0], currentPhase, maxLevel,
				BuildConfig.MaxFriendCount, () => {
			OnResultFinished();
			});
	}

	/// <summary>
	/// マルチ演出
	/// </summary>
	void PlayMulti()
	{
		currentPhase = GachaResult.GachaPhase.MultiResult;
		// The grid is made visible here, while the other grid presentations below start with it
		// hidden.
		m_CardList.gameObject.SetActive (true);

		List<System.Action<CardGridItem>> callbacks = new List<System.Action<CardGridItem>>();
		// One callback is added per card, in card order, so the callback at index i serves the
		// card at index i. For five cards the list holds five references to OnStatusOpenClick.
		for (int i = 0; i < resultData.CardList.Count; i++)
		{
			callbacks.Add(OnStatusOpenClick);
		}

		// The completion callback leads to the reward popup through OnResultFinished.
		m_CardList.UserListCreate (resultData.CardList, callbacks, 8, null, () => {
			OnResultFinished();
			}, true);
	}
	
	/// <summary>
	/// シングル演出
	/// </summary>
	void PlaySingleResult()
	{
		// None is stored as the phase, so OnBack takes its default branch and returns to the gacha
		// menu.
		currentPhase = GachaResult.GachaPhase.None;

		m_GachaResultStatus.Init(resultData.CardList[0], currentPhase, maxLevel,
				BuildConfig.MaxFriendCount, ()=> {
			OnSingleFinished();
			});
	}

	/// <summary>
	/// マルチ演出
	/// </summary>
	void PlayMultiItems()
	{
		currentPhase = GachaResult.GachaPhase.MultiResult;

		m_CardList.gameObject.SetActive (false);

		List<System.Action<CardGridItem>> callbacks = new List<System.Action<CardGridItem>>();
		for (int i = 0; i < resultData.CardList.Count; i++)
		{
			callbacks.Add(OnItemOpenClick);
		}

		m_CardList.UserListCreate (resultData.CardList, callbacks, 0, null, () => {
			OnMultiFinished();
			}, true);
	}

	void PlayMultiStatus()
	{
		// Phase 5 has no named member; HideCardList, HideCardListAndReturn and OnItemClosed store
		// the same value.
		currentPhase = (GachaResult.GachaPhase)5;

		m_CardList.gameObject.SetActive (false);

		List<System.Action<CardGridItem>> callbacks = new List<System.Action<CardGridItem>>();
		for (int i = 0; i < resultData.CardList.Count; i++)
		{
			callbacks.Add(OnMultiItemOpenClick);
		}

		// Completion runs OnMultiStatusFinished, which applies the callback layout and the
		// LGLHMDAMHPJ transition before the popup.
		m_CardList.UserListCreate (resultData.CardList, callbacks, 2, null, () => {
			OnMultiStatusFinished();
			}, true);
	}

	/// <summary>
	/// シングル演出(更新情報なし)
	/// </summary>
	void PlaySingleNoUpdate()
	{
		// Phase 7 is the value OnConfirmNext checks in order to hide the grid instead of leaving
		// the screen.
		currentPhase = (GachaResult.GachaPhase)7;

		m_CardList.gameObject.SetActive (false);

		List<System.Action<CardGridItem>> callbacks = new List<System.Action<CardGridItem>>();
		for (int i = 0; i < resultData.CardList.Count; i++)
		{
			callbacks.Add(OnStatusOpenClick);
		}
		
		m_CardList.UserListCreate (resultData.CardList, callbacks, 4, null, () => {
			OnMultiFinished();
			}, true);
	}
	
	/// <summary>
	/// シングル演出(シード一時保存)
	/// </summary>
	void PlaySingleTemp()
	{
		// Phase 8 is the value OnStatusCloseRequest checks in order to reopen the grid through
		// CloseStatus.
		currentPhase = (GachaResult.GachaPhase)8;

		m_CardList.gameObject.SetActive (false);

		List<System.Action<CardGridItem>> callbacks = new List<System.Action<CardGridItem>>();
		for (int i = 0; i < resultData.CardList.Count; i++)
		{
			callbacks.Add(OnStatusOpenClick);
		}

		// The last argument is false here, while every other grid presentation in this class
		// passes true.
		m_CardList.UserListCreate (resultData.CardList, callbacks, 8, null, () => {
			OnMultiFinished();
			}, false);
	}

	void PlayUnionSingle()
	{
		currentPhase = GachaResult.GachaPhase.None;

		// Reads the second card rather than the first, so a list with only one card throws
		// ArgumentOutOfRangeException.
		m_GachaResultStatus.Init(resultData.CardList[1], currentPhase, maxLevel,
				BuildConfig.MaxFriendCount, ()=> {
			OnUnionFinished();
			});
	}

	void OnMultiFinished()
	{
		// Rewards are taken only when the model's list is non-null and non-empty. Otherwise
		// rewardList keeps its earlier value, which is the empty initial list unless an earlier
		// finish already replaced it.
		if (null != resultData.JOICKOMAOEO && resultData.JOICKOMAOEO.Count > 0)
		{
			rewardList = resultData.JOICKOMAOEO;
		}
		// The layout is applied before the transition starts, and ShowMultiRewardPopup runs inside
		// the transition's callback.
		SetTimerLayoutA();
		ScreenManager.KJFDAJEEMFJ(()=>{
			ShowMultiRewardPopup();
			});
	}

	void OnMultiStatusFinished()
	{
		if (null != resultData.JOICKOMAOEO && resultData.JOICKOMAOEO.Count > 0)
		{
			rewardList = resultData.JOICKOMAOEO;
		}
		SetCallbackLayoutB();
		ScreenManager.LGLHMDAMHPJ(()=>{
			ShowRewardPopup();
			});
	}

	void OnSingleFinished()
	{
		if (null != resultData.JOICKOMAOEO && resultData.JOICKOMAOEO.Count > 0)
		{
			rewardList = resultData.JOICKOMAOEO;
		}
		// Same reward step as OnMultiFinished. This path uses the home-swap layout and the
		// KJFDAJEEMFJ transition before ShowRewardPopup.
		SetHomeLayoutB();
		ScreenManager.KJFDAJEEMFJ(()=>{
			ShowRewardPopup();
			});
	}

	void OnResultFinished()
	{
		if (null != resultData.JOICKOMAOEO && resultData.JOICKOMAOEO.Count > 0)
		{
			rewardList = resultData.JOICKOMAOEO;
		}
		// The header layout calls HideFooter, and the popup opens in FadeIn's callback.
		SetHeaderLayoutB();
		ScreenManager.FadeIn(()=>{
			ShowRewardPopup();
			});
	}

	void OnUnionFinished()
	{
		if (null != resultData.JOICKOMAOEO && resultData.JOICKOMAOEO.Count > 0)
		{
			rewardList = resultData.JOICKOMAOEO;
		}
		// Same layout as OnSingleFinished, but with FadeIn as the transition.
		SetHomeLayoutB();
		ScreenManager.FadeIn(()=>{
			ShowRewardPopup();
			});
	}

	void SetHeaderLayoutB()
	{
		// Each of the four layout helpers sets the same gacha title first, then differs in its
		// header call, layout kind and footer step.
		CommonUI.ShowTitle(CommonUI.ContentCategory.Gacha, TextLocalizer.GetText(TextKeys.FKHNCJICPPO, string.Empty));
		CommonUI.ShowHeader();
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutB);
		CommonUI.HideFooter();
	}

	void SetTimerLayoutA()
	{
		CommonUI.ShowTitle(CommonUI.ContentCategory.Gacha, TextLocalizer.GetText(TextKeys.FKHNCJICPPO, string.Empty));
		CommonUI.ShowTimerCallback();
		// This helper applies LayoutA through ApplyLayout, while the other three apply LayoutB
		// through SetButtonLayout.
		CommonUI.ApplyLayout(CommonUI.LayoutKind.LayoutA);
		CommonUI.HideFooter();
	}

	void SetCallbackLayoutB()
	{
		CommonUI.ShowTitle(CommonUI.ContentCategory.Gacha, TextLocalizer.GetText(TextKeys.FKHNCJICPPO, string.Empty));
		CommonUI.InvokeBjiCallback();
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutB);
		CommonUI.NoOpD();
	}

	void SetHomeLayoutB()
	{
		CommonUI.ShowTitle(CommonUI.ContentCategory.Gacha, TextLocalizer.GetText(TextKeys.FKHNCJICPPO, string.Empty));
		CommonUI.ShowHeaderHomeSwap();
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutB);
		CommonUI.NoOpD();
	}

	#region ボタン
	public void RetryGachaDrawPopup()
	{
		// Roll handlers share one shape: play a sound, set a ScreenManager flag, pick a gacha
		// name, then either show the limit popup or start a new check.
		SoundManager.PlaySE(4, true);
		ScreenManager.NNCPIHMHKJI(true);
		
		var gachaId = string.Empty;
		// With unionIndex -1 the name comes from gachaInfo.MultiRoll; otherwise it comes from the
		// union item at that index.
		if (unionIndex == -1)
		{
			gachaId = gachaInfo.MultiRoll.GachaName;
		}
		else
		{
			gachaId = gachaInfo.UnionItems[unionIndex].NOABIEOJFIA.GachaName;
		}
		
		// A limited result only shows the once-limit popup with the name just picked and starts no
		// new roll. GachaCheck runs only when IsLimited is false.
		if (resultData.IsLimited)
		{
			GachaManager.ShowGachaOnceLimitResultPopup(gachaId);
		}
		else if(unionIndex == -1)
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.MultiRoll, unionIndex, null);
		}
		else
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.UnionItems[unionIndex].NOABIEOJFIA, unionIndex, null);
		}
	}

	public void ConfirmGachaDraw()
	{
		// Single-roll variant: unionIndex -1 reads gachaInfo.SingleRoll; otherwise HAKALDKINLN()
		// supplies the name and AECBAJIJOAH() supplies the data passed to GachaCheck.
		SoundManager.PlaySE(6, false);
		
		var gachaId = string.Empty;
		if (unionIndex == -1)
		{
			gachaId = gachaInfo.SingleRoll.GachaName;
		}
		else
		{
			gachaId = gachaInfo.UnionItems[unionIndex].HAKALDKINLN().GachaName;
		}
		
		if (resultData.IsLimited)
		{
			GachaManager.ShowGachaOnceLimitResultPopup(gachaId);
		}
		else if (unionIndex == -1)
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.SingleRoll, unionIndex, null);
		}
		else
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.UnionItems[unionIndex].AECBAJIJOAH(), unionIndex, null);
		}
	}

	public void ConfirmGachaDrawAgain()
	{
		SoundManager.PlaySE(7, false);
		
		var gachaId = string.Empty;
		if (unionIndex == -1)
		{
			gachaId = gachaInfo.SingleRoll.GachaName;
		}
		else
		{
			gachaId = gachaInfo.UnionItems[unionIndex].HEMNPGACAJF.GachaName;
		}
		
		if (resultData.IsLimited)
		{
			GachaManager.ShowGachaOnceLimitResultPopup(gachaId);
		}
		else if (unionIndex == -1)
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.SingleRoll, unionIndex, null);
		}
		else
		{
			// The union case passes PrimaryData to GachaCheck, while the name came from
			// HEMNPGACAJF.
			GachaManager.GachaCheck(gachaInfo, gachaInfo.UnionItems[unionIndex].PrimaryData, unionIndex, null);
		}
	}
	
	public void RetryGachaWithPopup()
	{
		SoundManager.PlaySE(0, false);
		ScreenManager.EACMHFJMLGK(true);
		string gachaId = string.Empty;
		if (unionIndex == -1)
		{
			gachaId = gachaInfo.MultiRoll.GachaName;
		}
		else
		{
			gachaId =gachaInfo.UnionItems[unionIndex].OCDACILOKCK().GachaName;
		}
		
		if (resultData.IsLimited)
		{
			GachaManager.ShowGachaOnceLimitResultPopup(gachaId);
		}
		else if (unionIndex == -1)
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.MultiRoll, unionIndex, null);
		}
		else
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.UnionItems[unionIndex].NOABIEOJFIA, unionIndex, null);
		}
	}

	/// <summary>
	/// 再び部下ガチャを引く
	/// </summary>
	public void OnAgainSingleGachaClick()
	{
		// Both the union name and the union check data come from HEMNPGACAJF here.
		SoundManager.PlaySE(2, false);
		
		var gachaId = string.Empty;
		if (unionIndex == -1)
		{
			gachaId = gachaInfo.SingleRoll.GachaName;
		}
		else
		{
			gachaId =gachaInfo.UnionItems[unionIndex].HEMNPGACAJF.GachaName;
		}
		
		if (resultData.IsLimited)
		{
			GachaManager.ShowGachaOnceLimitResultPopup(gachaId);
		}
		else if (unionIndex == -1)
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.SingleRoll, unionIndex, null);
		}
		else
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.UnionItems[unionIndex].HEMNPGACAJF, unionIndex, null);
		}
	}

	public void OnAgainMultiGachaClick()
	{
		SoundManager.PlaySE(2, false);
		// The flag is set before the roll data is chosen, as OnStatusOpenClick also does.
		ScreenManager.FNOHEOJKIOF = true;
		
		var gachaId = string.Empty;
		if (unionIndex == -1)
		{
			gachaId = gachaInfo.MultiRoll.GachaName;
		}
		else
		{
			gachaId = gachaInfo.UnionItems[unionIndex].NOABIEOJFIA.GachaName;
		}
		
		if (resultData.IsLimited)
		{
			GachaManager.ShowGachaOnceLimitResultPopup(gachaId);
		}
		else if (unionIndex == -1)
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.MultiRoll, unionIndex, null);
		}
		else
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.UnionItems[unionIndex].NOABIEOJFIA, unionIndex, null);
		}
	}

	public void NavigateToCardResult()
	{
		// Navigation handlers share one shape. They build a dictionary holding
		// gachaInfo.DisplayId, add unionIndex only when GachaType equals one specific value, and
		// call LoadMenu inside the transition callback rather than right away.
		SoundManager.PlaySE(2, true);
		ScreenManager.AAGADFMMIJK(true);

		var menuParams = new Dictionary<string, object>();
		menuParams.Add("零",gachaInfo.DisplayId);
		// unionIndex is added only when GachaType is 4; for any other type the target menu
		// receives DisplayId alone.
		if(gachaInfo.GachaType == 4)
			menuParams.Add("card_no",unionIndex);

		ScreenManager.FadeOut(()=>{
			UnitySceneManager.LoadMenu((SceneId)98, menuParams, false);
		});
	}

	public void NavigateToDailyMission()
	{
		SoundManager.PlaySE(6, false);
		ScreenManager.EACMHFJMLGK(false);

		var menuParams = new Dictionary<string, object>();
		menuParams.Add("DailyMissionMenu",gachaInfo.DisplayId);
		if(gachaInfo.GachaType == 5)
			menuParams.Add("info_icon",unionIndex);
		
		ScreenManager.NDKNKEFJJPH(()=>{
			UnitySceneManager.LoadMenu((SceneId)81, menuParams, false);
		});
	}

	public void ConfirmGachaDrawSingle()
	{
		// Reads gachaInfo.MultiRoll when unionIndex is -1, and NOABIEOJFIA for the union case.
		SoundManager.PlaySE(4, false);
		ScreenManager.EACMHFJMLGK(true);
		string gachaId = string.Empty;
		if (unionIndex == -1)
		{
			gachaId = gachaInfo.MultiRoll.GachaName;
		}
		else
		{
			gachaId = gachaInfo.UnionItems[unionIndex].NOABIEOJFIA.GachaName;
		}
		
		if (resultData.IsLimited)
		{
			GachaManager.ShowGachaOnceLimitResultPopup(gachaId);
		}
		else if (unionIndex == -1)
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.MultiRoll, unionIndex, null);
		}
		else
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.UnionItems[unionIndex].NOABIEOJFIA, unionIndex, null);
		}
	}

	public void ConfirmGachaDrawFour()
	{
		SoundManager.PlaySE(4, true);
		ScreenManager.EACMHFJMLGK(true);
		string gachaId = string.Empty;
		
		if (unionIndex == -1)
		{
			gachaId = gachaInfo.MultiRoll.GachaName;
		}
		else
		{
			gachaId =gachaInfo.UnionItems[unionIndex].OCDACILOKCK().GachaName;
		}

		if (resultData.IsLimited)
		{
			GachaManager.ShowGachaOnceLimitResultPopup(gachaId);
		}
		else if (unionIndex == -1)
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.MultiRoll, unionIndex, null);
		}
		else
		{
			// The union name comes from OCDACILOKCK() but the check data from ANMKFJEKIDC().
			GachaManager.GachaCheck(gachaInfo, gachaInfo.UnionItems[unionIndex].ANMKFJEKIDC(), unionIndex, null);
		}
	}

	public void NavigateToReadCorrelation()
	{
		SoundManager.PlaySE(0, true);
		ScreenManager.NNCPIHMHKJI(false);

		var menuParams = new Dictionary<string, object>();
		menuParams.Add("correlation/readCorrelation",gachaInfo.DisplayId);
		// GachaType 7 is the case that carries unionIndex to this menu.
		if (gachaInfo.GachaType == 7)
			menuParams.Add("userID",unionIndex);

		ScreenManager.FadeOut(()=>{
			UnitySceneManager.LoadMenu((SceneId)84, menuParams, false);
		});
	}

	public void ConfirmGachaDrawFive()
	{
		SoundManager.PlaySE(3, true);
		ScreenManager.AGAOHOGBGHB(false);
		string gachaId = string.Empty;
		if (unionIndex == -1)
		{
			gachaId = gachaInfo.MultiRoll.GachaName;
		}
		else
		{
			gachaId =gachaInfo.UnionItems[unionIndex].ANMKFJEKIDC().GachaName;
		}
		if (resultData.IsLimited)
		{
			GachaManager.ShowGachaOnceLimitResultPopup(gachaId);
		}
		else if (unionIndex == -1)
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.MultiRoll, unionIndex, null);
		}
		else{
			// In the union case, ANMKFJEKIDC() supplies both the name and the check data.
			GachaManager.GachaCheck(gachaInfo, gachaInfo.UnionItems[unionIndex].ANMKFJEKIDC(), unionIndex, null);
		}
	}

	public void ConfirmGachaDrawSix()
	{
		SoundManager.PlaySE(1, false);
		ScreenManager.AAGADFMMIJK(true);
		string gachaId = string.Empty;
		if (unionIndex == -1)
		{
			gachaId = gachaInfo.MultiRoll.GachaName;
		}
		else
		{
			gachaId = gachaInfo.UnionItems[unionIndex].OCDACILOKCK().GachaName;
		}

		if (resultData.IsLimited)
		{
			GachaManager.ShowGachaOnceLimitResultPopup(gachaId);
		}
		else if (unionIndex == -1)
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.MultiRoll, unionIndex, null);
		}
		else
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.UnionItems[unionIndex].GJMMOMEMNND(), unionIndex, null);
		}
	}

	public void ConfirmGachaDrawSeven()
	{
		SoundManager.PlaySE(3, false);
		ScreenManager.AAGADFMMIJK(true);
		
		var gachaId = string.Empty;
		if (unionIndex == -1)
		{
			gachaId = gachaInfo.MultiRoll.GachaName;
		}
		else
		{
			gachaId = gachaInfo.UnionItems[unionIndex].ANMKFJEKIDC().GachaName;
		}
		
		if (resultData.IsLimited)
		{
			GachaManager.ShowGachaOnceLimitResultPopup(gachaId);
		}
		else if (unionIndex == -1)
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.MultiRoll, unionIndex, null);
		}
		else
		{
			// The union check passes SecondaryData.
			GachaManager.GachaCheck(gachaInfo, gachaInfo.UnionItems[unionIndex].SecondaryData, unionIndex, null);
		}
	}

	public void ConfirmGachaDrawEight()
	{
		SoundManager.PlaySE(3, false);
		
		var gachaId = string.Empty;
		if (unionIndex == -1)
		{
			gachaId = gachaInfo.SingleRoll.GachaName;
		}
		else
		{
			gachaId = gachaInfo.UnionItems[unionIndex].PrimaryData.GachaName;
		}
		
		if (resultData.IsLimited)
		{
			GachaManager.ShowGachaOnceLimitResultPopup(gachaId);
		}
		else if (unionIndex == -1)
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.SingleRoll, unionIndex, null);
		}
		else
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.UnionItems[unionIndex].HAKALDKINLN(), unionIndex, null);
		}
	}

	public void NavigateToRaidBoss()
	{
		SoundManager.PlaySE(6, false);
		ScreenManager.AGAOHOGBGHB(false);

		var menuParams = new Dictionary<string, object>();
		menuParams.Add("raid_boss_image",gachaInfo.DisplayId);
		// GachaType 3 adds unionIndex here. LoadMenu receives true as its last argument, as in
		// OnGachaTop and OnBack.
		if(gachaInfo.GachaType == 3)
			menuParams.Add("achive_type",unionIndex);

		ScreenManager.FadeOut(()=>{
			UnitySceneManager.LoadMenu((SceneId)(-86), menuParams, true);
		});
	}

	public void ConfirmGachaDrawNine()
	{
		SoundManager.PlaySE(6, false);
		
		var gachaId = string.Empty;
		if (unionIndex == -1)
		{
			gachaId = gachaInfo.SingleRoll.GachaName;
		}
		else
		{
			gachaId = gachaInfo.UnionItems[unionIndex].HAKALDKINLN().GachaName;
		}
		
		if (resultData.IsLimited)
		{
			GachaManager.ShowGachaOnceLimitResultPopup(gachaId);
		}
		else if (unionIndex == -1)
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.SingleRoll, unionIndex, null);
		}
		else
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.UnionItems[unionIndex].PrimaryData, unionIndex, null);
		}
	}

	public void ConfirmGachaDrawTen()
	{
		SoundManager.PlaySE(1, false);
		ScreenManager.AAGADFMMIJK(false);
		
		var gachaId = string.Empty;
		if (unionIndex == -1)
		{
			gachaId = gachaInfo.MultiRoll.GachaName;
		}
		else
		{
			gachaId =gachaInfo.UnionItems[unionIndex].OCDACILOKCK().GachaName;
		}
		
		if (resultData.IsLimited)
		{
			GachaManager.ShowGachaOnceLimitResultPopup(gachaId);
		}
		else if (unionIndex == -1)
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.MultiRoll, unionIndex, null);
		}
		else
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.UnionItems[unionIndex].NOABIEOJFIA, unionIndex, null);
		}
	}

	public void ConfirmGachaDrawEleven()
	{
		SoundManager.PlaySE(8, true);
		var gachaId = string.Empty;
		if (unionIndex == -1)
		{
			gachaId = gachaInfo.SingleRoll.GachaName;
		}
		else
		{
			gachaId = gachaInfo.UnionItems[unionIndex].HAKALDKINLN().GachaName;
		}
		
		if (resultData.IsLimited)
		{
			GachaManager.ShowGachaOnceLimitResultPopup(gachaId);
		}
		else if (unionIndex == -1)
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.SingleRoll, unionIndex, null);
		}
		else
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.UnionItems[unionIndex].HAKALDKINLN(), unionIndex, null);
		}
	}

	public void NavigateToIosSetting()
	{
		SoundManager.PlaySE(8, true);
		ScreenManager.AAGADFMMIJK(true);
		
		var menuParams = new Dictionary<string, object>();
		menuParams.Add("/ios",gachaInfo.DisplayId);
		// GachaType 7 adds unionIndex.
		if (gachaInfo.GachaType == 7)
			menuParams.Add("/",unionIndex);
		
		ScreenManager.FadeOut (()=>{
			UnitySceneManager.LoadMenu((SceneId)94, menuParams, false);
		});
	}

	public void ConfirmGachaDrawTwelve()
	{
		SoundManager.PlaySE(2, true);
		
		var gachaId = string.Empty;
		if (unionIndex == -1)
		{
			gachaId = gachaInfo.SingleRoll.GachaName;
		}
		else
		{
			gachaId = gachaInfo.UnionItems[unionIndex].AECBAJIJOAH().GachaName;
		}
		
		if (resultData.IsLimited)
		{
			GachaManager.ShowGachaOnceLimitResultPopup(gachaId);
		}
		else if (unionIndex == -1)
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.SingleRoll, unionIndex, null);
		}
		else
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.UnionItems[unionIndex].PrimaryData, unionIndex, null);
		}
	}

	public void NavigateToQuestStart()
	{
		SoundManager.PlaySE(5, true);
		ScreenManager.FNOHEOJKIOF = true;
		var menuParams = new Dictionary<string, object>();
		menuParams.Add("quest_start",gachaInfo.DisplayId);
		if(gachaInfo.GachaType == 7)
			menuParams.Add("GachaMenu",unionIndex);

		// Uses the NDKNKEFJJPH transition rather than FadeOut before loading the menu.
		ScreenManager.NDKNKEFJJPH(()=>{
			UnitySceneManager.LoadMenu((SceneId)84, menuParams, false);
		});
	}

	public void ConfirmGachaDrawThirteen()
	{
		SoundManager.PlaySE(5, false);
		
		var gachaId = string.Empty;
		if (unionIndex == -1)
		{
			gachaId = gachaInfo.SingleRoll.GachaName;
		}
		else
		{
			gachaId = gachaInfo.UnionItems[unionIndex].AECBAJIJOAH().GachaName;
		}
		
		if (resultData.IsLimited)
		{
			GachaManager.ShowGachaOnceLimitResultPopup(gachaId);
		}
		else if (unionIndex == -1)
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.SingleRoll, unionIndex, null);
		}
		else
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.UnionItems[unionIndex].HEMNPGACAJF, unionIndex, null);
		}
	}

	public void ConfirmGachaDrawFourteen()
	{
		SoundManager.PlaySE(7, false);
		ScreenManager.NNCPIHMHKJI(true);
		
		var gachaId = string.Empty;
		if (unionIndex == -1)
		{
			gachaId = gachaInfo.MultiRoll.GachaName;
		}
		else
		{
			gachaId = gachaInfo.UnionItems[unionIndex].OCDACILOKCK().GachaName;
		}
		
		if (resultData.IsLimited)
		{
			GachaManager.ShowGachaOnceLimitResultPopup(gachaId);
		}
		else if (unionIndex == -1)
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.MultiRoll, unionIndex, null);
		}
		else
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.UnionItems[unionIndex].NOABIEOJFIA, unionIndex, null);
		}
	}

	public void RetryGachaDrawTwo()
	{
		SoundManager.PlaySE(0, true);
		ScreenManager.AGAOHOGBGHB(true);
		string gachaId = string.Empty;
		if (unionIndex == -1)
		{
			gachaId = gachaInfo.MultiRoll.GachaName;
		}
		else
		{
			gachaId =gachaInfo.UnionItems[unionIndex].OCDACILOKCK().GachaName;
		}
		
		if (resultData.IsLimited)
		{
			GachaManager.ShowGachaOnceLimitResultPopup(gachaId);
		}
		else if (unionIndex == -1)
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.MultiRoll, unionIndex, null);
		}
		else
		{
			GachaManager.GachaCheck(gachaInfo, gachaInfo.UnionItems[unionIndex].ANMKFJEKIDC(), unionIndex, null);
		}
	}

	public void NavigateToUserReward()
	{
		SoundManager.PlaySE(4, true);
		ScreenManager.AAGADFMMIJK(true);

		var menuParams = new Dictionary<string, object>();
		menuParams.Add("userRewardList",gachaInfo.DisplayId);
		// GachaType 2 adds unionIndex.
		if(gachaInfo.GachaType == 2)
			menuParams.Add("cardSelectBase",unionIndex);

		ScreenManager.FadeOut(()=>{
			UnitySceneManager.LoadMenu((SceneId)56, menuParams, false);
		});
	}
	#endregion
	
	// message送り時
	void ShowRewardPopup()
	{
		// The tutorial step runs with the OK button on every call, before and regardless of the
		// reward check.
		TutorialManager.TutorialProcessRun(new object[] { m_OkButton });

		// With no rewards the popup is skipped, and the screen stays on the result.
		if (rewardList.Count > 0)
		{
			SoundManager.PlaySE(10, false);
			PopupManager.ShowPopupADVReward(TextLocalizer.GetText(TextKeys.ABGJNBOGOBG, string.Empty), rewardTitle, rewardList, null);
		}
	}
	
	// message送り時
	void ShowMultiRewardPopup()
	{
		object[] tutorialArgs = new object[] { m_OkButton };
		// Same steps as ShowRewardPopup; only the sound played before the popup differs.
		TutorialManager.TutorialProcessRun(tutorialArgs);
		
		if (rewardList.Count > 0)
		{
			SoundManager.PlaySE(37, true);
			PopupManager.ShowPopupADVReward(TextLocalizer.GetText(TextKeys.ABGJNBOGOBG, string.Empty), rewardTitle, rewardList, null);
		}
	}

	public void HideCardList()
	{
		SoundManager.PlaySE(1, true);
		m_CardList.gameObject.SetActive(false);
		// Stores raw phase 5, which falls to the default branch of every phase switch below.
		currentPhase = (GachaPhase)5;
	}

	public void ShowMultiResultStatus()
	{
		SoundManager.PlaySE(5, false);
		m_CardList.gameObject.SetActive(true);
		// Stores MultiResultStatus with the grid visible, so the next back press goes through
		// CloseStatus.
		currentPhase = GachaPhase.MultiResultStatus;
	}
	
	public void HideCardListAndReturn()
	{
		SoundManager.PlaySE(3, false);
		m_CardList.gameObject.SetActive(false);
		currentPhase = (GachaPhase)5;
	}

	public void CloseStatus()
	{
		SoundManager.PlaySE(2, false);
		m_CardList.gameObject.SetActive(true);
		// Shows the grid and returns to MultiResult, so the following back press leaves the
		// screen. OnBack and OnStatusCloseRequest both use this.
		currentPhase = GachaPhase.MultiResult;
	}

	public void OnCardListHidden()
	{
		SoundManager.PlaySE(0, false);
		m_CardList.gameObject.SetActive(false);
		currentPhase = GachaPhase.MultiResult;
	}

	public void ShowCardListPhase6()
	{
		SoundManager.PlaySE(8, true);
		m_CardList.gameObject.SetActive(true);
		// Phase 6 is the one value OnConfirmPressed treats as closing the grid rather than
		// leaving.
		currentPhase = (GachaPhase)6;
	}

	/// <summary>
	/// 個別表示
	/// </summary>
	void OnStatusOpenClick(CardGridItem item)
	{
		// The flag set here is cleared again by OnStatusClosed when the status view closes.
		ScreenManager.FNOHEOJKIOF = true;
		// The as cast yields null when callbackData is not a CardData4, and that null is passed
		// straight to Init.
		CardData4 cardData = item.callbackData as CardData4;
		m_GachaResultStatus.Init(cardData, currentPhase, maxLevel, item.GetMaxLimitBreakCount, ()=> {
			OnStatusClosed();
			});
	}

	/// <summary>
	/// Example: after PlayMulti, tapping a card opens its status view. When the view closes, the
	/// grid is hidden and the phase becomes MultiResultStatus. A back press then runs CloseStatus
	/// (grid shown, phase MultiResult), and only a second back press returns to the gacha menu.
	/// </summary>
	void OnStatusClosed()
	{
		m_CardList.gameObject.SetActive(false);
		currentPhase = GachaPhase.MultiResultStatus;
		ScreenManager.FNOHEOJKIOF = false;
	}

	/// <summary>
	/// マルチ個別表示
	/// </summary>
	void OnMultiItemOpenClick(CardGridItem item)
	{
		ScreenManager.FNOHEOJKIOF = false;
		CardData4 cardData = item.callbackData as CardData4;
		m_GachaResultStatus.Init(cardData, currentPhase, maxLevel, item.GetMaxLimitBreakCount, ()=>
				{
				OnMultiItemClosed();
				});
	}

	void OnMultiItemClosed()
	{
		m_CardList.gameObject.SetActive(true);
		// Reshows the grid and stores SingleResult, which OnBack treats like any phase other than
		// MultiResultStatus.
		currentPhase = GachaPhase.SingleResult;
		ScreenManager.AGAOHOGBGHB(false);
	}

	void OnItemOpenClick(CardGridItem item)
	{
		ScreenManager.NNCPIHMHKJI(true);
		CardData4 cardData = item.callbackData as CardData4;
		m_GachaResultStatus.Init(cardData, currentPhase, maxLevel, item.GetMaxLimitBreakCount, ()=>
				{
				OnItemClosed();
				});
	}

	void OnItemClosed()
	{
		m_CardList.gameObject.SetActive(true);
		// Stores raw phase 5, the same value PlayMultiStatus starts with.
		currentPhase = (GachaPhase)5;
		ScreenManager.AAGADFMMIJK(false);
	}
	
	/// <summary>
	/// 一括から移動
	/// </summary>
	public void OnGachaTop ()
	{
		SoundManager.PlaySE(2, false);
		ScreenManager.FNOHEOJKIOF = true;
		
		var menuParams = new Dictionary<string, object>();
		menuParams.Add("gachaDisplayId", gachaInfo.DisplayId);
		// GachaType 3 is the only case where the gacha menu receives unionIndex.
		if (gachaInfo.GachaType == 3)
			menuParams.Add("unionDisplayIndex", unionIndex);
		
		ScreenManager.FadeOut (()=>{
			UnitySceneManager.LoadMenu(SceneId.GachaMenu, menuParams, true);
		});
	}

	void OnDestroy()
	{
		// The status view's resources are released first, so its references do not keep assets
		// alive during the unload.
		m_GachaResultStatus.ResourceRelease();
		// Collecting, waiting for finalizers and collecting again frees objects released by
		// finalizers, so UnloadUnusedAssets can then unload assets that only those objects
		// referenced.
		System.GC.Collect();
		System.GC.WaitForPendingFinalizers();
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
	}

	protected override void OnBack()
	{
		ScreenManager.FNOHEOJKIOF = true;
		var phase = currentPhase ;
		switch (phase)
		{
		// Only MultiResultStatus closes a view in place; every other phase, named or raw, leaves
		// for the gacha menu.
		case GachaPhase.MultiResultStatus:
			CloseStatus();
			ScreenManager.FNOHEOJKIOF = false;
			break;
		default:
			var menuParams = new Dictionary<string, object>();
			menuParams.Add("gachaDisplayId", gachaInfo.DisplayId);
			if (gachaInfo.GachaType == 3)
				menuParams.Add("unionDisplayIndex", unionIndex);
			// The back-key lock is set before the fade starts, so it is already in place while the
			// transition runs and when its callback loads the menu.
			InputManager.BackKeyEventLock(true);
			ScreenManager.FadeOut(()=>{
				UnitySceneManager.LoadMenu(SceneId.GachaMenu, menuParams, true);
			});
			break;
		}
	}

	protected void OnConfirmPressed()
	{
		ScreenManager.FNOHEOJKIOF = false;
		switch (currentPhase)
		{
		// Phase 6 comes from ShowCardListPhase6. HideCardList then stores 5, so a second confirm
		// press takes the default branch and leaves.
		case (GachaPhase)6:
			HideCardList();
			ScreenManager.AGAOHOGBGHB(true);
			break;
		default:
			var menuParams = new Dictionary<string, object>();
			menuParams.Add("PopupCheckList",gachaInfo.DisplayId);
			if(gachaInfo.GachaType == 2)
				menuParams.Add("mission_daily_menu_title",unionIndex);
			InputManager.BackKeyEventLock(true);
			ScreenManager.NDKNKEFJJPH(()=>{
				UnitySceneManager.LoadMenu((SceneId)(-84), menuParams, false);
			});
			break;
		}
	}

	protected void OnSubmitRequest()
	{
		ScreenManager.AGAOHOGBGHB(true);
		var phase = currentPhase ;
		switch (phase)
		{
		// Phase 4 hides the grid through HideCardList, which stores 5; the default branch loads
		// PresentBox.
		case (GachaPhase)4:
			HideCardList();
			ScreenManager.EACMHFJMLGK(true);
			break;
		default:
			var menuParams = new Dictionary<string, object>();
			menuParams.Add("id", gachaInfo.DisplayId);
			if (gachaInfo.GachaType == 1)
				menuParams.Add("PopupUserRegist", unionIndex);
			// This handler passes false to BackKeyEventLock, while the other leaving branches pass
			// true.
			InputManager.BackKeyEventLock(false);
			ScreenManager.NDKNKEFJJPH(()=>{
				UnitySceneManager.LoadMenu(SceneId.PresentBox, menuParams, true);
			});
			break;
		}
	}
	
	protected void OnStatusCloseRequest()
	{
		ScreenManager.AGAOHOGBGHB(false);
		var phase = currentPhase ;
		switch (phase)
		{
		// Phase 8 comes from PlaySingleTemp. CloseStatus shows the grid and stores MultiResult, so
		// the next call takes the default branch and loads SkinShipCardStatus.
		case (GachaPhase)8:
			CloseStatus();
			ScreenManager.AGAOHOGBGHB(false);
			break;
		default:
			var menuParams = new Dictionary<string, object>();
			menuParams.Add("result_busho_exp_format",gachaInfo.DisplayId);
			if(gachaInfo.GachaType == 7)
				menuParams.Add("achieve_id",unionIndex);
			InputManager.BackKeyEventLock(true);
			ScreenManager.FadeOut(()=>{
				UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, menuParams, false);
			});
			break;
		}
	}

	protected void OnConfirmNext()
	{
		ScreenManager.FNOHEOJKIOF = true;
		switch (currentPhase)
		{
		// Phase 7 comes from PlaySingleNoUpdate. HideCardListAndReturn stores 5, so the next call
		// takes the default branch and leaves the screen.
		case (GachaPhase)7:
			HideCardListAndReturn();
			ScreenManager.NNCPIHMHKJI(true);
			break;
		default:
			var menuParams = new Dictionary<string, object>();
			menuParams.Add(".awb", gachaInfo.DisplayId);
			if (gachaInfo.GachaType == 1)
				menuParams.Add("result", unionIndex);
			InputManager.BackKeyEventLock(true);
			ScreenManager.FadeOut(()=>{
				UnitySceneManager.LoadMenu((SceneId)(-6), menuParams, true);
			});
			break;
		}
	}
	#endregion
}
