/*
 * Opens popups through small opener objects nested in PopupManager, one opener class per popup
 * type. A caller first fills an opener's option and callback fields, then calls one of its Open
 * methods. Each method asks PopupManager.InstantiatePopup for a popup of that type, giving it a
 * fixed string key and a fixed boolean, and keeps the result in the opener's CurrentPopup. It then
 * passes the stored fields to the popup's show or Open call and appends the popup to the shared
 * static PopupManager.openPopups list. Within one opener, methods differ only in key and flag, and
 * for confirm popups also in which show call is used.
 */
using UnityEngine;

public partial class PopupManager : CommonBehaviour<PopupManager>{

	private sealed partial class ConfirmPopupOpener
	{
		/// <summary>
		/// Reads Title, Message, OptionA, OptionB, OnConfirm and OnCancel from this opener when it
		/// runs, so callers must set them before calling. ShowDialogFirstLoop is what sets this
		/// method apart from the other two confirm openers.
		/// </summary>
		internal void OpenDefaultMaxConfirm(PopupManager manager)
		{
			// CurrentPopup is assigned before the show call. If showing throws, the opener still
			// refers to the new popup, but the Add below never runs, so openPopups does not hold
			// it.
			CurrentPopup	= PopupManager.InstantiatePopup<PopupDataConfirm>("def_max", manager, false);
			CurrentPopup.ShowDialogFirstLoop(Title, Message, OptionA, OptionB, OnConfirm, OnCancel);
			// Registration comes last, so openPopups only receives popups whose show call
			// returned. Each call overwrites CurrentPopup, so an earlier popup from this opener
			// can no longer be reached through it.
			PopupManager.openPopups.Add(CurrentPopup);
		}


		/// <summary>
		/// Same sequence as OpenDefaultMaxConfirm, but the dialog is shown through
		/// ShowDialogCenterAlt with the same six arguments in the same order.
		/// </summary>
		internal void OpenRaidBossConfirm(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupDataConfirm>("mst_raid_boss_id", manager, false);
			CurrentPopup.ShowDialogCenterAlt(Title, Message, OptionA, OptionB, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}


		/// <summary>
		/// Shows through ShowDialogStepZero. Like the other two confirm openers, it passes false as
		/// the third InstantiatePopup argument.
		/// </summary>
		internal void OpenBackMenuConfirm(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupDataConfirm>("back_menu", manager, false);
			CurrentPopup.ShowDialogStepZero(Title, Message, OptionA, OptionB, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}
	}


	/// <summary>
	/// Opener for PopupBattleMenu popups. Every method runs the same three steps and passes
	/// Options, OnConfirm and OnCancel to Open; only the key string and the boolean given to
	/// InstantiatePopup change.
	/// </summary>
	private sealed class BattleMenuPopupOpener
	{
		/// <summary>
		/// Latest popup created by any method of this opener. It is overwritten on each call and
		/// holds its default value until the first call.
		/// </summary>
		internal PopupBattleMenu CurrentPopup;
		/// <summary>
		/// Battle type handed to PopupBattleMenu.Open. It is read when an Open method runs, so it
		/// must be set before that call.
		/// </summary>
		internal BattleManager.BattleType Options;
		/// <summary>
		/// Forwarded unchanged to Open together with OnCancel; this class never invokes either
		/// callback itself.
		/// </summary>
		internal System.Action OnConfirm;
		internal System.Action OnCancel;

		/// <summary>
		/// Pattern shared by every method in this class: instantiate, then Open, then register.
		/// Because Open comes before Add, a popup whose Open throws is assigned to CurrentPopup but
		/// never registered.
		/// </summary>
		internal void OpenStandStPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("stand/st_", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenUserIdPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("userID", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenJsonPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>(".json", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenUserBpPopup(PopupManager manager)
		{
			// Passes true where OpenUserIdPopup passes false. The flag is handed to
			// InstantiatePopup without being inspected here.
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("userBp", manager, true);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		/// <summary>
		/// Uses the same key and flag as OpenUserIdPopup, so the two methods make the same call
		/// sequence.
		/// </summary>
		internal void OpenUserIdFallbackPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("userID", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenChapterNameFormatPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("mainstory_chapter_name_format", manager, true);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenDownloadListPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("downloadList", manager, true);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenZeroIdPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("000000000", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenPreboxReceivedSubtitlePopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("menu_prebox_recieved_subtitle", manager, true);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		/// <summary>
		/// This key matches the popup type's own name, PopupBattleMenu. The other methods of this
		/// class use other keys with the same popup type.
		/// </summary>
		internal void OpenBattleMenuPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("PopupBattleMenu", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenTimePopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("time", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenLoadGameUrlPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("https://game-loader.example", manager, true);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenFriendPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("friend", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenLimitTimePopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("limit_time", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenNoticeCategoryPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("option_gameoption_category_notice", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenInReviewStatusPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("in_review_status", manager, true);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenAutoEditEndPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("OnAutoEditEnd : ", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenThreePopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("3", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenSaturdayPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("common_week_saturday", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		/// <summary>
		/// Open always receives Options, whatever the key, so a caller opening this popup must
		/// still set the battle type first.
		/// </summary>
		internal void OpenPvpBattleSelectPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("menu_pvpbattleselect", manager, true);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenSelectCardPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("story/selectCard", manager, true);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenMenuPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("open_menu", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenAfterMaxBpPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("afterMaxBp", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenEndTimePopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("end_time", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenCenterPeriodPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("centerPriod", manager, true);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenCharaPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("chara", manager, true);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenMainStoryIdPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("mst_main_story_id", manager, true);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		/// <summary>
		/// OpenRetireCardIdPopup uses the same key and flag but asks for PopupBattleRetireConf. The
		/// generic argument, not the key alone, decides which popup type is requested.
		/// </summary>
		internal void OpenCardIdPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("mst_card_id", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenSpdPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("spd", manager, true);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenGuidePopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("guide", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenFilterOtherPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("menu_prebox_btn_filter_other", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenPersonalStatusPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("mst_personal_status", manager, true);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenToonCharacterPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("Custom/ToonCharacter Lit", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenCardStandPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("cardstand", manager, true);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenBaseLayerStartPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("Base Layer.Start", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		/// <summary>
		/// A new battle menu key would need this same three-step body, with Open kept before the
		/// openPopups registration.
		/// </summary>
		internal void OpenMagicQuartzPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleMenu>("skinship_magic_quartz_yellow", manager, false);
			CurrentPopup.Open(Options, OnConfirm, OnCancel);
			PopupManager.openPopups.Add(CurrentPopup);
		}
	}


	/// <summary>
	/// Opener for PopupBattleRetireConf popups. Unlike the battle menu opener, it carries no
	/// options and passes three callbacks to Open: OnConfirm, OnCancel and OnClose, in that order.
	/// </summary>
	private sealed class BattleRetireConfPopupOpener
	{
		internal PopupBattleRetireConf CurrentPopup;
		internal System.Action OnConfirm;
		internal System.Action OnCancel;
		/// <summary>
		/// Third callback, forwarded alongside confirm and cancel. Like them, it is read when an
		/// Open method runs, so it must be set beforehand.
		/// </summary>
		internal System.Action OnClose;

		/// <summary>
		/// Callbacks go to Open exactly as stored, and nothing here checks them for null before
		/// passing them on.
		/// </summary>
		internal void OpenTutorialProgressPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("tutorialProgress", manager, false);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenPathPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("path", manager, true);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenRetireCardIdPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("mst_card_id", manager, false);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenEffectPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("effect", manager, true);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenCardLockPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("card/cardLock", manager, true);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		/// <summary>
		/// Shares its key with OpenRetireNewlinePopup and differs only in passing true to
		/// InstantiatePopup.
		/// </summary>
		internal void OpenNewlinePopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("\n", manager, true);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenBottleIconPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("skp_icon_bottle_{0}", manager, false);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		/// <summary>
		/// Differs from OpenBottleIconPopup only in the boolean, which is true here.
		/// </summary>
		internal void OpenBottleIconAltPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("skp_icon_bottle_{0}", manager, true);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenUserNamePopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("userName", manager, false);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenCardDescriptionPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("card_description", manager, false);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenMission3CompletePopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("mission3_complete_flg", manager, false);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenEventBattleSelectPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("MenuEventBattleSelect", manager, false);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenCharaVoiceFilePopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("chara_voice_file_name", manager, false);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenApiVersionPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("APPver={0}", manager, true);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenIdPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("id", manager, false);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenVoiceDeletePopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("voice_delete_popup_title", manager, true);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenUnionSelectPopup(PopupManager manager)
		{
			// Besides the key, the boolean is the only argument that changes from method to
			// method; this one passes true, like OpenVoiceDeletePopup.
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("MenuUnionSelect", manager, true);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenKindPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("kind", manager, false);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		/// <summary>
		/// Same key as OpenNewlinePopup, but passes false, so the two methods differ only in that
		/// flag.
		/// </summary>
		internal void OpenRetireNewlinePopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("\n", manager, false);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenStaminaRecoveryPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("common_stamina_recovery_title", manager, false);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		/// <summary>
		/// The key equals the popup type's name, as in OpenBattleMenuPopup of the battle menu
		/// opener.
		/// </summary>
		internal void OpenRetireConfPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleRetireConf>("PopupBattleRetireConf", manager, false);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}
	}


	private sealed partial class BattleContinueOpener
	{
		/// <summary>
		/// Fields mirror BattleRetireConfPopupOpener. PopupBattleContinue.Open receives OnConfirm,
		/// OnCancel and OnClose in that order, and CurrentPopup holds only the most recent popup.
		/// </summary>
		internal PopupBattleContinue CurrentPopup;
		internal System.Action OnConfirm;
		internal System.Action OnCancel;
		internal System.Action OnClose;

		/// <summary>
		/// Same instantiate, open, register order as the other openers. CurrentPopup is set first,
		/// so it stays set even if Open throws, and the Add is then skipped.
		/// </summary>
		internal void OpenUrlPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleContinue>("url", manager, false);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenReleaseAssetsPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleContinue>("ReleaseAssets", manager, true);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenRPopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleContinue>("r", manager, true);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenBattleSelectTitlePopup(PopupManager manager)
		{
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleContinue>("battleselect_title", manager, true);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		internal void OpenUnitOrganizeTitlePopup(PopupManager manager)
		{
			// Passes false like OpenUrlPopup, where OpenReleaseAssetsPopup, OpenRPopup and
			// OpenBattleSelectTitlePopup pass true.
			CurrentPopup	= PopupManager.InstantiatePopup<PopupBattleContinue>("battlemenu_troopselect_unitorganize_title", manager, false);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}
	}
}
