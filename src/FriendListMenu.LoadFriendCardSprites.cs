/*
 * Loads card sprites for up to limit friends in turn, storing each non-null sprite at the friend's
 * index and recording every returned id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class FriendListMenu : BaseMenu{

    public IEnumerator LoadFriendCardSprites(List<UserProfile> friends, int limit)
    {
		int count;
        // Takes the smaller count, e.g. 10 friends with limit 4 loads four.
        if (friends.Count > limit)
        {
            count = limit;
        }
        else
        {
            count = friends.Count;
        }
        int i;
        for (i = 0; i < count; i++)
        {
            // Yielding the started coroutine waits for each load to finish before the next begins.
            yield return (StartCoroutine(SpriteLoader.LoadSpriteByIdQueued(friends[i].MstCardId,
                (ulong id, ResourceHandle handle, Sprite sprite) =>
                {
                    if (sprite != null)
                    {
                        followIconSprites[i] = sprite;
                    }
                    subscribedIds.Add(id);
                })));
        }
    }
}
