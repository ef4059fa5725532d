/*
 * Creates popup windows from prefabs and keeps a shared list of registered popups. Each public
 * Show method runs inside Access with the manager instance and builds its popup through
 * InstantiatePopup. That helper loads the prefab, instantiates it, parents it under m_Root or
 * m_FrontRoot, calls Init, hooks the close-end event and moves it to the last sibling. The Show
 * method then calls the popup's Open with the caller's arguments and hands the instance back
 * through a captured local. The static openPopups list is shared by all of these:
 * SetFrontHierarchy adds to it, the close-end hook removes from it, OnPopupAllClose force-closes
 * its entries and ActivePopupCount counts the visible ones. Overloads that take a Vector2 size
 * call the matching overload first and then resize the popup it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// ポップアップのマネージャー
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager>
{
	/// <summary>
	/// Static, so the registry outlives any single manager instance and is shared by every call.
	/// SetFrontHierarchy adds entries to it, and RemoveClosedPopup takes them out when a popup
	/// finishes closing.
	/// </summary>
	private static List<PopupBase> openPopups = new List<PopupBase>();

	/// <summary>
	/// Holds the predicate for ActivePopupCount. It is filled on the first call, so later counts
	/// reuse the same delegate instead of converting IsPopupActive again each time.
	/// </summary>
	private static Func<PopupBase, bool> activeFilter;

	/// <summary>
	/// Loads "PopupPrefabs/{name}", puts it under m_Root and initialises it.
	/// </summary>
	private T ShowPopup<T>(string name) where T : PopupBase
	{
		// This is the instance counterpart of the static helpers: it passes this as the manager
		// and leaves isFront false, so the popup always goes under m_Root. It does not call Open,
		// so the caller must configure the popup itself.
		return InstantiatePopup<T>(name, this);
	}
	
	public static PopupMultiSelect ShowTwoSelect(string title, string message, System.Action<bool, System.Action> onSelect, string firstOption, string secondOption)
	{
		// The result stays null unless Access invokes the delegate before it returns. Every Show
		// method below uses this same captured-local pattern, so any of them can hand back null.
		PopupMultiSelect result = null;
		Access(delegate(PopupManager manager)
		{
			PopupMultiSelect popupMultiSelect = InstantiatePopup<PopupMultiSelect>(PopupPath.MultiSelect, manager);
			// The size is fixed at 600x360 here. The Vector2 overload of ShowTwoSelect replaces it
			// afterwards.
			popupMultiSelect.SetWindowSize(new Vector2(600f, 360f));
			// The second option is placed first, so it appears first. Picking it reports true to
			// onSelect, and picking firstOption reports false. The popup does not close by itself:
			// the caller receives the close action and decides when to invoke it.
			popupMultiSelect.Open(title, message, (idx, close) => onSelect(idx == 0, close), secondOption, firstOption);
			result = popupMultiSelect;
		});
		return result;
	}

	/// <summary>
	/// フレンドリストの表示設定
	/// </summary>
	public static PopupFriendListSort ShowPopupFriendListSort(string caption, int index, System.Action<int> onSelect)
	{
		PopupFriendListSort result = null;
		// Access supplies the manager instance, and InstantiatePopup needs it to reach m_Root and
		// m_FrontRoot.
		Access(delegate(PopupManager manager)
		{
			PopupFriendListSort popupFriendListSort = InstantiatePopup<PopupFriendListSort>(PopupPath.FriendListSort, manager);
			popupFriendListSort.Open(caption, index, onSelect);
			result = popupFriendListSort;
		});
		return result;
	}

	/// <summary>
	/// 有効になっているPopupUIBaseを外す
	/// </summary>
	private static void RemoveClosedPopup(PopupBase popup)
	{
		// List.Remove drops only the first matching entry and does nothing when the popup is not
		// in the list. A popup whose close ends without it ever having been registered leaves the
		// list unchanged.
		openPopups.Remove(popup);
	}

	/// <summary>
	/// なんの入力もできない一時的なポップアップ
	/// </summary>
	public static PopupCommonConfirmMessage ShowPopupCommonConfirmMessage(string title, string message, System.Action onClose = null, bool isFlash = true)
	{
		PopupCommonConfirmMessage result = null;
		Access(delegate(PopupManager manager)
		{
			PopupCommonConfirmMessage popupCommonConfirmMessage = InstantiatePopup<PopupCommonConfirmMessage>(PopupPath.CommonConfirmMessage, manager);
			// A flash message has no button and closes on a touch anywhere; otherwise it has one
			// centred button.
			popupCommonConfirmMessage.Open(title, message, null, isFlash ? 1 : 3, onClose);
			result = popupCommonConfirmMessage;
		});
		return result;
	}

	/// <summary>
	/// フレンドリストの表示設定
	/// </summary>
	public static PopupFriendListSort ShowPopupFriendListSortAlt(string caption, int index, System.Action<int> onSelect)
	{
		// Runs the same steps as ShowPopupFriendListSort. Each call instantiates a new popup, even
		// if one is already open.
		PopupFriendListSort result = null;
		Access(delegate(PopupManager manager)
		{
			PopupFriendListSort popupFriendListSort = InstantiatePopup<PopupFriendListSort>(PopupPath.FriendListSort, manager);
			popupFriendListSort.Open(caption, index, onSelect);
			result = popupFriendListSort;
		});
		return result;
	}

	
	/// <summary>
	/// 離隔リスト
	/// </summary>
	public static PopupSkinShipBreakAwayList ShowSkinShipBreakAwayList(string title, string description, System.Action callback)
    {
		PopupSkinShipBreakAwayList result = null;
		Access(delegate(PopupManager manager)
		{
		// Follows the same pattern: instantiate under m_Root, then Open with the title,
		// description and callback.
		PopupSkinShipBreakAwayList popupSkinShipBreakAwayList = InstantiatePopup<PopupSkinShipBreakAwayList>(PopupPath.SkinShipBreakAwayList, manager);
			popupSkinShipBreakAwayList.Open(title, description, callback);
			result = popupSkinShipBreakAwayList;
		});
		return result;
	}

	
	/// <summary>
	/// 有効になっているPopupUIBaseを前列に持ってくる
	/// </summary>
	public static void SetFrontHierarchy(PopupBase popup)
	{
		Access(delegate(PopupManager manager)
		{
			// SetParent with a single argument keeps the popup's world position, unlike
			// InstantiatePopup, which passes false. There is no duplicate check: calling this
			// twice adds two entries, and each RemoveClosedPopup call removes only one of them.
			popup.transform.SetParent(manager.m_FrontRoot);
			openPopups.Add(popup);
		});
	}

	/// <summary>
	/// インベントリのフィルターポップアップを表示する
	/// </summary>
	public static PopupPresentFilter ShowPopupPresentFilter(System.Action<List<PresentBoxList.PresentBoxEntry>> callback)
	{
		PopupPresentFilter result = null;
		Access(delegate(PopupManager manager)
		{
			PopupPresentFilter popupPresentFilter = InstantiatePopup<PopupPresentFilter>(PopupPath.PresentFilter, manager);
			popupPresentFilter.Open(callback);
			result = popupPresentFilter;
		});
		return result;
	}

	public static PopupOptionSns ShowOptionSns(System.Action onClose)
	{
		PopupOptionSns result = null;
		Access(delegate(PopupManager manager)
		{
			PopupOptionSns popupOptionSns = InstantiatePopup<PopupOptionSns>(PopupPath.OptionSns, manager);
			popupOptionSns.Open(onClose);
			result = popupOptionSns;
		});
		return result;
	}

	/// <summary>
	/// ユーザー登録ポップアップ
	/// </summary>
	public static PopupUserRegist ShowPopupUserRegist(string title, System.Action<string, string, string> callback)
	{
		PopupUserRegist result = null;
		Access(delegate(PopupManager manager)
		{
			PopupUserRegist popupUserRegist = InstantiatePopup<PopupUserRegist>(PopupPath.UserRegist, manager);
			popupUserRegist.Open(title, callback);
			result = popupUserRegist;
		});
		return result;
	}

	public static PopupBattleMenu ShowPopupBattleMenu(BattleManager.BattleType battleType, System.Action onConfirm, System.Action onCancel)
	{
		PopupBattleMenu result = null;
		Access(delegate(PopupManager manager)
		{
			// Passing true parents this popup under m_FrontRoot from the start instead of under
			// m_Root.
			PopupBattleMenu popupBattleMenu = InstantiatePopup<PopupBattleMenu>(PopupPath.BattleMenu, manager, true);
			popupBattleMenu.Open(battleType, onConfirm, onCancel);
			result = popupBattleMenu;
		});
		return result;
	}

	public static PopupGachaDisChargeList ShowPopupGachaDisChargeList2(string title, EmissionSettings options)
	{
		PopupGachaDisChargeList result = null;
		Access(delegate(PopupManager manager)
		{
			PopupGachaDisChargeList popupGachaDisChargeList = InstantiatePopup<PopupGachaDisChargeList>(PopupPath.GachaDisChargeList, manager);
			popupGachaDisChargeList.Open(title, options);
			result = popupGachaDisChargeList;
		});
		return result;
	}

	/// <summary>
	/// アイテム回復ポップアップ
	/// </summary>
	public static PopupRecovery ShowRecovery(BuildConfig.PointType data, System.Action<int> callback)
	{
		PopupRecovery result = null;
		Access(delegate(PopupManager manager)
		{
			PopupRecovery popupRecovery = InstantiatePopup<PopupRecovery>(PopupPath.Recovery, manager);
			// ShowRecovery, ShowPopupRecovery and ShowPopupLackStamina run identical steps. Each
			// passes an empty string as the first Open argument, together with the point type and
			// the callback.
			popupRecovery.Open(string.Empty, data, callback);
			result = popupRecovery;
		});
		return result;
	}

	/// <summary>
	/// ガチャ組み合わせ変更ポップアップ
	/// </summary>
	public static PopupGachaUnionChange ShowPopupGachaUnionChange(string message, int amount, List<UnionItemInfo> items, System.Action<int> callback)
	{
		PopupGachaUnionChange result = null;
		Access(delegate(PopupManager manager)
		{
			PopupGachaUnionChange popupGacha = InstantiatePopup<PopupGachaUnionChange>(PopupPath.GachaUnionChange, manager);
			popupGacha.Open(message, amount, items, callback);
			result = popupGacha;
		});
		return result;
	}

	/// <summary>
	/// ゲームオプションポップアップ
	/// </summary>
	public static PopupGameOption ShowPopupGameOption2(System.Action onClose)
	{
		PopupGameOption result = null;
		Access(delegate(PopupManager manager)
		{
			PopupGameOption popupGameOption = InstantiatePopup<PopupGameOption>(PopupPath.GameOption, manager);
			popupGameOption.Open(onClose);
			result = popupGameOption;
		});
		return result;
	}

	/// <summary>
	/// ADVリワードの表示
	/// </summary>
	public static PopupADVReward ShowPopupADVReward(string title, string message, List<RewardPresentEntry> rewards, System.Action onClose)
	{
		PopupADVReward result = null;
		Access(delegate(PopupManager manager)
		{
			PopupADVReward popup = InstantiatePopup<PopupADVReward>(PopupPath.ADVReward, manager);
			popup.Open(title, message, rewards, onClose);
			result = popup;
		});
		return result;
	}

	/// <summary>
	/// 原石分解ポップアップ
	/// </summary>
	public static PopupShopStoneBreakDown ShowPopupShopStoneBreakDown(string message, int level, int amount, int index, System.Action onClose = null)
	{
		PopupShopStoneBreakDown result = null;
		Access(delegate(PopupManager manager)
		{
		PopupShopStoneBreakDown popupStoneBreakDown = InstantiatePopup<PopupShopStoneBreakDown>(PopupPath.ShopStoneBreakDown, manager);
			popupStoneBreakDown.Open(message, level, amount, index, onClose);
			result = popupStoneBreakDown;
		});
		return result;
	}

	/// <summary>
	/// ３択以上のポップアップを表示(popupRecruitReview)
	/// </summary>
	public static PopupMultiSelect ShowMultiSelect(string title, string message, System.Action<int, System.Action> onSelect, params string[] options)
	{
		PopupMultiSelect result = null;
		Access(delegate(PopupManager manager)
		{
			PopupMultiSelect popupMultiSelect = InstantiatePopup<PopupMultiSelect>(PopupPath.MultiSelect, manager);
			popupMultiSelect.SetWindowSize(new Vector2(600f, 360f));
			// The caller receives the choice's index in options and the close action.
			popupMultiSelect.Open(title, message, onSelect, options);
			result = popupMultiSelect;
		});
		return result;
	}

	public static PopupGachaDisChargeDetail ShowGachaDisChargeDetail(string text, uint itemId, string subtitle, string caption)
	{
		PopupGachaDisChargeDetail result = null;
		Access(delegate(PopupManager manager)
		{
			PopupGachaDisChargeDetail popupGachaDisChargeDetail = InstantiatePopup<PopupGachaDisChargeDetail>(PopupPath.GachaDisChargeDetail, manager);
			popupGachaDisChargeDetail.Open(text, itemId, subtitle, caption);
			result = popupGachaDisChargeDetail;
		});
		return result;
	}

	/// <summary>
	/// キューブ不足
	/// </summary>
	public static PopupLackCube ShowPopupLackCube(string text, int index)
	{
		PopupLackCube result = null;
		Access(delegate(PopupManager manager)
		{
			PopupLackCube popup = InstantiatePopup<PopupLackCube>(PopupPath.LackCube, manager);
			// This popup is set up through an Init overload rather than Open. The overload runs
			// after the parameterless Init that InstantiatePopup has already called.
			popup.Init(text, index);
			result = popup;
		});
		return result;
	}

	/// <summary>
	/// アイテム回復ポップアップ
	/// </summary>
	public static PopupRecovery ShowPopupRecovery(BuildConfig.PointType data, System.Action<int> callback)
	{
		PopupRecovery result = null;
		Access(delegate(PopupManager manager)
		{
			PopupRecovery popupRecovery = InstantiatePopup<PopupRecovery>(PopupPath.Recovery, manager);
			popupRecovery.Open(string.Empty, data, callback);
			result = popupRecovery;
		});
		return result;
	}

	/// <summary>
	/// ストーリーアンロックポップアップを表示
	/// </summary>
	public static PopupUnlockStory ShowPopupUnlockStory(int storyId, int index, System.Action onConfirm, System.Action onCancel)
	{
		PopupUnlockStory result = null;
		Access(delegate(PopupManager manager)
		{
			PopupUnlockStory popupUnlockStory = InstantiatePopup<PopupUnlockStory>(PopupPath.UnlockStory, manager);
			popupUnlockStory.Open(storyId, index, onConfirm, onCancel);
			result = popupUnlockStory;
		});
		return result;
	}

	/// <summary>
	/// スキン艦娘 パワーアップアニメ用
	/// </summary>
	public static PopupSkinShipParamUpResult ShowSkinShipParamUpResult(string title, string body, System.Action onClose = null)
	{
		PopupSkinShipParamUpResult result = null;
		Access(delegate(PopupManager manager)
		{
			PopupSkinShipParamUpResult popup = InstantiatePopup<PopupSkinShipParamUpResult>(PopupPath.SkinShipParamUpResult, manager);
			popup.Open(title, body, onClose);
			result = popup;
		});
		return result;
	}

	/// <summary>
	/// 2択ポップアップを表示
	/// </summary>
	public static PopupMultiSelect ShowMessage(Vector2 size, string title, string message, System.Action<System.Action> callback)
	{
		// Calls the four-parameter ShowMessage with a null buttonLabel, so the localized default
		// label is used. It then replaces the MessageSelect prefab's own size with the given one.
		// The result is used directly, so a null return throws a NullReferenceException here.
		PopupMultiSelect popupMultiSelect = ShowMessage(title, message, callback, null);
		popupMultiSelect.SetWindowSize(size);
		return popupMultiSelect;
	}

	public static PopupRewardItem ShowPopupLoginReward(string title, RewardPresentEntry rewardData, string charaName)
	{
		string text = string.Empty;
		// A null or empty charaName selects the generic received text, which is passed on
		// unchanged.
		if (!string.IsNullOrEmpty(charaName))
		{
			string format = TextLocalizer.GetText("loginbonus_reward_from_chara", string.Empty);
			// Fills {0} with the character name and turns the template's {1} and {2} into the
			// literal text "{0}" and "{1}", so the result is itself a format string. For example,
			// a template "From {0}: {1} x{2}" with charaName "Aoi" becomes "From Aoi: {0} x{1}". A
			// template that uses an index above {2} makes string.Format throw a FormatException.
			text = string.Format(format, charaName, "{0}", "{1}");
		}
		else
		{
			text = TextLocalizer.GetText("loginbonus_reward_received", string.Empty);
		}
		return ShowPopupRewardItem(title, text, rewardData);
	}

	/// <summary>
	/// 原石分解ポップアップ
	/// </summary>
	public static PopupShopStoneBreakDown ShowShopStoneBreakDown(string message, int level, int amount, int index, System.Action onClose = null)
	{
		// This is one of three identical shop stone popups, along with ShowPopupShopStoneBreakDown
		// and ShowShopStoneBreakDownConfirmed. All three open the same prefab with the same
		// arguments.
		PopupShopStoneBreakDown result = null;
		Access(delegate(PopupManager manager)
		{
			PopupShopStoneBreakDown popupStoneBreakDown = InstantiatePopup<PopupShopStoneBreakDown>(PopupPath.ShopStoneBreakDown, manager);
			popupStoneBreakDown.Open(message, level, amount, index, onClose);
			result = popupStoneBreakDown;
		});
		return result;
	}

	public static void OnPopupAllClose()
	{
		// Walks the live list by index. The list is not copied first, so the loop sees whatever
		// state the list is in at each step.
		for (int i = 0; i < openPopups.Count; i++)
		{
			// This comparison uses Unity's overloaded equality. Entries whose GameObject has been
			// destroyed but not yet removed compare equal to null and are skipped.
			if (null != openPopups[i])
			{
				// OnForcedClose runs on each remaining entry in the order the entries were
				// registered.
				openPopups[i].OnForcedClose();
			}
		}
	}

	/// <summary>
	/// singleの場合は、OnSubMitにコールバックを設定しておく。
	/// </summary>
	public static PopupDataConfirm ShowPopupData(string title, string message, int optionA, int optionB, System.Action onConfirm, System.Action onCancel)
	{
		PopupDataConfirm result = null;
		Access(delegate(PopupManager manager)
		{
			PopupDataConfirm popup = InstantiatePopup<PopupDataConfirm>(PopupPath.DataConfirm, manager);
			// optionA is the button layout (1 both, 2 centre), optionB the yes-switch state.
			popup.Open(title, message, optionA, optionB, onConfirm, onCancel);
			result = popup;
		});
		return result;
	}

	/// <summary>
	/// ストーリーリスト確認
	/// </summary>
	public static PopupSkinShipReleaseStoryList ShowPopupSkinShipReleaseStoryList(string title, string message, System.Action onSubmit, System.Action onCheckDetail)
    {
		PopupSkinShipReleaseStoryList result = null;
		Access(delegate(PopupManager manager)
		{
		PopupSkinShipReleaseStoryList popup = InstantiatePopup<PopupSkinShipReleaseStoryList>(PopupPath.SkinShipReleaseStoryList, manager);
			popup.Open(title, message, onSubmit, onCheckDetail);
			result = popup;
		});
		return result;
	}

	public static PopupBattleMissionDic ShowPopupBattleMissionDic(string message, GameRecord battleMissionData)
	{
		PopupBattleMissionDic result = null;
		Access(delegate(PopupManager manager)
		{
			// ShowPopupBattleMissionDic and ShowBattleMissionDic run identical steps with the same
			// prefab and the same Open arguments.
			PopupBattleMissionDic popupBattleMissionDic = InstantiatePopup<PopupBattleMissionDic>(PopupPath.BattleMissionDic, manager);
			popupBattleMissionDic.Open(message, battleMissionData);
			result = popupBattleMissionDic;
		});
		return result;
	}

	public static int ActivePopupCount()
	{
		// The predicate is assigned lazily, so ActivePopupCount works even before any other member
		// has run.
		if (activeFilter == null)
		{
			activeFilter = IsPopupActive;
		}
		// Counts only registered popups whose GameObject is active in the hierarchy. For example,
		// with three entries where one sits under an inactive parent, the result is 2. Popups
		// created without SetFrontHierarchy are not in the list and are never counted.
		return openPopups.Count(activeFilter);
	}

	/// <summary>
	/// 原石分解ポップアップ
	/// </summary>
	public static PopupShopStoneBreakDown ShowShopStoneBreakDownConfirmed(string message, int level, int amount, int index, System.Action onClose = null)
	{
		PopupShopStoneBreakDown result = null;
		Access(delegate(PopupManager manager)
		{
		PopupShopStoneBreakDown popupStoneBreakDown = InstantiatePopup<PopupShopStoneBreakDown>(PopupPath.ShopStoneBreakDown, manager);
			popupStoneBreakDown.Open(message, level, amount, index, onClose);
			result = popupStoneBreakDown;
		});
		return result;
	}

	/// <summary>
	/// 2択ポップアップを表示
	/// </summary>
	public static PopupMultiSelect ShowMessage(string title, string message, System.Action<System.Action> callback, string buttonLabel = null)
	{
		PopupMultiSelect result = null;
		Access(delegate(PopupManager manager)
		{
			// Uses the MessageSelect prefab rather than MultiSelect and sets no size, so the
			// prefab's own layout applies. The lambda discards the index, so any button calls
			// callback with only the close action. A null buttonLabel falls back to the localized
			// "popup_use_button_text".
			PopupMultiSelect popupMultiSelect = InstantiatePopup<PopupMultiSelect>(PopupPath.MessageSelect, manager);
			popupMultiSelect.Open(title, message, (idx, close) => callback(close), buttonLabel ?? TextLocalizer.GetText("popup_use_button_text", string.Empty));
			result = popupMultiSelect;
		});
		return result;
	}

	/// <summary>
	/// 年齢確認ポップアップ
	/// </summary>
	public static PopupShopAgeCheck ShowShopAgeCheck(string message, System.Action<int> onSelected, System.Action onClosed = null)
    {
		PopupShopAgeCheck result = null;
		Access(delegate(PopupManager manager)
        {
			PopupShopAgeCheck popupShopAgeCheck = InstantiatePopup<PopupShopAgeCheck>(PopupPath.ShopAgeCheck, manager);
			// onClosed defaults to null and is passed through unchanged, so the popup receives
			// null when the caller omits it.
			popupShopAgeCheck.Open(message, onSelected, onClosed);
			result = popupShopAgeCheck;
		});
		return result;
	}

	/// <summary>
	/// スタミナ回復用アイテム回復ポップアップ
	/// </summary>
	public static PopupRecovery ShowPopupLackStamina(BuildConfig.PointType data, System.Action<int> callback)
	{
		PopupRecovery result = null;
		Access(delegate(PopupManager manager)
		{
			PopupRecovery popupRecovery = InstantiatePopup<PopupRecovery>(PopupPath.Recovery, manager);
			popupRecovery.Open(string.Empty, data, callback);
			result = popupRecovery;
		});
		return result;
	}

	/// <summary>
	/// エリアの詳細ポップアップを表示
	/// </summary>
	public static PopupAreaDetail ShowPopupAreaDetail(GameRecord context)
	{
		PopupAreaDetail result = null;
		Access(delegate(PopupManager manager)
		{
			PopupAreaDetail popup = InstantiatePopup<PopupAreaDetail>(PopupPath.AreaDetail, manager, true);
			// The info URL is unused by the popup; no end action is given.
			popup.Open(string.Empty, context, null);
			result = popup;
		});
		return result;
	}

	public static PopupBattleMissionDic ShowBattleMissionDic(string message, GameRecord battleMissionData)
	{
		PopupBattleMissionDic result = null;
		Access(delegate(PopupManager manager)
		{
			PopupBattleMissionDic popupBattleMissionDic = InstantiatePopup<PopupBattleMissionDic>(PopupPath.BattleMissionDic, manager);
			popupBattleMissionDic.Open(message, battleMissionData);
			result = popupBattleMissionDic;
		});
		return result;
	}

	private static T InstantiatePopup<T>(string path, PopupManager manager, bool isFront = false) where T : PopupBase
	{
		// The prefab is typed as T, so the component type must match the one on the prefab found
		// at this path.
		T prefab = LoadPopupPrefab<T>(path);
		// Instantiate clones the loaded prefab. Every call creates a separate popup object, even
		// for the same path.
		T popup = Instantiate(prefab);
		// Passing false keeps the prefab's local position, rotation and scale relative to the new
		// parent rather than its world values, so the UI layout comes from the prefab. isFront
		// chooses between the front root and the normal root.
		popup.transform.SetParent(isFront ? manager.m_FrontRoot : manager.m_Root, false);
		// Init runs before the close hook is attached and before any caller's Open. Open therefore
		// always sees an initialised popup.
		popup.Init();
		// Each instantiated popup gets its own subscription. When its close ends,
		// RemoveClosedPopup drops it from openPopups if it was ever registered.
		popup.onEndCloseEvent += RemoveClosedPopup;
		// Moving the popup to the last sibling makes Unity UI draw it above the earlier children
		// of the same root, so the newest popup appears on top.
		popup.transform.SetAsLastSibling();
		return popup;
	}

	/// <summary>
	/// ３択のメッセージウィンドウを表示
	/// </summary>
	public static PopupMultiSelect ShowMessageDialog(string title, string message, System.Action<System.Action> callback, string buttonLabel = null)
	{
		PopupMultiSelect result = null;
		Access(delegate(PopupManager manager)
		{
			PopupMultiSelect popupMultiSelect = InstantiatePopup<PopupMultiSelect>(PopupPath.MultiSelect, manager);
			popupMultiSelect.SetWindowSize(new Vector2(600f, 360f));
			// Loads the MultiSelect prefab with a fixed size of 600x360 but offers only one choice.
			popupMultiSelect.Open(title, message, (idx, close) => callback(close), buttonLabel ?? TextLocalizer.GetText("popup_use_button_text", string.Empty));
			result = popupMultiSelect;
		});
		return result;
	}

	/// <summary>
	/// 自動出撃の編成変更ポップアップ
	/// </summary>
	public static PopupAutoUnitEdit ShowAutoUnitEdit(System.Action<List<CardData4>> callback)
	{
		PopupAutoUnitEdit result = null;
		Access(delegate(PopupManager manager)
		{
			PopupAutoUnitEdit popup = InstantiatePopup<PopupAutoUnitEdit>(PopupPath.AutoUnitEdit, manager);
			popup.Open(callback);
			result = popup;
		});
		return result;
	}

	/// <summary>
	/// ３択以上のポップアップを表示
	/// </summary>
	public static PopupMultiSelect ShowMultiSelect(Vector2 size, string title, string message, System.Action<int, System.Action> onSelect, params string[] options)
	{
		// Builds the popup through the overload with no size, which first sets 600x360, and then
		// replaces that size with the one given here. A null result makes SetWindowSize throw.
		PopupMultiSelect popupMultiSelect = ShowMultiSelect(title, message, onSelect, options);
		popupMultiSelect.SetWindowSize(size);
		return popupMultiSelect;
	}

	public static PopupOptionSns ShowPopupOptionSns(System.Action onClose)
	{
		PopupOptionSns result = null;
		Access(delegate(PopupManager manager)
		{
			// ShowOptionSns and ShowPopupOptionSns run identical steps with the same prefab.
			PopupOptionSns popupOptionSns = InstantiatePopup<PopupOptionSns>(PopupPath.OptionSns, manager);
			popupOptionSns.Open(onClose);
			result = popupOptionSns;
		});
		return result;
	}

	/// <summary>
	/// 2択ポップアップを表示
	/// </summary>
	public static PopupMultiSelect ShowTwoSelect(Vector2 size, string title, string message, System.Action<bool, System.Action> onSelect)
	{
		// Delegates to a ShowTwoSelect overload that takes title, message and onSelect, then
		// applies the requested size to the popup it returns.
		PopupMultiSelect popupMultiSelect = ShowTwoSelect(title, message, onSelect);
		popupMultiSelect.SetWindowSize(size);
		return popupMultiSelect;
	}

	/// <summary>
	/// ゲームを終了する時のポップアップを表示
	/// </summary>
	public static PopupCommonConfirmMessage ShowPopupAppExit(string title, string message, string confirmMessage = null, int confirmType = 1, System.Action onClose = null, System.Action onCancel = null, int cancelType = 1)
	{
		PopupCommonConfirmMessage result = null;
		Access(delegate(PopupManager manager)
		{
			PopupCommonConfirmMessage popupCommonConfirmMessage = InstantiatePopup<PopupCommonConfirmMessage>(PopupPath.CommonConfirmMessage, manager);
			// The localized exit text is appended directly after the caller's message, with no
			// separator in between. Both buttons are shown: the negative one (close) runs onCancel
			// and then onClose, the positive one (enter) always quits the application.
			string m = message + TextLocalizer.GetText("popup_confirm_exit_game", string.Empty);
			popupCommonConfirmMessage.Open(title, m, confirmMessage, 2, () => { if (onCancel != null) onCancel(); if (onClose != null) onClose(); }, () => AppManager.Instance.Quit(), confirmType);
			result = popupCommonConfirmMessage;
		});
		return result;
	}

	/// <summary>
	/// ガチャ詳細ポップアップを表示
	/// </summary>
	public static PopupGachaDisChargeDetail ShowPopupGachaDisChargeDetail(string text, uint itemId, string subtitle, string caption)
	{
		PopupGachaDisChargeDetail result = null;
		Access(delegate(PopupManager manager)
		{
			// ShowGachaDisChargeDetail and ShowPopupGachaDisChargeDetail run identical steps with
			// the same prefab and arguments.
			PopupGachaDisChargeDetail popupGachaDisChargeDetail = InstantiatePopup<PopupGachaDisChargeDetail>(PopupPath.GachaDisChargeDetail, manager);
			popupGachaDisChargeDetail.Open(text, itemId, subtitle, caption);
			result = popupGachaDisChargeDetail;
		});
		return result;
	}

	/// <summary>
	/// 戦闘終了ポップアップ
	/// </summary>
	public static PopupBattleRetireConf ShowPopupBattleRetireConf(System.Action onSubmit, System.Action onCancel, System.Action onSubSubmit)
	{
		PopupBattleRetireConf result = null;
		Access(delegate(PopupManager manager)
		{
			// This popup is parented under m_FrontRoot, as the battle menu and area detail popups
			// also are, instead of under m_Root.
			PopupBattleRetireConf popup = InstantiatePopup<PopupBattleRetireConf>(PopupPath.BattleRetireConf, manager, true);
			popup.Open(onSubmit, onCancel, onSubSubmit);
			result = popup;
		});
		return result;
	}

	/// <summary>
	/// 新着助っ人選択ポップアップ
	/// </summary>
	public static PopupRaidHelpSelect ShowPopupRaidHelpSelect(List<FriendProfile> entries, Dictionary<uint, Sprite> sprites, System.Action<int> onChosen)
	{
		PopupRaidHelpSelect result = null;
		Access(delegate(PopupManager manager)
		{
			PopupRaidHelpSelect popup = InstantiatePopup<PopupRaidHelpSelect>(PopupPath.RaidHelpSelect, manager);
			// The entries, sprite dictionary and onChosen callback are passed to Open as they are.
			// onChosen receives an int chosen by the popup.
			popup.Open(entries, sprites, onChosen);
			result = popup;
		});
		return result;
	}

	private static bool IsPopupActive(PopupBase popup)
	{
		// activeInHierarchy is true only when the popup's GameObject and every one of its parents
		// are active. A popup hidden by deactivating one of its roots therefore counts as
		// inactive.
		return popup.gameObject.activeInHierarchy;
	}

	/// <summary>
	/// 利用規約ポップアップ
	/// </summary>
	public static PopupTermsOfService ShowPopupTermsOfService(System.Action onConfirm)
    {
		PopupTermsOfService result = null;
		Access(delegate(PopupManager manager)
		{
		// This follows the same pattern as the rest: instantiate under m_Root, then Open with the
		// confirm callback.
		PopupTermsOfService popupTermsOfService = InstantiatePopup<PopupTermsOfService>(PopupPath.TermsOfService, manager);
			popupTermsOfService.Open(onConfirm);
			result = popupTermsOfService;
		});
		return result;
	}
}
