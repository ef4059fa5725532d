/*
 * Fills a gacha result panel for one pulled card. Init starts a coroutine that first waits for the
 * embedded card info to load. It then hides every status badge, writes stats and skill text, and
 * shows the single-pull or multi-pull button group. Next it turns on one badge chosen by the
 * card's StatusKind: 1 marks a new card, 2 a limit break with a bonus added to the level text, and
 * 3 a converted item whose icon is loaded. The optional callback runs only after all of that, and
 * the loaded item sprite stays held until ResourceRelease frees it by its resource id.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GachaResultStatus : MonoBehaviour
{
	[SerializeField]
	private Transform m_CardInfoRoot;

	[SerializeField]
	private Text m_CardNameLbl;

	[SerializeField]
	private Text m_LevelLbl;

	[SerializeField]
	private GameObject m_UpLevelObj;

	[SerializeField]
	private Text m_UpLevelLbl;

	[SerializeField]
	private Text m_LimitBreakCountLbl;

	[SerializeField]
	private Text m_MaxLimitBreakCountLbl;

	[SerializeField]
	private Image m_TypeIcon;

	[SerializeField]
	private Text m_HpLbl;

	[SerializeField]
	private Text m_AtackLbl;

	[SerializeField]
	private Text m_DeffenceLbl;

	[SerializeField]
	private Text m_SpeedLbl;

	[SerializeField]
	private Text m_SkillNameLbl;

	[SerializeField]
	private Text m_SkillContentLbl;

	[SerializeField]
	private Text m_SpecialSkillContentLbl;

	[SerializeField]
	private GameObject m_SingleBtnGroup;

	[SerializeField]
	private GameObject m_MultiBtnGroup;

	[SerializeField]
	private GameObject m_NewIcon;

	[SerializeField]
	private Text m_ResultLimitBreakLbl;

	[SerializeField]
	private GameObject m_LimitBreakObj;

	[SerializeField]
	private Text m_CardCountLbl;

	[SerializeField]
	private GameObject m_ConvertItemObj;

	[SerializeField]
	private Text m_ConvertItemNameLbl;

	[SerializeField]
	private Text m_ConvertItemCountPlusLbl;

	[SerializeField]
	private Image m_ConvertIcon;

	[SerializeField]
	private UnityUIAtlas m_CommonUIAtlas;

	/// <summary>
	/// Set only by the item icon load callback; ResourceRelease checks that it is non-null before
	/// it releases m_ResourcesId.
	/// </summary>
	private Sprite m_ItemSprite;

	[SerializeField]
	private CardInfo m_CardInfo;

	private ulong m_ResourcesId;

	private const string COMMON_ATTR_FORMAT = "com_icon_attribute_{0}";

	private const string COUNT_FORMAT = "+{0}";

	/// <summary>
	/// Level over max level, with the max drawn smaller; for example, level 40 of 60 gives
	/// "40/&lt;size=26&gt;60&lt;/size&gt;".
	/// </summary>
	private const string LEVEL_FORMAT = "{0}/<size=26>{1}</size>";

	/// <summary>
	/// Added after the level text on a limit break; for example, a limitBreakUpNum of 5 adds a red,
	/// smaller "(+5)".
	/// </summary>
	private const string BONUS_FORMAT = " <color=#ff3c3cff><size=20>(+{0})</size></color>";

	/// <summary>
	/// Returns at once, because the work runs as a coroutine on this component, so the panel
	/// content and the callback arrive in later frames.
	/// </summary>
	public void Init(CardData4 singleUnit, GachaResult.GachaPhase idolGachaResultStatusType, int limitBreakUpNum = 0, int convertedItemCount = 0, System.Action callbackAction = null)
	{
		StartCoroutine(InitSetCoroutine(singleUnit, idolGachaResultStatusType, limitBreakUpNum, convertedItemCount, callbackAction));
	}

	/// <summary>
	/// Releases only when a sprite was received, since m_ResourcesId is only set alongside it.
	/// </summary>
	public void ResourceRelease()
	{
		if (m_ItemSprite != null)
		{
			SpriteLoader.ReleaseAsset(m_ResourcesId);
		}
	}

	private IEnumerator InitSetCoroutine(CardData4 singleUnit, GachaResult.GachaPhase type, int limitBreakUpNum = 0, int convertedItemCount = 0, System.Action callbackAction = null)
	{
		// Card info has to finish loading before the labels below are written, so they are filled
		// after it.
		yield return m_CardInfo.InitSetCoroutine(singleUnit.CardId, singleUnit.UniqueId);
		bool flag = true;
		// Clears badges left from an earlier use of the panel, so only the one chosen below stays
		// on.
		ResetStatusObjects();
		CardMaster cardMaster = MasterTable<CardMaster>.Lookup(singleUnit.CardId.ToString());
		SetDefaultStatus(cardMaster, singleUnit);
		SetDefaultContent(singleUnit);
		SetDefaultActive(type);
		switch (singleUnit.StatusKind)
		{
		case 1:
			m_NewIcon.SetActive(flag);
			break;
		case 2:
			m_LimitBreakObj.SetActive(flag);
			m_ResultLimitBreakLbl.text = string.Format(TextLocalizer.GetText(TextKeys.CountFormatKey, string.Empty), singleUnit.LimitBreakCount);
			// This must follow SetDefaultStatus, which overwrites m_LevelLbl, so appending here
			// keeps the bonus on screen.
			m_LevelLbl.text += string.Format(BONUS_FORMAT, limitBreakUpNum);
			break;
		case 3:
			if (cardMaster != null)
			{
				// Only the first converted item is shown, so ConvertItems must hold at least one
				// entry in this case.
				uint itemId = singleUnit.ConvertItems[0].ItemId;
				int quantity = singleUnit.ConvertItems[0].Count;
				ItemMaster itemMaster = MasterTable<ItemMaster>.Lookup(itemId.ToString());
				if (itemMaster != null)
				{
					m_ConvertItemNameLbl.text = itemMaster.Name;
					m_ConvertItemCountPlusLbl.text = string.Format(COUNT_FORMAT, quantity);
				}
				m_CardCountLbl.text = string.Format(TextLocalizer.GetText(TextKeys.CountFormatKey, string.Empty), convertedItemCount);
				// The coroutine waits for the icon load so that the callback has had its chance to
				// set m_ItemSprite before the icon is applied.
				yield return StartCoroutine(SpriteLoader.LoadItemIcon(itemId, delegate(ulong resourceId, ResourceHandle resourceHandle, Sprite sprite)
				{
					m_ItemSprite = sprite;
					m_ResourcesId = resourceId;
				}));
				ImageHelper.SetAtlasSprite(m_ConvertIcon, m_ItemSprite, false);
				m_ConvertItemObj.SetActive(flag);
			}
			break;
		}
		// Runs after whichever badge branch was taken, including the wait for the icon load in
		// case 3.
		if (callbackAction != null)
		{
			callbackAction();
		}
	}

	private void SetDefaultStatus(CardMaster cardMaster, CardData4 singleUnit)
	{
		// The name is skipped for a missing master row, as are the element icon and skill name
		// below.
		if (cardMaster != null)
		{
			string empty = string.Empty;
			empty = cardMaster.GetBracketedName();
			m_CardNameLbl.text = empty;
		}
		m_LevelLbl.text = string.Format(LEVEL_FORMAT, singleUnit.Level, singleUnit.MaxLevel);
		m_LimitBreakCountLbl.text = singleUnit.LimitBreakCount.ToString() + TextKeys.LimitBreakSuffix;
		m_MaxLimitBreakCountLbl.text = singleUnit.MaxLimitBreakCount.ToString();
		m_HpLbl.text = singleUnit.Hp.ToString();
		m_AtackLbl.text = singleUnit.Attack.ToString();
		m_DeffenceLbl.text = singleUnit.Defense.ToString();
		m_SpeedLbl.text = singleUnit.Speed.ToString();
		if (cardMaster != null)
		{
			string text = TextKeys2.GetColorName(cardMaster.ElementId);
			ImageHelper.SetAtlasSprite(m_TypeIcon, m_CommonUIAtlas.GetSprite(string.Format(COMMON_ATTR_FORMAT, text)), false);
			m_SkillNameLbl.text = cardMaster.SkillName;
		}
		m_SkillContentLbl.text = singleUnit.SkillDescription;
	}

	private void SetDefaultContent(CardData4 singleUnit)
	{
		m_SpecialSkillContentLbl.text = singleUnit.SpecialSkillDescription;
		// Hides the special skill label when there is no text to show.
		m_SpecialSkillContentLbl.gameObject.SetActive(!string.IsNullOrEmpty(singleUnit.SpecialSkillDescription));
		// SetDefaultStatus has already written this same text, so this line writes it a second
		// time.
		m_SkillContentLbl.text = singleUnit.SkillDescription;
	}

	private void ResetStatusObjects()
	{
		m_LimitBreakObj.SetActive(false);
		m_ConvertItemObj.SetActive(false);
		m_UpLevelObj.SetActive(false);
		m_NewIcon.SetActive(false);
	}

	private void SetDefaultActive(GachaResult.GachaPhase type)
	{
		// Any other phase leaves both button groups in their current state.
		switch (type)
		{
		case GachaResult.GachaPhase.SingleResult:
			m_SingleBtnGroup.SetActive(true);
			m_MultiBtnGroup.SetActive(false);
			break;
		case GachaResult.GachaPhase.MultiResult:
			m_SingleBtnGroup.SetActive(false);
			m_MultiBtnGroup.SetActive(true);
			break;
		}
	}
}
