/*
 * Completion callbacks for asset loads: each one puts a single loaded result into a slot of a
 * caller-supplied array, appends the load's reference id to a shared list, and then invokes a
 * completion delegate. SpriteLoadContext stores the sprite unchanged. ItemLoadContext decides by
 * UnitKind: Player and PvPEnemy get a fresh clone of the prefab, made inactive or active depending
 * on the method, Enemy stores the loaded object itself, and any other kind only logs an error. The
 * caller must set every field before the load finishes, because the callbacks read Index, the
 * array, the list and the delegate at the moment they run. In both types the id append and the
 * completion call happen whether or not anything was stored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class UtilBattle
{
	private sealed partial class SpriteLoadContext
	{
		/// <summary>
		/// Stores the sprite at the current Index, records refId, then fires OnDone. The slot is
		/// written first so that OnDone already sees the filled slot and the longer Ids list.
		/// </summary>
		internal void AssignSprite(ulong refId, SpriteLoadKind data, Sprite sprite)
		{
			// A null sprite is stored as is. An Index outside Sprites throws
			// IndexOutOfRangeException before Ids or OnDone are touched.
			Sprites[Index] = sprite;
			// Ids is not deduplicated, so two callbacks with the same refId add it twice.
			Ids.Add(refId);
			// OnDone must be assigned: a null delegate throws NullReferenceException here, after
			// the slot and id were already recorded.
			OnDone();
		}

		/// <summary>
		/// Runs the same three steps as AssignSprite, so either can be passed as the load callback
		/// with the same effect.
		/// </summary>
		internal void AssignSpriteAndNotify(ulong refId, SpriteLoadKind data, Sprite sprite)
		{
			Sprites[Index] = sprite;
			Ids.Add(refId);
			OnDone();
		}

		/// <summary>
		/// Example: with Sprites of length 3 and Index 1, the sprite lands in element 1, and
		/// elements 0 and 2 keep whatever they held.
		/// </summary>
		internal void RecordSpriteSlot(ulong refId, SpriteLoadKind data, Sprite sprite)
		{
			Sprites[Index] = sprite;
			Ids.Add(refId);
			OnDone();
		}

		/// <summary>
		/// Index is read when this runs, not when the load was requested, so changing Index on a
		/// shared context in between sends the sprite to the new slot.
		/// </summary>
		internal void ApplySpriteSlot(ulong refId, SpriteLoadKind data, Sprite sprite)
		{
			Sprites[Index] = sprite;
			Ids.Add(refId);
			OnDone();
		}

		/// <summary>
		/// Each call grows Ids by exactly one entry, even when the sprite is null.
		/// </summary>
		internal void PutSpriteInSlot(ulong refId, SpriteLoadKind data, Sprite sprite)
		{
			Sprites[Index] = sprite;
			Ids.Add(refId);
			OnDone();
		}

		internal void SetSpriteSlot(ulong refId, SpriteLoadKind data, Sprite sprite)
		{
			Sprites[Index] = sprite;
			Ids.Add(refId);
			OnDone();
		}

		/// <summary>
		/// The caller owns this array and must create it long enough for Index before any callback
		/// runs.
		/// </summary>
		internal Sprite[] Sprites;
		/// <summary>
		/// Receives one refId per callback run, in the order the callbacks complete.
		/// </summary>
		internal List<ulong> Ids;
		/// <summary>
		/// The single slot in Sprites that this context writes.
		/// </summary>
		internal int Index;
		/// <summary>
		/// Invoked last in every callback, after the slot and Ids are updated.
		/// </summary>
		internal Action OnDone;

		/// <summary>
		/// Leaves every field at its default, so Sprites, Ids and OnDone stay null until the caller
		/// sets them.
		/// </summary>
		public SpriteLoadContext()
		{
		}

		/// <summary>
		/// Same order as the other sprite callbacks: slot, then id, then OnDone.
		/// </summary>
		internal void CommitSprite(ulong refId, SpriteLoadKind data, Sprite sprite)
		{
			Sprites[Index] = sprite;
			Ids.Add(refId);
			OnDone();
		}

		internal void StageSprite(ulong refId, SpriteLoadKind data, Sprite sprite)
		{
			Sprites[Index] = sprite;
			Ids.Add(refId);
			OnDone();
		}

		internal void RegisterSprite(ulong refId, SpriteLoadKind data, Sprite sprite)
		{
			Sprites[Index] = sprite;
			Ids.Add(refId);
			OnDone();
		}

		internal void SaveSpriteEntry(ulong refId, SpriteLoadKind data, Sprite sprite)
		{
			Sprites[Index] = sprite;
			Ids.Add(refId);
			OnDone();
		}

		internal void FillSpriteSlot(ulong refId, SpriteLoadKind data, Sprite sprite)
		{
			Sprites[Index] = sprite;
			Ids.Add(refId);
			OnDone();
		}

		/// <summary>
		/// A throwing OnDone propagates to whoever invoked this callback, but the slot and Ids stay
		/// updated.
		/// </summary>
		internal void WriteSpriteSlot(ulong refId, SpriteLoadKind data, Sprite sprite)
		{
			Sprites[Index] = sprite;
			Ids.Add(refId);
			OnDone();
		}

		internal void TakeSprite(ulong refId, SpriteLoadKind data, Sprite sprite)
		{
			Sprites[Index] = sprite;
			Ids.Add(refId);
			OnDone();
		}

		internal void ReceiveSprite(ulong refId, SpriteLoadKind data, Sprite sprite)
		{
			Sprites[Index] = sprite;
			Ids.Add(refId);
			OnDone();
		}

		internal void ProvideSprite(ulong refId, SpriteLoadKind data, Sprite sprite)
		{
			Sprites[Index] = sprite;
			Ids.Add(refId);
			OnDone();
		}

		/// <summary>
		/// Identical in effect to every other sprite callback on this context.
		/// </summary>
		internal void StoreSpriteEntry(ulong refId, SpriteLoadKind data, Sprite sprite)
		{
			Sprites[Index] = sprite;
			Ids.Add(refId);
			OnDone();
		}
	}

	private sealed partial class ItemLoadContext
	{
		/// <summary>
		/// Chooses how a loaded prefab becomes a slot value; the callbacks handle only Player,
		/// PvPEnemy and Enemy.
		/// </summary>
		internal BattleConfig.UnitKind UnitKind;

		/// <summary>
		/// The caller owns this destination array, which is indexed by Index.
		/// </summary>
		internal GameObject[] GameObjectSlots;

		/// <summary>
		/// Read when a callback runs to pick the slot in GameObjectSlots.
		/// </summary>
		internal int Index;

		/// <summary>
		/// Gets refId appended on every callback, including those that stored nothing.
		/// </summary>
		internal List<ulong> Ids;

		/// <summary>
		/// Called last by every callback and must be non-null.
		/// </summary>
		internal Action OnComplete;

		/// <summary>
		/// Hidden variant: Player and PvPEnemy get an inactive clone, which exists in the scene but
		/// does not render or update until something activates it.
		/// </summary>
		internal void SpawnHiddenUnit(ulong refId, UnityEngine.Object prefab)
		{
			// A null prefab skips the whole switch and leaves the slot with its previous value,
			// yet the id is still added and OnComplete still fires.
			if (prefab != null)
			{
				// Example: with UnitKind Player, Index 2 and an array of length 4, slot 2 gets a
				// new inactive clone. With UnitKind Enemy, slot 2 gets the loaded prefab reference
				// itself and no object is created.
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					// Instantiate returns UnityEngine.Object. The cast to GameObject throws
					// InvalidCastException if the loaded asset is another type, such as a
					// component or texture.
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					// The clone is deactivated right after creation, before the reference is
					// stored anywhere.
					unitInstance.SetActive(false);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				// Enemy slots hold the loaded asset rather than a scene copy, so changes made
				// through this slot affect the asset object itself.
				case BattleConfig.UnitKind.Enemy:
					// This cast also throws if the asset is not a GameObject.
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				// Any other UnitKind only logs an error and leaves the slot unchanged; execution
				// still continues to the id and completion steps.
				default:
					Debug.LogError("battleselect_event");
					break;
				}
			}
			prefab = null;
			// Runs on every path through the method, so Ids records finished loads, not successful
			// stores.
			Ids.Add(refId);
			// If OnComplete throws, the exception reaches the loader after Ids has already been
			// updated.
			OnComplete();
		}

		/// <summary>
		/// Visible variant: SetActive(true) makes the clone active even when the prefab asset was
		/// saved inactive.
		/// </summary>
		internal void SpawnVisibleUnit(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					// With an inactive prefab this activation is when the clone's OnEnable runs.
					unitInstance.SetActive(true);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("user_id");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Differs from SpawnVisibleUnit only in the text it logs for an unknown UnitKind.
		/// </summary>
		internal void SpawnVisibleByIndex(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(true);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError(".unity3d");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Same result as SpawnHiddenUnit; an unhandled UnitKind produces a different log message.
		/// </summary>
		internal void SpawnHiddenObject(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(false);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("back_menu");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Hidden variant: a Player or PvPEnemy clone stays inactive, and an Enemy slot gets the
		/// asset itself.
		/// </summary>
		internal void SpawnHiddenByIndex(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(false);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("mst_union_id");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Visible variant: a Player or PvPEnemy clone is left active, and an Enemy slot gets the
		/// uncloned asset.
		/// </summary>
		internal void SpawnVisibleObject(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(true);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("annihilationType");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Hidden variant. Index is read at call time, so a context shared across loads must not
		/// change Index before this runs.
		/// </summary>
		internal void SpawnHiddenIndexed(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(false);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("atk");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Visible variant. A null prefab still appends refId and fires OnComplete.
		/// </summary>
		internal void SpawnVisibleIndexed(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(true);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("white");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Hidden variant. An index out of range throws before Ids or OnComplete are reached.
		/// </summary>
		internal void SpawnHiddenPrefab(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(false);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("No Unit Type");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Hidden variant; the steps run in this order: store, then record the id, then notify.
		/// </summary>
		internal void SpawnHiddenSlot(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(false);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("chapterID");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Hidden variant. For Enemy the asset is stored without a type check beyond the cast.
		/// </summary>
		internal void SpawnHiddenAsset(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(false);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("com_symbol_{0}");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Hidden variant. Repeated refIds are appended again, not merged.
		/// </summary>
		internal void SpawnHiddenActor(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(false);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("menu_coopmain");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Hidden variant. Only the first two kinds create a new scene object; Enemy never does.
		/// </summary>
		internal void SpawnHiddenPooled(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(false);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("friendType");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Hidden variant, the same three steps as SpawnHiddenUnit.
		/// </summary>
		internal void SpawnHiddenClone(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(false);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError(" instance");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Hidden variant. A missing OnComplete throws after the slot and id were written.
		/// </summary>
		internal void SpawnHiddenPlaceholder(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(false);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("UnitEdit");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Visible variant, the same behaviour as SpawnVisibleUnit.
		/// </summary>
		internal void SpawnVisibleUnitCopy(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(true);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("menu_prebox_name");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Visible variant. With an unknown UnitKind the slot keeps its old value.
		/// </summary>
		internal void SpawnVisibleHelper(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(true);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("\n");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Leaves every field at its default, so the caller must set UnitKind, GameObjectSlots,
		/// Index, Ids and OnComplete first.
		/// </summary>
		public ItemLoadContext()
		{
		}

		/// <summary>
		/// Visible variant. Example: with PvPEnemy and Index 0, slot 0 gets an active clone and Ids
		/// grows by one.
		/// </summary>
		internal void SpawnVisibleCard(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(true);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("mstCardId");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Visible variant. For Enemy, slot Index gets the asset reference with no activation
		/// change.
		/// </summary>
		internal void SpawnVisibleMarker(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(true);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("blue");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Hidden variant. Example: with Enemy and a null prefab, nothing is stored, but refId is
		/// appended and OnComplete fires.
		/// </summary>
		internal void SpawnHiddenSupporter(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(false);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("mstEventSupporterID");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Hidden variant, the same store, record and notify order.
		/// </summary>
		internal void SpawnHiddenRaw(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(false);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("RenderRawImage");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Visible variant. The clone is created and activated before it is placed in the slot.
		/// </summary>
		internal void SpawnVisibleRemote(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(true);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("https://review-cdn.example");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}

		/// <summary>
		/// Visible variant; OnComplete runs after the slot and Ids are updated.
		/// </summary>
		internal void SpawnVisibleLinked(ulong refId, UnityEngine.Object prefab)
		{
			if (prefab != null)
			{
				switch (UnitKind)
				{
				case BattleConfig.UnitKind.Player:
				case BattleConfig.UnitKind.PvPEnemy:
				{
					GameObject unitInstance = (GameObject)UnityEngine.Object.Instantiate(prefab);
					unitInstance.SetActive(true);
					GameObjectSlots[Index] = unitInstance;
					break;
				}
				case BattleConfig.UnitKind.Enemy:
					GameObjectSlots[Index] = (GameObject)prefab;
					break;
				default:
					Debug.LogError("migration/dataLink");
					break;
				}
			}
			prefab = null;
			Ids.Add(refId);
			OnComplete();
		}
	}
}
