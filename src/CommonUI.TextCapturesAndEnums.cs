/*
 * Small helpers nested in CommonUI that reach into its private UI components, plus the enums that
 * name its layouts, content categories, pages and buttons. One helper pushes a stored Alpha value
 * onto the owner's canvas group. The two capture classes copy the current text of the BP or SP
 * time label into their own field, so the value can be read after the label changes. Several enum
 * members are aliases that share a number with another member, so code that compares or switches
 * on these enums cannot tell the alias from its target.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class CommonUI : CommonBehaviour<CommonUI>
{

	private sealed partial class AlphaApplier
	{
		/// <summary>
		/// Writes the applier's Alpha straight onto the owner's CanvasGroup, which fades every
		/// graphic under that group together; the owner must already hold a canvas group.
		/// </summary>
		internal void SetCanvasAlpha(CommonUI owner)
		{
			owner.m_CanvasGroup.alpha = Alpha;
		}

		/// <summary>
		/// Does the same assignment as SetCanvasAlpha, so calling either one leaves the canvas at
		/// the current Alpha.
		/// </summary>
		internal void ApplyCanvasAlpha(CommonUI owner)
		{
			owner.m_CanvasGroup.alpha = Alpha;
		}
	}

	/// <summary>
	/// Each capture method overwrites CapturedTimeText with the label's text at the moment of the
	/// call, so the field holds only the latest snapshot. Later edits to the label do not reach the
	/// field because strings are immutable.
	/// </summary>
	private sealed class BpTextCapture
	{
		/// <summary>
		/// Stays null until one of the capture methods runs.
		/// </summary>
		internal string CapturedTimeText;

		internal void CaptureBpTimeText01(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText02(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText03(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText04(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText05(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText06(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText07(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText08(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText09(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText10(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText11(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText12(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText13(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText14(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText15(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText16(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText17(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText18(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText19(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText20(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText21(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText22(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText23(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText24(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText25(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText26(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText27(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}

		internal void CaptureBpTimeText28(CommonUI owner)
		{
			CapturedTimeText = owner.m_BPTimeText.text;
		}
	}

	/// <summary>
	/// Works like BpTextCapture but reads the SP time label, and it has its own field, so SP and BP
	/// snapshots never overwrite each other.
	/// </summary>
	private sealed class GachaTextCapture
	{
		internal string CapturedTimeText;

		internal void CaptureSpTimeText01(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText02(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText03(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText04(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText05(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText06(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText07(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText08(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText09(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText10(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText11(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText12(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText13(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText14(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText15(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText16(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText17(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText18(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText19(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText20(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}

		internal void CaptureSpTimeText21(CommonUI owner)
		{
			CapturedTimeText = owner.m_SPTimeText.text;
		}
	}

	/// <summary>
	/// Default is 5, right after the five lettered layouts numbered 0 to 4.
	/// </summary>
	public enum LayoutKind : int
	{
		LayoutA = 0,
		LayoutB = 1,
		LayoutC = 2,
		LayoutD = 3,
		LayoutE = 4,
		Default = 5
	}

	/// <summary>
	/// The aliases below add names but no values: for example, FriendListAscendingOrder is 3, equal
	/// to Relation, so a switch cannot hold case labels for both, and ToString on 3 may print
	/// either name.
	/// </summary>
	public enum ContentCategory : int
	{
		Battle = 0,
		Gacha = 1,
		Other = 2,
		Relation = 3,
		Story = 4,
		/// <summary>Friend list titles show the relation icon.</summary>
		FriendListDescendingOrder = Relation,
		FriendListAscendingOrder = Relation,
		/// <summary>Names the copies of VoiceMangeMenu's Init use; its own Init shows Other.</summary>
		CharaFVP = Other,
		CardShopFVP = Other,
		CharaTraining = Other,
	}

	/// <summary>
	/// None is -1, below every real page, so it cannot be mistaken for Story, which is 0.
	/// </summary>
	public enum PageKind : int
	{
		None = -1,
		Story = 0,
		MainStory = 1,
		SkinShip = 2,
		Battle = 3,
		PvPSelect = 4,
		PvPConfirm = 5,
		/// <summary>ProfilePageMenu's layouts; the profile shares the SkinShip page, as its other layouts show.</summary>
		Profile = SkinShip,
		/// <summary>
		/// Length is 6, one past PvPConfirm at 5; Profile does not raise it because it reuses the
		/// value 2. Adding a distinct page means raising Length.
		/// </summary>
		Length = 6
	}

	/// <summary>
	/// Length is 5, the count of distinct buttons 0 to 4; the BP alias shares 3 with BPPlus and is
	/// not counted.
	/// </summary>
	public enum ButtonKind : int
	{
		Back = 0,
		Top = 1,
		StonePlus = 2,
		BPPlus = 3,
		SPPlus = 4,
		/// <summary>The BP "+" button (BPPlus).</summary>
		BP = BPPlus,
		Length = 5
	}
}
