/*
 * Holds small helper objects, each with one integer count, that push that count into CommonUI's
 * widgets. One helper switches the pips in m_SpList on or off by index. The others pass the count
 * through NumberFormatter.NCLBKHLNDNG and write the result into the key, stone, gacha point or
 * m_MagicQuartz1Lbl text label. Because the helpers are nested inside CommonUI they can reach its
 * private widget fields, and each method takes the CommonUI to update as an argument instead of
 * storing a reference. The expected order is to assign ActiveCount first and then call a method,
 * because each method reads the field only at call time.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 共通部分のUIの管理を行うクラス
/// </summary>
public partial class CommonUI : CommonBehaviour<CommonUI> {
	#region For Efs

	private sealed partial class CountDisplayContext {
		/// <summary>Number of SP pips lit, from index 0.</summary>
		internal int ActiveCount;
		/// <summary>
		/// Forwards to ActivateSpItems, so it lights pips 0 to ActiveCount-1 and turns the rest
		/// off. It adds no behaviour of its own.
		/// </summary>
		internal void UpdateSpListActive06(CommonUI ui) => ActivateSpItems(ui);
		/// <summary>
		/// Same forwarding as UpdateSpListActive06, so either name gives an identical pip row for
		/// the same ActiveCount.
		/// </summary>
		internal void UpdateSpListActive15(CommonUI ui) => ActivateSpItems(ui);

		/// <summary>
		/// Sets every entry of m_SpList active exactly when its index is below ActiveCount, so the
		/// count alone decides the whole row, whatever was shown before. Example: with five pips
		/// and ActiveCount 3, indices 0, 1 and 2 turn on and 3 and 4 turn off. An ActiveCount of 0
		/// or below turns every pip off. A value at or above the array length turns every pip on,
		/// with no clamping needed.
		/// </summary>
		internal void ActivateSpItems(CommonUI ui) {
			// The bound comes from the array's own Length, so the count can never index past the
			// end, and adding or removing pips needs no code change. A null ui or null m_SpList
			// throws before any pip changes.
			for(int i = 0; i < ui.m_SpList.Length; ++i) {
				// The comparison gives a contiguous lit block starting at index 0, never a
				// scattered pattern.
				ui.m_SpList[i].SetActive(i < ActiveCount);
			}
		}

		/// <summary>
		/// Runs the same pass as ActivateSpItems, so the two are interchangeable. Calling either
		/// twice with an unchanged ActiveCount leaves the pips as they were.
		/// </summary>
		internal void ActivateSpItemsAgain(CommonUI ui) {
			for(int i = 0; i < ui.m_SpList.Length; ++i) {
				ui.m_SpList[i].SetActive(i < ActiveCount);
			}
		}

		/// <summary>
		/// Uses the same comparison as ActivateSpItems but starts at index 1, so the first pip is
		/// never touched here and keeps whatever state an earlier call left. Example: with four
		/// pips and ActiveCount 2, index 1 turns on, indices 2 and 3 turn off, and index 0 stays as
		/// it was. Index 0 also stays unchanged when ActiveCount is 0.
		/// </summary>
		internal void ActivateSpItemsFromSecond(CommonUI ui) {
			// i still counts real array indices, so ActiveCount keeps its full-row meaning: pip i
			// is lit when i < ActiveCount, not when it is among the first ActiveCount pips after
			// index 0. With a one-element array the body never runs.
			for(int i = 1; i < ui.m_SpList.Length; ++i) {
				ui.m_SpList[i].SetActive(i < ActiveCount);
			}
		}

		/// <summary>
		/// Same pass as ActivateSpItemsFromSecond, and index 0 is likewise left alone.
		/// </summary>
		internal void ActivateSpItemsFromSecondAgain(CommonUI ui) {
			// Starting at 1 is what separates this pair from the full passes. Changing it to 0
			// would let this method overwrite the first pip too.
			for(int i = 1; i < ui.m_SpList.Length; ++i) {
				ui.m_SpList[i].SetActive(i < ActiveCount);
			}
		}
	}

	#endregion

	#region For MB

	/// <summary>
	/// Keeps a count for m_KeyNumText and rewrites that label from it. Every refresh method in this
	/// class makes the same single assignment, so choosing one over another changes nothing on
	/// screen.
	/// </summary>
	private sealed class KeyNumberUpdater {
		/// <summary>
		/// Read at the moment a refresh runs. Changing it afterwards leaves the label stale until
		/// another refresh is called. Its default of 0 means a refresh before any assignment
		/// renders NumberFormatter.NCLBKHLNDNG(0).
		/// </summary>
		internal int ActiveCount;

		internal void RefreshKeyNumberText1(CommonUI ui) {
			// Replaces the label's previous text rather than appending to it. How the number is
			// rendered is decided by NumberFormatter.NCLBKHLNDNG, not here.
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText2(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText3(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText4(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText5(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText6(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText7(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText8(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText9(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText10(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText11(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText12(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText13(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText14(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText15(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText16(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText17(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText18(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText19(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText20(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText21(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText22(CommonUI ui) {
			// Same assignment as the first key refresher. Only ActiveCount affects the text
			// written.
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText23(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText24(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText25(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText26(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText27(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText28(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText29(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText30(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText31(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText32(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText33(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText34(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText35(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText36(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText37(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText38(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText39(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText40(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText41(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText42(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText43(CommonUI ui) {
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshKeyNumberText44(CommonUI ui) {
			// Last key label refresher. It depends in the same way on ActiveCount being assigned
			// before the call.
			ui.m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
	}

	/// <summary>
	/// Same pattern as the key updater, aimed at m_StoneNumText. Its count is independent of the
	/// key updater's, so the two labels can show different numbers at the same time.
	/// </summary>
	private sealed class StoneNumberUpdater {
		/// <summary>
		/// Starts at 0 like the other counts and is read only when a refresh runs, so assign it
		/// first.
		/// </summary>
		internal int ActiveCount;

		internal void RefreshStoneNumberText1(CommonUI ui) {
			// Needs a non-null ui with m_StoneNumText set. Otherwise the access throws and the
			// label keeps its old text.
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText2(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText3(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText4(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText5(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText6(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText7(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText8(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText9(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText10(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText11(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText12(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText13(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText14(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		/// <summary>
		/// Matches every other stone refresher: same label, same formatter, same count.
		/// </summary>
		internal void RefreshStoneNumberText15(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText16(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText17(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText18(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText19(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText20(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText21(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText22(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText23(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText24(CommonUI ui) {
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshStoneNumberText25(CommonUI ui) {
			// Last stone refresher. Picking it over RefreshStoneNumberText1 makes no visible
			// difference.
			ui.m_StoneNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
	}

	/// <summary>
	/// Drives m_GachaPointNumText from its own count, separate from the key and stone counts.
	/// </summary>
	private sealed class GachaPointUpdater {
		/// <summary>
		/// Read at call time, so a new value shows only after one of the refresh methods below runs
		/// again.
		/// </summary>
		internal int ActiveCount;

		internal void RefreshGachaPointNumberText1(CommonUI ui) {
			// Overwrites the gacha point label with the formatted count. A null ui or unset label
			// throws before anything is written.
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText2(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText3(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText4(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText5(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText6(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText7(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText8(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText9(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText10(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText11(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText12(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText13(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText14(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText15(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText16(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText17(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText18(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText19(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		/// <summary>
		/// Same assignment as every other gacha point refresher in this class.
		/// </summary>
		internal void RefreshGachaPointNumberText20(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText21(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText22(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText23(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText24(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText25(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText26(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText27(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText28(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText29(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText30(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText31(CommonUI ui) {
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshGachaPointNumberText32(CommonUI ui) {
			// Last gacha point refresher, with the same single assignment as the rest.
			ui.m_GachaPointNumText.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
	}

	private sealed partial class MagicQuartzCountContext {
		/// <summary>
		/// Count shown in m_MagicQuartz1Lbl. It starts at 0 and has effect only when a refresh
		/// method reads it.
		/// </summary>
		internal int ActiveCount;

		internal void RefreshMagicQuartzText1(CommonUI ui) {
			// Writes only m_MagicQuartz1Lbl. This count reaches no other widget through this
			// class.
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText2(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText3(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText4(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText5(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText6(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText7(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText8(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText9(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText10(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText11(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText12(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText13(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText14(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText15(CommonUI ui) {
			// Same label and formatter as every other refresher here, so results differ only if
			// ActiveCount changed between calls.
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText16(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText17(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText18(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText19(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText20(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText21(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText22(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText23(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText24(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText25(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText26(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText27(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText28(CommonUI ui) {
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
		internal void RefreshMagicQuartzText29(CommonUI ui) {
			// Last quartz refresher, with the same dependence on ActiveCount being assigned
			// beforehand.
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.NCLBKHLNDNG(ActiveCount);
		}
	}

	#endregion
}
