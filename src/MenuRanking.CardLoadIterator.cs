/*
 * Walks a list of ranking entries one by one and gives each an icon sprite, reusing the owner's
 * cached thumbnails where it can. On a cache miss it starts a queued sprite load on the owner and
 * yields that coroutine. The load callback then sets the icon, caches the sprite and records its
 * key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MenuRanking : BaseMenu
{
	private sealed partial class CardLoadIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		public bool MoveNext()
		{
			// State is cleared before anything runs, so any path that returns true without
			// resetting it ends the iteration on the next call.
			int state = State;
			State = -1;
			if (state == 0)
			{
				cardsCapture = new CardsCapture();
				cardsCapture.Items = Cards;
				indexState = new LoadContext();
				indexState.Owner = this;
				indexState.Batch = cardsCapture;
				indexState.Index = 0;
			}
			else if (state == 1)
			{
				// When a yielded load resumes, the index moves past the card that load was started
				// for.
				indexState.Index = indexState.Index + 1;
			}
			else
			{
				return false;
			}

			while (indexState.Index < cardsCapture.Items.Count)
			{
				EventRaidRanking card = cardsCapture.Items[indexState.Index];
				if (Owner.m_CardThumDic.ContainsKey(card.CardId))
				{
					card.Icon = Owner.m_CardThumDic[card.CardId];
				}
				else
				{
					CurrentItem = Owner.StartCoroutine(SpriteLoader.LoadSpriteByIdQueued(card.CardId, new Action<ulong, ResourceHandle, Sprite>(indexState.OnThumbLoadedSetByLmn)));
					// If IsWaiting is set, State stays -1 and the next MoveNext returns false.
					if (!IsWaiting)
					{
						State = 1;
					}
					return true;
				}
				indexState.Index = indexState.Index + 1;
			}
			State = -1;
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			IsWaiting = true;
			// Setting State to -1 makes any further MoveNext return false.
			State = -1;
		}

		private sealed class CardsCapture
		{
			internal List<EventRaidRanking> Items;
		}

		private sealed partial class LoadContext
		{
			internal int Index;

			internal CardLoadIterator Owner;

			internal CardsCapture Batch;

			internal void OnThumbLoadedSetByLmn(ulong key, ResourceHandle handle, Sprite sprite)
			{
				// If Index is past the end of the list (for example Index 3 with 3 items), the
				// icon is skipped but the key is still recorded.
				if (Batch.Items.Count > Index)
				{
					Batch.Items[Index].Icon = sprite;
					if (!Owner.Owner.m_CardThumDic.ContainsKey(Batch.Items[Index].CardId))
					{
						Owner.Owner.m_CardThumDic.Add(Batch.Items[Index].CardId, sprite);
					}
				}
				Owner.Owner.m_uKeyList.Add(key);
			}
		}
	}
}
