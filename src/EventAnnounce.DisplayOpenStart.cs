/*
 * Coroutine that, for each announce entry after the first, loads its card sprite and, when master
 * data exists, a name sprite, then renders a reduced blurred stand-image texture for that index.
 * Loaded ids are appended to m_uKetList.
 */
using System.Collections;

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//  名将戦連結情報表示演出画面
public partial class EventAnnounce : BaseMenu
{
  public IEnumerator DisplayOpenStart2( )
  {
    // Starts at 1, so entry 0 gets no sprites or render texture here.
    for (int i = 1; i < m_DataAnnounce.GetAnnounceList().Count; ++i)
    {
      // Copies the loop index for the sprite callback below.
      int cardIndex = i;
      CardVoice data = m_DataAnnounce.GetCardVoiceList()[i];
      yield return StartCoroutine(SpriteLoader.LoadSpriteSlot22(data.GetCardIdAlt(), (id, handle, sprite) =>
              {
                m_CardList[cardIndex] = sprite;
                m_uKetList.Add(id);
              }));


      var card = MasterTable<CardMaster>.Lookup(data.GetCardIdLast().ToString());

      // With no master record, the name sprite slot is left unchanged.
      if (card != null)
      {
        yield return
          StartCoroutine(
            SpriteLoader.LoadSpriteSlot46(card.CharaId, 
              (id, handle, sprite) =>
              {
                m_CardNameList[i] = sprite;
                m_uKetList.Add(id);
              })
            );
      }

      // The card sprite loaded above must be assigned before capturing, since the render texture
      // is made from this image's object.
      ImageHelper.SetAtlasSprite(m_BushoStandBlurBaseImg, m_CardList[i], false);

      // The capture size is one-eighth of the default width and one-sixth of the default height.
      yield return
        RenderTextureCreate.CreateRenderTextureCoroutine(
                m_BushoStandBlurBaseImg.gameObject,
            (renderTexture, obj, size) =>
            {
              m_BushoBlurRenderTextures[i] = renderTexture;
            }, true, null, false, 0,
                    RENDER_TEXTURE_DEF_SIZE_X / 8, RENDER_TEXTURE_DEF_SIZE_Y / 6); 

      // Waits one frame before the next entry.
      yield return null;
    }
  }
}
