/*
 * Loads each entry's card sprite from startIndex onward into SpriteCache by entry index, then
 * raises DataChanged once after all loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class FriendListMenu : BaseMenu
{
	IEnumerator LoadSpriteCacheIcons(int startIndex, List<UserProfile> entries)
	{
		for (int index = startIndex; index < entries.Count; ++ index)
		{
			// Each load finishes before the next one starts.
			yield return StartCoroutine(SpriteLoader.LoadSpriteByIdQueued(entries[index].MstCardId, delegate(ulong id, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
					SpriteCache[index] = sprite;
				// The id is recorded even when no sprite came back.
				subscribedIds.Add(id);
			}));
		}
		if (DataChanged != null)
			DataChanged();
	}

}
