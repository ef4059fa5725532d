/*
 * Builds and opens popups for PopupManager through small holder classes: the caller fills a
 * holder's fields, then calls one of its Open methods. Each method runs the same three steps. It
 * creates a typed popup with PopupManager.InstantiatePopup, passing a string key, the manager and
 * a bool flag. It opens that popup with the holder's fields. It then adds the popup to the static
 * PopupManager.openPopups collection, which every holder shares. DownloadStartContext works the
 * other way round: it turns any popup event into one parameterless callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 全体のポップアップ管理
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager> {

	/// <summary>
	/// 複数単一選択
	/// </summary>
	private sealed partial class FilteredPopupBinder
	{
		/// <summary>
		/// Every Open method in this binder differs only in the string key and the bool passed to
		/// InstantiatePopup. The Open arguments and the registration step are the same in each.
		/// </summary>
		internal void OpenDetailUrlSelect(PopupManager manager)
		{
			// Popup is assigned before Open, so the field points at the new instance. Each call
			// overwrites it, so after two calls the binder holds only the second popup, while
			// openPopups holds both.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("detailUrl" , manager , false);
			// Title, Message, onConfirm and Options are read from the binder at this moment. They
			// must be set before calling, or the popup opens with whatever values the fields hold.
			Popup.Open(Title , Message , onConfirm , Options);
			// Registration comes after Open returns. If InstantiatePopup or Open throws, the popup
			// never reaches openPopups. The list is static, so every PopupManager instance sees
			// this entry.
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenGreenSelect(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("green" , manager , false);
			Popup.Open(Title , Message , onConfirm , Options);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// OpenTypeFilterSelect is identical to this method: same key "type" and flag false.
		/// OpenRequiredTypeSelect uses the same key with flag true.
		/// </summary>
		internal void OpenTypeSelect(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("type" , manager , false);
			Popup.Open(Title , Message , onConfirm , Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenHpSelect(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("hp" , manager , false);
			Popup.Open(Title , Message , onConfirm , Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenUnitSkillSelect(PopupManager manager)
		{
			// Passes true, unlike the "type", "hp", "green" and "detailUrl" variants above, which
			// pass false.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("mst_unit_skill_id" , manager , true);
			Popup.Open(Title , Message , onConfirm , Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenPvpMenuSelect(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("pvpmenu_title" , manager , true);
			Popup.Open(Title , Message , onConfirm , Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenDefaultSelect(PopupManager manager)
		{
			// Uses the key "_" with flag false and otherwise follows the same steps as the other
			// methods.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("_" , manager , false);
			Popup.Open(Title , Message , onConfirm , Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenSettlementSelect(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("settlementID" , manager , true);
			Popup.Open(Title , Message , onConfirm , Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenMultiSelectPopup(PopupManager manager)
		{
			// The key here is the same text as the popup type's name, PopupMultiSelect.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("PopupMultiSelect" , manager , true);
			Popup.Open(Title , Message , onConfirm , Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenStoryEventSelect(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("story/selectEvent" , manager , true);
			Popup.Open(Title , Message , onConfirm , Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenTypeFilterSelect(PopupManager manager)
		{
			// Produces the same call sequence as OpenTypeSelect, so changing one without the other
			// makes the two behave differently.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("type" , manager , false);
			Popup.Open(Title , Message , onConfirm , Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenFriendListSelect(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("friend/followList" , manager , true);
			Popup.Open(Title , Message , onConfirm , Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenDateSelect(PopupManager manager)
		{
			// Uses the same key as OpenDateSelectWithHelp, but with flag true instead of false.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("00月00日" , manager , true);
			Popup.Open(Title , Message , onConfirm , Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenRequiredTypeSelect(PopupManager manager)
		{
			// Same key as OpenTypeSelect and OpenTypeFilterSelect; only the flag, true here,
			// differs.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("type" , manager , true);
			Popup.Open(Title , Message , onConfirm , Options);
			PopupManager.openPopups.Add(Popup);
		}

		internal void OpenDateSelectWithHelp(PopupManager manager)
		{
			// Same key as OpenDateSelect; this variant passes false.
			Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("00月00日" , manager , false);
			Popup.Open(Title , Message , onConfirm , Options);
			PopupManager.openPopups.Add(Popup);
		}
	}

	/// <summary>
	/// Adapter whose handlers all take a PopupBase, ignore it, and run the single stored callback.
	/// It can be wired to any popup event and always triggers the same follow-up action.
	/// </summary>
	private sealed class DownloadStartContext
	{
		/// <summary>
		/// Shared by every handler below. It must be assigned before any handler fires, because
		/// calling Invoke on a null delegate throws NullReferenceException.
		/// </summary>
		internal System.Action callback;

		/// <summary>
		/// The popup argument is never read, so the callback cannot tell which popup or event
		/// caused the call. If several of these handlers are wired to one popup, the callback runs
		/// once for each event that fires.
		/// </summary>
		internal void OnPopupClosed(PopupBase popup)
		{
			callback.Invoke();
		}

		/// <summary>
		/// Behaves exactly like OnPopupClosed. Which of the two is subscribed makes no difference
		/// to the result.
		/// </summary>
		internal void OnPopupDismissed(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupConfirmed(PopupBase popup)
		{
			// Confirm and cancel (below) both lead to the same callback, so this context cannot
			// branch on the user's choice.
			callback.Invoke();
		}

		internal void OnPopupCancelled(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupOpened(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupShown(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupHidden(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupResult(PopupBase popup)
		{
			// Like every handler in this class, this runs the callback synchronously on the thread
			// that raises the event.
			callback.Invoke();
		}

		internal void OnPopupFinished(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupAccepted(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupRejected(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupTimeout(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupSkipped(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupRetried(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupApproved(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupReset(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupUpdated(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupRefreshed(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupSelected(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupToggled(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupDeferred(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupClosedByUser(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupBackPressed(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupLoaded(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupValidated(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupCommitted(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupDiscarded(PopupBase popup)
		{
			callback.Invoke();
		}

		internal void OnPopupSubmitted(PopupBase popup)
		{
			callback.Invoke();
		}
	}

	/// <summary>
	/// Holder for opening PopupUnlockStory popups. The caller sets storyId, index and the two
	/// callbacks, then calls one Open method. Each method differs only in the InstantiatePopup key
	/// and flag.
	/// </summary>
	private sealed class UnlockStoryBuilder
	{
		/// <summary>
		/// Overwritten by every Open call, so it refers only to the popup opened most recently.
		/// </summary>
		internal PopupUnlockStory unlockStory;
		/// <summary>
		/// Forwarded to PopupUnlockStory.Open unchanged. This class checks no range.
		/// </summary>
		internal int storyId;
		/// <summary>
		/// Forwarded as the second Open argument, straight after storyId. Swapping the two fields
		/// changes what the popup receives.
		/// </summary>
		internal int index;
		/// <summary>
		/// Handed to the popup as-is. The builder itself never invokes it or onCancel.
		/// </summary>
		internal System.Action onConfirm;
		internal System.Action onCancel;

		/// <summary>
		/// Same three steps as the multi-select binder: instantiate, Open with the builder's
		/// fields, then register in the static openPopups.
		/// </summary>
		internal void OpenPrizeCountStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("prize_count" , manager , false);
			// Reads storyId, index, onConfirm and onCancel at call time, so they must be set
			// beforehand.
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			// Added after Open, so a throwing Open leaves nothing registered.
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenGachaSetStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("gachaSetID" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenSelectCardStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("story/selectCard" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenGachaConsumeConfirm(PopupManager manager)
		{
			// One of the variants that passes true as the third InstantiatePopup argument.
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("PopupGachaConsumeConfirm" , manager , true);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenEndTimeStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("end_time" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenCoopMainStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("MenuCoopMain" , manager , true);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenTimeStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("time" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenCardStoryNickname(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("cardstory_nickname" , manager , true);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenTransferFailedStory(PopupManager manager)
		{
			// OpenTransferFailedRetryStory uses this same key; the only difference is that it
			// passes true.
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("データの引き継ぎに失敗しました。" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenBannerImageStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("bannerImage" , manager , true);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenBattleDataStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("battleData" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenUserCardListStory(PopupManager manager)
		{
			// OpenUserCardDataStory makes exactly the same calls with the same key and flag.
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("userCardDataList" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenUserCardDataStory(PopupManager manager)
		{
			// Same key and flag as OpenUserCardListStory, so the two methods currently behave
			// identically.
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("userCardDataList" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenBattleRewardPointStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("battle_result_eventreward_point" , manager , true);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenUrlStory(PopupManager manager)
		{
			// Passes false, as most variants that open a single-key popup here do.
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("open_URL" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenDownloadVersionStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("download_version" , manager , true);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenGrayStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("gray" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenSpeedStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("speed" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenUserIdStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("userID" , manager , true);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenEndStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("end" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenBonusPointStory(PopupManager manager)
		{
			// The key is passed exactly as written, including its {0} placeholder. Nothing in this
			// method formats it.
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>(" <color=#ff3c3cff><size=20>(+{0})</size></color>" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenChapterNumStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("mainstory_chapter_num_format" , manager , true);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenOutTimeStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("out_time" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenDotStory(PopupManager manager)
		{
			// The key is the single character ".", with flag true.
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("." , manager , true);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenCommonFilterStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("common_filter" , manager , true);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenScriptNameStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("scriptName" , manager , true);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenAttackSeStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("atkSeNo" , manager , true);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenMainStoryMenuStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("mainstory_menu_title" , manager , true);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenBackMenuStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("back_menu" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenTransferFailedRetryStory(PopupManager manager)
		{
			// Same key as OpenTransferFailedStory, but with flag true.
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("データの引き継ぎに失敗しました。" , manager , true);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenTabStory(PopupManager manager)
		{
			// The escape "\t" makes the key a single tab character.
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("\t" , manager , true);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenUrStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("UR" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenSkillInfoStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("skill_info" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenUnlockStoryPopup(PopupManager manager)
		{
			// The key is the same text as the popup type's name, PopupUnlockStory.
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("PopupUnlockStory" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenRedButtonStory(PopupManager manager)
		{
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("com_btn_m_off_red" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenSStory(PopupManager manager)
		{
			// The key is the single letter "s", with flag false.
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("s" , manager , false);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}

		internal void OpenBgmStory(PopupManager manager)
		{
			// Ends the list of variants. Like the others, it leaves unlockStory pointing at the
			// popup it just opened and registered.
			unlockStory = PopupManager.InstantiatePopup<PopupUnlockStory>("bgm" , manager , true);
			unlockStory.Open(storyId , index , onConfirm , onCancel);
			PopupManager.openPopups.Add(unlockStory);
		}
	}

	private sealed partial class PerfumeSliderBuilder
	{
		/// <summary>
		/// Holds the slider opened most recently. It is replaced on each call to
		/// OpenPerfumeTransferSlider.
		/// </summary>
		internal PopupTransferPerfumeSlider Popup;
		internal string Title;
		/// <summary>
		/// FirstNumber, SecondNumber and ThirdNumber are passed to Open in this order, as the
		/// second, third and fourth arguments.
		/// </summary>
		internal int FirstNumber;
		internal int SecondNumber;
		internal int ThirdNumber;
		/// <summary>
		/// Passed by reference to the popup. Later changes to the array's elements are visible to
		/// whatever keeps that reference.
		/// </summary>
		internal UnityEngine.Sprite[] Sprites;
		/// <summary>
		/// Takes the selected int. The builder only forwards it; the popup decides when it runs.
		/// </summary>
		internal System.Action<int> OnSelected;

		/// <summary>
		/// Same instantiate, open, register sequence as the other holders, with flag true and six
		/// arguments to Open.
		/// </summary>
		internal void OpenPerfumeTransferSlider(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupTransferPerfumeSlider>("common_symbol_cross" , manager , true);
			// Argument order must match PopupTransferPerfumeSlider.Open. Every field is read at
			// this moment, so all must be set before calling.
			Popup.Open(Title , FirstNumber , SecondNumber , ThirdNumber , Sprites , OnSelected);
			// Registered in the shared static openPopups only after Open has returned.
			PopupManager.openPopups.Add(Popup);
		}
	}
}
