/*
 * Filters a list of StillData by union and still kind through a popup of toggle buttons. Open
 * takes the list and a callback, clones one union button per entry in FilterPopupBase.Hashes,
 * syncs the toggles with two static flag arrays, fills the localized labels and shows the popup.
 * Pressing button 1 hooks OnPopupHidden onto Hidden, so after the popup hides the toggle states
 * are saved to the static arrays and the callback gets RunFilter's result. Because the flags are
 * static, the last saved selection carries over to later openings and to direct RunFilter calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ストーリー絞り込みポップアップクラス
/// </summary>
public class PopupStillFilter : FilterPopupBase
{
	[SerializeField][Header("--軍ボタン管理")]
	private MenuButtonGroup m_ArmyButtonGroup;

	[SerializeField][Header("--種別ボタン管理")]
	private MenuButtonGroup m_TypeButtonGroup;

	[SerializeField]
	private Text m_TxtSubTitleArmy;

	[SerializeField]
	private Text m_TxtSubTitleAKind;

	[SerializeField][Header("--軍ボタン")]
	private FilterButtonItem m_UnionButton;

	[SerializeField][Header("--軍ボタン親")]
	private Transform m_UnionButtonParent;

	[SerializeField]
	private Text[] m_TextsKind;

	[SerializeField]
	private Text[] m_TextsPopupButton;

	// ポップアップウィンドウの表示用タイトル
	private static readonly string STILLFILTER_POPUP_TITLE = "common_filter";

	// サブタイトル：軍
	private static readonly string STILLFILTER_SUBTITLE_ARMY = "common_army";

	// サブタイトル：種別
	private static readonly string STILLFILTER_SUBTITLE_KIND = "stillstory_class";

	// 種別：全種別
	private static readonly string[] STILLFILTER_KIND_ALL = new string[3]
	{
		"eventstory_popup_button_all",
		"skinship_cardstory_btn",
		"skinship_evolution_btn"
	};

	// ポップアップ上部のボタン文字列
	private static readonly string[] STILLFILTER_POPUP_BUTTON = new string[2]
	{
		"common_decision",
		"common_yameru"
	};

	private SwitchObject[] m_ArmyButtons;

	private SwitchObject[] m_TypeButtons;

	/// <summary>
	/// Toggle states kept across popup instances; slot 0 is skipped by GetSelectedUnionIds and
	/// GetSelectedStillTypes, so only slots 1 and up affect filtering.
	/// </summary>
	private static bool[] s_bnsWhetherToShowArmies;

	private static bool[] s_bnsStillTypeToShow;

	private Action<List<StillData>> m_action;

	private List<StillData> m_stillList = new List<StillData>();

	private void OnArmyButtonClick(int buttonIndex)
	{
		SoundManager.PlaySE(1u, false);
		ApplyToggleGroup(m_ArmyButtons, buttonIndex);
	}

	private void OnTypeButtonClick(int buttonIndex)
	{
		SoundManager.PlaySE(1u, false);
		ApplyToggleGroup(m_TypeButtons, buttonIndex);
	}

	/// <summary>
	/// Rebuilds the selected-id list on each call, so RunFilter builds it once per item.
	/// </summary>
	private static bool IsUnionSelected(uint unionId)
	{
		List<uint> list = GetSelectedUnionIds();
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] == unionId)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Runs only when button 1 hooked it onto Hidden, so the selection is saved before RunFilter
	/// reads it.
	/// </summary>
	private void OnPopupHidden(PopupBase popup)
	{
		SaveSelection();
		m_action(RunFilter(m_stillList));
	}

	private static List<uint> GetSelectedUnionIds()
	{
		List<uint> list = new List<uint>();
		// Slot n maps to Hashes[n - 1], matching the i + 1 index each cloned union button gets in
		// Open.
		for (uint num = 1u; num < s_bnsWhetherToShowArmies.Length; num++)
		{
			if (s_bnsWhetherToShowArmies[num])
			{
				list.Add(FilterPopupBase.Hashes[num - 1u]);
			}
		}
		return list;
	}

	public void Open(List<StillData> p_StillStorys, Action<List<StillData>> p_action)
	{
		m_action = p_action;
		m_stillList = p_StillStorys;
		m_ArmyButtonGroup.onClickEvent += OnArmyButtonClick;
		m_TypeButtonGroup.onClickEvent += OnTypeButtonClick;
		for (int i = 0; i < FilterPopupBase.Hashes.Length; i++)
		{
			// The clone is made before the template is given index 0 below, so clones are copies
			// of the template as it was before that Init.
			FilterButtonItem filterButtonItem = UnityEngine.Object.Instantiate(m_UnionButton, m_UnionButtonParent, true);
			filterButtonItem.Init(i + 1, FilterPopupBase.Names[i]);
		}
		m_UnionButton.Init(0, TextLocalizer.GetText(TextKeys.AHEECKFEMNO, string.Empty));
		m_ArmyButtonGroup.ResetChildReference();
		ListSwitches(m_ArmyButtonGroup, out m_ArmyButtons);
		ListSwitches(m_TypeButtonGroup, out m_TypeButtons);
		// On the first opening the buttons' current states seed the static flags; on later
		// openings the saved flags are pushed back onto the buttons, index by index.
		if (s_bnsWhetherToShowArmies == null)
		{
			s_bnsWhetherToShowArmies = m_ArmyButtons.Select((SwitchObject button) => button.HEMABLEMLCB).ToArray();
		}
		else
		{
			for (int j = 0; j < m_ArmyButtons.Length; j++)
			{
				m_ArmyButtons[j].HEMABLEMLCB = s_bnsWhetherToShowArmies[j];
			}
		}
		if (s_bnsStillTypeToShow == null)
		{
			s_bnsStillTypeToShow = m_TypeButtons.Select((SwitchObject button) => button.HEMABLEMLCB).ToArray();
		}
		else
		{
			for (int k = 0; k < m_TypeButtons.Length; k++)
			{
				m_TypeButtons[k].HEMABLEMLCB = s_bnsStillTypeToShow[k];
			}
		}
		m_TxtSubTitleArmy.text = TextLocalizer.GetText(STILLFILTER_SUBTITLE_ARMY, string.Empty);
		m_TxtSubTitleAKind.text = TextLocalizer.GetText(STILLFILTER_SUBTITLE_KIND, string.Empty);
		int num = STILLFILTER_KIND_ALL.Length;
		for (int l = 0; l < num; l++)
		{
			// Each kind has two text slots holding the same string: kind 1 fills slots 2 and 3.
			int textIndex = l * 2;
			m_TextsKind[textIndex].text = TextLocalizer.GetText(PopupStillFilter.STILLFILTER_KIND_ALL[l], string.Empty);
			m_TextsKind[textIndex + 1].text = TextLocalizer.GetText(PopupStillFilter.STILLFILTER_KIND_ALL[l], string.Empty);
		}
		num = PopupStillFilter.STILLFILTER_POPUP_BUTTON.Length;
		for (int m = 0; m < num; m++)
		{
			m_TextsPopupButton[m].text = TextLocalizer.GetText(PopupStillFilter.STILLFILTER_POPUP_BUTTON[m], string.Empty);
		}
		// The close action passed here is treated like button 0: it closes without saving or
		// calling back.
		Open(TextLocalizer.GetText(PopupStillFilter.STILLFILTER_POPUP_TITLE, string.Empty), delegate
		{
			OnButtonPressed(0);
		});
	}

	private static List<StillData.StillKind> GetSelectedStillTypes()
	{
		List<StillData.StillKind> list = new List<StillData.StillKind>();
		// Slot n is cast straight to StillKind n; for example flags [true, false, true] give only
		// kind 2.
		for (uint num = 1u; num < s_bnsStillTypeToShow.Length; num++)
		{
			if (s_bnsStillTypeToShow[num])
			{
				list.Add((StillData.StillKind)num);
			}
		}
		return list;
	}

	public static List<StillData> RunFilter(List<StillData> p_StillStorys)
	{
		// Before any popup has been opened there are no flags, and the input list itself is
		// returned unfiltered.
		if (s_bnsStillTypeToShow == null)
		{
			return p_StillStorys;
		}
		List<StillData> list = new List<StillData>();
		for (int i = 0; i < p_StillStorys.Count; i++)
		{
			// An item is kept only when both its union and its kind are selected.
			if (IsUnionSelected(p_StillStorys[i].UnionId) && IsStillTypeSelected(p_StillStorys[i].StillType))
			{
				list.Add(p_StillStorys[i]);
			}
		}
		return list;
	}

	private void SaveSelection()
	{
		// Copies toggle states into the arrays made by Open, which must already have run.
		for (int i = 0; i < m_TypeButtons.Length; i++)
		{
			s_bnsStillTypeToShow[i] = m_TypeButtons[i].HEMABLEMLCB;
		}
		for (int j = 0; j < m_ArmyButtons.Length; j++)
		{
			s_bnsWhetherToShowArmies[j] = m_ArmyButtons[j].HEMABLEMLCB;
		}
	}

	private static bool IsStillTypeSelected(StillData.StillKind stillType)
	{
		List<StillData.StillKind> list = GetSelectedStillTypes();
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] == stillType)
			{
				return true;
			}
		}
		return false;
	}

	protected override void OnButtonPressed(int buttonIndex)
	{
		base.OnButtonPressed(buttonIndex);
		// Button 0 only plays a sound and closes, leaving the saved selection unchanged and the
		// callback uncalled.
		if (buttonIndex == 0)
		{
			SoundManager.PlaySE(3u, false);
		}
		else if (buttonIndex == 1)
		{
			SoundManager.PlaySE(2u, false);
			Hidden += OnPopupHidden;
		}
		Close();
	}

}
