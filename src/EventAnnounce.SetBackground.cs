/*
 * Loads the announcement's selected background picture into the back image, then renders that
 * sprite through a base image into a half-size render texture shown by the blur image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// アップデート事前告知
public partial class EventAnnounce : BaseMenu
{
	IEnumerator SetBackground(string p_type) {
		Sprite spriteResult = null;
		yield return StartCoroutine (SpriteLoader.LoadSpriteFromPathSlot33 (m_DataAnnounce.m_backSelectPicture, (ulong i, ResourceHandle e, Sprite sprite) => {
			m_BackImg.sprite = sprite;
			spriteResult = sprite;
			m_uKetList.Add (i);
		}));
		// This runs after the load coroutine finishes because spriteResult is set only inside its
		// callback.
		ImageHelper.SetAtlasSprite (m_BushoStandBlurBaseImg, spriteResult, false);
		// The texture is half the default size on each axis.
		yield return RenderTextureCreate.CreateRenderTextureCoroutine (m_BushoStandBlurBaseImg.gameObject, (renderResult, gameObject, sizeResult) => {
			m_BackBlurImg.texture = renderResult;
		},true, null, true, 1, RENDER_TEXTURE_DEF_SIZE_X / 2 ,RENDER_TEXTURE_DEF_SIZE_Y / 2);

		yield return null;
	}
}
