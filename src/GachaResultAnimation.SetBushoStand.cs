/*
 * Sets the busho stand images for one gacha result from arrays indexed by result position, and
 * crest sprites looked up in an atlas by card ID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/**
 * @file GachaResultAnimation.cs
 * @copydoc GachaResultAnimation
 */

/**
 * @brief ガチャ結果演出
 */
public partial class GachaResultAnimation : BaseMenu
{
    /**
     * @brief 武将背景設定
     * @param aIndex 結果インデックス
     * @param aCardId 武将ID
     * @return コルーチン
     */
    public IEnumerator SetBushoStand( int aIndex, uint aCardId )
    {
        // aIndex must be a valid index into kamonSprites, blurTextures and kamonBlurSprites alike.
        ImageHelper.SetAtlasSprite( m_BushoStandMaskImg, kamonSprites[aIndex], true );
        ImageHelper.SetAtlasSprite( m_BushoStandImge, kamonSprites[aIndex], true );
        m_BushoStandBlurRawImg1.texture = (Texture)blurTextures[aIndex];
        m_BushoStandBlurRawImg2.texture = (Texture)blurTextures[aIndex];
        m_BushoStandBlurRawImg3.texture = (Texture)blurTextures[aIndex];
        ImageHelper.SetAtlasSprite( m_BushoNameImg, kamonBlurSprites[aIndex], false );
        // D09 zero-pads the ID to nine digits, so card 123 yields Correlation_Character_000000123,
        // and the blur crest adds _Blur.
        ImageHelper.SetAtlasSprite( m_BushoCrestImg, m_GachaCrestAtlas.GetSprite( "Correlation_Character_" + aCardId.ToString( "D09" ) ), false ); // 武将の家紋設定
        ImageHelper.SetAtlasSprite( m_BushoCrestBlurImg, m_GachaCrestAtlas.GetSprite( "Correlation_Character_" + aCardId.ToString( "D09" ) + "_Blur" ), false ); // 武将の家紋設定ブラー
        // All the work runs in the first step, and the coroutine ends without waiting.
        yield break;
    }
}
