/*
 * Receives loaded assets and writes each one into one slot of a shared array, records the request
 * id in a list, and then runs a completion action. Each context object holds four things: the
 * target array, one index into it, the id list and the action. Its methods take (id, asset), or
 * (id, kind, sprite) for sprites, which fits them to serve as load callbacks. ItemLoadContext
 * branches on the unit kind: for players and PvP enemies it stores a fresh clone, and for enemies
 * it stores the loaded object itself. The other three contexts store what they receive without a
 * check. Where a slot write happens, it comes before the id is recorded, and the completion action
 * always runs last.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public partial class UtilBattle
{
    private sealed partial class ItemLoadContext
    {
        /// <summary>
        /// Fills GameObjectSlots[Index] from a loaded asset according to UnitKind, then records the
        /// id and signals completion. Example: with Index 2, UnitKind Enemy, id 7 and asset X, slot
        /// 2 becomes X, 7 is appended to Ids and OnComplete runs. With UnitKind Player, slot 2
        /// instead gets an active clone of X.
        /// </summary>
        internal void AssignItemSlot(ulong id, UnityEngine.Object asset)
        {
            // A null asset skips every slot write, leaving the slot's previous content in place.
            // The id is still recorded and OnComplete still fires, so a failed load still counts
            // as finished.
            if (asset != null)
            {
                // Unit kinds other than Player, PvPEnemy and Enemy fall to the default branch.
                // That branch only logs, so the slot is left untouched.
                switch (this.UnitKind)
                {
                    case BattleConfig.UnitKind.Player:
                    case BattleConfig.UnitKind.PvPEnemy:
                        {
                            // Player-side units get their own scene copy instead of the loaded
                            // object. Instantiate returns UnityEngine.Object, so the cast throws
                            // if the asset is not a GameObject, and the id is then never recorded.
                            GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(asset);
                            // Forces the clone active whatever active state the source asset
                            // carries.
                            gameObject.SetActive(true);
                            this.GameObjectSlots[this.Index] = gameObject;
                        }
                        break;
                    case BattleConfig.UnitKind.Enemy:
                        // Enemies share the loaded object directly. No clone is made and its
                        // active state is not changed, so this slot holds the same reference the
                        // loader passed in.
                        this.GameObjectSlots[this.Index] = (GameObject)asset;
                        break;
                    // Logs a fixed tag string as a marker. The tag is only text and carries no
                    // data.
                    default:
                        Debug.LogError("get_item_list");
                        break;
                }
            }
            // Both steps run after the switch on every path, including null assets and the default
            // branch. A cast exception in the switch skips them, and OnComplete then never fires
            // for this id.
            this.Ids.Add(id);
            // Runs last so the callback sees the slot already filled and the id already in Ids. A
            // null OnComplete throws here after both updates have been made.
            this.OnComplete();
        }

        /// <summary>
        /// Same flow as AssignItemSlot: clone and activate for Player or PvPEnemy, store the raw
        /// asset for Enemy, and log for other kinds. After that the id is recorded and completion
        /// fires even when the asset is null.
        /// </summary>
        internal void AssignAttackSlot(ulong id, UnityEngine.Object asset)
        {
            if (asset != null)
            {
                switch (this.UnitKind)
                {
                    case BattleConfig.UnitKind.Player:
                    case BattleConfig.UnitKind.PvPEnemy:
                        {
                            GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(asset);
                            gameObject.SetActive(true);
                            this.GameObjectSlots[this.Index] = gameObject;
                        }
                        break;
                    case BattleConfig.UnitKind.Enemy:
                        this.GameObjectSlots[this.Index] = (GameObject)asset;
                        break;
                    default:
                        Debug.LogError("atk_type");
                        break;
                }
            }
            this.Ids.Add(id);
            this.OnComplete();
        }
        /// <summary>
        /// Same branch structure and ordering as AssignItemSlot, differing only in the logged tag.
        /// The clone is activated before it is stored.
        /// </summary>
        internal void AssignSkillSlot(ulong id, UnityEngine.Object asset)
        {
            if (asset != null)
            {
                switch (this.UnitKind)
                {
                    case BattleConfig.UnitKind.Player:
                    case BattleConfig.UnitKind.PvPEnemy:
                        {
                            GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(asset);
                            gameObject.SetActive(true);
                            this.GameObjectSlots[this.Index] = gameObject;
                        }
                        break;
                    case BattleConfig.UnitKind.Enemy:
                        this.GameObjectSlots[this.Index] = (GameObject)asset;
                        break;
                    default:
                        Debug.LogError("mst_skill");
                        break;
                }
            }
            this.Ids.Add(id);
            this.OnComplete();
        }
        /// <summary>
        /// Differs from the other ItemLoadContext methods in one way: the Player and PvPEnemy clone
        /// is deactivated instead of activated. The stored clone therefore stays hidden until some
        /// other code activates it.
        /// </summary>
        internal void AssignGachaSlotHidden(ulong id, UnityEngine.Object asset)
        {
            if (asset != null)
            {
                switch (this.UnitKind)
                {
                    case BattleConfig.UnitKind.Player:
                    case BattleConfig.UnitKind.PvPEnemy:
                        {
                            GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(asset);
                            // Leaves the fresh clone inactive regardless of the source asset's
                            // state. The Enemy branch below stores the asset without touching its
                            // active state.
                            gameObject.SetActive(false);
                            this.GameObjectSlots[this.Index] = gameObject;
                        }
                        break;
                    case BattleConfig.UnitKind.Enemy:
                        this.GameObjectSlots[this.Index] = (GameObject)asset;
                        break;
                    default:
                        Debug.LogError("gacha_consume_item_pt");
                        break;
                }
            }
            this.Ids.Add(id);
            this.OnComplete();
        }
        /// <summary>
        /// Same flow as AssignItemSlot with its own log tag. It stores an active clone for Player
        /// or PvPEnemy and the raw asset for Enemy, then records the id and runs OnComplete.
        /// </summary>
        internal void AssignItemIdSlot(ulong id, UnityEngine.Object asset)
        {
            if (asset != null)
            {
                switch (this.UnitKind)
                {
                    case BattleConfig.UnitKind.Player:
                    case BattleConfig.UnitKind.PvPEnemy:
                        {
                            GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(asset);
                            gameObject.SetActive(true);
                            this.GameObjectSlots[this.Index] = gameObject;
                        }
                        break;
                    case BattleConfig.UnitKind.Enemy:
                        this.GameObjectSlots[this.Index] = (GameObject)asset;
                        break;
                    default:
                        Debug.LogError("mst_item_id");
                        break;
                }
            }
            this.Ids.Add(id);
            this.OnComplete();
        }
    }
    /// <summary>
    /// Stores loaded assets with no unit-kind branching and no null check. Every StoreObjectInSlot
    /// method from 01 to 53 has the same body: cast the asset, write it to ObjectSlots[SlotIndex],
    /// append the id, then invoke OnComplete.
    /// </summary>
    private sealed class ObjectStoreContext
    {
        /// <summary>
        /// Array shared with the caller. Writes here are visible to whoever holds the same array.
        /// </summary>
        internal GameObject[] ObjectSlots;
        /// <summary>
        /// The single slot this instance fills. Calling several store methods on one instance
        /// overwrites the same slot each time while appending one id per call.
        /// </summary>
        internal int SlotIndex;
        /// <summary>
        /// Gets one entry per successful call, so its count shows how many callbacks have finished.
        /// Duplicate ids are appended again, not merged.
        /// </summary>
        internal List<ulong> ProcessedIds;
        /// <summary>
        /// Invoked at the end of every store call. If it is null, a NullReferenceException is
        /// raised after the slot and id have already been updated.
        /// </summary>
        internal Action OnComplete;
        /// <summary>
        /// A null asset casts to null and clears the slot without error. A non-GameObject asset
        /// throws, as does a SlotIndex outside the array. In both cases the id is not recorded and
        /// OnComplete does not run.
        /// </summary>
        internal void StoreObjectInSlot01(ulong id, UnityEngine.Object asset) { this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete(); }
        internal void StoreObjectInSlot02(ulong id, UnityEngine.Object asset) { this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete(); }
        internal void StoreObjectInSlot03(ulong id, UnityEngine.Object asset) { this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete(); }
        internal void StoreObjectInSlot04(ulong id, UnityEngine.Object asset) { this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete(); }
        internal void StoreObjectInSlot05(ulong id, UnityEngine.Object asset) { this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete(); }
        internal void StoreObjectInSlot06(ulong id, UnityEngine.Object asset) { this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete(); }
        internal void StoreObjectInSlot07(ulong id, UnityEngine.Object asset) { this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete(); }
        internal void StoreObjectInSlot08(ulong id, UnityEngine.Object asset) { this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete(); }
        internal void StoreObjectInSlot09(ulong id, UnityEngine.Object asset) { this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete(); }
        internal void StoreObjectInSlot10(ulong id, UnityEngine.Object asset) { this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete(); }
        internal void StoreObjectInSlot11(ulong id, UnityEngine.Object asset) { this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete(); }
        internal void StoreObjectInSlot12(ulong id, UnityEngine.Object asset) { this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete(); }
        internal void StoreObjectInSlot13(ulong id, UnityEngine.Object asset) { this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete(); }
        internal void StoreObjectInSlot14(ulong id, UnityEngine.Object asset) { this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete(); }
        internal void StoreObjectInSlot15(ulong id, UnityEngine.Object asset) { this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete(); }
        /// <summary>
        /// Creates an empty context. ObjectSlots, ProcessedIds and OnComplete must all be assigned
        /// before any store method is called, or the first dereference throws.
        /// </summary>
        public ObjectStoreContext()
        {
        }

        /// <summary>
        /// The block-bodied methods from here to 53 behave exactly like the one-line methods above.
        /// Each one writes the slot, then records the id, then signals completion.
        /// </summary>
        internal void StoreObjectInSlot16(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot17(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot18(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot19(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot20(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot21(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot22(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot23(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot24(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot25(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot26(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot27(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot28(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot29(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot30(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot31(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot32(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot33(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot34(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot35(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot36(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot37(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot38(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot39(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot40(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot41(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot42(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot43(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot44(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot45(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot46(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot47(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot48(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot49(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot50(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot51(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot52(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreObjectInSlot53(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }
    }

    /// <summary>
    /// Same storage behaviour as ObjectStoreContext, with eight methods, StoreItemInSlot01 to 08,
    /// that all share one body. The field names and meanings match ObjectStoreContext's, including
    /// the single SlotIndex per instance.
    /// </summary>
    private sealed class ItemStoreContext
    {
        internal GameObject[] ObjectSlots;
        internal int SlotIndex;
        internal List<ulong> ProcessedIds;
        internal Action OnComplete;
        /// <summary>
        /// The methods are declared out of numeric order, but the number in a name does not change
        /// behaviour. All eight write the same SlotIndex.
        /// </summary>
        internal void StoreItemInSlot04(ulong id, UnityEngine.Object asset) { this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete(); }
        internal void StoreItemInSlot03(ulong id, UnityEngine.Object asset) { this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete(); }
        internal void StoreItemInSlot02(ulong id, UnityEngine.Object asset) { this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete(); }
        internal void StoreItemInSlot01(ulong id, UnityEngine.Object asset) { this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }
        /// <summary>
        /// Fields start null or zero and must be assigned before use. With the defaults, SlotIndex
        /// is 0 and the first call throws on the null array.
        /// </summary>
        public ItemStoreContext(){ }

        /// <summary>
        /// Example: with SlotIndex 1, id 42 and a GameObject G, ObjectSlots[1] becomes G,
        /// ProcessedIds gains 42 and OnComplete runs. A null asset would set ObjectSlots[1] to null
        /// and still record 42.
        /// </summary>
        internal void StoreItemInSlot05(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset;
            this.ProcessedIds.Add(id);
            this.OnComplete();
        }

        internal void StoreItemInSlot06(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreItemInSlot07(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }

        internal void StoreItemInSlot08(ulong id, UnityEngine.Object asset)
        {
            this.ObjectSlots[this.SlotIndex] = (GameObject)asset; this.ProcessedIds.Add(id); this.OnComplete();
        }
    }

    private sealed partial class SpriteLoadContextA
    {
        /// <summary>
        /// The sprite counterpart of the GameObject contexts. Each instance targets
        /// SpriteSlots[Index], records ids in LoadedIds and calls OnComplete when done.
        /// </summary>
        internal Sprite[] SpriteSlots;
        internal int Index;
        internal List<ulong> LoadedIds;
        internal Action OnComplete;
        /// <summary>
        /// The kind argument is accepted to match the callback shape but is not read. The sprite is
        /// stored as given, so null clears the slot and is still counted as loaded.
        /// </summary>
        internal void SetSpriteInSlot01(ulong id, SpriteLoadKind kind, UnityEngine.Sprite sprite)
        {
            // An Index outside SpriteSlots throws here, before the id is recorded or completion
            // fires.
            this.SpriteSlots[this.Index] = sprite;
            this.LoadedIds.Add(id);
            // Runs after the slot write and the id append, so the completion handler observes
            // both.
            this.OnComplete();
        }
        /// <summary>
        /// All fields must be assigned before a sprite callback runs, since every method
        /// dereferences the array, the list and the action.
        /// </summary>
        public SpriteLoadContextA()
        {
        }
        /// <summary>
        /// Identical to SetSpriteInSlot01: store into the same Index, append the id, then signal
        /// completion.
        /// </summary>
        internal void SetSpriteInSlot02(ulong id, SpriteLoadKind kind, UnityEngine.Sprite sprite)
        {
            this.SpriteSlots[this.Index] = sprite;
            this.LoadedIds.Add(id);
            this.OnComplete();
        }

        /// <summary>
        /// Same body as the other sprite setters. The kind value is ignored here too.
        /// </summary>
        internal void SetSpriteInSlot03(ulong id, SpriteLoadKind kind, UnityEngine.Sprite sprite)
        {
            this.SpriteSlots[this.Index] = sprite;
            this.LoadedIds.Add(id);
            this.OnComplete();
        }

        /// <summary>
        /// Same behaviour as the other sprite setters. Repeated calls on one instance overwrite the
        /// same slot and append one id per call.
        /// </summary>
        internal void SetSpriteInSlot04(ulong id, SpriteLoadKind kind, UnityEngine.Sprite sprite)
        {
            this.SpriteSlots[this.Index] = sprite;
            this.LoadedIds.Add(id);
            this.OnComplete();
        }

        /// <summary>
        /// Same behaviour as the other setters. The slot write happens first, so LoadedIds and
        /// OnComplete only reflect calls whose Index was in range.
        /// </summary>
        internal void SetSpriteInSlot05(ulong id, SpriteLoadKind kind, UnityEngine.Sprite sprite)
        {
            this.SpriteSlots[this.Index] = sprite;
            this.LoadedIds.Add(id);
            this.OnComplete();
        }
    }
}
