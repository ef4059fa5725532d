/*
 * Coroutines that load event-announcement sprites into card slots and record each load's id in
 * m_uKetList. The two name coroutines then place the loaded sprite on the shared blur base image
 * and capture it into their own render texture slot. Each load is awaited before its sprite is
 * used.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class EventAnnounce : BaseMenu
{
	private IEnumerator DisplayCardCoroutine()
	{
		int i;
		// Three loads, filling m_CardList slots 2, 3 and 4.
		for (i = 2; i < 5; i++)
		{
			// The loop variable is declared outside the loop, so each callback needs its own copy;
			// capturing i would make callbacks that run later all see its final value of 5.
			int cardIndex = i;
			yield return StartCoroutine(SpriteLoader.LoadSpriteFromPathSlot33(this.m_DataAnnounce.MIKDAPPMKBP(), delegate(ulong id, ResourceHandle handle, Sprite sprite)
			{
				this.m_CardList[cardIndex] = sprite;
				this.m_uKetList.Add(id);
			}));
		}
		yield break;
	}

	private IEnumerator DisplayCardNameCoroutine2()
	{
		Sprite loadedSprite = null;
		yield return StartCoroutine(SpriteLoader.LoadSpriteFromPathSlot33(this.m_DataAnnounce.HNIHDJIEMJI, delegate(ulong id, ResourceHandle handle, Sprite sprite)
		{
			loadedSprite = sprite;
			this.m_CardNameList[0] = sprite;
			this.m_uKetList.Add(id);
		}));
		ImageHelper.SetAtlasSprite(this.m_BushoStandBlurBaseImg, loadedSprite, true);
		// The result goes in slot 0; DisplayCardNameCoroutine3 reuses the same image and writes
		// slot 1.
		yield return RenderTextureCreate.CreateRenderTextureCoroutine(this.m_BushoStandBlurBaseImg.gameObject, delegate (RenderTexture renderTexture, GameObject target, Vector2 size)
		{
			this.m_BushoBlurRenderTextures[0] = renderTexture;
		}, true, null, false, 0, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 4, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 7);
		// Waits one more frame before the coroutine ends.
		yield return null;
		yield break;
	}

	private IEnumerator DisplayCardNameCoroutine3()
	{
		Sprite loadedSprite = null;
		yield return StartCoroutine(SpriteLoader.LoadSpriteFromPathSlot33(this.m_DataAnnounce.DEHMLAMIBLH(), delegate(ulong id, ResourceHandle handle, Sprite sprite)
		{
			loadedSprite = sprite;
			this.m_CardNameList[1] = sprite;
			this.m_uKetList.Add(id);
		}));
		ImageHelper.SetAtlasSprite(this.m_BushoStandBlurBaseImg, loadedSprite, false);
		yield return RenderTextureCreate.CreateRenderTextureCoroutine(this.m_BushoStandBlurBaseImg.gameObject, delegate(RenderTexture renderTexture, GameObject target, Vector2 size)
		{
			this.m_BushoBlurRenderTextures[1] = renderTexture;
		}, true, null, true, 1, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_X / 3, EventAnnounce.RENDER_TEXTURE_DEF_SIZE_Y / 3);
		yield return null;
		yield break;
	}
}
