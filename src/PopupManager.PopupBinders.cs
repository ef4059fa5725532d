/*
 * Builds and shows PopupMultiSelect dialogs for PopupManager through small binder objects that
 * hold a title, a message, button labels and a handler. Each Open method follows the same steps:
 * it creates the popup with InstantiatePopup, stores it in Popup, calls Open or OpenYesNo on it,
 * and then adds it to openPopups. A binder's fields must be set before its Open method runs,
 * because they are read at that moment. Handler methods are passed to Open and later receive the
 * pressed button index. PopupLauncher's handlers forward to Callback or a cached fallback, while
 * the confirm handlers turn the index into a bool for confirmHandler.
 */
using UnityEngine;
using System;

//ポップアップ管理クラス シーン
public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class PopupLauncher
	{
		/// <summary>Text key of the default button label.</summary>
		private const string TextCategory = TXT_COM_OK;

		/// <summary>
		/// The button index is ignored. Callback is used when it is set. Otherwise DefaultCallback
		/// is used, and it is filled with NoOpCallback only if it is still null. DefaultCallback is
		/// a single field shared by every Invoke*Callback method, so whichever fallback is stored
		/// first stays. For example, if InvokeRetryCallback runs first and stores NoOpCallback2, a
		/// later call here uses NoOpCallback2.
		/// </summary>
		internal void InvokeOverlayCallback(int index, Action next)
		{
			(Callback ?? (DefaultCallback ?? (DefaultCallback = NoOpCallback)))(next);
		}

		/// <summary>
		/// Same resolution order as InvokeOverlayCallback, with NoOpCallback2 stored as the
		/// fallback when DefaultCallback is still null. The next continuation is passed on
		/// unchanged.
		/// </summary>
		internal void InvokeRetryCallback(int index, Action next)
		{
			(Callback ?? (DefaultCallback ?? (DefaultCallback = NoOpCallback2)))(next);
		}

		/// <summary>
		/// Same resolution order, with IgnoreCallbackThree as the fallback. That fallback has an
		/// empty body, so when it is chosen next is never invoked.
		/// </summary>
		internal void InvokeBackCallback(int index, Action next)
		{
			(Callback ?? (DefaultCallback ?? (DefaultCallback = IgnoreCallbackThree)))(next);
		}

		/// <summary>
		/// Same resolution order, with NoOpCallback5 as the fallback. InvokeDismissCallback stores
		/// the same fallback.
		/// </summary>
		internal void InvokeCloseCallback(int index, Action next)
		{
			(Callback ?? (DefaultCallback ?? (DefaultCallback = NoOpCallback5)))(next);
		}

		/// <summary>
		/// Opens a single-button popup whose presses are routed through InvokeRetryCallback, so any
		/// index reaches Callback or the fallback. A non-null ButtonLabel takes priority over the
		/// text lookup.
		/// </summary>
		internal void OpenCommonConfigPopup(PopupManager manager)
		{
			// The new instance replaces any earlier value of Popup. The earlier popup stays in
			// openPopups.
			Popup = InstantiatePopup<PopupMultiSelect>("common_conf", manager, false);

			//ポップアップ内容
			Popup.Open(Title, Message, InvokeRetryCallback,
				new string[] { ButtonLabel ?? TextLocalizer.GetText("h", "kamon_blur_{0}") });
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Single-button popup whose label comes from ButtonLabel or a text lookup. Presses go to
		/// RunCallback2.
		/// </summary>
		internal void OpenBeginnerMissionPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("beginner_mission_receive_type", manager, true);

			// Filled one slot at a time; the result is equivalent to the array literals used by
			// the sibling methods.
			var buttons = new string[1];
			buttons[0] = ButtonLabel ?? TextLocalizer.GetText("gachaResultList", "battle_retire_button");
			//ポップアップ内容
			Popup.Open(Title, Message, RunCallback2, buttons);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Same resolution order, with IgnoreCallbackTwo as the fallback. That fallback's empty
		/// body drops next.
		/// </summary>
		internal void InvokeNextCallback(int index, Action next)
		{
			(Callback ?? (DefaultCallback ?? (DefaultCallback = IgnoreCallbackTwo)))(next);
		}

		/// <summary>
		/// Labels its single button from ButtonLabel or a lookup under TextCategory. Presses go
		/// through InvokeSelectCallback.
		/// </summary>
		internal void OpenMultiSelectPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("PopupMultiSelect", manager, true);

			//ポップアップ内容
			Popup.Open(Title, Message, InvokeSelectCallback,
				new string[] { ButtonLabel ?? TextLocalizer.GetText(TextCategory, "OK") });
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Empty body: the continuation it receives is never run.
		/// </summary>
		private static void IgnoreCallbackOne(Action next)
		{
		}

		/// <summary>
		/// Same resolution order, with NoOpCallback3 as the fallback. InvokeCancelCallback stores
		/// the same one.
		/// </summary>
		internal void InvokeConfirmCallback(int index, Action next)
		{
			(Callback ?? (DefaultCallback ?? (DefaultCallback = NoOpCallback3)))(next);
		}

		/// <summary>
		/// Empty body: next is dropped.
		/// </summary>
		private static void IgnoreCallbackTwo(Action next)
		{
		}

		/// <summary>
		/// Empty body: next is dropped.
		/// </summary>
		private static void IgnoreCallbackThree(Action next)
		{
		}

		/// <summary>
		/// Same resolution order, with NoOpCallback4 as the fallback.
		/// </summary>
		internal void InvokeSelectCallback(int index, Action next)
		{
			(Callback ?? (DefaultCallback ?? (DefaultCallback = NoOpCallback4)))(next);
		}

		/// <summary>
		/// Same resolution order as InvokeConfirmCallback, including the same NoOpCallback3
		/// fallback.
		/// </summary>
		internal void InvokeCancelCallback(int index, Action next)
		{
			(Callback ?? (DefaultCallback ?? (DefaultCallback = NoOpCallback3)))(next);
		}

		/// <summary>
		/// Single-button popup whose presses go to RunCallback.
		/// </summary>
		internal void OpenMenuRankingPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("MenuRanking", manager, true);

			var buttons = new string[1];
			// ButtonLabel overrides the looked-up label whenever it is non-null, even when it is
			// empty.
			buttons[0] = ButtonLabel ?? TextLocalizer.GetText("coop_title", "correlationTitle");
			//ポップアップ内容
			Popup.Open(Title, Message, RunCallback, buttons);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Same resolution order and fallback as InvokeCloseCallback.
		/// </summary>
		internal void InvokeDismissCallback(int index, Action next)
		{
			(Callback ?? (DefaultCallback ?? (DefaultCallback = NoOpCallback5)))(next);
		}

		/// <summary>
		/// Single-button popup whose presses go through InvokeCancelCallback, so they resolve
		/// Callback first.
		/// </summary>
		internal void OpenBattleDataPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("battleData", manager, true);

			var buttons = new string[1];
			buttons[0] = ButtonLabel ?? TextLocalizer.GetText("battle_effect/ef_battle_cardskill_op_", "stillstory_title");
			//ポップアップ内容
			Popup.Open(Title, Message, InvokeCancelCallback, buttons);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Single-button popup whose presses go to RunCallback4.
		/// </summary>
		internal void OpenUnionGachaListPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("unionGachaList", manager, false);

			var buttons = new string[1];
			buttons[0] = ButtonLabel ?? TextLocalizer.GetText("IDToken", "spd");
			//ポップアップ内容
			Popup.Open(Title, Message, RunCallback4, buttons);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Empty body: next is dropped.
		/// </summary>
		private static void IgnoreCallbackFour(Action next)
		{
		}
	}

	/// <summary>
	/// Holds up to two button labels and two kinds of handler. selectHandler is what every Open
	/// method here passes to the popup. The Invoke*Confirm methods are the ones that translate a
	/// button index into a bool for confirmHandler.
	/// </summary>
	private sealed class ListPopupBinder
	{
		/// <summary>
		/// Receives a bool from the Invoke*Confirm methods. The comparison is index == 0 in
		/// InvokeNegativeConfirm and index == 1 in the others.
		/// </summary>
		internal Action<bool, Action> confirmHandler;
		internal PopupMultiSelect Popup;
		internal string Title;
		internal string Message;
		/// <summary>
		/// Passed straight to PopupMultiSelect.Open and called with the pressed index.
		/// </summary>
		internal Action<int, Action> selectHandler;
		internal string FirstOption;
		internal string SecondOption;

		/// <summary>
		/// Two-slot button array in FirstOption, SecondOption order. Null labels are passed through
		/// as they are.
		/// </summary>
		internal void OpenIdPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("id", manager, false);

			var buttons = new string[2];
			buttons[0] = FirstOption;
			buttons[1] = SecondOption;
			//ポップアップ内容
			Popup.Open(Title, Message, selectHandler, buttons);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Same two-label layout as OpenIdPopup, built with an array literal.
		/// </summary>
		internal void ShowMultiSelectPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("PopupMultiSelect", manager, true);

			//ポップアップ内容
			Popup.Open(Title, Message, selectHandler, new string[] { FirstOption, SecondOption });
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Five-slot array: the two options fill slots 0 and 1, and slots 2 to 4 stay null.
		/// </summary>
		internal void OpenAreaNoPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("area_no", manager, false);

			var buttons = new string[] { FirstOption, null, null, null, null };
			buttons[1] = SecondOption;
			//ポップアップ内容
			Popup.Open(Title, Message, selectHandler, buttons);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Same five-slot layout as OpenAreaNoPopup, written as a literal.
		/// </summary>
		internal void OpenMenuPreboxPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("menu_prebox_title", manager, true);

			//ポップアップ内容
			Popup.Open(Title, Message, selectHandler, new string[] { FirstOption, SecondOption, null, null, null });
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Reports true only for index 0. Example: index 0 gives true and index 1 gives false, the
		/// opposite of InvokePositiveConfirm. If confirmHandler is null nothing runs, so next is
		/// not called either.
		/// </summary>
		internal void InvokeNegativeConfirm(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 0, next);
			}
		}

		/// <summary>
		/// Reports true for index 1 only; every other index, including 0, gives false.
		/// </summary>
		internal void InvokePositiveConfirm(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 1, next);
			}
		}

		/// <summary>
		/// Eight-slot array with the labels reversed: SecondOption sits at index 0 and FirstOption
		/// at index 1. A press on slot 0 therefore reports index 0 for the second option. Slots 2
		/// to 7 stay null.
		/// </summary>
		internal void OpenVoiceDownloadPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("voiceDownloadData", manager, false);

			var buttons = new string[8];
			buttons[1] = FirstOption;
			buttons[0] = SecondOption;
			//ポップアップ内容
			Popup.Open(Title, Message, selectHandler, buttons);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Same mapping as InvokePositiveConfirm: only index 1 gives true.
		/// </summary>
		internal void InvokeYesConfirm(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 1, next);
			}
		}

		/// <summary>
		/// Eight-slot array in normal order: the options fill slots 0 and 1, and slots 2 to 7 are
		/// null.
		/// </summary>
		internal void OpenSlideLPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("slideL", manager, false);

			var buttons = new string[8];
			buttons[0] = FirstOption;
			buttons[1] = SecondOption;
			//ポップアップ内容
			Popup.Open(Title, Message, selectHandler, buttons);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Six-slot array, with SecondOption written into slot 1 after the literal is built.
		/// </summary>
		internal void OpenCoopBattleDataPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("coopBattleData", manager, true);

			var buttons = new string[] { FirstOption, null, null, null, null, null };
			buttons[1] = SecondOption;
			//ポップアップ内容
			Popup.Open(Title, Message, selectHandler, buttons);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Same six-slot layout as OpenCoopBattleDataPopup, as a single literal.
		/// </summary>
		internal void OpenUnionNamePopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("union_name", manager, true);

			//ポップアップ内容
			Popup.Open(Title, Message, selectHandler, new string[] { FirstOption, SecondOption, null, null, null, null });
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Only index 1 yields true. When confirmHandler is null the call does nothing.
		/// </summary>
		internal void InvokeOkConfirm(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 1, next);
			}
		}

		/// <summary>
		/// Five-slot layout matching OpenAreaNoPopup, using the same "id" name as OpenIdPopup.
		/// </summary>
		internal void OpenIdListPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("id", manager, false);

			var buttons = new string[] { FirstOption, null, null, null, null };
			buttons[1] = SecondOption;
			//ポップアップ内容
			Popup.Open(Title, Message, selectHandler, buttons);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Two-slot button array.
		/// </summary>
		internal void OpenColorPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("#ffffffff", manager, false);

			//ポップアップ内容
			Popup.Open(Title, Message, selectHandler, new string[] { FirstOption, SecondOption });
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Only index 1 yields true.
		/// </summary>
		internal void InvokeSkipConfirm(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 1, next);
			}
		}
	}

	/// <summary>
	/// Yes/no style binder with no label fields. Its Open methods call either OpenYesNo or the
	/// three-argument Open, and each passes selectHandler.
	/// </summary>
	private sealed class ConfirmPopupBinder
	{
		internal Action<bool, Action> confirmHandler;
		internal PopupMultiSelect Popup;
		internal string Title;
		internal string Message;
		internal Action<int, Action> selectHandler;

		/// <summary>
		/// True only for index 0. This is one of the index-0 mappings here, alongside
		/// InvokeYesChoice, InvokeConfirmChoice, InvokeCloseChoice, InvokeDismissChoice and
		/// InvokeCancelChoice.
		/// </summary>
		internal void InvokeFirstChoice(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 0, next);
			}
		}

		/// <summary>
		/// Uses OpenYesNo, so no button labels are supplied from this binder.
		/// </summary>
		internal void OpenBattleSelectYesNo(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("battleselect_main", manager, false);

			//ポップアップ内容
			Popup.OpenYesNo(Title, Message, selectHandler);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// True only for index 1.
		/// </summary>
		internal void InvokeAcceptChoice(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 1, next);
			}
		}

		/// <summary>
		/// Yes/no popup under the "PopupMultiSelect" name.
		/// </summary>
		internal void OpenYesNoMultiSelect(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("PopupMultiSelect", manager, true);

			//ポップアップ内容
			Popup.OpenYesNo(Title, Message, selectHandler);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// True only for index 1.
		/// </summary>
		internal void InvokeRejectChoice(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 1, next);
			}
		}

		/// <summary>
		/// True only for index 1.
		/// </summary>
		internal void InvokeDeclineChoice(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 1, next);
			}
		}

		/// <summary>
		/// Uses the Open overload that takes no button array.
		/// </summary>
		internal void OpenSenburaDebugPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("senburadebug", manager, false);

			//ポップアップ内容
			Popup.Open(Title, Message, selectHandler);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Same overload as OpenSenburaDebugPopup.
		/// </summary>
		internal void OpenCommonArmyPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("common_army", manager, false);

			//ポップアップ内容
			Popup.Open(Title, Message, selectHandler);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// True only for index 1.
		/// </summary>
		internal void InvokeAltChoice(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 1, next);
			}
		}

		/// <summary>
		/// True only for index 1.
		/// </summary>
		internal void InvokeRetryChoice(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 1, next);
			}
		}

		/// <summary>
		/// True only for index 1.
		/// </summary>
		internal void InvokeSkipChoice(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 1, next);
			}
		}

		/// <summary>
		/// Three-argument Open, so no labels are supplied from this binder.
		/// </summary>
		internal void OpenTwitterUrlPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("option_sns_url_android_twitter", manager, true);

			//ポップアップ内容
			Popup.Open(Title, Message, selectHandler);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// True only for index 1.
		/// </summary>
		internal void InvokeLaterChoice(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 1, next);
			}
		}

		/// <summary>
		/// True only for index 1.
		/// </summary>
		internal void InvokeNextChoice(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 1, next);
			}
		}

		/// <summary>
		/// Three-argument Open.
		/// </summary>
		internal void OpenNextScenePopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("nextScene", manager, false);

			//ポップアップ内容
			Popup.Open(Title, Message, selectHandler);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// True only for index 1; the index-0 mapping lives in InvokeFirstChoice and its siblings.
		/// </summary>
		internal void InvokeNegativeChoice(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 1, next);
			}
		}

		/// <summary>
		/// The name string is passed to InstantiatePopup exactly as written, braces included, since
		/// nothing formats it here.
		/// </summary>
		internal void OpenComSymbolPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("com_symbol_{0}", manager, false);

			//ポップアップ内容
			Popup.Open(Title, Message, selectHandler);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Yes/no popup.
		/// </summary>
		internal void OpenChatMessageTypePopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("chara_message_type", manager, true);

			//ポップアップ内容
			Popup.OpenYesNo(Title, Message, selectHandler);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// True only for index 0.
		/// </summary>
		internal void InvokeYesChoice(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 0, next);
			}
		}

		/// <summary>
		/// True only for index 0.
		/// </summary>
		internal void InvokeConfirmChoice(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 0, next);
			}
		}

		/// <summary>
		/// True only for index 0.
		/// </summary>
		internal void InvokeCloseChoice(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 0, next);
			}
		}

		/// <summary>
		/// True only for index 0.
		/// </summary>
		internal void InvokeDismissChoice(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 0, next);
			}
		}

		/// <summary>
		/// True only for index 0.
		/// </summary>
		internal void InvokeCancelChoice(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 0, next);
			}
		}

		/// <summary>
		/// True only for index 1.
		/// </summary>
		internal void InvokeBackChoice(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 1, next);
			}
		}

		/// <summary>
		/// True only for index 1.
		/// </summary>
		internal void InvokeMenuChoice(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 1, next);
			}
		}

		/// <summary>
		/// Three-argument Open.
		/// </summary>
		internal void OpenPopupNameListPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("PopupNameList", manager, false);

			//ポップアップ内容
			Popup.Open(Title, Message, selectHandler);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Three-argument Open.
		/// </summary>
		internal void OpenBackMenuPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("back_menu", manager, true);

			//ポップアップ内容
			Popup.Open(Title, Message, selectHandler);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// True only for index 1.
		/// </summary>
		internal void InvokeHomeChoice(int index, Action next)
		{
			if (confirmHandler != null)
			{
				confirmHandler(index == 1, next);
			}
		}
	}

	private sealed partial class FilteredPopupBinder
	{
		/// <summary>
		/// The popup most recently created by this binder; each Open call overwrites it.
		/// </summary>
		internal PopupMultiSelect Popup;
		internal string Title;
		internal string Message;
		internal Action<int, Action> onConfirm;
		/// <summary>
		/// Passed to Open as given, so the caller decides the button count and order.
		/// </summary>
		internal string[] Options;

		/// <summary>
		/// Forwards Options and onConfirm unchanged; onConfirm receives the raw index.
		/// </summary>
		internal void OpenUserHeaderTutorial(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("tutorial/userHeader", manager, true);

			//ポップアップ内容
			Popup.Open(Title, Message, onConfirm, Options);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Same pass-through as OpenUserHeaderTutorial.
		/// </summary>
		internal void OpenUserMaxApPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("userMaxAp", manager, true);

			//ポップアップ内容
			Popup.Open(Title, Message, onConfirm, Options);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Same pass-through of Options and onConfirm.
		/// </summary>
		internal void OpenRaidSprPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("raid_spr", manager, false);

			//ポップアップ内容
			Popup.Open(Title, Message, onConfirm, Options);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// The long dotted string is used only as the popup name passed to InstantiatePopup.
		/// </summary>
		internal void OpenNotificationDataPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("jp.clinks.lib.notification.NotificationData", manager, true);

			//ポップアップ内容
			Popup.Open(Title, Message, onConfirm, Options);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Same pass-through of Options and onConfirm.
		/// </summary>
		internal void OpenUnionBattlePopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("event/unionbattle/", manager, false);

			//ポップアップ内容
			Popup.Open(Title, Message, onConfirm, Options);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Same "battleData" name as PopupLauncher.OpenBattleDataPopup, but it passes false to
		/// InstantiatePopup and takes its labels from Options.
		/// </summary>
		internal void OpenBattleDataPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("battleData", manager, false);

			//ポップアップ内容
			Popup.Open(Title, Message, onConfirm, Options);
			//ポップアップ追加
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Same pass-through of Options and onConfirm.
		/// </summary>
		internal void OpenBillingReceiptPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("billing_ill_rcpt_del_conf_msg", manager, true);

			//ポップアップ内容
			Popup.Open(Title, Message, onConfirm, Options);
			//ポップアップ追加
			openPopups.Add(Popup);
		}
	}
}
