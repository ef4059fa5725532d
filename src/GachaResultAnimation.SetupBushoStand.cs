/*
 * Fills the busho stand images for one result: per-index sprites and blur textures from arrays,
 * plus crest sprites looked up in the crest atlas by card id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GachaResultAnimation : BaseMenu
{
	/// <summary>
	/// The index has to be in range for kamonSprites, blurTextures and kamonBlurSprites.
	/// </summary>
	private IEnumerator SetupBushoStand(int index, uint cardId)
	{
		ImageHelper.SetAtlasSprite(this.m_BushoStandMaskImg, this.kamonSprites[index], false);
		ImageHelper.SetAtlasSprite(this.m_BushoStandImge, this.kamonSprites[index], false);
		this.m_BushoStandBlurRawImg1.texture = this.blurTextures[index];
		this.m_BushoStandBlurRawImg2.texture = this.blurTextures[index];
		this.m_BushoStandBlurRawImg3.texture = this.blurTextures[index];
		ImageHelper.SetAtlasSprite(this.m_BushoNameImg, this.kamonBlurSprites[index], false);
		// The atlas sprite name comes from the format string and cardId formatted with
		// DefaultSuffix.
		ImageHelper.SetAtlasSprite(this.m_BushoCrestImg, this.m_GachaCrestAtlas.GetSprite(string.Format(KamonImageFormat, cardId.ToString(DefaultSuffix))), false);
		ImageHelper.SetAtlasSprite(this.m_BushoCrestBlurImg, this.m_GachaCrestAtlas.GetSprite(string.Format(KamonBlurImageFormat, cardId.ToString(DefaultSuffix))), false);
		// The coroutine never waits, so all images are set on its first step.
		yield break;
	}
}
