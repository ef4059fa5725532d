/*
 * Runs an in-game shop as a chain of static popups and callbacks. Opening the shop shows an
 * age-check modal, stores the chosen age class and sends it in a "shop/top" request. The response
 * then shows either an end-of-sale notice or the item list. Static fields keep the last response,
 * its item list, the age class and the caller's close callback, so later popups can redraw the
 * list or request it again with the same age. Buying builds a store-ID-to-price table from the
 * stored items and hands off to PurchaseFlow, whose completion handlers lead back into a fresh
 * request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//==============================================
// ショップ管理スクリプト
//==============================================
public class ShopManager : MonoBehaviour
{
	/// <summary>
	/// __ageSelected compares raw ints, and its literal 1 matches Age16Less here.
	/// </summary>
	private enum AgeCheckType
	{
		None = 0,
		// 16歳以下
		Age16Less = 1,
		// 16歳以上、19歳以下
		Age16And19 = 2,
		// 20歳以上
		Age20Over = 3,
	}

	// 購入できる商品情報が入ったリスト
	static List<GameDataRecord> purchaseData;
	// ショップのレスポンス保持用
	static ShopResponse _responseJson;
	// 選択された年齢区分
	static int ageType = 0;

	// 利用できるリンク用
	static readonly Vector3 linkTalkTopPos = new Vector3(-477.4f, 177.6f);
	/// <summary>
	/// Both webview popups pass linkTalkTopPos and this vector as the first two arguments to
	/// CreatePopup.
	/// </summary>
	static readonly Vector3 linkTalkTop = new Vector3(477.6f, -185.1f);

	// 引数用
	static Action callback = null;
	// 特商法表記用 閲覧有無のBool
	static bool webBool = false;

	//==============================================
	// ショップトップ情報レスポンス
	//==============================================
	private static void __responseTopData(object json)
	{
		// 通信失敗、データ不正判定
		if (json == null)
			return;

		// The parsed response is cached before branching, so webview and breakdown popups can
		// redraw the list without a new request.
		ShopResponse rt = new ShopResponse(json);
		_responseJson = rt;
		// __buyAction iterates this list, and it stays null until a non-null response arrives.
		purchaseData = rt.ShopItems;

		// 販売終了フラグONならモーダル表示
		if (rt.IsOver)
		{
			__shopOverShow();
		}
		else {
			// ショップリスト表示
			__showList(rt.ShopItems, rt.ShopBanners);
		}
	}

	#region ショップ表示
	//==============================================
	// ショップ表示
	//==============================================
	public static void OpenShop()
	{
		// Clears any callback left by an earlier BattleOpenShop, so the shop popups receive a null
		// close callback.
		callback = null;
		__ageCheck();
	}

	//==============================================
	// バトルからのショップ表示
	//==============================================
	public static void BattleOpenShop(System.Action onClose = null)
	{
		// Only a non-null onClose replaces the callback, so passing null keeps whatever an earlier
		// call stored.
		if (onClose != null)
			callback = onClose;

		__ageCheck();
	}
	#endregion // ショップ表示

	#region 約款表示
	//==============================================
	// 約款表示
	//==============================================
	public static void SpecifiedCommercialPopup()
	{
		ScreenManager.SuppressTransition = true;
		Hashtable ps = new Hashtable();
		ps["userID"] = UserSession.UserId;
		// webBool acts as a toggle: the first call opens the terms webview, and a call while it is
		// open deletes it instead.
		if (webBool == false)
		{
			webBool = true;
		    SingletonMonoBehaviour<WebviewManager>.Instance.CreatePopup(linkTalkTopPos, linkTalkTop, 
		    TextLocalizer.GetText(TextKeys.WebviewClose, string.Empty), 
			BuildConfig.WebviewCommonPrefabPath, null, __webviewClosed);
		    // The URL is the CDN base plus the terms path, with the user ID sent as a parameter.
		    SingletonMonoBehaviour<WebviewManager>.Instance.DirectLoadUrl(WebviewManager.CdnBaseUrl + BuildConfig.TermsOfServicePath, ps);
		}else{
			webBool = false;
		    SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
		}
	}
	#endregion // 約款表示


	#region 資金決済法表示
	//==============================================
	// 資金決済法表示
	//==============================================
	public static void SettlementPopup()
	{
		ScreenManager.SuppressTransition = true;
		Hashtable ps = new Hashtable();
		ps["userID"] = UserSession.UserId;
		if (webBool == false)
		{
			webBool = true;
		    SingletonMonoBehaviour<WebviewManager>.Instance.CreatePopup(linkTalkTopPos, linkTalkTop, 
		    TextLocalizer.GetText(TextKeys.SettlementWebviewClose, string.Empty), 
			BuildConfig.WebviewCommonPrefabPath, null, __webviewClosed);
		    // Same toggle as the terms popup, but it loads the money-terms path and uses a
		    // different close label.
		    SingletonMonoBehaviour<WebviewManager>.Instance.DirectLoadUrl(WebviewManager.CdnBaseUrl + BuildConfig.MoneyTermsPath, ps);
		}else{
			webBool = false;
		    SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
		}
	}
	#endregion // 資金決済法表示

	#region ウェブビュー閉じた際
	//==============================================
	// ウェブビュー閉じた際 ショップリスト再表示
	//==============================================
	static void __webviewClosed()
	{
		// Flipping instead of assigning false returns the flag to false when a webview opened with
		// webBool = true is closed by its button.
		webBool = !webBool;
		if (_responseJson != null)
		{
			__showList(_responseJson.ShopItems, _responseJson.ShopBanners);
		}
	}
	#endregion // ウェブビュー閉じた際

	#region 石内訳表示
	//==============================================
	// 石内訳表示
	//==============================================
	public static void StoneBreakDownPopup()
	{
		string title = TextLocalizer.GetText(TextKeys.StoneBreakDownTitle, string.Empty);
		// Closing the breakdown redraws the list from the cached response, and nothing is redrawn
		// if no response has arrived yet.
		PopupManager.ShowPopupShopStoneBreakDown(title, UserSession.TotalStone, UserSession.SecondaryBonus, UserSession.PrimaryBonus, () => {
			if (_responseJson != null)
			{
				__showList(_responseJson.ShopItems, _responseJson.ShopBanners);
			}
		});
	}
	#endregion // 石内訳表示

	#region ショップリスト表示
	//==============================================
	// ショップリスト表示
	//==============================================
	static void __showList(List<GameDataRecord> purchaseData, List<ShopBannerRecord> moreInfo)
	{	
		// The stored callback becomes the list's close action, so a battle caller gets control
		// back through it.
		PopupManager.ShowPopupShopList(TextLocalizer.GetText(TextKeys.ShopTitle, string.Empty), purchaseData, __buyAction, moreInfo, callback);
	}
	#endregion // ショップリスト表示


	#region 課金アイテム年齢規制
	//==============================================
	// 課金アイテム年齢規制
	//==============================================
	static void __ageCheck()
	{
		// モダールで確認
		string tm = TextLocalizer.GetText(TextKeys.ShopAgeCheck, string.Empty);
		// The modal reports the chosen age class to __ageSelected.
		PopupManager.ShowPopupShopAgeCheck(tm, __ageSelected, callback);
	}
	#endregion // 課金アイテム年齢規制

	#region 年齢選択
	//==============================================
	// 年齢選択
	//==============================================
	static void __ageSelected(int selectedAge)
	{
		ageType = selectedAge;
		// Only 1 gets an extra confirmation. For example, choosing 2 sets ageType = 2 and requests
		// the shop top at once.
		if (selectedAge == 1)
		{
			// 未成年選択で確認表示
			__ageShow(selectedAge);
			return;
		}
		// 可ならショップトップ取得
		__topRequest(selectedAge);
	}
	#endregion // 年齢選択

	#region 年齢確認
	//==============================================
	// 年齢確認
	//==============================================
	static void __ageShow(int selectedAge)
	{
		// The lambda requests the shop top with the same age class, and the stored callback is
		// also handed to the popup.
		PopupManager.ShowPopupCommonCustomeMessage(TextLocalizer.GetText(TextKeys.AgeLimitTitle, string.Empty), TextLocalizer.GetText(TextKeys.AgeLimitMessage, string.Empty),
				TextLocalizer.GetText(TextKeys.AgeLimitButton, string.Empty), 2, callback, () => { __topRequest(selectedAge); }, 1);
	}
	#endregion // 年齢確認

	#region ショップトップ取得
	//==============================================
	// ショップトップ取得
	//==============================================
	static void __topRequest(int selectedAge)
	{
		Hashtable ps = new Hashtable();
		ps["userID"] = UserSession.UserId;
		ps["deviceCd"] = BuildConfig.PlatformCode;
		// The server receives the age class, so the items it returns can depend on it.
		ps["ageType"] = selectedAge;
		Api.Request("shop/top", ps, (object json) => {
			__responseTopData(json);
		}, __notFind, true);
	}
	#endregion // ショップトップ取得

	/// <summary>
	/// Passed to Api.Request next to the success handler, and it only yields a single frame.
	/// </summary>
	static IEnumerator __notFind()
	{
		yield return null;
	}

	#region 販売終了表示
	//==============================================
	// 販売終了表示
	//==============================================
	static void __shopOverShow()
	{
		string _sa = TextLocalizer.GetText(TextKeys.ShopOverTitle, string.Empty);
		string _sb = TextLocalizer.GetText(TextKeys.ShopOverMessage, string.Empty);
		// Closing the end-of-sale notice calls the caller's callback if one is set, and no list is
		// shown.
		PopupManager.ShowPopupCommonConfirmMessage(_sa, _sb, () => {
			if (callback != null)
				callback();
		}, true);
	}
	#endregion // 販売終了表示

	#region 購入した際起動する処理
	//==============================================
	// __buyAction
	//==============================================
	static void __buyAction(uint productId, int buyType, string productName)
	{
		// buyType 1 marks an item that cannot be bought, so a notice is shown and the purchase
		// flow is skipped.
		if (buyType == 1)
		{
			// 購入できない商品のモーダル
			__itemNoticeShow();
			return;
		}
		// Keys must be unique, because Dictionary.Add throws on a repeated StoreProductId.
		Dictionary<string, int> _table = new Dictionary<string, int>();
		foreach(GameDataRecord _f in purchaseData)
		{
			_table.Add(_f.StoreProductId, _f.ShopPrice);
		}

		// Of the three handlers, the first is empty, the second shows the result popup, and the
		// third requests the list again with the stored ageType.
		PurchaseFlow.BeginPurchase(
			productId,
			_table,
			productName,
			(uint resultId, DataReader reader) => {
			},
			() => { __purchaseResultShow(); },
			() => { __topRequest(ageType); }
			);
	}
	#endregion // 購入した際起動する処理

	#region 購入できない商品のモーダル
	//==============================================
	// 購入できない商品のモーダル
	//==============================================
	static void __itemNoticeShow()
	{
		string _sa = TextLocalizer.GetText(TextKeys.ItemNoticeTitle, string.Empty);
		string _sb = TextLocalizer.GetText(TextKeys.ItemNoticeMessage, string.Empty);
		// Closing the notice requests the shop top again with the stored age class, which redraws
		// the list.
		PopupManager.ShowPopupCommonConfirmMessage(_sa, _sb, () => { __topRequest(ageType); }, true);
	}
	#endregion // 購入できない商品のモーダル

	#region 購入結果表示
	//==============================================
	// 購入結果表示 閉じたらショップトップ再取得
	//==============================================
	static void __purchaseResultShow()
	{
		string _sa = TextLocalizer.GetText(TextKeys.PurchaseResultTitle, string.Empty);
		string _sb = TextLocalizer.GetText(TextKeys.PurchaseResultMessage, string.Empty);
		// Requesting again after a purchase refreshes the items and banners shown in the list.
		PopupManager.ShowPopupCommonConfirmMessage(_sa, _sb, () => { __topRequest(ageType); }, true);
	}
	#endregion // 購入結果表示
}
