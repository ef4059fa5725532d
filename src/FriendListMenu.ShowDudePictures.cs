/*
 * Loads each friend's card sprite in turn from the start index, storing non-null sprites by list
 * index and recording every returned id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class FriendListMenu : BaseMenu
{
	private IEnumerator ShowDudePictures(int start, List<UserProfile> friends)
	{
		for (int i = start; i < friends.Count; i++)
		{
			yield return StartCoroutine(SpriteLoader.LoadSpriteByIdQueued(friends[i].MstCardId, (ulong id, ResourceHandle handle, Sprite sprite) =>
			{
				if (sprite != null)
				{
					followIconSprites[i] = sprite;
				}
				subscribedIds.Add(id);
			}));
		}
		// Runs only after every load above has finished, since each one is awaited.
		if (PendingCallbacks != null)
		{
			PendingCallbacks.Invoke();
		}
	}
}
