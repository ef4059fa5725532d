/*
 * Three nested helper classes of PopupManager each store a popup's arguments in fields, and each
 * of their methods turns those fields into one popup. Every method runs the same sequence. It
 * creates the popup through PopupManager.InstantiatePopup with a fixed string, the manager and a
 * bool flag. It then calls a display method on the popup with the stored fields and adds the popup
 * to the shared static openPopups list. Callers must set the fields before calling a method,
 * because the methods read them without any checks. ConfirmPopupBuilder adds a fourth step that
 * passes its Raycast field to the popup after it is registered.
 */
using UnityEngine;

using System;

/// <summary>
/// Popup管理クラス
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class ShopStoneBreakDownOpener
	{
		/// <summary>
		/// Every method of this class reads the Message, Level, Amount, Index and OnClose fields,
		/// which the caller has already set. Each one creates a PopupShopStoneBreakDown through
		/// InstantiatePopup, forwards those five values to its Open, then registers it in
		/// openPopups. The methods differ only in the string and flag given to InstantiatePopup.
		/// </summary>
		internal void OpenStoneBreakDown(PopupManager manager)
		{
			// Popup is overwritten on every call. After two calls on one instance it refers only
			// to the second popup, while openPopups still holds both.
			Popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("PopupShopStoneBreakDown", manager, false);
			Popup.Open(Message, Level, Amount, Index, OnClose);
			// Registration happens after Open, so if Open throws, the popup is created but never
			// added to openPopups.
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowVideoPlaybackError(PopupManager manager)
		{
			// This follows the same sequence as OpenStoneBreakDown but passes true as the flag
			// instead of false.
			Popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("！！！動画再生エラー！！！\nコールバックを実行します", manager, true);
			Popup.Open(Message, Level, Amount, Index, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowPushTokenPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("devicePushToken", manager, true);
			Popup.Open(Message, Level, Amount, Index, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowCodePopup(PopupManager manager)
		{
			// ShowZeroCodePopup further down uses a different literal and passes false, so these
			// two methods are not interchangeable.
			Popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("000000", manager, true);
			Popup.Open(Message, Level, Amount, Index, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowEventStoryError(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("eventstory_error_event_get", manager, false);
			Popup.Open(Message, Level, Amount, Index, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowCoopBattleData(PopupManager manager)
		{
			// The five forwarded values reach Open in the order Message, Level, Amount, Index,
			// OnClose, and that order is shared by every method in this class.
			Popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("coopBattleData", manager, false);
			Popup.Open(Message, Level, Amount, Index, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowSpecialButton(PopupManager manager)
		{
			// The {0} placeholder in this literal is never formatted here; the string reaches
			// InstantiatePopup exactly as written.
			Popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("com_btn_l_special{0}", manager, false);
			Popup.Open(Message, Level, Amount, Index, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowBannerImage(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("banner_image", manager, false);
			Popup.Open(Message, Level, Amount, Index, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowPointReceiveTime(PopupManager manager)
		{
			// Of the eleven methods in this class, ShowVideoPlaybackError, ShowPushTokenPopup,
			// ShowCodePopup, ShowPointReceiveTime and ShowBattleRaidTitle pass true, and the other
			// six pass false.
			Popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("point_receive_time", manager, true);
			Popup.Open(Message, Level, Amount, Index, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowBattleRaidTitle(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("battle_raid_title", manager, true);
			Popup.Open(Message, Level, Amount, Index, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowZeroCodePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("0000", manager, false);
			Popup.Open(Message, Level, Amount, Index, OnClose);
			PopupManager.openPopups.Add(Popup);
		}
	}

	/// <summary>
	/// This class holds seven values that are handed unchanged to a PopupCommonConfirmMessage. Each
	/// method picks the InstantiatePopup string, the flag, and one of three display calls:
	/// ShowPartialButtons, Open or ShowWithButtonMask. All three display calls take the same seven
	/// arguments in the same order.
	/// </summary>
	private sealed class CommonConfirmContext
	{
		/// <summary>
		/// This holds the popup created by the most recent method call on this instance, and each
		/// call replaces it.
		/// </summary>
		internal PopupCommonConfirmMessage Popup;
		internal string Title;
		internal string Subtitle;
		internal string Body;
		/// <summary>
		/// Style and Option are forwarded as plain ints. Nothing here checks their range, so any
		/// value reaches the popup as given.
		/// </summary>
		internal int Style;
		/// <summary>
		/// Either callback may be null, since both are passed through without a check. How a null
		/// callback is handled is left to the popup.
		/// </summary>
		internal Action OnConfirm;
		internal Action OnCancel;
		internal int Option;

		internal void ShowBvMessage(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("bv_", manager, true);
			// The fields go in as Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option.
			// Swapping two fields of the same type would still compile and would quietly mix up
			// the texts, callbacks or ints.
			Popup.ShowPartialButtons(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowMaxStoryCount(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("max_story_count", manager, false);
			Popup.ShowPartialButtons(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenAccessTokenMessage(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("accessToken", manager, true);
			// Open takes the same argument list as ShowPartialButtons, so moving a method from one
			// display call to the other needs no other change.
			Popup.Open(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowMmMessage(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("mm", manager, true);
			// ShowWithButtonMask is used here with the true flag, while ShowConnectRetryTitle,
			// ShowScope, ShowInReviewStatus and ShowMstEventStoryId pair it with false.
			Popup.ShowWithButtonMask(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowDotMessage(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>(".", manager, false);
			Popup.ShowPartialButtons(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowRewardMessage(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("rewardMessage", manager, true);
			Popup.ShowWithButtonMask(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenUserApMessage(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("userAp", manager, true);
			Popup.Open(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowTypeMessage(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("type", manager, false);
			Popup.ShowPartialButtons(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowTipsTitle(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("tips_title", manager, true);
			Popup.ShowWithButtonMask(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowBattleIconOff(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("btl_unit_icon_off", manager, false);
			Popup.ShowPartialButtons(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowOpenMenu(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("open_menu", manager, false);
			Popup.ShowPartialButtons(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenOptionCreditTitle(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("option_credit_title", manager, true);
			Popup.Open(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowChipsNotLoaded(PopupManager manager)
		{
			// Like every literal in this class, this one is passed to InstantiatePopup unchanged
			// and is not built from any field.
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("チップスマスタは読み込まれていない", manager, false);
			Popup.ShowPartialButtons(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenRecoveryPoint(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("recoveryPoint", manager, false);
			Popup.Open(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowCardStatus(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("cardStatus", manager, true);
			Popup.ShowWithButtonMask(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenPathFormat(PopupManager manager)
		{
			// The {0} in this string is not filled in before the call, and none of the fields is
			// substituted into it.
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("{0}/", manager, true);
			Popup.Open(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenDownloadOperator(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("DownloadOperator", manager, false);
			Popup.Open(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenPersonalBonusIds(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("getPersonalBonusIDs", manager, false);
			Popup.Open(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowRewardDataList(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("rewardDataList", manager, false);
			Popup.ShowPartialButtons(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowConnectRetryTitle(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("error_connect_retry_title", manager, false);
			Popup.ShowWithButtonMask(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenMenuPreboxTitle(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("menu_prebox_gettitle", manager, true);
			Popup.Open(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowWebviewMenu(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("MenuPrefabs/Webview", manager, false);
			Popup.ShowPartialButtons(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowScope(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("scope", manager, false);
			Popup.ShowWithButtonMask(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowScriptName(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("scriptName", manager, true);
			Popup.ShowPartialButtons(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowContinueConfirm(PopupManager manager)
		{
			// Both placeholders in this literal stay unformatted here. Any counts meant to appear
			// in the dialog must come through Title, Subtitle or Body instead.
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("- 所持戦刻石を消費してコンティニューしますか？\n所持戦刻石：{0}個 → <color=#ff3c3c>{1}個</color>", manager, false);
			Popup.ShowPartialButtons(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowFileIoError(PopupManager manager)
		{
			// This is another literal with {0} and {1} left unformatted; it goes to
			// InstantiatePopup with the true flag.
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("FileIO::{0}(path={1})", manager, true);
			Popup.ShowPartialButtons(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenCustomMessage(PopupManager manager)
		{
			// This literal names a different popup type, but the instance is still requested as
			// PopupCommonConfirmMessage, as in every other method here.
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("PopupCommonCustomeMessage", manager, false);
			Popup.Open(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenAgeType(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("ageType", manager, false);
			Popup.Open(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowMstCardId(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("mstCardID", manager, true);
			Popup.ShowWithButtonMask(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowInReviewStatus(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("in_review_status", manager, false);
			Popup.ShowWithButtonMask(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowNormal(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("normal", manager, true);
			Popup.ShowWithButtonMask(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenFriendMypage(PopupManager manager)
		{
			// The literal contains a slash but is passed through as a single string, the same way
			// as the other path-like literals such as the ones in ShowWebviewMenu and
			// OpenPathFormat.
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("friend/userMypage", manager, true);
			Popup.Open(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowMstEventStoryId(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("mstEventStoryID", manager, false);
			Popup.ShowWithButtonMask(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenOutline(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("_Outline", manager, true);
			Popup.Open(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowBackMenu(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("back_menu", manager, true);
			Popup.ShowPartialButtons(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}

		internal void ShowStoryName(PopupManager manager)
		{
			// This is the last method of the class. It repeats the shared sequence of instantiate,
			// ShowPartialButtons, then register.
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("story_name", manager, true);
			Popup.ShowPartialButtons(Title, Subtitle, Body, Style, OnConfirm, OnCancel, Option);
			PopupManager.openPopups.Add(Popup);
		}
	}

	private sealed partial class ConfirmPopupBuilder
	{
		/// <summary>
		/// Only Title, Message and OnClose reach the display call. In every method of this class,
		/// the third text argument and the second callback are passed as null.
		/// </summary>
		internal PopupCommonConfirmMessage Popup;
		internal string Title;
		internal string Message;
		internal Action OnClose;
		/// <summary>
		/// Each method applies this value after the popup is opened and registered, and it does so
		/// through a differently named call.
		/// </summary>
		internal bool Raycast;

		internal void ShowRankingList(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("rankingList", manager, false);
			// The fourth and last arguments are literals rather than fields, so callers cannot
			// change them through this builder.
			Popup.Open(Title, Message, null, 0, OnClose, null, 0);
			PopupManager.openPopups.Add(Popup);
			// The raycast setting comes last, so it acts on a popup whose display call has already
			// run and which is already in openPopups.
			Popup.SetWindowsRaycast(Raycast);
		}

		internal void ShowMainColor(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("main_color", manager, false);
			Popup.ShowWithButtonMask(Title, Message, null, 0, OnClose, null, 0);
			PopupManager.openPopups.Add(Popup);
			// Here ShowWithButtonMask is paired with UpdateWindowRaycast. This is the only method
			// in this class that does not use Open.
			Popup.UpdateWindowRaycast(Raycast);
		}

		internal void ShowAccessToken(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("access_token", manager, true);
			// This passes 1 as the fourth argument, where ShowRankingList, ShowMainColor and
			// ShowZeroZeroMessage pass 0.
			Popup.Open(Title, Message, null, 1, OnClose, null, 0);
			PopupManager.openPopups.Add(Popup);
			Popup.ToggleWindowRaycast(Raycast);
		}

		internal void ShowZeroZeroMessage(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("00", manager, true);
			Popup.Open(Title, Message, null, 0, OnClose, null, 0);
			PopupManager.openPopups.Add(Popup);
			// SetWindowRaycastTarget is used only here, so each raycast call name has to be kept
			// with its own method when editing.
			Popup.SetWindowRaycastTarget(Raycast);
		}

		internal void ShowSnsTop(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("sns/top", manager, true);
			// This matches ShowAccessToken in its fourth argument of 1, but it applies Raycast
			// through SetWindowsRaycast, the same call ShowRankingList uses.
			Popup.Open(Title, Message, null, 1, OnClose, null, 0);
			PopupManager.openPopups.Add(Popup);
			Popup.SetWindowsRaycast(Raycast);
		}

		internal void ShowOneMessage(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("1", manager, false);
			// This is the only method in the class that passes 1 as the last argument; the other
			// five pass 0.
			Popup.Open(Title, Message, null, 1, OnClose, null, 1);
			PopupManager.openPopups.Add(Popup);
			// EnableWindowRaycast receives the field whether it is true or false. Nothing here
			// skips the call when Raycast is false.
			Popup.EnableWindowRaycast(Raycast);
		}
	}
}
