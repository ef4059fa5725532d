/*
 * Adds more ways to open the same union-change popup, plus more handlers that play a sound and
 * close. The Open… variants differ in where the button loop starts (0 or 1), which buttons get the
 * true Init flag, and which accessors read item id and price. They also differ in the ItemPool's
 * last argument, the ScreenManager call made, whether the object is activated or deactivated, and
 * which handler goes to base.Open. The OnButtonPressed override gives any press routed through it
 * sound 2 and a Close. The OnSe…Selected methods call base.OnButtonPressed directly instead.
 */
using System;
using System.Collections.Generic;

public partial class PopupGachaUnionChange : PopupBase
{
    /// <summary>
    /// Both branches pass false, so no button is flagged; targetIdx only chooses ItemId with
    /// ReadPrimaryDataCopy2 over ReadItemId with GetPrimaryData. The loop starts at 1, leaving
    /// entry 0 uninitialised.
    /// </summary>
    public void OpenAltStart(string title, int targetIdx, List<UnionItemInfo> gachaData, Action<int> onClickGachaUnionBtn)
    {
        if (gachaData != null)
        {
            // データが空の場合ビューのアイテムは出さない.
            var listView = new ItemPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, gachaData.Count, m_GachaUnionBtnRoot, false);
            for (var index = 1; index < listView.Count; ++index)
            {
                if (index == targetIdx)
                {
                    listView[index].Init(index, gachaData[index].ItemId, gachaData[index].ReadPrimaryDataCopy2().PriceValue, onClickGachaUnionBtn, false);
                }
                else
                {
                    listView[index].Init(index, gachaData[index].ReadItemId(), gachaData[index].GetPrimaryData().PriceValue, onClickGachaUnionBtn, false);
                }
            }
        }

        ScreenManager.AGAOHOGBGHB(false);
        gameObject.SetActive(true);
        base.Open(title, DismissSe5);
    }

    public void ConfirmSe0()
    {
        ScreenManager.NNCPIHMHKJI(true);
        SoundManager.PlaySE(0, true);
        Close();
    }

    protected void OnSe2Selected(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
        SoundManager.PlaySE(2, true);
        Close();
    }

    protected void OnSe7Selected(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
        SoundManager.PlaySE(7, false);
        Close();
    }

    /// <summary>
    /// Reverses Open's flag: the targetIdx button gets false and every other button gets true, so
    /// with three entries and targetIdx 1 the flags are true, false, true.
    /// </summary>
    public void OpenAltNotify(string title, int targetIdx, List<UnionItemInfo> gachaData, Action<int> onClickGachaUnionBtn)
    {
        if (gachaData != null)
        {
            // データが空の場合ビューのアイテムは出さない.
            var listView = new ItemPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, gachaData.Count, m_GachaUnionBtnRoot, false);
            for (var index = 0; index < listView.Count; ++index)
            {
                if (index == targetIdx)
                {
                    listView[index].Init(index, gachaData[index].ItemId, gachaData[index].ReadPrimaryDataCopy().PriceValue, onClickGachaUnionBtn, false);
                }
                else
                {
                    listView[index].Init(index, gachaData[index].GetItemId(), gachaData[index].ReadPrimaryDataCopy2().PriceValue, onClickGachaUnionBtn, true);
                }
            }
        }

        ScreenManager.NNCPIHMHKJI(false);
        gameObject.SetActive(true);
        base.Open(title, ClosePopup);
    }

    /// <summary>
    /// Starts at entry 1 and flags every initialised button true, whatever targetIdx is. It then
    /// deactivates the object before base.Open, unlike the variants that call SetActive(true).
    /// </summary>
    public void OpenAltHidden(string title, int targetIdx, List<UnionItemInfo> gachaData, Action<int> onClickGachaUnionBtn)
    {
        if (gachaData != null)
        {
            // データが空の場合ビューのアイテムは出さない.
            var listView = new ItemPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, gachaData.Count, m_GachaUnionBtnRoot, true);
            for (var index = 1; index < listView.Count; ++index)
            {
                if (index == targetIdx)
                {
                    listView[index].Init(index, gachaData[index].ReadItemIdCopy(), gachaData[index].ReadPrimaryDataCopy().PriceValue, onClickGachaUnionBtn, true);
                }
                else
                {
                    listView[index].Init(index, gachaData[index].GetItemId(), gachaData[index].ReadPrimaryDataCopy2().PriceValue, onClickGachaUnionBtn, true);
                }
            }
        }

        ScreenManager.NNCPIHMHKJI(true);

        base.gameObject.SetActive(false);
        base.Open(title, DismissSe5);
    }

    /// <summary>
    /// Flags only the targetIdx button, as Open does, but builds the pool with true and closes
    /// through DismissWithSe5 after calling AAGADFMMIJK(false).
    /// </summary>
    public void OpenAltAnchored(string title, int targetIdx, List<UnionItemInfo> gachaData, Action<int> onClickGachaUnionBtn)
    {
        if (gachaData != null)
        {
            // データが空の場合ビューのアイテムは出さない.
            var listView = new ItemPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, gachaData.Count, m_GachaUnionBtnRoot, true);
            for (var index = 0; index < listView.Count; ++index)
            {
                if (index == targetIdx)
                {
                    listView[index].Init(index, gachaData[index].ItemId, gachaData[index].ReadPrimaryDataCopy2().PriceValue, onClickGachaUnionBtn, true);
                }
                else
                {
                    listView[index].Init(index, gachaData[index].ReadItemIdCopy2(), gachaData[index].ReadPrimaryDataCopy().PriceValue, onClickGachaUnionBtn, false);
                }
            }
        }

        ScreenManager.AAGADFMMIJK(false);

        base.gameObject.SetActive(true);
        base.Open(title, DismissWithSe5);
    }

    /// <summary>
    /// Every button gets true, and the object is deactivated before base.Open. FNOHEOJKIOF is set
    /// to true here, and DismissSe3, the close action, does not change it, unlike ClosePopup.
    /// </summary>
    public void OpenAltInactive(string title, int targetIdx, List<UnionItemInfo> gachaData, Action<int> onClickGachaUnionBtn)
    {
        if (gachaData != null)
        {
            // データが空の場合ビューのアイテムは出さない.
            var listView = new ItemPool<GachaUnionChangeBtnItem>(m_GachaUnionChangeBtnItem, gachaData.Count, m_GachaUnionBtnRoot, false);
            for (var index = 0; index < listView.Count; ++index)
            {
                if (index == targetIdx)
                {
                    listView[index].Init(index, gachaData[index].ReadItemIdCopy2(), gachaData[index].ReadPrimaryDataCopy2().PriceValue, onClickGachaUnionBtn, true);
                }
                else
                {
                    listView[index].Init(index, gachaData[index].ReadItemId(), gachaData[index].PrimaryData.PriceValue, onClickGachaUnionBtn, true);
                }
            }
        }

        ScreenManager.FNOHEOJKIOF = true;

        base.gameObject.SetActive(false);
        base.Open(title, DismissSe3);
    }

    public void ConfirmSe5()
    {
        ScreenManager.NNCPIHMHKJI(true);
        SoundManager.PlaySE(5, false);
        Close();
    }

    /// <summary>
    /// Close action for OpenAltStart and OpenAltHidden.
    /// </summary>
    public void DismissSe5()
    {
        ScreenManager.AAGADFMMIJK(true);
        SoundManager.PlaySE(5, false);
        Close();
    }

    protected void OnSe4TrueSelected(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
        SoundManager.PlaySE(4, true);
        Close();
    }

    /// <summary>
    /// Any press that reaches this override closes the popup after sound 2. The OnSe…Selected
    /// handlers call the base implementation directly and so do not pass through here.
    /// </summary>
    protected override void OnButtonPressed(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
        SoundManager.PlaySE(2, false);
        Close();
    }

    public void RefuseSe5()
    {
        ScreenManager.EACMHFJMLGK(false);
        SoundManager.PlaySE(5, true);
        Close();
    }
}
