/*
 * Opens popup prefabs for the manager through small helper classes nested in PopupManager. Each
 * helper holds the arguments its popup needs and keeps a reference to the popup it opened last.
 * Every open method takes the same three steps. It asks PopupManager.InstantiatePopup for a typed
 * popup by prefab name, passing the manager and a boolean flag. It then initializes or shows that
 * popup from the helper's members, and finally appends it to PopupManager.openPopups. Callers must
 * set a helper's fields before calling an open method, because the fields are read at call time.
 * Within a helper, the methods differ only in the prefab name, the flag, and which init or show
 * method they call.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	/// <summary>
	/// コンティニューの表示
	/// </summary>
	private sealed partial class BattleContinueOpener
	{
		/// <summary>
		/// Loads the "mst_skill" prefab with false as the flag and hands the opener's confirm,
		/// cancel and close handlers to Open. OpenByTypeName differs only in the prefab name.
		/// </summary>
		internal void OpenFromSkillMaster(PopupManager manager)
		{
			// CurrentPopup is overwritten on each call, so a popup opened earlier by this opener
			// is no longer referenced here.
			CurrentPopup = PopupManager.InstantiatePopup<PopupBattleContinue>("mst_skill", manager, false);
			// Open runs before registration, so if it throws, the instance returned by
			// InstantiatePopup never reaches openPopups.
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}

		/// <summary>
		/// Same steps and flag as OpenFromSkillMaster, but loads the prefab named
		/// "PopupBattleContinue".
		/// </summary>
		internal void OpenByTypeName(PopupManager manager)
		{
			CurrentPopup = PopupManager.InstantiatePopup<PopupBattleContinue>("PopupBattleContinue", manager, false);
			CurrentPopup.Open(OnConfirm, OnCancel, OnClose);
			PopupManager.openPopups.Add(CurrentPopup);
		}
	}

	/// <summary>
	/// Set Text and Index before opening. Every open method reads them at call time and passes
	/// both, unchanged, to the popup it creates.
	/// </summary>
	private sealed class LackCubeContext
	{
		/// <summary>
		/// Replaced on every open call, so it refers only to the popup from the latest call.
		/// Earlier instances are held only by openPopups, which received its own reference when
		/// each was added.
		/// </summary>
		internal PopupLackCube Popup;
		/// <summary>
		/// Nothing here checks Text for null or empty. Text and Index go straight to the chosen
		/// show or Init method.
		/// </summary>
		internal string Text;
		internal int Index;

		/// <summary>
		/// Passes true as the flag and calls ShowLackDialogAltB. OpenNewline calls the same show
		/// method with the same flag, but with a different prefab name.
		/// </summary>
		internal void OpenUpPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupLackCube>("Up", manager, true);
			Popup.ShowLackDialogAltB(Text, Index);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// The "{0}" in the prefab name is passed exactly as written, since nothing here formats
		/// it. The flag is false and the show method is ShowLackDialogAltF, the same one
		/// OpenItemList calls with true.
		/// </summary>
		internal void OpenConnectFormat(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupLackCube>("{0}://connect", manager, false);
			Popup.ShowLackDialogAltF(Text, Index);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// The leading space in the prefab name is kept as given. The flag is false and the show
		/// method is ShowLackDialogAltG.
		/// </summary>
		internal void OpenInstance(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupLackCube>(" instance", manager, false);
			Popup.ShowLackDialogAltG(Text, Index);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Only two methods in this class call Init instead of a show variant. They are this one,
		/// which uses "PopupLackCube" with false, and OpenBack, which uses "back" with true.
		/// </summary>
		internal void OpenLackCube(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupLackCube>("PopupLackCube", manager, false);
			Popup.Init(Text, Index);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Passes true as the flag and calls ShowLackDialogAltK, the only use of that show method
		/// in this class.
		/// </summary>
		internal void OpenCharaFilter(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupLackCube>("PopupCharaFilter", manager, true);
			Popup.ShowLackDialogAltK(Text, Index);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Uses the same show method as OpenConnectFormat, but passes true as the flag and a
		/// different prefab name.
		/// </summary>
		internal void OpenItemList(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupLackCube>("get_item_list", manager, true);
			Popup.ShowLackDialogAltF(Text, Index);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Passes true as the flag and calls ShowLackDialogAltJ.
		/// </summary>
		internal void OpenEnemyUserName(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupLackCube>("enemyUserName", manager, true);
			Popup.ShowLackDialogAltJ(Text, Index);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// The prefab name "//d" is passed as given. The flag is true and the show method is
		/// ShowLackDialogAltI.
		/// </summary>
		internal void OpenSlashPath(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupLackCube>("//d", manager, true);
			Popup.ShowLackDialogAltI(Text, Index);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// The prefab name is a single newline character. The flag and show method match
		/// OpenUpPopup.
		/// </summary>
		internal void OpenNewline(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupLackCube>("\n", manager, true);
			Popup.ShowLackDialogAltB(Text, Index);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Passes false as the flag and calls ShowLackDialogAltC, the only use of that show method
		/// here.
		/// </summary>
		internal void OpenTypeKind(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupLackCube>("type", manager, false);
			Popup.ShowLackDialogAltC(Text, Index);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Initializes the popup the same way as OpenLackCube, but loads the "back" prefab and
		/// passes true as the flag.
		/// </summary>
		internal void OpenBack(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupLackCube>("back", manager, true);
			Popup.Init(Text, Index);
			PopupManager.openPopups.Add(Popup);
		}
	}

	/// <summary>
	/// Opens PopupEventRule popups and passes Keys to Init in every method, so callers must fill
	/// Keys before opening. Apart from OpenConfiguredRule and OpenBoundRule, each method uses a
	/// fixed literal prefab name. The methods differ only in that name and the flag.
	/// </summary>
	private sealed class EventRulePopupBuilder
	{
		/// <summary>Prefab name of the configured rule popup.</summary>
		internal string NoDeviceDataPopupName;

		/// <summary>
		/// Overwritten by each open call, so only the newest popup is referenced here.
		/// </summary>
		internal PopupEventRule Popup;
		/// <summary>
		/// Read at call time and handed to Init by every open method. No method here checks it for
		/// null or empty.
		/// </summary>
		internal List<string> Keys;

		/// <summary>
		/// Passes true as the flag. Otherwise it takes the same steps as every other method in this
		/// class.
		/// </summary>
		internal void OpenBattleRetryTitle(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("battle_retry_title", manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenReceiveAlready(PopupManager manager)
		{
			// common_receive_already
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("common_receive_already", manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenFriendListSort(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("PopupFriendListSort", manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenStoryName(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("story_name", manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenSeRule(PopupManager manager)
		{
			// "se_" is used as the whole prefab name. Nothing here appends anything to it.
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("se_", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenMissionPercent(PopupManager manager)
		{
			// mission_percent_complete
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("mission_percent_complete", manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// The short literal "id" is passed directly as the prefab name, with false as the flag.
		/// </summary>
		internal void OpenId(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("id", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenPassHash(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("passHash", manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// The six-character literal is used here only as a prefab name, with true as the flag.
		/// </summary>
		internal void OpenZeroPin(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("000000", manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenTips(PopupManager manager)
		{
			// The trailing slash in "tips/" is kept, because nothing here appends to the name.
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("tips/", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenPage(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("page", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenCommonFilter(PopupManager manager)
		{
			// common_filter
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("common_filter", manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenEventRule(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("PopupEventRule", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenMessage(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("message", manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenAppIdToken(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("appIdToken", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenSnsNoReward(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("option_sns_noreward", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenSnsReceiveReward(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("sns/receiveReward", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenMasterVersion(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("masterVersion", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Set NoDeviceDataPopupName before calling this method. It is read at call time and passed
		/// without change as the prefab name, with true as the flag.
		/// </summary>
		internal void OpenConfiguredRule(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>(NoDeviceDataPopupName, manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenSaveDataRestore(PopupManager manager)
		{
			// The non-ASCII literal is passed unchanged as the prefab name. No conversion happens
			// here.
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("セーブデータの復元", manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenGetTime(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("getTime", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenBackMenu(PopupManager manager)
		{
			// back_menu
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("back_menu", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenChara(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("chara", manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenBlank(PopupManager manager)
		{
			// The prefab name is a single space character, and the flag is false.
			Popup = PopupManager.InstantiatePopup<PopupEventRule>(" ", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenAppExit(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("PopupAppExit", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenComListBase(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("com_list_base", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenQuestType(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("questType", manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenBoundRule(PopupManager manager)
		{
			// The name comes from FMT_PREFAB_PATH and is passed without formatting.
			Popup = PopupManager.InstantiatePopup<PopupEventRule>(FMT_PREFAB_PATH, manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenFirstRewards(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("first_rewards", manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenPersonalStatusKind(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("personal_status_kind", manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenUseIdFormat(PopupManager manager)
		{
			// As in OpenConnectFormat, the "{0}" stays in the name as written. The flag here is
			// true.
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("UseID={0}", manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenCautionRule(PopupManager manager)
		{
			// Like OpenSaveDataRestore, this passes a non-ASCII literal as the prefab name, but
			// with false as the flag.
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("注意", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenExceptionRule(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("[Exception] ", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenFilesDir(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("getFilesDir", manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenTransferSlider(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("PopupTransferPerfumeSlider", manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenRewardData(PopupManager manager)
		{
			// rewardData
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("rewardData", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenTotalExp(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("total_exp", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenGameOptionSe(PopupManager manager)
		{
			// option_gameoption_section_se
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("option_gameoption_section_se", manager, true);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenCommonNo(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("common_no", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// The locale-style literal serves only as the prefab name, with false as the flag.
		/// </summary>
		internal void OpenJapaneseLocale(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("ja-JP", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenStatusRank(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("status_rank", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenAutoEditTitle(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("popup_autoedit_title", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// The last method in this class takes the same three steps, with false as the flag.
		/// </summary>
		internal void OpenActionTypeValue(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupEventRule>("actionTypeValue", manager, false);
			Popup.Init(Keys);
			PopupManager.openPopups.Add(Popup);
		}
	}

	/// <summary>
	/// ボタンを表示しているバー
	/// </summary>
	private sealed partial class PopupUnionSelectLauncher
	{
		/// <summary>
		/// Every open method in this class loads the prefab named here. Unlike the other helpers,
		/// the name is not fixed per method, so set it before opening.
		/// </summary>
		internal string PrefabName;
		/// <summary>
		/// Overwritten by each open call, so only the latest popup is referenced.
		/// </summary>
		internal PopupUnionSelect Popup;
		internal string Title;
		internal string Body;
		/// <summary>
		/// Passed together with Title and Body to whichever PopupUnionSelect method is called. This
		/// class never invokes OnClose itself.
		/// </summary>
		internal Action OnClose;

		/// <summary>
		/// Methods in this class differ only in the flag and in which PopupUnionSelect method
		/// receives Title, Body and OnClose. Several methods share identical bodies under different
		/// names, so changing one does not change its twins. This body is the same as
		/// OpenRequiredBuilt and OpenRequiredSelection.
		/// </summary>
		internal void OpenRequiredSelect(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, true);
			Popup.ShowDeckEmptyConfirm(Title, Body, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Identical to OpenRequiredPlain: true as the flag, followed by the plain Open call.
		/// </summary>
		internal void OpenRequiredDefault(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, true);
			Popup.Open(Title, Body, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// The only method here that uses the plain Open call with false as the flag.
		/// </summary>
		internal void OpenOptionalDefault(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, false);
			Popup.Open(Title, Body, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Identical to OpenOptionalSelection and OpenOptionalPrompt: false as the flag, then
		/// ShowRewardNotice. OpenRequiredHandled is the only ShowRewardNotice caller that passes
		/// true.
		/// </summary>
		internal void OpenOptionalHandled(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, false);
			Popup.ShowRewardNotice(Title, Body, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenRequiredHandled(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, true);
			Popup.ShowRewardNotice(Title, Body, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenOptionalSelection(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, false);
			Popup.ShowRewardNotice(Title, Body, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Identical to OpenRequiredConfirmWithCancel: true as the flag, then ShowGreenConfirm. No
		/// method here calls ShowGreenConfirm with false.
		/// </summary>
		internal void OpenRequiredConfirm(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, true);
			Popup.ShowGreenConfirm(Title, Body, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Calls ShowUnionConfirm with false as the flag. OpenRequiredNotify calls the same method
		/// with true.
		/// </summary>
		internal void OpenOptionalNotify(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, false);
			Popup.ShowUnionConfirm(Title, Body, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenOptionalPrompt(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, false);
			Popup.ShowRewardNotice(Title, Body, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenRequiredConfirmWithCancel(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, true);
			Popup.ShowGreenConfirm(Title, Body, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// The only ShowDeckEmptyConfirm caller that passes false. The three others pass true and
		/// are identical to one another.
		/// </summary>
		internal void OpenOptionalBuilt(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, false);
			Popup.ShowDeckEmptyConfirm(Title, Body, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenRequiredNotify(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, true);
			Popup.ShowUnionConfirm(Title, Body, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenRequiredBuilt(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, true);
			Popup.ShowDeckEmptyConfirm(Title, Body, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// The only method in this class that calls ShowQuestStartConfirm, and it passes true as
		/// the flag.
		/// </summary>
		internal void OpenRequiredEnhanced(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, true);
			Popup.ShowQuestStartConfirm(Title, Body, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenRequiredPlain(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, true);
			Popup.Open(Title, Body, OnClose);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Same body as OpenRequiredSelect and OpenRequiredBuilt: true as the flag, then
		/// ShowDeckEmptyConfirm.
		/// </summary>
		internal void OpenRequiredSelection(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupUnionSelect>(PrefabName, manager, true);
			Popup.ShowDeckEmptyConfirm(Title, Body, OnClose);
			PopupManager.openPopups.Add(Popup);
		}
	}
}
