/*
 * Fills a popup with one button per union entry and sends its close and button events to handlers
 * that play a sound and close. Open builds an ItemPool of m_GachaUnionChangeBtnItem under
 * m_GachaUnionBtnRoot, sized to gachaData. It initialises each button with its index, item id,
 * price, the shared onClickGachaUnionBtn callback and a per-entry flag. It then sets ScreenManager
 * state, activates the object and passes one of the handlers below to base.Open. The dismiss and
 * confirm handlers call into ScreenManager, and the OnSe…Selected handlers forward to
 * base.OnButtonPressed; each plays one sound effect and then calls Close.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class PopupGachaUnionChange : PopupBase
{
    [SerializeField]
    private Transform m_GachaUnionBtnRoot;

    [SerializeField]
    private GachaUnionChangeBtnItem m_GachaUnionChangeBtnItem;

    /// <summary>
    /// Only the entry at targetIdx gets true as the last Init argument: with four entries and
    /// targetIdx 2, buttons 0, 1 and 3 get false. A targetIdx outside 0..Count-1 leaves every
    /// button false, and a null gachaData skips the buttons but still opens the popup.
    /// </summary>
    public void Open(string title, int targetIdx, List<UnionItemInfo> gachaData, Action<int> onClickGachaUnionBtn)
    {
        if (gachaData != null)
        {
            // データが空の場合ビューのアイテムは出さない.
            var listView = new ItemPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, gachaData.Count, m_GachaUnionBtnRoot, false);
            for (var index = 0; index < listView.Count; ++index)
            {
                if (index == targetIdx)
                {
                    listView[index].Init(index, gachaData[index].ItemId, gachaData[index].PrimaryData.PriceValue, onClickGachaUnionBtn, true);
                }
                else
                {
                    listView[index].Init(index, gachaData[index].ItemId, gachaData[index].PrimaryData.PriceValue, onClickGachaUnionBtn, false);
                }
            }
        }

        // Set to true here and back to false in ClosePopup, which is the close action passed to
        // base.Open below.
        ScreenManager.FNOHEOJKIOF = true;
        gameObject.SetActive(true);
        base.Open(title, ClosePopup);
    }

    public void DismissWithSe1()
    {
        ScreenManager.AAGADFMMIJK(false);
        SoundManager.PlaySE(1, true);
        Close();
    }

    public void DismissWithSe5()
    {
        ScreenManager.NNCPIHMHKJI(false);
        SoundManager.PlaySE(5, true);
        Close();
    }

    public void ClosePopup()
    {
        ScreenManager.FNOHEOJKIOF = false;
        SoundManager.PlaySE(6, false);
        Close();
    }

    /// <summary>
    /// Calls the base press handling directly, so it skips this class's OnButtonPressed override
    /// and plays its own sound before closing.
    /// </summary>
    protected void OnSe8Selected(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
        SoundManager.PlaySE(8, true);
        Close();
    }

    /// <summary>
    /// Follows Open, except that the pool is built with true as its last argument, buttons other
    /// than targetIdx read their price through ReadPrimaryDataCopy2, and DismissSe3 is the close
    /// action.
    /// </summary>
    public void OpenAltTrue(string title, int targetIdx, List<UnionItemInfo> gachaData, Action<int> onClickGachaUnionBtn)
    {
        if (gachaData != null)
        {
            // データが空の場合ビューのアイテムは出さない.
            var listView = new ItemPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, gachaData.Count, m_GachaUnionBtnRoot, true);
            for (var index = 0; index < listView.Count; ++index)
            {
                if (index == targetIdx)
                {
                    listView[index].Init(index, gachaData[index].GetItemId(), gachaData[index].PrimaryData.PriceValue, onClickGachaUnionBtn, true);
                }
                else
                {
                    listView[index].Init(index, gachaData[index].GetItemId(), gachaData[index].ReadPrimaryDataCopy2().PriceValue, onClickGachaUnionBtn, false);
                }
            }
        }

        ScreenManager.AGAOHOGBGHB(true);
        gameObject.SetActive(true);
        base.Open(title, DismissSe3);
    }

    protected void OnSe3Selected(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
        SoundManager.PlaySE(3, true);
        Close();
    }

    protected void OnSe5Selected(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
        SoundManager.PlaySE(5, true);
        Close();
    }

    protected void OnSe2TrueSelected(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
        SoundManager.PlaySE(2, true);
        Close();
    }

    /// <summary>
    /// The loop starts at 1, so pool entry 0 is never initialised, and with targetIdx 0 no button
    /// gets the true flag. Unlike Open, it sets FNOHEOJKIOF to false and closes through DismissSe3.
    /// </summary>
    public void OpenAltFalse(string title, int targetIdx, List<UnionItemInfo> gachaData, Action<int> onClickGachaUnionBtn)
    {
        if (gachaData != null)
        {
            // データが空の場合ビューのアイテムは出さない.
            var listView = new ItemPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, gachaData.Count, m_GachaUnionBtnRoot, false);
            for (var index = 1; index < listView.Count; ++index)
            {
                if (index == targetIdx)
                {
                    listView[index].Init(index, gachaData[index].ReadItemId(), gachaData[index].GetPrimaryData().PriceValue, onClickGachaUnionBtn, true);
                }
                else
                {
                    listView[index].Init(index, gachaData[index].ItemId, gachaData[index].ReadPrimaryData().PriceValue, onClickGachaUnionBtn, false);
                }
            }
        }

        ScreenManager.FNOHEOJKIOF = false;
        gameObject.SetActive(true);
        base.Open(title, DismissSe3);
    }

    public void ConfirmSe4()
    {
        ScreenManager.EACMHFJMLGK(true);
        SoundManager.PlaySE(4, false);
        Close();
    }

    public void DismissSe3()
    {
        ScreenManager.AAGADFMMIJK(false);
        SoundManager.PlaySE(3, true);
        Close();
    }

    protected void OnSe4Selected(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
        SoundManager.PlaySE(4, false);
        Close();
    }

    public void ConfirmSe2()
    {
        ScreenManager.NNCPIHMHKJI(true);
        SoundManager.PlaySE(2, true);
        Close();
    }
}
