/*
 * Loads card sprites for the first friends in order, caching each loaded sprite at its list
 * position and recording every returned id as subscribed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class FriendListMenu : BaseMenu
{
	private IEnumerator UpdateFriendThumbnails(List<UserProfile> FriendList, int PageIndex)
	{
		// The number loaded is the smaller of the list size and PageIndex: 10 friends with
		// PageIndex 4 loads four.
		int num;
		if (FriendList.Count > PageIndex)
		{
			num = PageIndex;
		}
		else
		{
			num = FriendList.Count;
		}
		int EndIndex = num;
		for (int Index = 0; Index < EndIndex; Index++)
		{
			// Waits for each queued load to finish before starting the next.
			yield return StartCoroutine(SpriteLoader.LoadSpriteByIdQueued(FriendList[Index].MstCardId, delegate(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCache[Index] = sprite;
				}
				subscribedIds.Add(id);
			}));
		}
	}
}
