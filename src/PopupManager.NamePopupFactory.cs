/*
 * Creates popups for the enclosing PopupManager through three nested factory classes, each with
 * one Show method per popup key. Every Show method follows the same sequence.
 * PopupManager.InstantiatePopup builds a PopupCardSort or PopupNameList from a string key under
 * the given parent with a bool flag, and the result is stored in the factory's popup field. The
 * popup is then opened with that factory's data and appended to the static PopupManager.openPopups
 * list. NamePopupFactory and CardRarePopupFactory read their fields at call time, so callers must
 * assign them before calling a Show method.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class CardPopupFactory
	{
		/// <summary>
		/// Each card method differs only in the key and flag handed to InstantiatePopup. Opening
		/// and registering are identical, so a new card popup is added by copying one method and
		/// changing those two values.
		/// </summary>
		internal void ShowAccessTokenCard(PopupManager in_parent)
		{
			// The third argument is true for eight of the nineteen card methods and false for the
			// rest. Its effect is decided inside InstantiatePopup, so choose it deliberately when
			// copying a method.
			CardPopup = PopupManager.InstantiatePopup<PopupCardSort>("access_token", in_parent, true);
			// Open runs after CardPopup is assigned, so the field already refers to the live
			// popup. Cards and OnCardsSelected are shared factory members, so each card popup gets
			// whatever they hold at this moment.
			CardPopup.Open(Cards, OnCardsSelected);
			// Registration is the last step, so if InstantiatePopup or Open throws, the popup
			// never reaches openPopups.
			PopupManager.openPopups.Add(CardPopup);
		}

		internal void ShowUserNameCard(PopupManager in_parent)
		{
			CardPopup = PopupManager.InstantiatePopup<PopupCardSort>("user_name", in_parent, true);
			CardPopup.Open(Cards, OnCardsSelected);
			PopupManager.openPopups.Add(CardPopup);
		}

		/// <summary>
		/// Uses the same "type" key as ShowUsmTypeList and ShowTypeNameList. This one builds a
		/// PopupCardSort with the flag false, whereas ShowUsmTypeList passes true.
		/// </summary>
		internal void ShowTypeCard(PopupManager in_parent)
		{
			// Passing false here, unlike the preceding two methods, is the only difference apart
			// from the key.
			CardPopup = PopupManager.InstantiatePopup<PopupCardSort>("type", in_parent, false);
			CardPopup.Open(Cards, OnCardsSelected);
			PopupManager.openPopups.Add(CardPopup);
		}

		internal void ShowBaseSkillCard(PopupManager in_parent)
		{
			CardPopup = PopupManager.InstantiatePopup<PopupCardSort>("cad_base_skill_yellow", in_parent, true);
			CardPopup.Open(Cards, OnCardsSelected);
			PopupManager.openPopups.Add(CardPopup);
		}

		internal void ShowShortageStoneCard(PopupManager in_parent)
		{
			CardPopup = PopupManager.InstantiatePopup<PopupCardSort>("- 戦刻石が不足しています。\nショップに移動して戦刻石を購入しますか？", in_parent, false);
			CardPopup.Open(Cards, OnCardsSelected);
			PopupManager.openPopups.Add(CardPopup);
		}

		internal void ShowCharaMiniCard(PopupManager in_parent)
		{
			CardPopup = PopupManager.InstantiatePopup<PopupCardSort>("chara_mini/chara_mini_", in_parent, false);
			CardPopup.Open(Cards, OnCardsSelected);
			PopupManager.openPopups.Add(CardPopup);
		}

		internal void ShowFaqCard(PopupManager in_parent)
		{
			CardPopup = PopupManager.InstantiatePopup<PopupCardSort>("http://www-test.example/test/web/sb/faq/", in_parent, false);
			CardPopup.Open(Cards, OnCardsSelected);
			PopupManager.openPopups.Add(CardPopup);
		}

		internal void ShowPathCard(PopupManager in_parent)
		{
			CardPopup = PopupManager.InstantiatePopup<PopupCardSort>("path", in_parent, false);
			CardPopup.Open(Cards, OnCardsSelected);
			PopupManager.openPopups.Add(CardPopup);
		}

		internal void ShowMenuStillStoryCard(PopupManager in_parent)
		{
			CardPopup = PopupManager.InstantiatePopup<PopupCardSort>("MenuStillStory", in_parent, false);
			CardPopup.Open(Cards, OnCardsSelected);
			PopupManager.openPopups.Add(CardPopup);
		}

		internal void ShowSlashCard(PopupManager in_parent)
		{
			// The key is a single "/" and the flag is true.
			CardPopup = PopupManager.InstantiatePopup<PopupCardSort>("/", in_parent, true);
			CardPopup.Open(Cards, OnCardsSelected);
			PopupManager.openPopups.Add(CardPopup);
		}

		internal void ShowNickNameCard(PopupManager in_parent)
		{
			CardPopup = PopupManager.InstantiatePopup<PopupCardSort>("testNickName", in_parent, false);
			CardPopup.Open(Cards, OnCardsSelected);
			PopupManager.openPopups.Add(CardPopup);
		}

		internal void ShowUserIdCard(PopupManager in_parent)
		{
			CardPopup = PopupManager.InstantiatePopup<PopupCardSort>("userID", in_parent, false);
			CardPopup.Open(Cards, OnCardsSelected);
			PopupManager.openPopups.Add(CardPopup);
		}

		internal void ShowGameOptionCard(PopupManager in_parent)
		{
			CardPopup = PopupManager.InstantiatePopup<PopupCardSort>("option_menu_button_gameoption", in_parent, true);
			CardPopup.Open(Cards, OnCardsSelected);
			PopupManager.openPopups.Add(CardPopup);
		}

		internal void ShowLimitTimeColorCard(PopupManager in_parent)
		{
			CardPopup = PopupManager.InstantiatePopup<PopupCardSort>("limit_time_color", in_parent, true);
			CardPopup.Open(Cards, OnCardsSelected);
			PopupManager.openPopups.Add(CardPopup);
		}

		internal void ShowDownloadCard(PopupManager in_parent)
		{
			CardPopup = PopupManager.InstantiatePopup<PopupCardSort>("download", in_parent, false);
			CardPopup.Open(Cards, OnCardsSelected);
			PopupManager.openPopups.Add(CardPopup);
		}

		internal void ShowEnemyUserIdCard(PopupManager in_parent)
		{
			CardPopup = PopupManager.InstantiatePopup<PopupCardSort>("enemyUserID", in_parent, false);
			CardPopup.Open(Cards, OnCardsSelected);
			PopupManager.openPopups.Add(CardPopup);
		}

		/// <summary>
		/// Shares the "back_menu" key with ShowBackMenuList, but this one instantiates a
		/// PopupCardSort rather than a PopupNameList. Both pass true.
		/// </summary>
		internal void ShowBackMenuCard(PopupManager in_parent)
		{
			CardPopup = PopupManager.InstantiatePopup<PopupCardSort>("back_menu", in_parent, true);
			CardPopup.Open(Cards, OnCardsSelected);
			PopupManager.openPopups.Add(CardPopup);
		}

		internal void ShowAreaMasterMissingCard(PopupManager in_parent)
		{
			CardPopup = PopupManager.InstantiatePopup<PopupCardSort>("エリアマスタは読み込まれていない", in_parent, false);
			CardPopup.Open(Cards, OnCardsSelected);
			PopupManager.openPopups.Add(CardPopup);
		}

		/// <summary>
		/// "00" is also the instantiation key in ShowDefaultZeroList, which passes false instead of
		/// true and builds a list popup.
		/// </summary>
		internal void ShowZeroCard(PopupManager in_parent)
		{
			CardPopup = PopupManager.InstantiatePopup<PopupCardSort>("00", in_parent, true);
			CardPopup.Open(Cards, OnCardsSelected);
			PopupManager.openPopups.Add(CardPopup);
		}
	}

	/// <summary>
	/// Shows PopupNameList popups whose content comes from four fields that callers set before any
	/// Show call. Each method looks up two localizer keys, formats the first with CardId, and opens
	/// the list with the result.
	/// </summary>
	private sealed class NamePopupFactory
	{
		/// <summary>
		/// Substituted into the localized format string by string.Format. For example, if the
		/// looked-up text is "No.{0}" and CardId is 12, _uKey becomes "No.12". If the text has no
		/// {0}, the number is dropped silently.
		/// </summary>
		internal int CardId;
		/// <summary>
		/// Only the most recent list created by this factory is kept here. Each Show call
		/// overwrites it, while earlier instances remain in openPopups.
		/// </summary>
		internal PopupNameList NamePopup;
		/// <summary>
		/// Forwarded unchanged as the third argument of Open. The factory never reads or alters it.
		/// </summary>
		internal string DefaultText;
		/// <summary>
		/// Handed to each opened list. The factory itself never invokes it.
		/// </summary>
		internal System.Action<bool> OnClose;

		internal void ShowStoryVoiceList(PopupManager in_parent)
		{
			// The format string comes from the localizer with string.Empty as the second argument.
			// An empty lookup result gives an empty _uKey. A placeholder such as {1}, which needs
			// a second value, makes string.Format throw FormatException before any popup is
			// created.
			string _uKey = string.Format(TextLocalizer.GetText("mst_card_id", string.Empty), CardId);
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("StoryVoice", in_parent, true);
			// Open receives a second localized string, the formatted key, DefaultText, OnClose and
			// a trailing flag. That flag varies independently of the instantiation flag; both are
			// true here.
			NamePopup.Open(TextLocalizer.GetText("/", string.Empty), _uKey, DefaultText, OnClose, true);
			// Registering after Open means a failure during opening leaves openPopups untouched.
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowRegistList(PopupManager in_parent)
		{
			// Here "charaID" supplies the format text and "mst_card_id" supplies the Open text.
			// That is the reverse of ShowStoryVoiceList's use of "mst_card_id", which serves there
			// as the format key.
			string _uKey = string.Format(TextLocalizer.GetText("charaID", string.Empty), CardId);
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("regist", in_parent, true);
			NamePopup.Open(TextLocalizer.GetText("mst_card_id", string.Empty), _uKey, DefaultText, OnClose, true);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowMstCardIdList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("back_data", string.Empty), CardId);
			// The instantiation flag is false while the Open flag is true, the first of several
			// methods with this mixed pair.
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("mstCardID", in_parent, false);
			NamePopup.Open(TextLocalizer.GetText("next_menu", string.Empty), _uKey, DefaultText, OnClose, true);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowAppearEnemyCountList(PopupManager in_parent)
		{
			// Both flags differ in this method: instantiation passes true and Open passes false.
			string _uKey = string.Format(TextLocalizer.GetText("enemyUserName", string.Empty), CardId);
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("appear_enemy_count", in_parent, true);
			NamePopup.Open(TextLocalizer.GetText("gacha_discharge", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowDebugPrefabList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("user_bp_time", string.Empty), CardId);
			// Unlike _uKey, this key is not passed through string.Format, so its braces reach
			// InstantiatePopup literally.
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("DebugPrefabs/{0}", in_parent, true);
			NamePopup.Open(TextLocalizer.GetText("color", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowSignatureList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("totalPower", string.Empty), CardId);
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("signature", in_parent, false);
			NamePopup.Open(TextLocalizer.GetText("appAccessToken", string.Empty), _uKey, DefaultText, OnClose, true);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowBackMenuList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("userID", string.Empty), CardId);
			// Same "back_menu" key as ShowBackMenuCard, but this produces a PopupNameList opened
			// with the formatted key and DefaultText.
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("back_menu", in_parent, true);
			NamePopup.Open(TextLocalizer.GetText("downloadList", string.Empty), _uKey, DefaultText, OnClose, true);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowUnitEditUnsavedList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("end_scenario_id", string.Empty), CardId);
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("unitedit_not_save_title", in_parent, true);
			NamePopup.Open(TextLocalizer.GetText("ElnotecToitu.acb", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowGetWindowList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("type", string.Empty), CardId);
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("getWindow", in_parent, true);
			NamePopup.Open(TextLocalizer.GetText("resultData", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowDefaultZeroList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("enemyUserID", string.Empty), CardId);
			// Both flags are false. The instantiation key "00" matches ShowZeroCard, while the
			// localizer keys are unique to this method.
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("00", in_parent, false);
			NamePopup.Open(TextLocalizer.GetText("user_max_follower", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowEventTypeList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("skinship/releaseBreakaway", string.Empty), CardId);
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("event_type", in_parent, true);
			NamePopup.Open(TextLocalizer.GetText("achieveType", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowRareList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("device_code", string.Empty), CardId);
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("srare", in_parent, false);
			// Both flags are false. The Open text is looked up from a single-character key.
			NamePopup.Open(TextLocalizer.GetText("）", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowZeroesList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("Documents/", string.Empty), CardId);
			// The "Documents/" lookup is still treated as a format string, so any {0} in its
			// localized text receives CardId.
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("00000", in_parent, false);
			NamePopup.Open(TextLocalizer.GetText("areaReward", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowWaveRewardList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("menu_prebox_btn_recieve", string.Empty), CardId);
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("waveReward", in_parent, false);
			// "voiceDownloadData" is also the Open lookup in ShowInstanceList. The two popups
			// share that text but differ in format key and instantiation flag.
			NamePopup.Open(TextLocalizer.GetText("voiceDownloadData", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowUsmTypeList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText(".usm", string.Empty), CardId);
			// Same "type" key as ShowTypeNameList, but with both flags true instead of both false.
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("type", in_parent, true);
			NamePopup.Open(TextLocalizer.GetText("0", string.Empty), _uKey, DefaultText, OnClose, true);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowGachaParamList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("userMaxLevel", string.Empty), CardId);
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("gachaListParam", in_parent, false);
			// Both flags are false, the same pattern as the other parameter-style lists below.
			NamePopup.Open(TextLocalizer.GetText("battlemenu_troopselect_non_card", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowDllListPopup(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("friend_follow_faild_title", string.Empty), CardId);
			// Both flags are true, matching ShowStoryVoiceList and ShowRegistList.
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("dllist.txt", in_parent, true);
			NamePopup.Open(TextLocalizer.GetText("option_menu_button_opening", string.Empty), _uKey, DefaultText, OnClose, true);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowRankingList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("chara_scale", string.Empty), CardId);
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("MenuRanking", in_parent, false);
			// Instantiation false with Open true, the same pairing as ShowSignatureList and
			// ShowBracketList.
			NamePopup.Open(TextLocalizer.GetText(" Object", string.Empty), _uKey, DefaultText, OnClose, true);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowBracketList(PopupManager in_parent)
		{
			// "00" serves as a localizer format key here, not an instantiation key. Its localized
			// text, if it contains {0}, receives CardId.
			string _uKey = string.Format(TextLocalizer.GetText("00", string.Empty), CardId);
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("[", in_parent, false);
			NamePopup.Open(TextLocalizer.GetText("loginbonus_reward_received", string.Empty), _uKey, DefaultText, OnClose, true);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowTypeNameList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("eventPoint", string.Empty), CardId);
			// Reuses the "type" key with both flags false. Only the flags and localizer keys
			// distinguish it from ShowUsmTypeList.
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("type", in_parent, false);
			NamePopup.Open(TextLocalizer.GetText("Play", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowDebugCommandList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("menu_prebox_btn_filter_card", string.Empty), CardId);
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("DebugCommand", in_parent, false);
			// The Open lookup key is a single symbol. Instantiation is false while Open is true.
			NamePopup.Open(TextLocalizer.GetText("×", string.Empty), _uKey, DefaultText, OnClose, true);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowInstanceList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("atkSeNo", string.Empty), CardId);
			// The key begins with a space, and that space is passed to InstantiatePopup unchanged.
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>(" instance", in_parent, true);
			NamePopup.Open(TextLocalizer.GetText("voiceDownloadData", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowIdList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("specialSkillInfo", string.Empty), CardId);
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("id", in_parent, true);
			NamePopup.Open(TextLocalizer.GetText("enemyCardDataList", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowEventIdList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("item_new", string.Empty), CardId);
			// Instantiation true with Open false, the same as ShowIdList just above.
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("mstEventID", in_parent, true);
			NamePopup.Open(TextLocalizer.GetText("event_script_list", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowCriticalTypeList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("Enter", string.Empty), CardId);
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("criticalType", in_parent, true);
			// Both flags are true, and the format key "Enter" still runs through string.Format
			// with CardId.
			NamePopup.Open(TextLocalizer.GetText("deckID", string.Empty), _uKey, DefaultText, OnClose, true);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowPopupNameList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("unitedit_sell_popup_text", string.Empty), CardId);
			// Both flags are false, and the format and Open keys form a text/title pair for the
			// same feature.
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("PopupNameList", in_parent, false);
			NamePopup.Open(TextLocalizer.GetText("unitedit_sell_popup_title", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowResourceLoadFailList(PopupManager in_parent)
		{
			// Shares the "00" format key with ShowBracketList but uses the opposite flags: true,
			// then false.
			string _uKey = string.Format(TextLocalizer.GetText("00", string.Empty), CardId);
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("ResourceLoad Faild uKey=", in_parent, true);
			NamePopup.Open(TextLocalizer.GetText("userRewardBadge", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowUrlList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("evolution", string.Empty), CardId);
			// Instantiation true with Open false. The Open text is looked up by the key "lotsID
			// error" as written, including its space.
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("url", in_parent, true);
			NamePopup.Open(TextLocalizer.GetText("lotsID error", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowMstCardId4List(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("*", string.Empty), CardId);
			// The format key is a lone "*". If its localized text has no {0}, CardId contributes
			// nothing to _uKey.
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("mstCardID4", in_parent, false);
			NamePopup.Open(TextLocalizer.GetText("market_url", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowShopStoneBreakdownList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("mst_union_id", string.Empty), CardId);
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("shop_stone_breakdown_popup_title", in_parent, false);
			NamePopup.Open(TextLocalizer.GetText("menu_type", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowDataLinkList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("MainMenu_iPhone5", string.Empty), CardId);
			// The instantiation key is non-ASCII text and is passed as-is. Both flags are false.
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("データ連携", in_parent, false);
			NamePopup.Open(TextLocalizer.GetText("area_no", string.Empty), _uKey, DefaultText, OnClose, false);
			PopupManager.openPopups.Add(NamePopup);
		}

		internal void ShowOptionNewsList(PopupManager in_parent)
		{
			string _uKey = string.Format(TextLocalizer.GetText("enemy_image", string.Empty), CardId);
			// Both flags are true, the last of the methods using that combination.
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("option_news_title", in_parent, true);
			NamePopup.Open(TextLocalizer.GetText("common_ask_use_really", string.Empty), _uKey, DefaultText, OnClose, true);
			PopupManager.openPopups.Add(NamePopup);
		}
	}

	private sealed partial class CardRarePopupFactory
	{
		/// <summary>
		/// Holds only the list opened by the most recent ShowCardRareList call. The same instance
		/// is also added to openPopups.
		/// </summary>
		internal PopupNameList NamePopup;
		/// <summary>
		/// Fills the third argument of Open, the slot that DefaultText fills in NamePopupFactory.
		/// </summary>
		internal string Caption;
		/// <summary>
		/// Passed to Open as the close callback and never invoked by this factory.
		/// </summary>
		internal System.Action<bool> Callback;

		internal void ShowCardRareList(PopupManager in_parent)
		{
			// Unlike NamePopupFactory, this key text is used without string.Format, so braces are
			// not substituted and no card number is involved.
			string _uKey = TextLocalizer.GetText(" MB", string.Empty);
			// Instantiation and the Open flag are both false. Registration in openPopups again
			// happens only after Open returns.
			NamePopup = PopupManager.InstantiatePopup<PopupNameList>("card_rare", in_parent, false);
			NamePopup.Open(TextLocalizer.GetText("chara_name/chara_name_0101", string.Empty), _uKey, Caption, Callback, false);
			PopupManager.openPopups.Add(NamePopup);
		}
	}
}
