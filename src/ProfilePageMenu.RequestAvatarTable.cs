/*
 * Loads a sprite for each page id in turn, storing it at the id's list position in cardSprites and
 * adding the id to pendingCardIds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class ProfilePageMenu : BaseMenu
{
    IEnumerator RequestAvatarTable(List<uint> pageIds)
    {
        for (int i = 0; i < pageIds.Count; i++)
        {
            yield return StartCoroutine(SpriteLoader.LoadSpriteByIdQueued(pageIds[i], (id, handle, sprite) =>
            {
                cardSprites[i] = sprite;
                pendingCardIds.Add(id);
            }));
        }
    }

    static IEnumerator IdleRoutine()
    {
        // Waits one frame, then ends.
        yield return null;
    }
}
