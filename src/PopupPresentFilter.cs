/*
 * Shows a popup of six toggle buttons for choosing which present-box entry types to list, then
 * hands the chosen types to a callback. Open builds the buttons and restores toggle states kept in
 * static fields, so choices carry over between openings. Pressing decide waits until the popup has
 * hidden, then reads the switches into the shared selection list and passes it on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PopupPresentFilter : FilterPopupBase
{
    [SerializeField]
    [Header("--ボタン管理")]
    private MenuButtonGroup m_TypeButtonGroup;

    [SerializeField]
    [Header("--ボタン")]
    private FilterButtonItem m_TypeButton;

    [Header("--ボタン親")]
    [SerializeField]
    private Transform m_TypeButtonParent;

    /// <summary>
    /// Shared by every instance; holds one on/off value per switch, indexed like m_TypeSwitches,
    /// and stays null until the first Open.
    /// </summary>
    private static bool[] s_SwitchStates;

    private static List<PresentBoxList.PresentBoxEntry> s_SelectedTypes;

    private SwitchObject[] m_TypeSwitches;

    private Action<List<PresentBoxList.PresentBoxEntry>> m_OnDecide;

    private static readonly string[] TypeTextKeys = {
        "menu_prebox_btn_filter_all",
        "menu_prebox_btn_filter_card",
        "menu_prebox_btn_filter_item",
        "menu_prebox_btn_filter_stone",
        "menu_prebox_btn_filter_incense",
        "menu_prebox_btn_filter_other"
    };

    private void OnCancel()
    {
        // Cancel takes the same path as button index 0.
        OnButtonPressed(0);
    }

    private static bool IsSwitchOn(SwitchObject switchObject)
    {
        return switchObject.HEMABLEMLCB;
    }

    public void Open(Action<List<PresentBoxList.PresentBoxEntry>> onDecide)
    {
        m_OnDecide = onDecide;
        m_TypeButtonGroup.onClickEvent += OnTypeButtonClick;
        // The template itself becomes index 0, so only indices 1 to 5 are cloned, giving six
        // buttons, one per key in TypeTextKeys.
        for (int i = 1; i < 6; i++)
        {
            FilterButtonItem filterButtonItem = UnityEngine.Object.Instantiate(m_TypeButton, m_TypeButtonParent, true);
            filterButtonItem.Init(i, TextLocalizer.GetText(TypeTextKeys[i], string.Empty));
        }
        m_TypeButton.Init(0, TextLocalizer.GetText(TypeTextKeys[0], string.Empty));
        m_TypeButtonGroup.ResetChildReference();
        ListSwitches(m_TypeButtonGroup, out m_TypeSwitches);
        // The first opening adopts the switches' initial states; later openings push the saved
        // states onto the new switches.
        if (s_SwitchStates == null)
        {
            s_SwitchStates = m_TypeSwitches.Select<SwitchObject, bool>(IsSwitchOn).ToArray();
        }
        else
        {
            for (int j = 0; j < m_TypeSwitches.Length; j++)
            {
                m_TypeSwitches[j].HEMABLEMLCB = s_SwitchStates[j];
            }
        }
        Open(TextLocalizer.GetText(TextKeys.GNJIOBNPMCF, string.Empty), OnCancel);
    }

    private void OnTypeButtonClick(int index)
    {
        SoundManager.PlaySE(1u, false);
        ApplyToggleGroup(m_TypeSwitches, index);
    }

    private void UpdateSelectedTypes()
    {
        s_SelectedTypes.Clear();
        for (uint num = 0u; num < m_TypeSwitches.Length; num++)
        {
            if (m_TypeSwitches[num].HEMABLEMLCB)
            {
                // The switch position is cast straight to the entry type, e.g. an on switch at
                // position 2 adds entry value 2.
                s_SelectedTypes.Add((PresentBoxList.PresentBoxEntry)(int)num);
            }
            s_SwitchStates[num] = m_TypeSwitches[num].HEMABLEMLCB;
        }
    }

    /// <summary>
    /// Returns the static list itself, not a copy; until a filter is applied it holds all six
    /// values, 0 to 5.
    /// </summary>
    public static List<PresentBoxList.PresentBoxEntry> RunFilter()
    {
        if (s_SelectedTypes == null)
        {
            s_SelectedTypes = new List<PresentBoxList.PresentBoxEntry>();
            for (int i = 0; i < 6; i++)
            {
                s_SelectedTypes.Add((PresentBoxList.PresentBoxEntry)i);
            }
        }
        return s_SelectedTypes;
    }

    protected override void OnButtonPressed(int index)
    {
        base.OnButtonPressed(index);
        switch (index)
        {
            case 0:
                SoundManager.PlaySE(3u, false);
                break;
            case 1:
                SoundManager.PlaySE(2u, false);
                // Decide applies the filter only once the popup has hidden; cancel leaves the
                // saved states and selection as they were.
                Hidden += ApplyFilter;
                break;
        }
        Close();
    }

    private void ApplyFilter(PopupBase popup)
    {
        UpdateSelectedTypes();
        m_OnDecide(RunFilter());
    }
}
