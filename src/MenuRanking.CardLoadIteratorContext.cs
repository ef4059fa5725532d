/*
 * Callbacks for a finished thumbnail load put the returned sprite on one entry of a batch, cache
 * it per card in a dictionary held two owners up, and record the load key in a shared list. Four
 * variants do this. They differ only in whether the icon is set through SetIcon or the Icon
 * property, and whether the card id is read via CardId or GetCardId().
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MenuRanking : BaseMenu
{
    public enum RankingType
    {
        Coop,
        UnionBattle,
        Etc
    }
    private sealed partial class CardLoadIterator : IEnumerator, IDisposable, IEnumerator<object>
    {
        private sealed partial class LoadContext
        {
            internal void HandleCardThumbnailAlt(ulong key, ResourceHandle handle, Sprite sprite)
            {
                // The Index guard skips items past the end of Batch.Items. For example, Index 5
                // with 5 items changes no icon and no cache entry.
                if (this.Batch.Items.Count > this.Index)
                {
                    this.Batch.Items[this.Index].SetIcon(sprite);
                    // Checking first keeps Dictionary.Add from throwing on a card that is already
                    // cached, so the first sprite stored for a card stays.
                    if (!this.Owner.Owner.m_CardThumDic.ContainsKey(this.Batch.Items[this.Index].CardId))
                    {
                        this.Owner.Owner.m_CardThumDic.Add(this.Batch.Items[this.Index].GetCardId(), sprite);
                    }
                }
                // The key is added on every call, even when the index was out of range, and
                // repeated keys are kept since this is a list.
                this.Owner.Owner.m_uKeyList.Add(key);
            }

            internal void HandleCardThumbnail(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (this.Batch.Items.Count > this.Index)
                {
                    this.Batch.Items[this.Index].SetIcon(sprite);
                    if (!this.Owner.Owner.m_CardThumDic.ContainsKey(this.Batch.Items[this.Index].GetCardId()))
                    {
                        this.Owner.Owner.m_CardThumDic.Add(this.Batch.Items[this.Index].CardId, sprite);
                    }
                }
                this.Owner.Owner.m_uKeyList.Add(key);
            }

            internal void HandleCardThumbnailAssign(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (this.Batch.Items.Count > this.Index)
                {
                    // Same flow as the handlers above, but the sprite is assigned to Icon directly
                    // instead of through SetIcon.
                    this.Batch.Items[this.Index].Icon = sprite;
                    if (!this.Owner.Owner.m_CardThumDic.ContainsKey(this.Batch.Items[this.Index].CardId))
                    {
                        this.Owner.Owner.m_CardThumDic.Add(this.Batch.Items[this.Index].CardId, sprite);
                    }
                }
                this.Owner.Owner.m_uKeyList.Add(key);
            }

            internal void HandleCardThumbnailFinal(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (this.Batch.Items.Count > this.Index)
                {
                    this.Batch.Items[this.Index].Icon = sprite;
                    if (!this.Owner.Owner.m_CardThumDic.ContainsKey(this.Batch.Items[this.Index].CardId))
                    {
                        this.Owner.Owner.m_CardThumDic.Add(this.Batch.Items[this.Index].CardId, sprite);
                    }
                }
                this.Owner.Owner.m_uKeyList.Add(key);
            }
        }

    }
}
