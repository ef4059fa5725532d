/*
 * Renders one selectable union entry in a gacha list, showing the union name, an item name and how
 * many of that item the user holds. Init reads the names from master tables and the count from the
 * user session, then applies the selected or unselected look. OnClick does nothing until Init has
 * stored a callback, and it reports this entry's index to its owner.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GachaUnionChangeBtnItem : MonoBehaviour
{
    [SerializeField]
    private Image m_UnionChangeBtnImg;

    [SerializeField]
    private Button m_UnionChangeBtn;

    [SerializeField]
    private Text m_UnionNameLbl;

    [SerializeField]
    private Text m_ItemNameLbl;

    [SerializeField]
    private Text m_HaveItemCountLbl;

    [SerializeField]
    private UnityUIAtlas m_CommonUIAtlas;

    /// <summary>
    /// Index this entry was created with; OnClick hands it back so the owner can tell which entry
    /// was pressed.
    /// </summary>
    private int m_Index;

    /// <summary>
    /// With SelectedColorName this yields "com_btn_m_off_yellow".
    /// </summary>
    private const string SpriteNameFormat = "com_btn_m_off_{0}";

    private Action<int> m_OnClick;

    private const string SelectedColorName = "yellow";

    private const string UnselectedColorName = "white";

    private static readonly Color32 UnselectedTextColor = new Color32(80, 80, 80, 255);

    private void UpdateButtonState(uint unionId, bool isSelected)
    {
        // Disabling the Button component on the selected entry stops it from being pressed again.
        m_UnionChangeBtn.enabled = !isSelected;
        if (isSelected)
        {
            m_UnionNameLbl.color = Color.white;
            ImageHelper.SetAtlasSprite(m_UnionChangeBtnImg, m_CommonUIAtlas, string.Format(SpriteNameFormat, SelectedColorName), false);
        }
        else
        {
            m_UnionNameLbl.color = UnselectedTextColor;
            ImageHelper.SetAtlasSprite(m_UnionChangeBtnImg, m_CommonUIAtlas, string.Format(SpriteNameFormat, UnselectedColorName), false);
        }
    }

    public void Init(
        int index,
        uint unionId, uint itemId, Action<int> onClick, bool isSelected = false)
    {
        var unionData = MasterTable<UnionData>.Lookup(unionId.ToString());
        m_UnionNameLbl.text = unionData.Name;

        m_Index = index;
        UpdateButtonState(unionId, isSelected);

        var itemData = MasterTable<ItemMaster>.Lookup(itemId.ToString());
        // The item-name label keeps its previous text when no item record is found.
        if (itemData != null)
        {
            m_ItemNameLbl.text = itemData.Name;
        }
        var haveCount = UserSession.GetItemCount(itemId);
        m_HaveItemCountLbl.text = string.Format(TextLocalizer.GetText(TextKeys.ItemCountFormat, string.Empty), haveCount);

        m_OnClick = onClick;
    }

    public void OnClick()
    {
        // Before Init runs, no callback is stored, so a click has no effect.
        if (m_OnClick != null)
        {
            m_OnClick(m_Index);
        }
    }
}
