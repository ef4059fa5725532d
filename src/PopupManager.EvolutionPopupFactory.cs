/*
 * Three nested helper classes each hold a popup reference together with the text and callback to
 * show in it. Their Show methods all run one sequence: create a popup of the class's popup type
 * from a string key through PopupManager.InstantiatePopup, hand it the stored title, body text and
 * callback through Open, then append it to openPopups. The methods differ only in the key and the
 * boolean third argument, except one EvolutionPopupFactory method that reads its key from a field.
 * Callers must fill the text and callback fields before calling a Show method, because the method
 * reads them at that moment. Each call replaces the Popup field with the new instance, while
 * openPopups keeps every instance added to it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class BreakAwayConfirmFactory
	{
		/// <summary>
		/// Every method in this factory follows the same three steps with
		/// PopupSkinShipBreakAwayConfirm, so a change to the sequence has to be repeated in each of
		/// them to keep them consistent.
		/// </summary>
		internal void ShowCharaLetterPopup(PopupManager self)
		{
			// The result is stored in Popup before Open is called. If InstantiatePopup returns
			// null, the next line throws NullReferenceException and nothing is added to
			// openPopups.
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("chara_letter/chara_letter_", self, true);
			// Title, Body and Callback are read at this point, so values assigned to them after
			// the call never reach this popup instance.
			Popup.Open(Title, Body, Callback);
			// Tracking happens only after Open returns. If Open throws, the new instance is left
			// in Popup but is missing from openPopups.
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Same sequence, but with false as the third argument where ShowCharaLetterPopup passes
		/// true. This file never reads that flag; InstantiatePopup decides what it changes.
		/// </summary>
		internal void ShowBreakAwayCardIdsPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("breakawayCardIDs", self, false);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowFollowRequestResultPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("result_followrequest_msg", self, false);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowSelectedCardPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("selected_card_param", self, false);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowFormattedPercentPopup(PopupManager self)
		{
			// The key goes to InstantiatePopup literally, with no string.Format call, so the brace
			// placeholder and percent sign are part of the name being looked up.
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("{0}%", self, true);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowMstCardPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("mstCardID", self, true);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowFastOptionPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("option_gameoption_button_fast", self, false);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowIsNothingPopup(PopupManager self)
		{
			// The leading space stays in the key because nothing here trims it, so the lookup
			// receives exactly " is nothing".
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>(" is nothing", self, true);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowCharaFacePopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("chara_face", self, true);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowBackPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("back", self, true);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowPurchaseConfirmPopup(PopupManager self)
		{
			// The non-ASCII key is passed unchanged, in the same way as the ASCII keys elsewhere
			// in this file.
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("購入確認", self, false);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowCommonConfirmPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("common_conf", self, true);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowReadCountPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("read count", self, true);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowBracketedTextPopup(PopupManager self)
		{
			// The key holds two placeholders, {0} and {1}, which are never filled in here, so all
			// eight characters are sent as written.
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("[{0}]{1}", self, true);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowEventTypePopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("eventType", self, true);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowSimpleButtonPopup(PopupManager self)
		{
			// As with the other brace keys, "{0}" stays unformatted, so no value is substituted
			// before the lookup.
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("com_btn_s_simple_{0}", self, false);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowHelpPointPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("helpPoint", self, false);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowWaveRewardPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("waveReward", self, false);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowEventPointResultPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("battle_result_eventpoint_format", self, true);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowPagePopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("page", self, true);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowUserIdPopup(PopupManager self)
		{
			// Uses the same "userID" key as ShowUserIdListPopup, but asks for
			// PopupSkinShipBreakAwayConfirm rather than PopupSkinShipBreakAwayList, so one key is
			// requested under two popup types.
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayConfirm>("userID", self, false);
			Popup.Open(Title, Body, Callback);
			openPopups.Add(Popup);
		}
	}

	/// <summary>
	/// Holds the inputs and the latest result for showing a PopupEvolutionConfirmation. The class
	/// is not partial, so all of its fields are declared here, and each reference field is null
	/// until a caller assigns it.
	/// </summary>
	private sealed class EvolutionPopupFactory
	{
		/// <summary>Prefab name of the looked-up evolution popup.</summary>
		internal string EvolutionLookupKey;

		/// <summary>
		/// Every Show call overwrites this field, so it only ever refers to the most recent popup.
		/// Earlier instances stay reachable only through openPopups.
		/// </summary>
		internal PopupEvolutionConfirmation Popup;

		/// <summary>
		/// Passed as Open's first argument on every Show call. It is null unless assigned
		/// beforehand.
		/// </summary>
		internal string Title;

		/// <summary>
		/// Passed as Open's second argument, so it fills the same position that Body fills in
		/// BreakAwayConfirmFactory.
		/// </summary>
		internal string Description;

		/// <summary>
		/// Handed to the popup unchanged; nothing in this class invokes the callback itself.
		/// </summary>
		internal System.Action Callback;

		/// <summary>
		/// The key is the one-character string "(" and reaches InstantiatePopup exactly as written.
		/// </summary>
		internal void ShowParenthesisEvolutionPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("(", self, true);
			Popup.Open(Title, Description, Callback);
			// openPopups is reached here without an instance, even though this class has no base
			// type and is not partial. It must therefore be a static member visible through
			// PopupManager, shared with the other factories.
			openPopups.Add(Popup);
		}

		internal void ShowPEvolutionPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("p", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowNewFlagEvolutionPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("new_flg", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowSkinshipCardStatusPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("skinshipcardstatus", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowRaidBossNamePopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("raid_boss_name", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowCardStoryTitlePopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("cardstory_title", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowMissionAchievedTitlePopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("result_mission_title_achive", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowSupporterUnionDescPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("supporter_union_desc", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowStaminaRecoveryTitlePopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("common_stamina_recovery_title", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowEvolutionPopup(PopupManager self)
		{
			// Uses true as the flag, unlike most neighbouring methods. The popup type and the Open
			// arguments are the same as in every other method of this class.
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("evolution", self, true);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowDataLinkPopup(PopupManager self)
		{
			// The non-ASCII key is passed through unchanged, with no encoding or normalisation
			// applied here.
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("データ連携", self, true);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowPresentCountPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("present_count", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowSumPointPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("sumPoint", self, true);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowCardBattleThumbPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("card_btl_thum/ca_btl_thum_", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowZeroPopup(PopupManager self)
		{
			// "0" is the string key, not a number; nothing here converts it.
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("0", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowLotsIdErrorPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("lotsID error", self, true);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowModePopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("mode", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowLevelUpBpHealInfoPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("result_lvup_bpheal_info", self, true);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowCardIllustratorPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("card_illustrator", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		/// <summary>
		/// This is the only method whose key is not a literal. EvolutionLookupKey must be set
		/// first, because its default is null and that value is passed straight to
		/// InstantiatePopup.
		/// </summary>
		internal void ShowLookupKeyEvolutionPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>(EvolutionLookupKey, self, true);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowCommonNoPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("common_no", self, true);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowConsumePurchaseFailedPopup(PopupManager self)
		{
			// The trailing colon and space are kept in the key, since it is passed as written.
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("consumePurchaseFailedEvent: ", self, true);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowAlphanumericPopup(PopupManager self)
		{
			// The whole 36-character string is one key. It is not split or iterated here.
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("0123456789abcdefghijklmnopqrstuvwxyz", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowRecoveryPopup(PopupManager self)
		{
			// The instance is typed as PopupEvolutionConfirmation whatever name the key spells,
			// because the generic argument alone fixes the component type.
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("PopupRecovery", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowOpenMenuPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("open_menu", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowReceiveRewardPopup(PopupManager self)
		{
			// The slash is part of the key string. This method does not treat it as a separate
			// path segment.
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("sns/receiveReward", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowEvolutionConfirmationPopup(PopupManager self)
		{
			// This key spells the same name as the generic type argument, but the lookup still
			// depends only on the string.
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("PopupEvolutionConfirmation", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowAreaRewardTitlePopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("battle_result_areareward_title", self, true);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowOptionSettingPopup(PopupManager self)
		{
			// Same sequence with a slash-separated key and false for the flag.
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("option/getOptionSetting", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowCharaTopSilverFramePopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("com_frame_chara_top_silver", self, true);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowEventIdPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("mst_event_id", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowBossAppearWavePopup(PopupManager self)
		{
			// The key ends in an underscore and nothing is appended to it here, so it is looked up
			// exactly as written.
			Popup = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("battle_bossappear_wave_", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}
	}

	private sealed partial class SkinShipBreakAwayPopupLauncher
	{
		/// <summary>
		/// Holds a PopupSkinShipBreakAwayList rather than a confirmation popup. Each Show call in
		/// this launcher replaces it.
		/// </summary>
		internal PopupSkinShipBreakAwayList Popup;

		internal string Title;

		/// <summary>
		/// Sent as Open's second argument, after Title.
		/// </summary>
		internal string Description;

		/// <summary>
		/// Stored until a Show call passes it to Open; it is null unless assigned.
		/// </summary>
		internal System.Action Callback;

		/// <summary>
		/// This launcher repeats the factory sequence with PopupSkinShipBreakAwayList as the
		/// generic type, so the instance is added to the same openPopups collection.
		/// </summary>
		internal void ShowAlbumFlagListPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("albumFlg", self, true);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowResponseTypeListPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("response_type", self, true);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowUserLevelListPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("mst_user_level", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowNewlineListPopup(PopupManager self)
		{
			// The key is a yen sign followed by n. It is not a C# escape sequence, so it is two
			// characters and not a newline.
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("¥n", self, true);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowDeleteFileListPopup(PopupManager self)
		{
			// Like its neighbours, this method only creates and tracks a popup under the
			// "DeleteFile" key; it does no file work itself.
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("DeleteFile", self, true);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowOnListPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("on", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowEndTimeListPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("end_time", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowCardNicknameListPopup(PopupManager self)
		{
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("card_nickname", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowElnotecBvListPopup(PopupManager self)
		{
			// "ElnotecBV_{0}" is passed unformatted, so the braces are part of the key.
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("ElnotecBV_{0}", self, true);
			// Open runs only after the instance exists, so the Title, Description and Callback in
			// effect at this moment are the ones the list popup gets.
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}

		internal void ShowUserIdListPopup(PopupManager self)
		{
			// This launcher's "userID" popup is added to openPopups alongside any confirm popup
			// opened with the same key, so openPopups can hold both at once.
			Popup = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("userID", self, false);
			Popup.Open(Title, Description, Callback);
			openPopups.Add(Popup);
		}
	}
}
