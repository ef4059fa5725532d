/*
 * Fills one gacha page from a GachaInfo: the title, description, end period, key visual, frame,
 * currency counts and the single and multi roll buttons. Init must run first. It subscribes
 * UpdateItemCount to UserSession.OnDataRefresh, which StoneItemUpdateEventDelete removes. For
 * gacha type 3 it switches to a union layout, and m_UnionIndex then picks the button data, the set
 * id and the cached emission slot. The discharge-rate button requests "gacha/gachaEmissions" and
 * keeps both the result and the popup, so later clicks reopen the same popup. DisChargePopupDelete
 * releases popup thumbnails and then destroys the popups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ガチャページアイテム
/// </summary>
public class GachaPageItem : MonoBehaviour
{
	[SerializeField]
	private Text m_DescriptionTitleLbl;

	[SerializeField]
	private Text m_DescriptionLbl;

	[SerializeField]
	private Text m_PeriodLbl;

	[SerializeField]
	private Image m_DescriptionLeftArrowIcon;

	[SerializeField]
	private Image m_DescriptionRightArrowIcon;

	[SerializeField]
	private Image m_GachaFlameImg;

	[SerializeField]
	private Image m_GachaKeyVisualImg;

	[SerializeField]
	private GachaBtnItem m_SingleGachaBtnItem;

	[SerializeField]
	private GachaBtnItem m_MultiGachaBtnItem;

	[SerializeField]
	private GameObject m_GachaPeriodRoot;


	[SerializeField]
	private GameObject m_UnionChangeBtnObj;


	[SerializeField]
	private RectTransform m_GachaExplainInFlame;


	[SerializeField]
	private RectTransform m_GachaExplainOutFlame;


	[SerializeField]
	private Image m_UnionFlameImg;


	[SerializeField]
	private Text m_UnionNameLbl;


	[SerializeField]
	private GameObject m_DisChargeBtn;


	[SerializeField]
	private GameObject m_UnionDisChargeBtn;


	[SerializeField]
	private UnityUIAtlas m_GachaAtlas;


	[SerializeField]
	private Text m_BillingItemCountLbl;


	[SerializeField]
	private Text m_NotBillingItemCountLbl;

	/// <summary>
	/// Stays true until a non-null emission response arrives on a non-union page; while it is true,
	/// DischargeRateOnClick sends a request instead of showing the cached list.
	/// </summary>
	private bool m_IsFirstEmissionRequest = true;

	private EmissionSettings m_EmissionSettings;

	/// <summary>
	/// Set only by SetupUnionLayout; OnUnionChangePopup does nothing while it is null.
	/// </summary>
	private List<UnionItemInfo> m_UnionItems;

	/// <summary>
	/// Flipped by GachaDetailOnClick and by the webview close callback; it decides whether a click
	/// opens the webview or deletes it.
	/// </summary>
	private bool m_IsWebviewOpen;

	private GachaInfo m_GachaInfo;

	private string m_DetailUrl;

	/// <summary>
	/// Selected union on type-3 pages, -1 otherwise; indexes both union arrays and is passed to
	/// GachaManager.GachaCheck.
	/// </summary>
	private int m_UnionIndex;

	/// <summary>
	/// Sent with the emissions request; taken from the selected union's primary data, or from the
	/// single roll (falling back to the multi roll) on other pages.
	/// </summary>
	private uint m_GachaSetId;

	private PopupGachaDisChargeList m_DisChargePopup;

	/// <summary>
	/// Assigned at the end of Init; the emission and popup methods branch on whether it equals 3.
	/// </summary>
	private int m_GachaType;

	/// <summary>
	/// One slot per union item, allocated in SetupUnionLayout and used only when m_GachaType is 3,
	/// as is m_UnionEmissionSettings.
	/// </summary>
	private PopupGachaDisChargeList[] m_UnionDisChargePopups;

	private EmissionSettings[] m_UnionEmissionSettings;

	private static readonly Vector3 WebviewTopLeft = new Vector3(-477.4f, 177.6f);

	private static readonly Vector3 WebviewBottomRight = new Vector3(477.6f, -185.1f);

	/// <summary>
	/// Zero means "not yet captured": Init records the arrows' positions the first time and resets
	/// to them on later calls, so the title-length offsets do not pile up.
	/// </summary>
	private Vector3 m_LeftArrowDefaultPos = Vector3.zero;

	private Vector3 m_RightArrowDefaultPos = Vector3.zero;

	private Vector3 m_SingleBtnDefaultPos;

	private Vector3 m_MultiBtnDefaultPos;

	/// <summary>
	/// Lets SetupGachaButtons capture the button positions once, so its 130 and 135 shifts always
	/// start from those positions.
	/// </summary>
	private bool m_IsBtnDefaultPosSaved;

	private void SetUnionFrame(uint unionId)
	{
		// The sprite name comes from the union id, e.g. id 2 gives "gch_base_army_2".
		ImageHelper.SetAtlasSprite(m_UnionFlameImg, m_GachaAtlas, string.Format("gch_base_army_{0}", unionId), false);
	}

	private void RequestEmissions()
	{
		Hashtable parameters = new Hashtable();
		parameters["userID"] = UserSession.UserId;
		parameters["gachaSetID"] = m_GachaSetId;
		Api.Request("gacha/gachaEmissions", parameters, new Action<object>(OnEmissionsResponse), OnRequestError, true);
	}

	private void SetupPeriod(GachaInfo gachaInfo)
	{
		DateTime dateTime = default(DateTime);
		// An end time equal to default(DateTime) means no end, so the period row is hidden instead
		// of showing a date.
		if (gachaInfo.EndTime.CompareTo(dateTime) != 0)
		{
			string convertPeriod = GetConvertPeriod(gachaInfo.EndTime);
			m_PeriodLbl.text = convertPeriod;
		}
		else
		{
			m_GachaPeriodRoot.SetActive(false);
		}
	}

	/// <summary>
	/// Passed as the callback of the union-change popup; it swaps the name, frame and buttons to
	/// the chosen union.
	/// </summary>
	private void OnUnionChanged(int index)
	{
		if (m_GachaInfo.UnionItems != null)
		{
			m_UnionIndex = index;
			UnionData unionData = MasterTable<UnionData>.Lookup(m_GachaInfo.UnionItems[index].ItemId.ToString());
			m_UnionNameLbl.text = unionData.Name;
			SetUnionFrame(m_GachaInfo.UnionItems[index].ItemId);
			Dictionary<string, object> dictionary = m_GachaInfo.UnionItems[index].SecondaryData.Source as Dictionary<string, object>;
			// Secondary data feeds the multi button only when its Source is a dictionary;
			// otherwise null hides that button and shifts the single one.
			SetupGachaButtons(m_GachaInfo.UnionItems[index].PrimaryData, (dictionary == null) ? null : m_GachaInfo.UnionItems[index].SecondaryData, m_GachaInfo.GachaType);
			// Updated so the next emissions request uses the chosen union's set.
			m_GachaSetId = m_GachaInfo.UnionItems[index].PrimaryData.GachaSetId;
		}
	}

	public void GachaDetailOnClick()
	{
		ScreenManager.SuppressTransition = true;
		SoundManager.PlaySE(2u);
		string title = string.Empty;
		// Type 4 prefers SubName, matching the title Init shows.
		if (m_GachaInfo.GachaType == 4)
		{
			if (!string.IsNullOrEmpty(m_GachaInfo.SubName))
			{
				title = m_GachaInfo.SubName;
			}
			else
			{
				title = m_GachaInfo.DisplayName;
			}
		}
		else
		{
			title = m_GachaInfo.DisplayName;
		}
		// Opening formats the title into localized text and loads m_DetailUrl; the close callback
		// flips the flag back and clears SuppressTransition.
		if (!m_IsWebviewOpen)
		{
			m_IsWebviewOpen = !m_IsWebviewOpen;
			SingletonMonoBehaviour<WebviewManager>.Instance.CreatePopup(WebviewTopLeft, WebviewBottomRight, string.Format(TextLocalizer.GetText(TextKeys.PLGBNMKPJPM), title), BuildConfig.WebviewCommonPrefabPath, null, delegate
			{
				m_IsWebviewOpen = !m_IsWebviewOpen;
				ScreenManager.SuppressTransition = false;
			});
			SingletonMonoBehaviour<WebviewManager>.Instance.DirectLoadUrl(m_DetailUrl);
		}
		else
		{
			m_IsWebviewOpen = !m_IsWebviewOpen;
			SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
		}
	}

	private void SetupUnionLayout(GachaInfo gachaInfo)
	{
		// Needs at least one union item and starts on item 0.
		if (gachaInfo.UnionItems != null)
		{
			m_UnionDisChargePopups = new PopupGachaDisChargeList[gachaInfo.UnionItems.Count];
			m_UnionEmissionSettings = new EmissionSettings[gachaInfo.UnionItems.Count];
			UnionData unionData = MasterTable<UnionData>.Lookup(gachaInfo.UnionItems[0].ItemId.ToString());
			m_UnionNameLbl.text = unionData.Name;
			m_UnionItems = gachaInfo.UnionItems;
			m_GachaSetId = gachaInfo.UnionItems[0].PrimaryData.GachaSetId;
			// Reads m_GachaInfo, not the parameter; Init sets them to the same object first.
			Dictionary<string, object> dictionary = m_GachaInfo.UnionItems[0].SecondaryData.Source as Dictionary<string, object>;
			SetupGachaButtons(m_GachaInfo.UnionItems[0].PrimaryData, (dictionary == null) ? null : m_GachaInfo.UnionItems[0].SecondaryData, m_GachaInfo.GachaType);
			// Both explain frames are made 65 units shorter and moved 33 units up.
			Vector2 sizeDelta = m_GachaExplainOutFlame.sizeDelta;
			sizeDelta.y -= 65f;
			m_GachaExplainOutFlame.sizeDelta = sizeDelta;
			Vector3 localPosition = m_GachaExplainOutFlame.transform.localPosition;
			localPosition.y += 33f;
			m_GachaExplainOutFlame.transform.localPosition = localPosition;
			Vector2 sizeDelta2 = m_GachaExplainInFlame.sizeDelta;
			sizeDelta2.y -= 65f;
			m_GachaExplainInFlame.sizeDelta = sizeDelta2;
			Vector3 localPosition2 = m_GachaExplainInFlame.transform.localPosition;
			localPosition2.y += 33f;
			m_GachaExplainInFlame.transform.localPosition = localPosition2;
			// Swaps the plain discharge button for the union one and shows the union frame and
			// change button.
			m_DisChargeBtn.SetActive(false);
			m_UnionDisChargeBtn.SetActive(true);
			m_UnionFlameImg.gameObject.SetActive(true);
			SetUnionFrame(gachaInfo.UnionItems[0].ItemId);
			m_UnionChangeBtnObj.SetActive(true);
		}
	}

	/// <summary>
	/// Builds rich text: the date as "yyyy/MM/dd", then the "HH:mm" time in gold with ":ss" at size
	/// 14, followed by まで.
	/// </summary>
	public string GetConvertPeriod(DateTime dateTime)
	{
		CultureInfo provider = new CultureInfo("ja-JP");
		string date = dateTime.ToString("yyyy/MM/dd", provider);
		string time = dateTime.ToString("HH:mm", provider);
		string seconds = dateTime.ToString(":ss", provider);
		return string.Format("{0} <color=#A8932C>{1}<size=14>{2}</size></color>まで", date, time, seconds);
	}

	public void OnUnionChangePopup()
	{
		SoundManager.PlaySE(2u);
		if (m_UnionItems != null)
		{
			PopupManager.ShowPopupGachaUnionChange(TextLocalizer.GetText(TextKeys.FLLLEEOCJHF), m_UnionIndex, m_UnionItems, OnUnionChanged);
		}
	}

	private void SetEmissionSettings(object response)
	{
		// A null response is ignored, so the request flag stays set and the next click asks again.
		if (response != null)
		{
			if (m_GachaType == 3)
			{
				// Stored in the slot of whichever union is selected when the response arrives.
				m_UnionEmissionSettings[m_UnionIndex] = new EmissionSettings(response);
			}
			else
			{
				m_EmissionSettings = new EmissionSettings(response);
				m_IsFirstEmissionRequest = false;
			}
			ShowDisChargeList();
		}
	}

	private void OnEmissionsResponse(object response)
	{
		SetEmissionSettings(response);
	}

	/// <summary>
	/// Yields one frame and does nothing else.
	/// </summary>
	private IEnumerator OnRequestError()
	{
		yield return null;
	}

	private void ShowDisChargeList()
	{
		if (m_GachaType == 3)
		{
			if (m_UnionEmissionSettings[m_UnionIndex] != null)
			{
				// The popup is created on first show and kept; later shows reopen it with the
				// stored settings.
				if (m_UnionDisChargePopups[m_UnionIndex] == null)
				{
					m_UnionDisChargePopups[m_UnionIndex] = PopupManager.ShowPopupGachaDisChargeList(TextLocalizer.GetText(TextKeys.LODMCJCNBKC), m_UnionEmissionSettings[m_UnionIndex]);
				}
				else
				{
					m_UnionDisChargePopups[m_UnionIndex].Open(m_UnionEmissionSettings[m_UnionIndex]);
				}
			}
		}
		else if (m_EmissionSettings != null)
		{
			if (m_DisChargePopup == null)
			{
				m_DisChargePopup = PopupManager.ShowPopupGachaDisChargeList(TextLocalizer.GetText(TextKeys.LODMCJCNBKC), m_EmissionSettings);
			}
			else
			{
				m_DisChargePopup.Open(m_EmissionSettings);
			}
		}
	}

	public void GachaBtnResourceUnload()
	{
		m_SingleGachaBtnItem.ItemResourceUnload();
		m_MultiGachaBtnItem.ItemResourceUnload();
	}

	public void DischargeRateOnClick()
	{
		ScreenManager.SuppressTransition = true;
		SoundManager.PlaySE(2u);
		if (m_GachaType == 3)
		{
			// For unions, a request is sent only when the current slot has neither settings nor a
			// popup.
			if (m_UnionEmissionSettings[m_UnionIndex] == null && m_UnionDisChargePopups[m_UnionIndex] == null)
			{
				RequestEmissions();
			}
			else
			{
				ShowDisChargeList();
			}
		}
		else if (m_IsFirstEmissionRequest)
		{
			RequestEmissions();
		}
		else
		{
			ShowDisChargeList();
		}
	}

	public void DisChargePopupDelete()
	{
		if (m_GachaType == 3)
		{
			for (int num = 0; num < m_UnionDisChargePopups.Length; num++)
			{
				if (m_UnionDisChargePopups[num] != null)
				{
					// The for variable is shared by all iterations, so each closure captures its
					// own copy to destroy its own slot.
					int index = num;
					m_UnionDisChargePopups[num].DisChargeThumnailResource(delegate()
					{
						// Destruction is delayed 0.1 s and runs only after the popup reports its
						// thumbnails released.
						UnityEngine.Object.Destroy(m_UnionDisChargePopups[index].gameObject, 0.1f);
					});
				}
			}
		}
		else if (m_DisChargePopup != null)
		{
			m_DisChargePopup.DisChargeThumnailResource(DestroyDisChargePopup);
		}
	}

	private void SetupGachaFrame(GachaInfo gachaInfo)
	{
		// Only types 2 and 5 change the frame; every other type keeps the current sprite.
		switch (gachaInfo.GachaType)
		{
		case 2:
			ImageHelper.SetAtlasSprite(m_GachaFlameImg, m_GachaAtlas.GetSprite(string.Format("gch_frame_{0}", "purple")), false);
			break;
		case 5:
			ImageHelper.SetAtlasSprite(m_GachaFlameImg, m_GachaAtlas.GetSprite(string.Format("gch_frame_{0}", "paid_only")), false);
			break;
		}
	}

	public void StoneItemUpdateEventDelete()
	{
		UserSession.OnDataRefresh -= UpdateItemCount;
	}

	private void UpdateItemCount()
	{
		if (m_BillingItemCountLbl != null)
		{
			// "#,0" adds group separators from the current culture, e.g. 12345 becomes "12,345"
			// where commas are used.
			m_BillingItemCountLbl.text = UserSession.SecondaryBonus.ToString("#,0");
		}
		if (m_NotBillingItemCountLbl != null)
		{
			m_NotBillingItemCountLbl.text = UserSession.PrimaryBonus.ToString("#,0");
		}
	}

	private void SetupGachaButtons(GachaDetail singleDetail, GachaDetail multiDetail, int gachaType)
	{
		if (!m_IsBtnDefaultPosSaved)
		{
			m_SingleBtnDefaultPos = m_SingleGachaBtnItem.transform.localPosition;
			m_MultiBtnDefaultPos = m_MultiGachaBtnItem.transform.localPosition;
			m_IsBtnDefaultPosSaved = true;
		}
		// Resets to the saved positions before any shift is applied.
		m_SingleGachaBtnItem.transform.localPosition = m_SingleBtnDefaultPos;
		m_MultiGachaBtnItem.transform.localPosition = m_MultiBtnDefaultPos;
		if (singleDetail != null)
		{
			m_SingleGachaBtnItem.gameObject.SetActive(true);
			m_SingleGachaBtnItem.Init(singleDetail, gachaType, delegate()
			{
				// The closure reads m_UnionIndex when clicked, not when built.
				GachaManager.GachaCheck(m_GachaInfo, singleDetail, m_UnionIndex, new Action(UpdateItemCount));
			});
		}
		else
		{
			// With only a multi roll, that button moves 130 units left.
			Vector3 localPosition = m_MultiGachaBtnItem.transform.localPosition;
			localPosition.x -= 130f;
			m_MultiGachaBtnItem.transform.localPosition = localPosition;
			m_SingleGachaBtnItem.gameObject.SetActive(false);
		}
		if (multiDetail != null)
		{
			m_MultiGachaBtnItem.gameObject.SetActive(true);
			m_MultiGachaBtnItem.Init(multiDetail, gachaType, delegate()
			{
				GachaManager.GachaCheck(m_GachaInfo, multiDetail, m_UnionIndex, new Action(UpdateItemCount));
			});
		}
		else
		{
			// With only a single roll, that button moves 135 units right.
			Vector3 localPosition2 = m_SingleGachaBtnItem.transform.localPosition;
			localPosition2.x += 135f;
			m_SingleGachaBtnItem.transform.localPosition = localPosition2;
			m_MultiGachaBtnItem.gameObject.SetActive(false);
		}
	}

	private void DestroyDisChargePopup()
	{
		UnityEngine.Object.Destroy(m_DisChargePopup.gameObject, 0.1f);
	}

	public void Init(GachaInfo gachaInfo, Sprite keyVisualSprite, int unionIndex = -1)
	{
		m_GachaInfo = gachaInfo;
		m_DetailUrl = gachaInfo.DetailUrl;
		string title = string.Empty;
		// Paired with StoneItemUpdateEventDelete when the page is done.
		UserSession.OnDataRefresh += UpdateItemCount;
		if (gachaInfo.GachaType == 4)
		{
			if (!string.IsNullOrEmpty(gachaInfo.SubName))
			{
				m_DescriptionTitleLbl.text = gachaInfo.SubName;
				title = gachaInfo.SubName;
			}
			else
			{
				m_DescriptionTitleLbl.text = gachaInfo.DisplayName;
				title = gachaInfo.DisplayName;
			}
		}
		else
		{
			m_DescriptionTitleLbl.text = gachaInfo.DisplayName;
			title = gachaInfo.DisplayName;
		}
		if (m_LeftArrowDefaultPos == Vector3.zero)
		{
			m_LeftArrowDefaultPos = m_DescriptionLeftArrowIcon.transform.localPosition;
		}
		if (m_RightArrowDefaultPos == Vector3.zero)
		{
			m_RightArrowDefaultPos = m_DescriptionRightArrowIcon.transform.localPosition;
		}
		m_DescriptionLeftArrowIcon.transform.localPosition = m_LeftArrowDefaultPos;
		m_DescriptionRightArrowIcon.transform.localPosition = m_RightArrowDefaultPos;
		Vector3 leftArrowPos = m_DescriptionLeftArrowIcon.transform.localPosition;
		Vector3 rightArrowPos = m_DescriptionRightArrowIcon.transform.localPosition;
		// A 5-character title moves each arrow outward by (5-1)*12 = 48 units; a 1-character title
		// leaves both at their defaults.
		leftArrowPos.x -= (title.Length - 1) * 12;
		rightArrowPos.x += (title.Length - 1) * 12;
		m_DescriptionLeftArrowIcon.transform.localPosition = leftArrowPos;
		m_DescriptionRightArrowIcon.transform.localPosition = rightArrowPos;
		m_DescriptionLbl.text = gachaInfo.Description;
		SetupPeriod(gachaInfo);
		ImageHelper.SetAtlasSprite(m_GachaKeyVisualImg, keyVisualSprite, true);
		SetupGachaFrame(gachaInfo);
		UpdateItemCount();
		if (gachaInfo.GachaType == 3)
		{
			SetupUnionLayout(gachaInfo);
			// -1 keeps union 0, which SetupUnionLayout already selected.
			if (unionIndex != -1)
			{
				OnUnionChanged(unionIndex);
			}
		}
		else
		{
			// A roll counts as present only when its Source is a dictionary.
			Dictionary<string, object> dictionary = gachaInfo.MultiRoll.Source as Dictionary<string, object>;
			Dictionary<string, object> dictionary2 = gachaInfo.SingleRoll.Source as Dictionary<string, object>;
			SetupGachaButtons((dictionary2 == null) ? null : gachaInfo.SingleRoll, (dictionary == null) ? null : gachaInfo.MultiRoll, gachaInfo.GachaType);
			m_UnionIndex = -1;
			m_GachaSetId = ((dictionary2 == null) ? gachaInfo.MultiRoll.GachaSetId : gachaInfo.SingleRoll.GachaSetId);
		}
		// Set last, after the union setup; the emission methods depend on it.
		m_GachaType = gachaInfo.GachaType;
	}
}
