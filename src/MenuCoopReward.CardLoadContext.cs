/*
 * Fills one reward entry with a card sprite and display name, caching per-card names and sprites
 * on the menu so each card value is looked up once. The loader's owner is the menu that holds the
 * shared dictionaries and key list.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 共闘報酬.
/// </summary>
public partial class MenuCoopReward : BaseMenu
{
    // コルーチン
    private sealed partial class CardSpriteLoader : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal sealed partial class CardLoadContext
        {
            internal CardSpriteLoader Owner;
            internal RewardPresentEntry Item;
            internal MenuRewardListItem.RewardCategory DisplayMode;

            internal void RegisterSelectedCard(string cardName, ulong key, Sprite sprite)
            {
                // For present type 3, the caller's cardName is discarded and replaced by a name
                // built from the card master.
                if (this.Item.PresentType == 3)
                {
                    CardMaster card = MasterTable<CardMaster>.Lookup(this.Item.PresentValue.ToString());
                    // The sprite dictionary is the first-time check, and both name lists are
                    // filled alongside it.
                    if (!this.Owner.Owner.m_CardSpriteList.ContainsKey(this.Item.PresentValue))
                    {
                        // An empty nickname gives the bare card name; otherwise the format
                        // combines nickname and card name.
                        this.Owner.Owner.m_RankCardNameList.Add(this.Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format(RANKING_CARD_NAME_FORMAT, card.Nickname, card.CardName));
                        this.Owner.Owner.m_PointCardNameList.Add(this.Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format(POINT_CARD_NAME_FORMAT, card.Nickname, card.CardName));
                        this.Owner.Owner.m_CardSpriteList.Add(this.Item.PresentValue, sprite);
                    }
                    // The Point category uses the point name; every other category uses the
                    // ranking name.
                    cardName = this.DisplayMode == MenuRewardListItem.RewardCategory.Point
                        ? this.Owner.Owner.m_PointCardNameList[this.Item.PresentValue]
                        : this.Owner.Owner.m_RankCardNameList[this.Item.PresentValue];
                }
                this.Item.Image = sprite;
                this.Item.Text = cardName;
                // The key is added on each call, even when the card was already cached.
                this.Owner.Owner.m_uKeyList.Add(key);
            }
        }
    }
}
