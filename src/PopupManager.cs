/*
 * Static entry points that open popup windows. Each one calls PopupManager.Access with a callback
 * that receives the manager, asks ShowPopup<T> for a popup component by prefab name, and passes
 * the caller's data and callbacks to that popup's Open or Init method. The popup reference is
 * stored in a local variable or a helper object's Popup field and then returned. The returned
 * value is therefore non-null only if Access ran the callback before returning. A few methods
 * store their arguments on a helper object and pass one of its methods to Access instead of a
 * lambda.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	#region 親オブジェ周り
	/// <summary>
	/// Parent Transform assigned in the Unity inspector through SerializeField. The field is
	/// private, so besides serialized data only code inside this partial class can set it.
	/// </summary>
	[Header("--親オブジェ")]
	[SerializeField]
	Transform m_Root;
	/// <summary>
	/// Second inspector-assigned parent. Its header describes it as the parent object with the
	/// highest draw order.
	/// </summary>
	[SerializeField]
	[Header("--一番描画順の高い親オブジェ")]
	Transform m_FrontRoot;
	#endregion

	// プレハブのフォルダ差し替え
	private const string FMT_PREFAB_PATH = "PopupPrefabs/{0}";
	private const string TXT_COM_OK = "common_ok";
	private const string TXT_COM_EXHAUSTED_TITLE = "common_stamina_lack_title";

	#region ポップアップ作成系
	public static PopupOptionSnsRecieved ShowPopupOptionSnsRecieved()
	{
		// The lambda below captures and assigns this local. If Access defers or skips the
		// callback, this method returns null.
		PopupOptionSnsRecieved popup = null;
		PopupManager.Access((manager)=> {
				// Only creates the popup. Unlike most methods here, no Open or Init call follows,
				// so the popup stays in whatever state ShowPopup leaves it.
				popup = manager.ShowPopup<PopupOptionSnsRecieved>("PopupOptionSnsRecieved");
		});
		return popup;
	}

	/// <summary>
	/// バトルコンティニュー画面
	/// </summary>
	public static PopupBattleContinue ShowPopupBattleContinue(Action callbackRetire, Action callbackRestore, Action callbackItemError)
	{
		PopupBattleContinue popup = null;
		PopupManager.Access((manager)=>{
				popup = manager.ShowPopup<PopupBattleContinue>("PopupBattleContinue");
				// All three callbacks go straight to the popup; this method invokes none of them
				// itself.
				popup.Open(callbackRetire, callbackRestore, callbackItemError);
		});
		return popup;
	}

	public static PopupEventRule ShowPopupEventRule(List<string> param)
	{
		PopupEventRule popup = null;
		PopupManager.Access((manager)=>{
				popup = manager.ShowPopup<PopupEventRule>("PopupEventRule");
				// Uses Init rather than Open. The caller's list reference is passed, not a copy,
				// so later edits by the caller reach the popup if it keeps the reference.
				popup.Init(param);
		});
		return popup;
	}
	#endregion

	#region 公開API

	/// <summary>
	/// 確認コメント(年齢)
	/// </summary>
	public static PopupShopAgeCheck ShowPopupShopAgeCheck(string title, Action<int> callbackOk, System.Action callbackCancel = null)
	{
		PopupShopAgeCheck popup = null;
		PopupManager.Access((manager)=>{
				popup = manager.ShowPopup<PopupShopAgeCheck>("PopupShopAgeCheck");
				// callbackCancel defaults to null, so callers that omit it pass null through to
				// Open.
				popup.Open(title, callbackOk, callbackCancel);
		});
		return popup;
	}

	/// <summary>
	/// 進化確認コメント
	/// </summary>
	/// <param name="title">タイトルテキスト</param>
	/// <param name="message">メッセージテキスト</param>
	/// <param name="callbackOk">OKタップ時のアクション</param>
	public static PopupEvolutionConfirmation ShowEvolutionConfirmation(string title, string message, Action callbackOk) {
		PopupEvolutionConfirmation popup = null;
		PopupManager.Access((manager) => {
			popup = manager.ShowPopup<PopupEvolutionConfirmation>("PopupEvolutionConfirmation");
			popup.Open(title, message, callbackOk);
		});
		return popup;
	}

	/// <summary>
	/// クエスト画面のオプション画面 - ヘルプ
	/// </summary>
	public static PopupOptionHelp ShowPopupOptionHelp()
	{
		PopupOptionHelp popup = null;
		PopupManager.Access( (manager) =>
				{
					popup = manager.ShowPopup<PopupOptionHelp>("PopupOptionHelp");
					// Open takes no arguments here; no caller data reaches the help popup.
					popup.Open();
				});
		return popup;
	}

	/// <summary>
	/// 相関図 - カード表示
	/// </summary>
	public static PopupCorrelationRead ShowPopupCorreiationRead(UnionBannerData param, Action callback)
	{
		PopupCorrelationRead popup = null;
		PopupManager.Access((manager)=>{
				popup = manager.ShowPopup<PopupCorrelationRead>("PopupCorrelationRead");
				popup.Open(param, callback);
		});
		return popup;
	}

	/// <summary>
	/// シンプルなポップを表示
	/// </summary>
	public static PopupAlert ShowPopupAlert(string title, string message, System.Action<int> callback, params string[] buttonTexts)
	{
		PopupAlert popup = null;
		PopupManager.Access((manager)=>{
				popup = manager.ShowPopup<PopupAlert>("PopupAlert");
				// buttonTexts is a params array. A call with no extra strings passes an empty
				// array rather than null, and the supplied strings keep their order.
				popup.Open(title, message, callback, buttonTexts);
		});
		return popup;
	}

	/// <summary>
	/// システム設定
	/// </summary>
	public static PopupOptionMain ShowPopupOption(Action callbackTitle)
	{
		PopupOptionMain popup = null;
		PopupManager.Access( (manager) =>
				{
					popup = manager.ShowPopup<PopupOptionMain>("PopupOptionMain");
					popup.Open(callbackTitle);
				});
		return popup;
	}

	/// <summary>
	/// 詳細表示
	/// </summary>
	public static PopupDescription ShowDescription(string title, Action callback, params string[] messages)
	{
		PopupDescription popup = null;
		PopupManager.Access((manager)=>{
				popup = manager.ShowPopup<PopupDescription>("PopupDescription");
				// As with ShowPopupAlert, messages arrives as an empty array when the caller lists
				// none.
				popup.Open(title, callback, messages);
		});
		return popup;
	}
	
	/// <summary>
	/// [レアリティ所持確認]コメント
	/// </summary>
	public static PopupCheckList ShowPopupCheckRare(string title, string message, Action< bool > callbackYes)
	{
		PopupCheckList popup = null;
		PopupManager.Access((Manager) =>
			{
				popup = Manager.ShowPopup<PopupCheckList>("PopupCheckList");
				// The third and fourth Open arguments are fixed to empty strings; only title,
				// message and callbackYes come from the caller.
				popup.Open(title, message, string.Empty, string.Empty, callbackYes);
			});
		return popup;
	}

	public static PopupCharaFilter ShowPopupCharaFilter(Action< bool > callbackYes)
	{
		PopupCharaFilter popup = null;
		PopupManager.Access((Manager) =>
				{
					popup = Manager.ShowPopup<PopupCharaFilter>("PopupCharaFilter");
					popup.Open(callbackYes);
				});

		return popup;
	}

	/// <summary>
	/// 転送フェーズ - 残留思念注入数選択UI
	/// </summary>
	public static PopupTransferPerfumeSlider ShowSkinShipPerfumeSlider(string title, int currentInjectNum, int maxInjectNum, int maxTransferNum, Sprite[] perfumeIconSprites, System.Action<int> callbackOk)
	{
		PopupTransferPerfumeSlider popup = null;
		PopupManager.Access((manager)=>{
				popup = manager.ShowPopup<PopupTransferPerfumeSlider>("PopupTransferPerfumeSlider");
				// The three counts and the sprite array are forwarded as given, with no range
				// checks between currentInjectNum, maxInjectNum and maxTransferNum in this method.
				popup.Open(title, currentInjectNum, maxInjectNum, maxTransferNum, perfumeIconSprites, callbackOk);
		});
		return popup;
	}
	
	/// <summary>
	/// お知らせ
	/// </summary>
	public static PopupNews ShowPopupNews(System.Action callbackClose = null)
	{
		PopupNews popup = null;
		PopupManager.Access((manager)=>{
				popup = manager.ShowPopup<PopupNews>("PopupNews");
				// The handler is subscribed before Open, so a Closed event raised during or after
				// opening reaches it. The event argument is discarded, and ?. lets callbackClose
				// be null without throwing.
				popup.Closed += _ => callbackClose?.Invoke();
				popup.Open();
		});
		return popup;
	}

	/// <summary>
	/// 二者択一選択画面
	/// </summary>
	public static PopupMultiSelect ShowTwoSelect(Vector2 size, string title, string message, System.Action<bool, System.Action> callbackYes, string yesText, string noText)
	{
		// Delegates to the five-argument overload, then resizes the popup it returned. The size is
		// applied after the popup has been opened, not before.
		var popup = ShowTwoSelect(title, message, callbackYes, yesText, noText);
		popup.SetWindowSize(size);
		return popup;
	}
	
	/// <summary>
	/// 継承画面
	/// </summary>
	public static PopupTakeOver ShowPopupTakeOver(string title, string message, 
	                                                  Action callbackStamina, Action callbackStone, Action callbackCancel = null)
	{
		PopupTakeOver popup = null;
		PopupManager.Access((manager)=>{
				popup = manager.ShowPopup<PopupTakeOver>("PopupTakeOver");
				popup.Open(title, message,
				                    callbackStamina, callbackStone, callbackCancel);
		});
		return popup;
	}

	/// <summary>
	/// クエスト   AI   編成画面
	/// </summary>
	public static PopupAutoUnitEdit ShowPopupAutoUnitEdit(Action<List<CardData4>> OnRevert)
	{
		PopupAutoUnitEdit popup = null;
		PopupManager.Access((manager)=>{
				popup = manager.ShowPopup<PopupAutoUnitEdit>("PopupAutoUnitEdit");
				popup.Open(OnRevert);
		});
		return popup;
	}

	/// <summary>
	/// カードソート(メモリーカード、キャラカード)
	/// </summary>
	public static PopupCardSort ShowPopupCardSort(List<CardData4> charaDatas, Action<List<CardData4>> callbackOk)
	{
		PopupCardSort popup = null;
		PopupManager.Access((manager) =>
				{
					popup = manager.ShowPopup<PopupCardSort>("PopupCardSort");
					popup.Open(charaDatas, callbackOk);
				});
		return popup;
	}

	/// <summary>
	/// 新しい冒険書追加
	/// </summary>
	public static PopupNameList ShowPopupAddAlbum(string message, Action<bool> callbackOk)
	{
		PopupNameList popup = null;
		PopupManager.Access((manager)=> {
			popup = manager.ShowPopup<PopupNameList>("PopupNameList");
			// The first and third arguments are empty. ShowPopupLeaveMember opens the same
			// PopupNameList prefab with a title and a user id in those two slots.
			popup.Open("", message, string.Empty, callbackOk, false);
		});
		return popup;
	}

	/// <summary>
	/// ミッションの情報表示
	/// </summary>
	public static PopupBattleMissionDic ShowPopupMissionDic(string title, GameRecord listData)
	{
		PopupBattleMissionDic popup = null;
		PopupManager.Access( (manager) =>
		{
			popup = manager.ShowPopup<PopupBattleMissionDic>("PopupBattleMissionDic");
			popup.Open(title, listData);
		});
		return popup;
	}
	/// <summary>
	/// フレンド検索結果表示
	/// </summary>
	public static PopupFriendSearchResult ShowPopupFriendSearchResult(string title, UserSummaryResponse searchResultData, Sprite resultSprite, Action<uint, string> okCallback, Action buttonCallback = null)
	{
		PopupFriendSearchResult popup = null;
		PopupManager.Access( (manager) =>
		{
			popup = manager.ShowPopup<PopupFriendSearchResult>("PopupFriendSearchResult");
			// buttonCallback defaults to null and is forwarded as is, alongside the search result
			// data and sprite.
			popup.Open(title, searchResultData, resultSprite, okCallback, buttonCallback);
		});
		return popup;
	}
	/// <summary>
	/// 獲得したアイテムを表示するポップアップ
	/// </summary>
	public static PopupRewardItem ShowPopupRewardItem(string title, string message, RewardPresentEntry param)
	{
		PopupRewardItem popup = null;
		PopupManager.Access((manager)=>{
				popup = manager.ShowPopup<PopupRewardItem>("PopupRewardItem");
				popup.Open(title, message, param);
		});
		return popup;
	}

	#endregion

	/// <summary>
	/// ランキングソート
	/// </summary>
	public static PopupRankingSort ShowPopupRankingSort(RecordLoader type, int keyType, Action<int> callback)
	{
		PopupRankingSort popup = null;
		PopupManager.Access((manager)=>{
				popup = manager.ShowPopup<PopupRankingSort>("PopupRankingSort");
				popup.Open(type, keyType, callback);
		});
		return popup;
	}

	/// <summary>
	/// ヘルプ選択
	/// </summary>
	public static PopupHelpSelect ShowPopupHelpSelect(int selectedIndex, Action<FriendProfile> callbackSelect, Action callbackCancel)
	{
		// Instead of a lambda, the arguments sit on a helper object whose method is passed to
		// Access as a method group. The result is whatever capture.Popup holds when Access
		// returns, and the explicit null reset means null is returned if nothing was stored.
		var capture = new HelpSelectCapture();
		capture.SelectedIndex = selectedIndex;
		capture.OnSelected = callbackSelect;
		capture.OnCancel = callbackCancel;
		capture.Popup = null;
		PopupManager.Access(capture.OpenBattleHelpSelect);
		return capture.Popup;
	}

	/// <summary>
	/// ゲーム設定
	/// </summary>
	public static PopupGameOption ShowPopupGameOption(Action callbackClose)
	{
		// Same helper-object pattern as ShowPopupHelpSelect; only the close callback is carried,
		// and GameOption is read back after Access.
		var context = new GameOptionContext();
		context.OnClose = callbackClose;
		context.GameOption = null;
		PopupManager.Access(context.AddGameOptionPopup);
		return context.GameOption;
	}

	/// <summary>
	/// ユニオン選択
	/// </summary>
	public static PopupUnionSelect ShowPopupUnionSelect(string title, string message, Action callbackClose, int unionType = 0)
	{
		var launcher = new PopupUnionSelectLauncher();
		launcher.Title = title;
		launcher.Body = message;
		launcher.OnClose = callbackClose;
		launcher.Popup = null;
		// Any unionType other than 0 selects the second prefab. 0 gives "PopupUnionSelect", while
		// 1, 2 or a negative value all give "PopupUnionBattleUnionSelect"; both are returned as
		// PopupUnionSelect.
		launcher.PrefabName = unionType == 0 ? "PopupUnionSelect" : "PopupUnionBattleUnionSelect";
		PopupManager.Access(launcher.OpenPopupDirect);
		return launcher.Popup;
	}

	/// <summary>
	/// ショップ一覧
	/// </summary>
	public static PopupShopList ShowPopupShopList(string message, List<GameDataRecord> items, Action<uint, int, string> callbackSelect, List<ShopBannerRecord> filters, Action callbackClose = null)
	{
		// Five caller values ride on the helper object. The two lists are stored as references, so
		// the popup works on the caller's own lists rather than copies.
		var calls = new ShopListPopupCalls();
		calls.Message = message;
		calls.Items = items;
		calls.OnSelected = callbackSelect;
		calls.Filters = filters;
		calls.OnClosed = callbackClose;
		calls.Popup = null;
		PopupManager.Access(calls.ShowShopListPopup);
		return calls.Popup;
	}

	#region 抽象化したポップアップメソッド

	#region 買い出し
	/// <summary>
	/// 共通の確認コメント
	/// </summary>
	public static PopupCommonConfirmMessage ShowPopupCommonCustomeMessage(string title, string message, string okBtnTxt = null, int entireColumn = 1, Action callbackOk = null, Action callbackCancel = null, int justifyType = 1)
	{
		PopupCommonConfirmMessage popup = null;
		PopupManager.Access((manager)=>{
				popup = manager.ShowPopup<PopupCommonConfirmMessage>("PopupCommonConfirmMessage");
				// The defaults (null button text, entireColumn 1, justifyType 1) are fixed in the
				// signature and passed through untouched; this method does not interpret them.
				popup.Open(title, message, okBtnTxt, entireColumn, callbackOk, callbackCancel, justifyType);
		});
		return popup;
	}
	#endregion
	
	/// <summary>
	/// ガチャ消化チケ所持確認
	/// </summary>
	public static PopupGachaConsumeConfirm ShowPopupGachaConsumeConfirm(string title,
	                                                  PopupGachaConsumeConfirm.ConfirmMode popupGachaConsumeConfirmType,
	                                                  uint consumeItemId,
	                                                  int consumeItemStockNum,
	                                                  int consumeJewelStockNum,
	                                                  int consumeJewelNum,
	                                                  string message,
	                                                  int gachaExecNum,
	                                                  Action callbackOk,
                                                      string okBtnTxt = null,
                                                      int            entireColumn = 0)
	{
		PopupGachaConsumeConfirm popup = null;
		PopupManager.Access((manager)=>{
				popup = manager.ShowPopup<PopupGachaConsumeConfirm>("PopupGachaConsumeConfirm");
				// Every parameter is forwarded positionally in declaration order. entireColumn
				// defaults to 0 here but to 1 in ShowPopupCommonCustomeMessage, so omitting it
				// gives different values in the two methods.
				popup.Open(title, popupGachaConsumeConfirmType, consumeItemId, consumeItemStockNum, consumeJewelStockNum, consumeJewelNum, message, gachaExecNum, callbackOk, okBtnTxt , entireColumn);
		});
		return popup;
	}

	#endregion

	/// <summary>
	/// スキンシップ - 自動アウトフィット解除確認UI
	/// </summary>
	public static PopupSkinShipBreakAwayConfirm ShowSkinShipBreakAwayConfirm(string title, string message, Action callbackOk)
	{
		PopupSkinShipBreakAwayConfirm popup = null;
		PopupManager.Access((manager)=>{
				// The prefab name here differs from the component type name, unlike most calls in
				// this class. Renaming the type does not change the prefab that gets loaded, and
				// vice versa.
				popup = manager.ShowPopup<PopupSkinShipBreakAwayConfirm>("PopupSkinShipBreakAway");
				popup.Open(title, message, callbackOk);
		});
		return popup;
	}

	/// <summary>
	/// フレンド、僚機管理の脱退処理確認
	/// ユーザネームを指定できるやつ
	/// </summary>
	public static PopupNameList ShowPopupLeaveMember(string message, int userId, Action<bool> callbackOk)
	{
		PopupNameList popup = null;
		PopupManager.Access((manager)=> {
			popup = manager.ShowPopup<PopupNameList>("PopupNameList");
			// userId becomes its decimal text, so 1024 gives "1024", placed in the slot
			// ShowPopupAddAlbum leaves empty. The title is the fixed string "Leave" rather than a
			// caller value.
			popup.Open("Leave", message, userId.ToString(), callbackOk, false);
		});
		return popup;
	}
}
