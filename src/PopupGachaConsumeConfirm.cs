/*
 * Shows a modal confirmation popup for spending an item on a gacha, or tells the player they lack
 * a paid or regular item, and reports a confirming choice to the caller once the popup is
 * destroyed. Each public show method starts OpenRoutine, which first resets the frame to the
 * normal layout, resolves the item master and display name, and then fills in one of three content
 * blocks according to ConfirmMode. For the consume and not-enough-item modes, OpenRoutine waits
 * for the item icon to load before applying it. Every button handler records a result and closes
 * the popup. OnDestroy reads that result: it calls the stored callback only on Enter and always
 * releases the loaded icon.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PopupGachaConsumeConfirm : PopupBase
{
	/// <summary>
	/// Selects which content object OpenRoutine activates and which Setup method fills it; the
	/// not-enough modes also switch the frame to the small layout.
	/// </summary>
	public enum ConfirmMode : int
	{
		Consume = 0,
		NotEnoughBillingItem = 1,
		NotEnoughItem = 2,
	}

	/// <summary>
	/// Because Close is 0, it is the default value of m_Result, so a popup destroyed before any
	/// button is pressed is treated as closed and its callback does not run.
	/// </summary>
	private enum PopupResult : int
	{
		Close = 0,
		Enter = 1,
	}

	private        PopupResult        m_Result;
	/// <summary>
	/// Stored only at the end of OpenRoutine, after all content has been set up, and invoked from
	/// OnDestroy.
	/// </summary>
	private        Action             m_OnFinished;
	[SerializeField]              private        Text               m_ContentLbl;
	[SerializeField]              private        GameObject         m_ConsumeObj;
	[SerializeField]              private        GameObject         m_NotBillingItemEnoughObj;
	[SerializeField]              private        GameObject         m_NotItemEnoughObj;
	[SerializeField]              private        Text               m_HaveItemValueLbl;
	[SerializeField]              private        Text               m_UseItemValueLbl;
	[SerializeField]              private        Image              m_ConsumeItemImg;
	[SerializeField]              private        Text               m_BillingNotEnoughCountLbl;
	[SerializeField]              private        Text               m_NotEnoughCountLbl;
	[SerializeField]              private        Image              m_NotEnoughItemImg;
	[SerializeField]              private        RectTransform      m_InFlame;
	[SerializeField]              private        RectTransform      m_OutFlame;
	[SerializeField]              private        RectTransform      m_TitleFlame;
	[SerializeField]              private        GameObject         m_TitleTextObj;
	[SerializeField]              private        GameObject         m_TouchScreenObj;
	[SerializeField]              private        UtilRawImagePattern m_FlameImagePattern;
	[SerializeField]              private        GameObject         m_BackGuard;
	/// <summary>
	/// The sprite and handle are written by the SpriteLoader callback inside OpenRoutine; the
	/// handle is kept so ReleaseIcon can free the asset when the popup is destroyed.
	/// </summary>
	private        Sprite             m_IconSprite;
	private        ulong              m_IconHandleId;
	/// <summary>
	/// Used for the not-enough-item count label, for example 5 and "pcs" give "5pcs".
	/// </summary>
	private const  string             CountFormat                       = "{0}{1}";
	/// <summary>
	/// Shows the amount with the category text in a smaller rich-text size, for example 300 and "X"
	/// give "300&lt;size=20&gt;X&lt;/size&gt;".
	/// </summary>
	private const  string             UseValueFormat                    = "{0}<size=20>{1}</size>";
	/// <summary>
	/// Content label positions for the two small-layout modes, which SetSmallLayout itself does not
	/// set.
	/// </summary>
	private static readonly Vector3   BillingContentPos                 = new Vector3(0f, 86f, 0f);
	private static readonly Vector3   ItemContentPos                    = new Vector3(0f, 47f, 0f);
	private static readonly Vector2   NormalOutFlameSize                = new Vector2(1056f, 496f);
	private static readonly Vector2   NormalInFlameSize                 = new Vector2(1056f, 496f);
	private static readonly Vector3   NormalTitleFlamePos               = new Vector3(0f, 219f, 0f);
	private static readonly Vector2   NormalTitleFlameSize              = new Vector2(1040f, 44f);
	private static readonly Vector3   NormalTouchScreenPos              = new Vector3(0f, -277f, 0f);
	private static readonly Vector3   NormalTitleTextPos                = new Vector3(0f, 216f, 0f);
	private static readonly Vector3   NormalContentPos                  = new Vector3(0f, 119f, 0f);
	private static readonly Vector3   SmallOutFlamePos                  = new Vector3(0f, -6f, 0f);
	private static readonly Vector2   SmallOutFlameSize                 = new Vector2(960f, 408f);
	private static readonly Vector3   SmallInFlamePos                   = new Vector3(0f, -6f, 0f);
	private static readonly Vector2   SmallInFlameSize                  = new Vector2(960f, 408f);
	private static readonly Vector3   SmallTitleFlamePos                = new Vector3(0f, 173f, 0f);
	private static readonly Vector2   SmallTitleFlameSize               = new Vector2(952f, 44f);
	private static readonly Vector3   SmallTouchScreenPos               = new Vector3(0f, -240f, 0f);
	private static readonly Vector3   SmallTitleTextPos                 = new Vector3(0f, 170f, 0f);

	/// <summary>
	/// Negative choice: records Close, so the callback is skipped when the popup is destroyed.
	/// </summary>
	public        void               OnClickNo()
	{
		SoundManager.PlaySE(8u, false);
		m_Result = PopupResult.Close;
		Close();
	}

	/// <summary>
	/// Confirming choice: records Enter, so OnDestroy will run the stored callback.
	/// </summary>
	public        void               OnClickEnter()
	{
		SoundManager.PlaySE(7u, true);
		m_Result = PopupResult.Enter;
		Close();
	}

	public        void               OnClickCancel()
	{
		SoundManager.PlaySE(8u, false);
		m_Result = PopupResult.Close;
		Close();
	}

	/// <summary>
	/// Fills the consume block. The content text is only rewritten when the item master was found,
	/// so a missing item leaves the label's existing text in place.
	/// </summary>
	private        void               SetupConsume(ItemMaster itemData, string itemName, int useValue, string unitText, string extraText, int extraValue, int haveValue, string categoryText)
	{
		m_ConsumeObj.SetActive(true);
		if (itemData != null)
		{
			m_ContentLbl.text = string.Format(TextLocalizer.GetText(TextKeys.CHCDBEFEJAC, string.Empty), new object[]
			{
				itemName,
				useValue,
				unitText,
				extraText,
				extraValue
			});
		}
		// The "#,0" format adds group separators and drops decimals, so 12345 is shown as
		// "12,345".
		m_HaveItemValueLbl.text = haveValue.ToString("#,0");
		m_UseItemValueLbl.text = string.Format(UseValueFormat, useValue, categoryText);
	}

	/// <summary>
	/// This method, Open and ShowPopup do the same thing. Unity only starts coroutines on an active
	/// GameObject, so this object must already be active when one of them is called, even though
	/// OpenRoutine activates it again later.
	/// </summary>
	public        void               ShowWithDefaults(string popupTitle, ConfirmMode mode, uint itemId, int ownedCount, int stage, int requiredCount, string unitText, int itemKind, Action onFinished, string extraText = null, int useCount = 0)
	{
		StartCoroutine(OpenRoutine(popupTitle, mode, itemId, ownedCount, stage, requiredCount, unitText, itemKind, onFinished, extraText, useCount));
	}

	public        void               OnClickYes()
	{
		SoundManager.PlaySE(2u, false);
		m_Result = PopupResult.Enter;
		Close();
	}

	public        void               OnClickRetry()
	{
		SoundManager.PlaySE(3u, true);
		m_Result = PopupResult.Enter;
		Close();
	}

	public        void               OnCloseRequested()
	{
		SoundManager.PlaySE(7u, true);
		m_Result = PopupResult.Close;
		Close();
	}

	/// <summary>
	/// Shown when a regular item is short. The second format argument is picked from one of two
	/// localized texts, depending on whether the item's CJKEEJBEGDD equals 4.
	/// </summary>
	private        void               SetupNotEnoughItem(ItemMaster itemData, string itemName)
	{
		// The content position is set after SetSmallLayout because that method leaves the content
		// label where SetNormalLayout placed it.
		SetSmallLayout();
		m_ContentLbl.transform.localPosition = ItemContentPos;
		m_NotItemEnoughObj.SetActive(true);
		if (itemData != null)
		{
			if (itemData.CJKEEJBEGDD == 4u)
			{
				m_ContentLbl.text = string.Format(TextLocalizer.GetText(TextKeys.DPKFCNBHMIL, string.Empty), itemName, TextLocalizer.GetText(TextKeys.ECHDOLMACAD, string.Empty));
			}
			else
			{
				m_ContentLbl.text = string.Format(TextLocalizer.GetText(TextKeys.DPKFCNBHMIL, string.Empty), itemName, TextLocalizer.GetText(TextKeys.DMCBGPNDLEL, string.Empty));
			}
		}
	}

	/// <summary>
	/// Passed to the base Open as its close handler, so closing that way also counts as a Close
	/// result.
	/// </summary>
	public        void               ClosePopup()
	{
		SoundManager.PlaySE(6u, false);
		m_Result = PopupResult.Close;
		Close();
	}

	public        void               Open(string popupTitle, ConfirmMode mode, uint itemId, int ownedCount, int stage, int requiredCount, string unitText, int itemKind, Action onFinished, string extraText = null, int useCount = 0)
	{
		StartCoroutine(OpenRoutine(popupTitle, mode, itemId, ownedCount, stage, requiredCount, unitText, itemKind, onFinished, extraText, useCount));
	}

	/// <summary>
	/// Shown when a paid item is short. The required count line is always rewritten, but the item
	/// text only changes when the master entry exists.
	/// </summary>
	private        void               SetupNotEnoughBillingItem(ItemMaster itemData, string itemName, int requiredValue, string unitText)
	{
		SetSmallLayout();
		m_ContentLbl.transform.localPosition = BillingContentPos;
		m_NotBillingItemEnoughObj.SetActive(true);
		if (itemData != null)
		{
			m_ContentLbl.text = string.Format(TextLocalizer.GetText(TextKeys.IMJOKMDOFAC, string.Empty), itemName);
		}
		m_BillingNotEnoughCountLbl.text = string.Format(TextLocalizer.GetText(TextKeys.AFNELJDLMCH, string.Empty), requiredValue, unitText);
	}

	/// <summary>
	/// Shrinks and shifts the frames, title and touch area. PatternUpdate is called last so the
	/// frame image pattern is rebuilt for the new sizes.
	/// </summary>
	private        void               SetSmallLayout()
	{
		m_OutFlame.transform.localPosition = SmallOutFlamePos;
		m_OutFlame.sizeDelta = SmallOutFlameSize;
		m_InFlame.transform.localPosition = SmallInFlamePos;
		m_InFlame.sizeDelta = SmallInFlameSize;
		m_TitleFlame.transform.localPosition = SmallTitleFlamePos;
		m_TitleFlame.sizeDelta = SmallTitleFlameSize;
		m_TouchScreenObj.transform.localPosition = SmallTouchScreenPos;
		m_TitleTextObj.transform.localPosition = SmallTitleTextPos;
		m_FlameImagePattern.PatternUpdate();
	}

	/// <summary>
	/// Restores every element that SetSmallLayout moves and also resets the content label.
	/// OpenRoutine calls it first so that an earlier small-layout open does not carry over.
	/// </summary>
	private        void               SetNormalLayout()
	{
		m_OutFlame.transform.localPosition = Vector3.zero;
		m_OutFlame.sizeDelta = NormalOutFlameSize;
		m_InFlame.transform.localPosition = Vector3.zero;
		m_InFlame.sizeDelta = NormalInFlameSize;
		m_TitleFlame.transform.localPosition = NormalTitleFlamePos;
		m_TitleFlame.sizeDelta = NormalTitleFlameSize;
		m_TouchScreenObj.transform.localPosition = NormalTouchScreenPos;
		m_TitleTextObj.transform.localPosition = NormalTitleTextPos;
		m_ContentLbl.transform.localPosition = NormalContentPos;
		m_FlameImagePattern.PatternUpdate();
	}

	/// <summary>
	/// Runs the whole open sequence. Only Consume and NotEnoughItem yield while the icon loads, so
	/// the billing mode finishes within the same frame.
	/// </summary>
	private        IEnumerator        OpenRoutine(string popupTitle, ConfirmMode mode, uint itemId, int ownedCount, int stage, int requiredCount, string unitText, int itemKind, Action onFinished, string extraText, int useCount)
	{
		SetNormalLayout();
		// The back guard is turned on for every mode except NotEnoughBillingItem.
		m_BackGuard.SetActive(mode != ConfirmMode.NotEnoughBillingItem);
		string categoryText = UserSession.MNOFIAHLPCF((UserDataResponse2.RewardType)itemKind);
		// The master table is keyed by the item ID as a string, for example 1001 looks up "1001";
		// the result may be null.
		ItemMaster itemData = MasterTable<ItemMaster>.Lookup(itemId.ToString());
		string itemLabel = string.Empty;
		// Kinds 1 and 4 share one localized name and kind 5 has its own. Any other kind uses the
		// item master's name, or an empty string when the lookup failed.
		switch (itemKind)
		{
		case 1:
		case 4:
			itemLabel = TextLocalizer.GetText(TextKeys.NGEPJJJNFEM, string.Empty);
			break;
		case 5:
			itemLabel = TextLocalizer.GetText(TextKeys.NLPCPDEIIIB, string.Empty);
			break;
		default:
			itemLabel = itemData != null ? itemData.JOCFCIJEIBO : string.Empty;
			break;
		}
		switch (mode)
		{
		case ConfirmMode.Consume:
			SetupConsume(itemData, itemLabel, ownedCount, unitText, extraText, useCount, stage, categoryText);
			// Waits for the loader coroutine to finish so the callback has stored the sprite
			// before it is assigned to the image below.
			yield return StartCoroutine(SpriteLoader.KMFHMGIAJOF(itemId, delegate(ulong handleId, ResourceHandle handle, Sprite sprite)
			{
				m_IconSprite = sprite;
				m_IconHandleId = handleId;
			}));
			ImageHelper.SetAtlasSprite(m_ConsumeItemImg, m_IconSprite, false);
			break;
		case ConfirmMode.NotEnoughBillingItem:
			SetupNotEnoughBillingItem(itemData, itemLabel, requiredCount, unitText);
			break;
		case ConfirmMode.NotEnoughItem:
			SetupNotEnoughItem(itemData, itemLabel);
			yield return StartCoroutine(SpriteLoader.KMFHMGIAJOF(itemId, delegate(ulong handleId, ResourceHandle handle, Sprite sprite)
			{
				m_IconSprite = sprite;
				m_IconHandleId = handleId;
			}));
			ImageHelper.SetAtlasSprite(m_NotEnoughItemImg, m_IconSprite, false);
			// The count uses the same requiredCount as the billing mode, but through the plain
			// CountFormat rather than a localized template.
			m_NotEnoughCountLbl.text = string.Format(CountFormat, requiredCount, unitText);
			break;
		}
		// The callback is stored only after loading finishes, so if the object is destroyed while
		// the icon is still loading, OnDestroy finds no callback to run.
		m_OnFinished = onFinished;
		gameObject.SetActive(true);
		// Calls the base class Open overload with the title and ClosePopup as its handler; this is
		// a different overload from the public Open above.
		Open(popupTitle, ClosePopup);
	}

	public        void               ShowPopup(string popupTitle, ConfirmMode mode, uint itemId, int ownedCount, int stage, int requiredCount, string unitText, int itemKind, Action onFinished, string extraText = null, int useCount = 0)
	{
		StartCoroutine(OpenRoutine(popupTitle, mode, itemId, ownedCount, stage, requiredCount, unitText, itemKind, onFinished, extraText, useCount));
	}

	private        void               ReleaseIcon()
	{
		SpriteLoader.ReleaseAsset(m_IconHandleId);
	}

	/// <summary>
	/// The base teardown runs first, then the callback if the player confirmed, then the icon
	/// release. ScreenManager.FNOHEOJKIOF is set to true just before the callback runs.
	/// </summary>
	protected override        void               OnDestroy()
	{
		base.OnDestroy();
		if (m_OnFinished != null && m_Result == PopupResult.Enter)
		{
			ScreenManager.FNOHEOJKIOF = true;
			m_OnFinished();
		}
		// Runs on every destroy, whether or not the callback ran, using whatever handle the last
		// icon load stored.
		ReleaseIcon();
	}
}
