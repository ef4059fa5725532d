/*
 * Loads sprites by ID in coroutines and records each loaded ID in m_uKeys. One routine fills
 * m_TextImageList with the army icons. The other sets up the common header, turns off scrolling
 * and the footer, and then shows the background sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MenuUnionSelect : BaseMenu
{
    private IEnumerator LoadArmyImages()
    {
        for (int i = 0; i < MenuUnionSelect.ARMY_ID.Length; i++)
        {
            // Each load is awaited before the next one starts, so the callbacks run in ARMY_ID
            // order.
            yield return base.StartCoroutine(SpriteLoader.IGMMJGMHPKB(MenuUnionSelect.ARMY_ID[i], delegate(ulong id, ResourceHandle level, Sprite icon)
            {
                this.m_TextImageList.Add(icon);
                this.m_uKeys.Add(id);
            }));
        }
        yield break;
    }

    private IEnumerator StartSpendIapTicket()
    {
        CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
        CommonUI.ShowTitle(CommonUI.ContentCategory.Battle, TextLocalizer.GetText(TextKeys.EAKFIDPAOEN, "イベント"));
        ScreenManager.ScrollEnable(false);
        this.m_FooterColor.gameObject.SetActive(false);
        // The background is only made visible inside the callback, once its sprite has arrived.
        yield return base.StartCoroutine(SpriteLoader.HGIHEHHAMAK(this.m_BackgroundId, delegate(ulong id, ResourceHandle level, Sprite icon)
        {
            this.m_BackGround.gameObject.SetActive(true);
            ImageHelper.SetAtlasSprite(this.m_BackGround, icon, false);
            this.m_uKeys.Add(id);
        }));
        yield break;
    }
}
