/*
 * Loads a gacha sprite as a coroutine: it takes a numeric id from the name's suffix, packs it into
 * a cache key and requests the sprite, then requests a fixed background path if no sprite came
 * back.
 */
using UnityEngine;
using System.Collections;

public static partial class SpriteLoader
{
public static System.Collections.IEnumerator LoadGachaSprite(string sourceName, System.Action<ulong,ResourceHandle, Sprite> onLoaded)
{
			uint itemId=0;//cardId
			// For "card_42" this parses "42"; a suffix that is not a number makes Parse throw.
			itemId = System.UInt32.Parse(sourceName.Substring(sourceName.LastIndexOf("_") + 1));
			
			ulong cacheKey = 0x0;
			cacheKey= ResourceHandle.PackHandle(30, 10, itemId, 6, 3);
            string assetPath = "gacha/" + sourceName; //res path
			Sprite loadedSprite = null;
			yield return CoroutineHost.StartCoroutine(EKPNKPIMMAB(assetPath,cacheKey,delegate(ulong id,ResourceHandle handle, Sprite sprite){
                if (sprite != null)
                {
                    onLoaded(id, handle, sprite);
                }
                // Stored even when null, so the background fallback below runs.
                loadedSprite = sprite;
		}));
			//Bg
			if (loadedSprite == null)
			{
				string bgPath = "gacha/gch_bg_1";
				
				ulong bgKey=0;
				bgKey= ResourceHandle.PackHandle(30, 10, itemId, 6, 3);
				
				// Unlike the first request, onLoaded is passed through without a null check.
				yield return CoroutineHost.StartCoroutine(EKPNKPIMMAB(bgPath,bgKey,onLoaded));
			}
  }
}
