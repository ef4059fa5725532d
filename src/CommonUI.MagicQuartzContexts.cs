/*
 * Each nested helper class pairs one value with numbered methods that move it between the helper
 * and a CommonUI instance passed in on every call. Four of the classes format an integer with
 * NumberFormatter.FormatNumber and write the result as the text of one quartz label each,
 * m_MagicQuartz1Lbl through m_MagicQuartz4Lbl. One class copies the UI's m_FrontRoot reference
 * into itself, and one writes a float to m_CanvasGroup.alpha. Within each class every numbered
 * method has the same body, so whichever variant a caller uses, the effect is identical. No class
 * keeps a reference to the CommonUI, and a value field must be set before a method is called
 * because the field is read only at the moment of the call.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class CommonUI : CommonBehaviour<CommonUI>
{
	sealed partial class MagicQuartzCountContext
	{			
		/// <summary>
		/// Formats ActiveCount and writes it to the first quartz label of the given UI. The value
		/// is read at call time, so the label shows what ActiveCount holds at that moment and stays
		/// as it is until one of these setters runs again. A null ui throws NullReferenceException
		/// before anything is written.
		/// </summary>
		internal void SetQuartz1Text01(CommonUI ui)
		{
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.FormatNumber(ActiveCount);
		}

		/// <summary>
		/// Same effect as SetQuartz1Text01, so callers may use either one without any difference on
		/// screen.
		/// </summary>
		internal void SetQuartz1Text02(CommonUI ui)
		{
			ui.m_MagicQuartz1Lbl.text = NumberFormatter.FormatNumber(ActiveCount);
		}

	}

	/// <summary>
	/// Holds an amount in Quartz2Value and pushes it to the second quartz label. The class keeps no
	/// reference to CommonUI, so one instance can be applied to several UI objects by passing each
	/// one in turn.
	/// </summary>
	sealed class MagicQuartzGrantContext
	{			
		/// <summary>
		/// Defaults to 0 as a C# int field, so if a setter runs before this is assigned, the label
		/// receives the formatted form of 0. Assign the value first, then call a setter.
		/// </summary>
		internal int Quartz2Value;	
		/// <summary>
		/// Replaces the whole text of m_MagicQuartz2Lbl rather than appending to it. Example: set
		/// Quartz2Value = 1500, then SetQuartz2Text01(ui) puts NumberFormatter.FormatNumber(1500)
		/// on the label; setting Quartz2Value = 20 afterwards leaves the label unchanged until
		/// another setter call.
		/// </summary>
		internal void SetQuartz2Text01(CommonUI ui)
		{
			// The string is formatted anew on each call rather than cached, so any change to
			// Quartz2Value between calls is picked up.
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		/// <summary>
		/// Every SetQuartz2TextNN method from here to the end of the class does exactly what
		/// SetQuartz2Text01 does. A change to the formatting or to the target label has to be made
		/// in all of them alike, or callers that use different numbers will show different results.
		/// </summary>
		internal void SetQuartz2Text02(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text03(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text04(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text05(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text06(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text07(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text08(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text09(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text10(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text11(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text12(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text13(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text14(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text15(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text16(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text17(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text18(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text19(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text20(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text21(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text22(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text23(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text24(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text25(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		/// <summary>
		/// Identical body again, so the numbered variant a caller uses has no effect on the output.
		/// </summary>
		internal void SetQuartz2Text26(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text27(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text28(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text29(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text30(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text31(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text32(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text33(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text34(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text35(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text36(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text37(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text38(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text39(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text40(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text41(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text42(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text43(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text44(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text45(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text46(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text47(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text48(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text49(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text50(CommonUI ui)
		{
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

		internal void SetQuartz2Text51(CommonUI ui)
		{
			// Last variant in this class. Like the others it overwrites the label on every call,
			// so repeated calls with an unchanged Quartz2Value just rewrite the same text.
			ui.m_MagicQuartz2Lbl.text = NumberFormatter.FormatNumber(Quartz2Value);
		}

	}

	/// <summary>
	/// Pairs Quartz3Value with the third quartz label, on the same pattern as
	/// MagicQuartzGrantContext but targeting m_MagicQuartz3Lbl. Instances of the two classes share
	/// no state, so each label follows only its own value field.
	/// </summary>
	sealed class MagicQuartz3Setter
	{			
		/// <summary>
		/// Read fresh by every setter and 0 until assigned.
		/// </summary>
		internal int Quartz3Value;	
		/// <summary>
		/// Writes the formatted Quartz3Value to m_MagicQuartz3Lbl.text. A negative value is passed
		/// to NumberFormatter.FormatNumber as it is, because this class applies no range check.
		/// </summary>
		internal void SetQuartz3Text01(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = NumberFormatter.FormatNumber(Quartz3Value);
		}

		/// <summary>
		/// SetQuartz3Text02 through SetQuartz3Text16 repeat this same assignment.
		/// </summary>
		internal void SetQuartz3Text02(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = NumberFormatter.FormatNumber(Quartz3Value);
		}

		internal void SetQuartz3Text03(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = NumberFormatter.FormatNumber(Quartz3Value);
		}

		internal void SetQuartz3Text04(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = NumberFormatter.FormatNumber(Quartz3Value);
		}

		internal void SetQuartz3Text05(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = NumberFormatter.FormatNumber(Quartz3Value);
		}

		internal void SetQuartz3Text06(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = NumberFormatter.FormatNumber(Quartz3Value);
		}

		internal void SetQuartz3Text07(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = NumberFormatter.FormatNumber(Quartz3Value);
		}

		internal void SetQuartz3Text08(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = NumberFormatter.FormatNumber(Quartz3Value);
		}

		internal void SetQuartz3Text09(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = NumberFormatter.FormatNumber(Quartz3Value);
		}

		internal void SetQuartz3Text10(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = NumberFormatter.FormatNumber(Quartz3Value);
		}

		internal void SetQuartz3Text11(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = NumberFormatter.FormatNumber(Quartz3Value);
		}

		internal void SetQuartz3Text12(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = NumberFormatter.FormatNumber(Quartz3Value);
		}

		internal void SetQuartz3Text13(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = NumberFormatter.FormatNumber(Quartz3Value);
		}

		internal void SetQuartz3Text14(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = NumberFormatter.FormatNumber(Quartz3Value);
		}

		internal void SetQuartz3Text15(CommonUI ui)
		{
			ui.m_MagicQuartz3Lbl.text = NumberFormatter.FormatNumber(Quartz3Value);
		}

		internal void SetQuartz3Text16(CommonUI ui)
		{
			// Last of the sixteen variants. Any of them can be used in place of another.
			ui.m_MagicQuartz3Lbl.text = NumberFormatter.FormatNumber(Quartz3Value);
		}

	}

	/// <summary>
	/// Same value-then-label pattern for the fourth quartz label, with Quartz4Value as its only
	/// state.
	/// </summary>
	sealed class MagicQuartzContext
	{			
		/// <summary>
		/// Defaults to 0 until assigned. Being an int, it cannot hold a fractional amount, so a
		/// caller with a fractional source must convert it before it reaches the label.
		/// </summary>
		internal int Quartz4Value;	
		/// <summary>
		/// Formats Quartz4Value and overwrites m_MagicQuartz4Lbl.text. Example: with Quartz4Value =
		/// 7, calling SetQuartz4Text01(ui) and then SetQuartz4Text35(ui) writes
		/// NumberFormatter.FormatNumber(7) both times, so the second call changes nothing visible.
		/// </summary>
		internal void SetQuartz4Text01(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		/// <summary>
		/// Identical to SetQuartz4Text01, as are all the numbered setters that follow.
		/// </summary>
		internal void SetQuartz4Text02(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text03(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text04(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text05(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text06(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text07(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text08(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text09(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text10(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text11(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text12(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text13(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text14(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text15(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text16(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text17(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text18(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text19(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text20(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text21(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text22(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text23(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text24(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text25(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text26(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text27(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text28(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text29(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text30(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text31(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text32(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text33(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text34(CommonUI ui)
		{
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

		internal void SetQuartz4Text35(CommonUI ui)
		{
			// Final variant, and like every other one it reads Quartz4Value at call time.
			ui.m_MagicQuartz4Lbl.text = NumberFormatter.FormatNumber(Quartz4Value);
		}

	}

	/// <summary>
	/// Copies the UI's m_FrontRoot reference into this object so the transform can be used without
	/// holding on to the CommonUI. Unlike the other classes here, data flows from the UI into the
	/// helper rather than the other way.
	/// </summary>
	sealed class FrontRootCapture
	{			
		/// <summary>
		/// Holds a reference, not a copy, so moves or parent changes made to the transform are
		/// visible through this field. It stays null until one of the capture methods runs.
		/// </summary>
		internal Transform FrontRootTransform;	
		/// <summary>
		/// Overwrites FrontRootTransform with whatever ui.m_FrontRoot holds now, including null. If
		/// m_FrontRoot is later reassigned on the UI, this field keeps the earlier reference until
		/// a capture method is called again.
		/// </summary>
		internal void CaptureFrontRoot01(CommonUI ui)
		{
			// If the captured Transform is later destroyed, Unity's overloaded equality makes this
			// field compare equal to null even though the reference is still stored, so check it
			// before use.
			FrontRootTransform = ui.m_FrontRoot;
		}

		/// <summary>
		/// Every later CaptureFrontRootNN method repeats this single assignment.
		/// </summary>
		internal void CaptureFrontRoot02(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot03(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot04(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot05(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot06(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot07(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot08(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot09(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot10(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot11(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot12(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot13(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot14(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot15(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot16(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot17(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot18(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot19(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot20(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot21(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot22(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot23(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot24(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot25(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot26(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot27(CommonUI ui)
		{
			FrontRootTransform = ui.m_FrontRoot;
		}

		internal void CaptureFrontRoot28(CommonUI ui)
		{
			// Last capture variant. When several are called in a row, the field ends up holding
			// the reference read by the final call.
			FrontRootTransform = ui.m_FrontRoot;
		}

	}

	sealed partial class AlphaApplier
	{			
		/// <summary>
		/// Opacity value handed to the UI's canvas group. As a C# float field it starts at 0f, so
		/// calling a setter before assigning it writes 0 to the canvas group alpha.
		/// </summary>
		internal float Alpha;	
		/// <summary>
		/// Copies Alpha to ui.m_CanvasGroup.alpha in one assignment, with no clamping or
		/// interpolation here. For a fade over time the caller must update Alpha and call a setter
		/// at each step. Example: Alpha = 0.5f followed by SetCanvasAlpha01(ui) sets the alpha to
		/// 0.5f.
		/// </summary>
		internal void SetCanvasAlpha01(CommonUI ui)
		{
			ui.m_CanvasGroup.alpha = Alpha;
		}

		/// <summary>
		/// SetCanvasAlpha02 through SetCanvasAlpha07 perform this same assignment.
		/// </summary>
		internal void SetCanvasAlpha02(CommonUI ui)
		{
			ui.m_CanvasGroup.alpha = Alpha;
		}

		internal void SetCanvasAlpha03(CommonUI ui)
		{
			ui.m_CanvasGroup.alpha = Alpha;
		}

		internal void SetCanvasAlpha04(CommonUI ui)
		{
			ui.m_CanvasGroup.alpha = Alpha;
		}

		internal void SetCanvasAlpha05(CommonUI ui)
		{
			ui.m_CanvasGroup.alpha = Alpha;
		}

		internal void SetCanvasAlpha06(CommonUI ui)
		{
			ui.m_CanvasGroup.alpha = Alpha;
		}

		internal void SetCanvasAlpha07(CommonUI ui)
		{
			// Last variant, and like the others it reads Alpha at call time.
			ui.m_CanvasGroup.alpha = Alpha;
		}

	}

} // CommonUI
