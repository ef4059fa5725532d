/*
 * Builds recovery popups around a point value and records each one in the manager's shared list of
 * open popups. Each builder holds three pieces of state: the popup it created last, the point
 * value and an int callback. A caller sets these before calling one of the numbered
 * CreateRecoveryPopup methods. Every such method runs the same steps: instantiate a PopupRecovery,
 * format a localized text with the point value, open the popup with that text, the value and the
 * callback, then add it to openPopups. ActionRelay turns three popup notifications into calls of
 * one parameterless Callback.
 */
using System;

/// <summary>
/// ポップアップ全般の管理用クラス
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager> {

	private sealed partial class ActionRelay
	{
		/// <summary>
		/// Ignores the popup argument and calls Callback only when one is set. Because of the null
		/// check, a relay with no listener does nothing here.
		/// </summary>
		internal void RaiseClosed(PopupBase popup)
		{
			if (Callback != null)
			{
				Callback();
			}
		}

		/// <summary>
		/// Same body as RaiseClosed. The listener receives no argument, so at the callback a
		/// dismissal cannot be told apart from the other two notifications.
		/// </summary>
		internal void RaiseDismissed(PopupBase popup)
		{
			if (Callback != null)
			{
				Callback();
			}
		}

		/// <summary>
		/// Third handler with the same null-checked call. All three share one Callback, so
		/// replacing it changes what every one of them triggers.
		/// </summary>
		internal void RaiseHidden(PopupBase popup)
		{
			if (Callback != null)
			{
				Callback();
			}
		}
	}

	/// <summary>
	/// 回復ポップアップを開きます
	/// </summary>
	private sealed class RecoveryPopupBuilderA
	{
		/// <summary>
		/// Holds the popup made by the most recent CreateRecoveryPopup call. Each call overwrites
		/// it, so after two calls only the second popup is reachable here, while both stay in
		/// openPopups.
		/// </summary>
		internal PopupRecovery Popup;
		/// <summary>
		/// Point value shown by the popup. It is formatted into the text and also passed to Open,
		/// so it should be set before any Create call.
		/// </summary>
		internal BuildConfig.PointType Data;
		/// <summary>
		/// Handed to Open unchanged. PopupRecovery decides when and with which int it is invoked.
		/// It is not null-checked here.
		/// </summary>
		internal Action<int> Callback;

		/// <summary>
		/// Step order matters. Popup is assigned first because the next lines use it. The text is
		/// built before Open so the popup receives finished text. Registration comes last, so if
		/// Open throws, the instance sits in Popup but is never added to the list.
		/// </summary>
		internal void CreateRecoveryPopup01(PopupManager manager)
		{
			// The string argument and the bool are passed straight through. Both vary across the
			// numbered methods, while manager is always the builder's caller.
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("bgm_play", manager, false);
			// Looks up the localized format by key and inserts Data's string form at {0}. Data is
			// turned into a string first, so a specifier such as {0:D} in the text has no effect,
			// since string ignores format specifiers. A text with no {0} leaves the value out,
			// while a placeholder such as {1} makes string.Format throw FormatException, because
			// only one argument is supplied.
			string str = string.Format(TextLocalizer.GetText("id", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			// openPopups is reached through the type name, so it is static and shared across the
			// manager rather than held per builder. Adding after Open means the list holds only
			// popups whose Open call returned.
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Same steps as CreateRecoveryPopup01 with a different instance argument and text key; the
		/// flag stays false.
		/// </summary>
		internal void CreateRecoveryPopup02(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("targetID", manager, false);
			string str = string.Format(TextLocalizer.GetText("coop_ranking_title", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup03(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("deviceVersion", manager, false);
			string str = string.Format(TextLocalizer.GetText("cardNo", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup04(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("path", manager, false);
			string str = string.Format(TextLocalizer.GetText("rightBtnName", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// The first method in this builder to pass true as the third argument to InstantiatePopup;
		/// everything else matches the other variants.
		/// </summary>
		internal void CreateRecoveryPopup05(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("SETimeline", manager, true);
			string str = string.Format(TextLocalizer.GetText("skinshipPoint2", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup06(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("mst_unit_skill_id", manager, false);
			string str = string.Format(TextLocalizer.GetText("エリアマスタは読み込まれていない", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup07(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("albumFlag", manager, false);
			string str = string.Format(TextLocalizer.GetText("mst_card_id", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup08(PopupManager manager)
		{
			// The braces in this first argument go only to InstantiatePopup. This method does not
			// pass that argument through string.Format, so nothing is substituted into it here.
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("{0}", manager, true);
			string str = string.Format(TextLocalizer.GetText("ulh", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup09(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("user_nickname", manager, true);
			string str = string.Format(TextLocalizer.GetText("on", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup10(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("0.00", manager, false);
			string str = string.Format(TextLocalizer.GetText("back_menu", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup11(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("mstUnionID", manager, true);
			string str = string.Format(TextLocalizer.GetText(" : ", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup12(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>(" instance", manager, false);
			string str = string.Format(TextLocalizer.GetText("ElnotecAV_00", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup13(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("PopupRecovery", manager, false);
			string str = string.Format(TextLocalizer.GetText("common_stamina_recovery_title", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup14(PopupManager manager)
		{
			// CreateRecoveryPopup34 passes the same instance argument but false and another key.
			// The instance argument alone therefore does not tell which method built a popup.
			Popup = PopupManager.InstantiatePopup<PopupRecovery>(",", manager, true);
			string str = string.Format(TextLocalizer.GetText("mstCardID", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup15(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("menu_prebox_list_empty", manager, true);
			string str = string.Format(TextLocalizer.GetText("open_menu", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup16(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("wYgkYPjTHDsY2gAhFDWdES", manager, true);
			string str = string.Format(TextLocalizer.GetText("mst_event_supporter_unionmove_text_id", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup17(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("m m", manager, false);
			string str = string.Format(TextLocalizer.GetText("level", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup18(PopupManager manager)
		{
			// As in CreateRecoveryPopup08, the brace-containing string is an instantiation
			// argument, not a format, and is not filled in by this method.
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("ef_battle_atk_{0}{1}", manager, false);
			string str = string.Format(TextLocalizer.GetText("enemyCardDataList", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup19(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("mst_skill_effect_id", manager, true);
			string str = string.Format(TextLocalizer.GetText("beforeLevel", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup20(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("/webview/tos/agreement.html", manager, false);
			string str = string.Format(TextLocalizer.GetText("story_script_name", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup21(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("presentType", manager, false);
			string str = string.Format(TextLocalizer.GetText("userID", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup22(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("cardParam", manager, true);
			string str = string.Format(TextLocalizer.GetText("playerID", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup23(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("type", manager, false);
			string str = string.Format(TextLocalizer.GetText(" is nothing", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup24(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("mstCardID", manager, false);
			string str = string.Format(TextLocalizer.GetText("senkokuKnightBlood", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup25(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("mst_event_raid_id", manager, true);
			string str = string.Format(TextLocalizer.GetText("com_btn_m_gray", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup26(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("Tutorial_Start_Message", manager, true);
			string str = string.Format(TextLocalizer.GetText("back_data", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup27(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("keyImageName", manager, false);
			// Uses the same text key as CreateRecoveryPopup34 but a different instance argument.
			// For equal Data both produce the same text, and only the instantiated popup differs.
			string str = string.Format(TextLocalizer.GetText("back", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup28(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("mst_event_id", manager, false);
			string str = string.Format(TextLocalizer.GetText("gachaListParam", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup29(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("data", manager, true);
			string str = string.Format(TextLocalizer.GetText("mRegisterationId", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup30(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("eventstory_title", manager, true);
			string str = string.Format(TextLocalizer.GetText("DeleteFile", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup31(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("waveNo", manager, false);
			string str = string.Format(TextLocalizer.GetText(" Object", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup32(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("can't convert: from ", manager, false);
			string str = string.Format(TextLocalizer.GetText("user_max_bp", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup33(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("time", manager, true);
			string str = string.Format(TextLocalizer.GetText("type", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup34(PopupManager manager)
		{
			// Same instance argument as CreateRecoveryPopup14, but with false instead of true and
			// a different text key.
			Popup = PopupManager.InstantiatePopup<PopupRecovery>(",", manager, false);
			string str = string.Format(TextLocalizer.GetText("back", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup35(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("eventMovieData", manager, true);
			string str = string.Format(TextLocalizer.GetText("mst_union_id", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup36(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("chara_description", manager, true);
			string str = string.Format(TextLocalizer.GetText("unitedit_addalbum_popup_title", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup37(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("albumListIndex", manager, false);
			string str = string.Format(TextLocalizer.GetText("」", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup38(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("friend_follower_release_confirm_content", manager, false);
			string str = string.Format(TextLocalizer.GetText("point", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup39(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("friend_follow", manager, true);
			string str = string.Format(TextLocalizer.GetText("skinship/", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup40(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("unionmove_type", manager, false);
			string str = string.Format(TextLocalizer.GetText("ー", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup41(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("skillEff", manager, false);
			string str = string.Format(TextLocalizer.GetText("mstItemID", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup42(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("set_title", manager, false);
			string str = string.Format(TextLocalizer.GetText("result_reward_cammaformat", string.Empty), Data.ToString());
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}
	}

	private sealed partial class RecoveryPopupBuilderB
	{
		/// <summary>Text key of the title format.</summary>
		internal string JONIMHPFNDA;

		/// <summary>
		/// Same role as Popup in RecoveryPopupBuilderA: every Create call overwrites it, so it
		/// refers only to the latest popup.
		/// </summary>
		internal PopupRecovery Popup;
		/// <summary>
		/// Unlike in builder A, the methods here pass this value to string.Format as an object
		/// rather than as a string. If its type implements IFormattable, a specifier in the text,
		/// such as {0:D}, is applied to the value itself.
		/// </summary>
		internal BuildConfig.PointType Data;
		/// <summary>
		/// Forwarded to Open without a null check, the same as in builder A.
		/// </summary>
		internal Action<int> Callback;

		/// <summary>
		/// Same steps and the same Popup-first ordering as builder A. The one behavioural
		/// difference is that string.Format receives Data directly and does the conversion itself.
		/// </summary>
		internal void CreateRecoveryPopup43(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("present_type", manager, false);
			// A placeholder index above 0 in the looked-up text still throws FormatException here,
			// since Data is the only format argument.
			string str = string.Format(TextLocalizer.GetText("*", string.Empty), Data);
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup44(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("#,0", manager, false);
			string str = string.Format(TextLocalizer.GetText("option_gameoption_section_voice", string.Empty), Data);
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup45(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("cad_base_type_2", manager, false);
			string str = string.Format(TextLocalizer.GetText("loginBonusCount", string.Empty), Data);
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup46(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("skillInfo", manager, true);
			string str = string.Format(TextLocalizer.GetText("back_data", string.Empty), Data);
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Unlike every other Create method in this file, the text key is the JONIMHPFNDA field
		/// instead of a literal. The field is read at call time, so it has to be assigned before
		/// this call to select the intended text. The instance argument matches
		/// CreateRecoveryPopup13 in builder A.
		/// </summary>
		internal void CreateRecoveryPopup47(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("PopupRecovery", manager, false);
			// Data is formatted as an object here as well, so the field-selected text follows the
			// same specifier rules as the rest of this builder.
			string str = string.Format(TextLocalizer.GetText(JONIMHPFNDA, string.Empty), Data);
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup48(PopupManager manager)
		{
			// Uses the same text key as CreateRecoveryPopup21 in builder A, but passes true and
			// formats Data as an object. With a specifier in the text, the two can therefore
			// render differently.
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("helpCardID", manager, true);
			string str = string.Format(TextLocalizer.GetText("userID", string.Empty), Data);
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup49(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("七", manager, false);
			string str = string.Format(TextLocalizer.GetText("rewardDataList", string.Empty), Data);
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup50(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("MenuUnionSelect", manager, true);
			string str = string.Format(TextLocalizer.GetText("menu_prebox_btn_filter_other", string.Empty), Data);
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}

		internal void CreateRecoveryPopup51(PopupManager manager)
		{
			// Last variant. Like all the others it returns nothing, so the caller reaches the new
			// popup through Popup after the call returns.
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("mst_beginner_mission_id", manager, false);
			string str = string.Format(TextLocalizer.GetText("voiceDownloadData", string.Empty), Data);
			Popup.Open(str, Data, Callback);
			PopupManager.openPopups.Add(Popup);
		}
	}
}
