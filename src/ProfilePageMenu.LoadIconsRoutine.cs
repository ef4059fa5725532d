/*
 * Coroutine that waits on a nested routine, then adds one thumbnail per card id under a list root.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class ProfilePageMenu : BaseMenu
{
	public IEnumerator _LoadIconsRoutine(List<UInt32> cards, uint groupId)
	{
		// Sized to cards before the yield so index n matches cards[n] in the loop.
		cardSprites = new Sprite[cards.Count];
		yield return CreateCardDeleteRoutine(cards);

        for(int n = 0 ; n < cards.Count ; ++n)
        {
            var card = UnityEngine.Object.Instantiate(m_CardThumnail);
            // False keeps the prefab's local transform under the new parent.
            card.transform.SetParent(m_UnitsCardListRoot, false);
            card.Init(cardSprites[n], false, UserSession.MJOGAJOIOMC(cards[n]), cards[n], groupId,
                      0,
                      (uint cid, uint tid)  => {UserSession.PFICNBHOINL(cid, tid, SceneId.MissionBeginner, null, null);
                                               }, 1, 1, null);
        }
	}
}
