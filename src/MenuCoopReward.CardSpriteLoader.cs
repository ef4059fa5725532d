/*
 * Runs a reward entry's item load one step at a time as an enumerator, and turns each loaded card
 * sprite into a list item's image and label. CardSpriteLoader builds the SetLoadItemData
 * enumerator on its first MoveNext and passes every later step to it. Each ApplyRewardCard handler
 * in CardLoadContext tests one PresentType value. On a match it fills the menu's rank-name,
 * point-name and sprite caches once per PresentValue and picks the label from one name cache by
 * DisplayMode, then it sets Item.Image and Item.Text and records the key in m_uKeyList.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class MenuCoopReward : BaseMenu
{
	private sealed partial class CardSpriteLoader : IEnumerator, System.IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Menu whose SetLoadItemData produces the steps this loader forwards; it must be set
		/// before the first MoveNext, because that call dereferences it.
		/// </summary>
		internal MenuCoopReward Owner;

		/// <summary>
		/// Reward entry passed unchanged to SetLoadItemData when the inner enumerator is built.
		/// </summary>
		internal RewardPresentEntry Entry;

		/// <summary>
		/// Category passed to SetLoadItemData together with Entry; it is read only once, on the
		/// first MoveNext.
		/// </summary>
		internal MenuRewardListItem.RewardCategory Kind;

		/// <summary>
		/// Callback handed to SetLoadItemData; this loader never invokes it directly.
		/// </summary>
		internal System.Action OnLoaded;

		/// <summary>
		/// Inner enumerator, null until the first MoveNext builds it and not rebuilt afterward.
		/// </summary>
		private IEnumerator body;

		/// <summary>Steps the item load (SetLoadItemData).</summary>
		public bool MoveNext()
		{
			// Building the enumerator lazily means Owner, Entry, Kind and OnLoaded can be assigned
			// after construction, as long as they are set before the first step.
			if (body == null) body = Owner.SetLoadItemData(Entry, Kind, OnLoaded);
			// Returns false once the inner load has finished, which ends the loop that is driving
			// this loader.
			return body.MoveNext();
		}

		/// <summary>
		/// Null before the first MoveNext, because body has not been created yet; after that it
		/// mirrors the inner enumerator's current value.
		/// </summary>
		public object Current => body?.Current;

		/// <summary>
		/// Throws instead of restarting, so a finished load cannot be replayed; create a new loader
		/// to load again.
		/// </summary>
		public void Reset() { throw new System.NotSupportedException(); }

		/// <summary>
		/// Does nothing, so disposing the loader does not dispose or stop the inner enumerator.
		/// </summary>
		public void Dispose() { }

		internal sealed partial class CardLoadContext
		{
			/// <summary>
			/// Handler for PresentType 6. If the type does not match, the name argument is used as
			/// the label unchanged; the sprite is still applied and the key is still recorded.
			/// </summary>
			internal void ApplyRewardCardA6(string name, ulong key, Sprite sprite)
			{
				// Only this type value reads the card master and touches the name and sprite
				// caches.
				if (Item.PresentType == 6)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Item.PresentValue.ToString());
					// The sprite cache decides whether all three caches get filled, so the three
					// must stay in step. If a name cache already held this key while the sprite
					// cache did not, Dictionary.Add would throw an ArgumentException.
					if (!Owner.Owner.m_CardSpriteList.ContainsKey(Item.PresentValue))
					{
						// If Nickname is null or empty, the plain CardName is stored; otherwise
						// the label is formatted from Nickname and CardName. card is only
						// dereferenced on this cache-miss path.
						Owner.Owner.m_RankCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("biteMarkFinish", card.Nickname, card.CardName));
						Owner.Owner.m_PointCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("open_menu", card.Nickname, card.CardName));
						Owner.Owner.m_CardSpriteList.Add(Item.PresentValue, sprite);
					}
					// With DisplayMode All the point-list name is used, and any other mode uses
					// the rank-list name. For example, after one earlier card 100 the second card
					// 100 skips the Adds and reads both caches under 100.
					name = DisplayMode == MenuRewardListItem.RewardCategory.All ? Owner.Owner.m_PointCardNameList[Item.PresentValue] : Owner.Owner.m_RankCardNameList[Item.PresentValue];
				}
				// On a cache hit the cached sprite is not reused; the item gets the sprite passed
				// in, even though the cache keeps the first one.
				Item.Image = sprite;
				Item.Text = name;
				// Runs on every call, matching type or not, so one key is appended per handler
				// call.
				Owner.Owner.m_uKeyList.Add(key);
			}

			/// <summary>
			/// Same flow as the type-6 handler, for PresentType 3, selecting the point-list name
			/// when DisplayMode is All.
			/// </summary>
			internal void ApplyRewardCardA3(string name, ulong key, Sprite sprite)
			{
				if (Item.PresentType == 3)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Item.PresentValue.ToString());
					if (!Owner.Owner.m_CardSpriteList.ContainsKey(Item.PresentValue))
					{
						Owner.Owner.m_RankCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("0", card.Nickname, card.CardName));
						Owner.Owner.m_PointCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("eventSupporter/statusUpdate", card.Nickname, card.CardName));
						Owner.Owner.m_CardSpriteList.Add(Item.PresentValue, sprite);
					}
					name = DisplayMode == MenuRewardListItem.RewardCategory.All ? Owner.Owner.m_PointCardNameList[Item.PresentValue] : Owner.Owner.m_RankCardNameList[Item.PresentValue];
				}
				Item.Image = sprite;
				Item.Text = name;
				Owner.Owner.m_uKeyList.Add(key);
			}

			/// <summary>
			/// Handler for PresentType 2. Unlike the All-based handlers, it selects the point-list
			/// name when DisplayMode is Point and the rank-list name otherwise.
			/// </summary>
			internal void ApplyRewardCardB2(string name, ulong key, Sprite sprite)
			{
				if (Item.PresentType == 2)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Item.PresentValue.ToString());
					if (!Owner.Owner.m_CardSpriteList.ContainsKey(Item.PresentValue))
					{
						Owner.Owner.m_RankCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("IDToken", card.Nickname, card.CardName));
						Owner.Owner.m_PointCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("/", card.Nickname, card.CardName));
						Owner.Owner.m_CardSpriteList.Add(Item.PresentValue, sprite);
					}
					// For example, DisplayMode Point with card 42 reads m_PointCardNameList[42],
					// and every other mode reads m_RankCardNameList[42].
					name = DisplayMode == MenuRewardListItem.RewardCategory.Point ? Owner.Owner.m_PointCardNameList[Item.PresentValue] : Owner.Owner.m_RankCardNameList[Item.PresentValue];
				}
				Item.Image = sprite;
				Item.Text = name;
				Owner.Owner.m_uKeyList.Add(key);
			}

			/// <summary>
			/// Handler for PresentType 8, with the same cache fill and the same Point-based name
			/// choice as the type-2 handler.
			/// </summary>
			internal void ApplyRewardCardB8(string name, ulong key, Sprite sprite)
			{
				if (Item.PresentType == 8)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Item.PresentValue.ToString());
					if (!Owner.Owner.m_CardSpriteList.ContainsKey(Item.PresentValue))
					{
						Owner.Owner.m_RankCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("[log] ", card.Nickname, card.CardName));
						Owner.Owner.m_PointCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("open_menu", card.Nickname, card.CardName));
						Owner.Owner.m_CardSpriteList.Add(Item.PresentValue, sprite);
					}
					name = DisplayMode == MenuRewardListItem.RewardCategory.Point ? Owner.Owner.m_PointCardNameList[Item.PresentValue] : Owner.Owner.m_RankCardNameList[Item.PresentValue];
				}
				Item.Image = sprite;
				Item.Text = name;
				Owner.Owner.m_uKeyList.Add(key);
			}

			/// <summary>
			/// Tertiary value 7. The picture goes through Image and the label through
			/// Text.
			/// </summary>
			internal void ApplyRewardCardA7(string name, ulong key, Sprite sprite)
			{
				// Type 7 shares the cache and label flow of the other All-based handlers.
				if (Item.PresentType == 7)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Item.PresentValue.ToString());
					if (!Owner.Owner.m_CardSpriteList.ContainsKey(Item.PresentValue))
					{
						Owner.Owner.m_RankCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("achive_type", card.Nickname, card.CardName));
						Owner.Owner.m_PointCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789<>=/().,", card.Nickname, card.CardName));
						Owner.Owner.m_CardSpriteList.Add(Item.PresentValue, sprite);
					}
					name = DisplayMode == MenuRewardListItem.RewardCategory.All ? Owner.Owner.m_PointCardNameList[Item.PresentValue] : Owner.Owner.m_RankCardNameList[Item.PresentValue];
				}
				Item.Image = sprite;
				Item.Text = name;
				Owner.Owner.m_uKeyList.Add(key);
			}

			/// <summary>
			/// Branches on PresentType, not PresentType, equal to 5.
			/// </summary>
			internal void ApplyRewardCardC5(string name, ulong key, Sprite sprite)
			{
				// Type 5 in this handler chooses the label by DisplayMode All, while
				// ApplyRewardCardD5 handles the same type with a Point-based choice.
				if (Item.PresentType == 5)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Item.PresentValue.ToString());
					if (!Owner.Owner.m_CardSpriteList.ContainsKey(Item.PresentValue))
					{
						Owner.Owner.m_RankCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("missionDataList", card.Nickname, card.CardName));
						Owner.Owner.m_PointCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("data_takeover_regist_faild_content", card.Nickname, card.CardName));
						Owner.Owner.m_CardSpriteList.Add(Item.PresentValue, sprite);
					}
					// Both branches read under the same PresentValue key, one from each
					// cache.
					name = DisplayMode == MenuRewardListItem.RewardCategory.All ? Owner.Owner.m_PointCardNameList[Item.PresentValue] : Owner.Owner.m_RankCardNameList[Item.PresentValue];
				}
				Item.Image = sprite;
				Item.Text = name;
				Owner.Owner.m_uKeyList.Add(key);
			}

			/// <summary>
			/// PresentType equal to 2. The check is guarded on PresentValue being absent from
			/// the sprite cache.
			/// </summary>
			internal void ApplyRewardCardC2(string name, ulong key, Sprite sprite)
			{
				// Same type test as ApplyRewardCardB2, but with its own format strings for the
				// cached names.
				if (Item.PresentType == 2)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Item.PresentValue.ToString());
					if (!Owner.Owner.m_CardSpriteList.ContainsKey(Item.PresentValue))
					{
						Owner.Owner.m_RankCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("this path is unavailable.check CPKFileNeme : \n", card.Nickname, card.CardName));
						Owner.Owner.m_PointCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("startTime", card.Nickname, card.CardName));
						Owner.Owner.m_CardSpriteList.Add(Item.PresentValue, sprite);
					}
					// This handler selects by DisplayMode Point, so DisplayMode All falls through
					// to the rank-list name.
					name = DisplayMode == MenuRewardListItem.RewardCategory.Point ? Owner.Owner.m_PointCardNameList[Item.PresentValue] : Owner.Owner.m_RankCardNameList[Item.PresentValue];
				}
				Item.Image = sprite;
				Item.Text = name;
				Owner.Owner.m_uKeyList.Add(key);
			}

			/// <summary>
			/// PresentType equal to 4. ApplyRewardCardC4B tests the same value with different
			/// accessors.
			/// </summary>
			internal void ApplyRewardCardC4(string name, ulong key, Sprite sprite)
			{
				// Type 4 here picks by DisplayMode Point, while ApplyRewardCardA4 picks by All for
				// the same type.
				if (Item.PresentType == 4)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Item.PresentValue.ToString());
					if (!Owner.Owner.m_CardSpriteList.ContainsKey(Item.PresentValue))
					{
						Owner.Owner.m_RankCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("card_list_thum/ca_list_thum_", card.Nickname, card.CardName));
						Owner.Owner.m_PointCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("selected_card_id", card.Nickname, card.CardName));
						Owner.Owner.m_CardSpriteList.Add(Item.PresentValue, sprite);
					}
					name = DisplayMode == MenuRewardListItem.RewardCategory.Point ? Owner.Owner.m_PointCardNameList[Item.PresentValue] : Owner.Owner.m_RankCardNameList[Item.PresentValue];
				}
				Item.Image = sprite;
				Item.Text = name;
				Owner.Owner.m_uKeyList.Add(key);
			}

			/// <summary>
			/// Handler for PresentType 1, with the All-based choice between the point-list and
			/// rank-list names.
			/// </summary>
			internal void ApplyRewardCardB1(string name, ulong key, Sprite sprite)
			{
				if (Item.PresentType == 1)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Item.PresentValue.ToString());
					if (!Owner.Owner.m_CardSpriteList.ContainsKey(Item.PresentValue))
					{
						Owner.Owner.m_RankCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("level", card.Nickname, card.CardName));
						Owner.Owner.m_PointCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("chara_name", card.Nickname, card.CardName));
						Owner.Owner.m_CardSpriteList.Add(Item.PresentValue, sprite);
					}
					name = DisplayMode == MenuRewardListItem.RewardCategory.All ? Owner.Owner.m_PointCardNameList[Item.PresentValue] : Owner.Owner.m_RankCardNameList[Item.PresentValue];
				}
				Item.Image = sprite;
				Item.Text = name;
				// The key is recorded even when the type test fails and the caches are left
				// untouched.
				Owner.Owner.m_uKeyList.Add(key);
			}

			/// <summary>
			/// Tertiary value 4 via PresentType. The master lookup is by PresentValue.
			/// </summary>
			internal void ApplyRewardCardA4(string name, ulong key, Sprite sprite)
			{
				// Whichever type-4 handler runs first for a card fills the name caches with its
				// own strings, and later handlers only read those strings.
				if (Item.PresentType == 4)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Item.PresentValue.ToString());
					if (!Owner.Owner.m_CardSpriteList.ContainsKey(Item.PresentValue))
					{
						Owner.Owner.m_RankCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("gachaDisplayId", card.Nickname, card.CardName));
						Owner.Owner.m_PointCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("event/", card.Nickname, card.CardName));
						Owner.Owner.m_CardSpriteList.Add(Item.PresentValue, sprite);
					}
					name = DisplayMode == MenuRewardListItem.RewardCategory.All ? Owner.Owner.m_PointCardNameList[Item.PresentValue] : Owner.Owner.m_RankCardNameList[Item.PresentValue];
				}
				Item.Image = sprite;
				Item.Text = name;
				Owner.Owner.m_uKeyList.Add(key);
			}

			/// <summary>
			/// Tertiary value 5 via PresentType.
			/// </summary>
			internal void ApplyRewardCardD5(string name, ulong key, Sprite sprite)
			{
				// Type 5 with the Point-based choice; if ApplyRewardCardC5 already cached this
				// card, these Adds are skipped and its names are used.
				if (Item.PresentType == 5)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Item.PresentValue.ToString());
					if (!Owner.Owner.m_CardSpriteList.ContainsKey(Item.PresentValue))
					{
						Owner.Owner.m_RankCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("subheadName", card.Nickname, card.CardName));
						// Both name caches are keyed by PresentValue, so one id gives the
						// rank and points tabs matching keys.
						Owner.Owner.m_PointCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("downloadType", card.Nickname, card.CardName));
						Owner.Owner.m_CardSpriteList.Add(Item.PresentValue, sprite);
					}
					// The cached name is read in every matching case, so the name argument only
					// matters when the type does not match.
					name = DisplayMode == MenuRewardListItem.RewardCategory.Point ? Owner.Owner.m_PointCardNameList[Item.PresentValue] : Owner.Owner.m_RankCardNameList[Item.PresentValue];
				}
				Item.Image = sprite;
				Item.Text = name;
				Owner.Owner.m_uKeyList.Add(key);
			}

			/// <summary>
			/// PresentType equal to 4, like ApplyRewardCardC4, but the sprite cache is guarded
			/// and filled under PresentValue.
			/// </summary>
			internal void ApplyRewardCardC4B(string name, ulong key, Sprite sprite)
			{
				// RECEIVE_TITLE_CONF is used as the point-list format string instead of a literal.
				if (Item.PresentType == 4)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Item.PresentValue.ToString());
					if (!Owner.Owner.m_CardSpriteList.ContainsKey(Item.PresentValue))
					{
						Owner.Owner.m_RankCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("user_name", card.Nickname, card.CardName));
						// The two name caches can differ for one card because each cache gets its
						// own format.
						Owner.Owner.m_PointCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format(RECEIVE_TITLE_CONF, card.Nickname, card.CardName));
						Owner.Owner.m_CardSpriteList.Add(Item.PresentValue, sprite);
					}
					name = DisplayMode == MenuRewardListItem.RewardCategory.Point ? Owner.Owner.m_PointCardNameList[Item.PresentValue] : Owner.Owner.m_RankCardNameList[Item.PresentValue];
				}
				Item.Image = sprite;
				Item.Text = name;
				Owner.Owner.m_uKeyList.Add(key);
			}

			/// <summary>
			/// PresentType equal to 2, like ApplyRewardCardC2. The sprite cache is checked under
			/// PresentValue but filled under PresentValue.
			/// </summary>
			internal void ApplyRewardCardC2B(string name, ulong key, Sprite sprite)
			{
				// Another type-2 handler; the first one to see a given card decides the cached
				// names and sprite for it.
				if (Item.PresentType == 2)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(Item.PresentValue.ToString());
					if (!Owner.Owner.m_CardSpriteList.ContainsKey(Item.PresentValue))
					{
						Owner.Owner.m_RankCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("profile_name_change_popup_success", card.Nickname, card.CardName));
						Owner.Owner.m_PointCardNameList.Add(Item.PresentValue, string.IsNullOrEmpty(card.Nickname) ? card.CardName : string.Format("MenuStillStory", card.Nickname, card.CardName));
						Owner.Owner.m_CardSpriteList.Add(Item.PresentValue, sprite);
					}
					name = DisplayMode == MenuRewardListItem.RewardCategory.Point ? Owner.Owner.m_PointCardNameList[Item.PresentValue] : Owner.Owner.m_RankCardNameList[Item.PresentValue];
				}
				// The label goes through Text, unlike the other handlers.
				Item.Image = sprite;
				// Like every handler, the label is set only after the name has been chosen, so a
				// match overwrites the name argument first.
				Item.Text = name;
				// Appended after Image and Text are set.
				Owner.Owner.m_uKeyList.Add(key);
			}
		}
	}
}
