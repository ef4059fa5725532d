/*
 * Records the result of a sprite load into a slot the caller has prepared, then signals that the
 * store happened. Each context object holds a sprite array, the slot index it writes to, a list
 * that collects item ids, and a no-argument callback. The constructors leave all of these at their
 * defaults, so they must be assigned before any store method runs. Every numbered store method in
 * a class runs the same three steps in the same order: write the sprite into its slot, append the
 * id, invoke the callback. The classes differ only in field names and in how many numbered copies
 * they carry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class UtilBattle
{
	private sealed partial class SpriteLoadContextA
    {
        /// <summary>
        /// Writes icon into SpriteSlots at the context's fixed Index, appends itemID to LoadedIds,
        /// then runs OnComplete. Index does not change here, so repeated calls on one context
        /// overwrite the same slot while LoadedIds grows by one entry per call. Example: slots of
        /// length 3, Index 2, LoadedIds holding [7]; a call with itemID 9 sets slot 2 and leaves
        /// LoadedIds as [7, 9].
        /// </summary>
        internal void StoreSpriteAndNotify1(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            // A null icon is stored as-is. An Index outside the array throws before the id is
            // recorded or the callback runs, so nothing else changes.
            this.SpriteSlots[this.Index] = icon;
            // List.Add does not check for duplicates, so the same itemID passed twice appears
            // twice.
            this.LoadedIds.Add(itemID);
            // Invoked last so the callback already sees the new sprite and id. An unassigned
            // delegate throws here, after both writes have happened.
            this.OnComplete();
        }

        /// <summary>
        /// Same steps and order as StoreSpriteAndNotify1, writing to the same slot. Calling more
        /// than one of these numbered methods on one context replaces the earlier sprite in that
        /// slot.
        /// </summary>
        internal void StoreSpriteAndNotify2(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            SpriteSlots[Index] = icon;
            LoadedIds.Add(itemID);
            OnComplete();
        }

        /// <summary>
        /// Identical body again; whichever numbered method runs last decides the sprite left in
        /// SpriteSlots[Index].
        /// </summary>
        internal void StoreSpriteAndNotify3(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            SpriteSlots[Index] = icon;
            LoadedIds.Add(itemID);
            OnComplete();
        }

        /// <summary>
        /// Fourth copy of the same sequence. OnComplete runs once per call, so a context driven N
        /// times notifies N times.
        /// </summary>
        internal void StoreSpriteAndNotify4(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            this.SpriteSlots[this.Index] = icon;
            this.LoadedIds.Add(itemID);
            this.OnComplete();
        }
    }

	/// <summary>
	/// Declares its own fields and keeps the same write, append, notify contract as the first
	/// context, with OnLoaded as the completion callback.
	/// </summary>
	private sealed class SpriteLoadContextB
    {
        /// <summary>
        /// Destination array whose element at Index is overwritten on each store. The field holds a
        /// reference, so the write is visible through any other reference to the same array.
        /// </summary>
        internal Sprite[] Sprites;
        /// <summary>
        /// Slot to fill. It defaults to 0 until assigned and must satisfy 0 &lt;= Index &lt;
        /// Sprites.Length, or the store throws IndexOutOfRangeException.
        /// </summary>
        internal int Index;
        /// <summary>
        /// Collects one id per store call, in call order, duplicates included. A null list makes
        /// the store throw after the sprite has already been written.
        /// </summary>
        internal List<ulong> LoadedIds;
        /// <summary>
        /// Called once at the end of each store. The Action takes no arguments, so any result has
        /// to be read through Sprites and LoadedIds.
        /// </summary>
        internal Action OnLoaded;

        /// <summary>
        /// Example: Sprites of length 4, Index 1, LoadedIds empty; a call with itemID 500 leaves
        /// Sprites[1] equal to icon, LoadedIds as [500], and OnLoaded invoked once.
        /// </summary>
        internal void StoreSpriteAndNotify1(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            this.Sprites[this.Index] = icon;
            this.LoadedIds.Add(itemID);
            // Runs last so the handler observes both updates. An exception from the handler
            // reaches the caller of this method, and the two writes stay in place.
            this.OnLoaded();
        }

        /// <summary>
        /// Empty constructor: Sprites, LoadedIds and OnLoaded start null and Index starts at 0, so
        /// all three references need setting before any store method is called.
        /// </summary>
        public SpriteLoadContextB()
        {
        }

        /// <summary>
        /// Same body as StoreSpriteAndNotify1. All six copies in this class target the same Index,
        /// so they cannot fill different slots of one array.
        /// </summary>
        internal void StoreSpriteAndNotify2(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify3(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify4(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify5(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            this.Sprites[this.Index] = icon;
            this.LoadedIds.Add(itemID);
            this.OnLoaded();
        }

        /// <summary>
        /// Sixth copy. Like the others, it throws NullReferenceException from its first statement
        /// if Sprites was never assigned, before LoadedIds is touched.
        /// </summary>
        internal void StoreSpriteAndNotify6(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            this.Sprites[this.Index] = icon;
            this.LoadedIds.Add(itemID);
            this.OnLoaded();
        }
    }

    /// <summary>
    /// Same fields and contract as SpriteLoadContextB, carrying thirty-five identical numbered
    /// store methods.
    /// </summary>
    private sealed class SpriteLoadContextC
    {
        /// <summary>
        /// Array written at Index on each store; any other holder of the same reference sees the
        /// change.
        /// </summary>
        internal Sprite[] Sprites;
        /// <summary>
        /// Zero unless assigned. A negative value, or one equal to or above Sprites.Length, throws
        /// before any other step runs.
        /// </summary>
        internal int Index;
        /// <summary>
        /// Grows by one per call whether or not that id is already present.
        /// </summary>
        internal List<ulong> LoadedIds;
        /// <summary>
        /// No-argument completion hook, invoked once per store.
        /// </summary>
        internal Action OnLoaded;

        /// <summary>
        /// Example trace: Sprites length 2, Index 0, LoadedIds [3, 3]; storing itemID 3 sets
        /// Sprites[0] and makes LoadedIds [3, 3, 3], since no de-duplication occurs.
        /// </summary>
        internal void StoreSpriteAndNotify1(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            this.Sprites[this.Index] = icon;
            this.LoadedIds.Add(itemID);
            // Runs after both writes, so a handler that counts LoadedIds sees the incremented
            // count.
            this.OnLoaded();
        }

        internal void StoreSpriteAndNotify2(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify3(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify4(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            this.Sprites[this.Index] = icon;
            this.LoadedIds.Add(itemID);
            this.OnLoaded();
        }

        internal void StoreSpriteAndNotify5(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            this.Sprites[this.Index] = icon;
            this.LoadedIds.Add(itemID);
            this.OnLoaded();
        }

        internal void StoreSpriteAndNotify6(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify7(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify8(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify9(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify10(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify11(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify12(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify13(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify14(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify15(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify16(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify17(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify18(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify19(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify20(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify21(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify22(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify23(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify24(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify25(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify26(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify27(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify28(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify29(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        /// <summary>
        /// Leaves every field at its default; assign Sprites, LoadedIds and OnLoaded before the
        /// first store.
        /// </summary>
        public SpriteLoadContextC()
        {
        }

        internal void StoreSpriteAndNotify30(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify31(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify32(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify33(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        internal void StoreSpriteAndNotify34(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }

        /// <summary>
        /// Last of the copies. As with the rest, calling it again on the same context overwrites
        /// Sprites[Index] and adds another id.
        /// </summary>
        internal void StoreSpriteAndNotify35(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            LoadedIds.Add(itemID);
            OnLoaded();
        }
    }

    private sealed partial class SpriteBuffer
    {
        /// <summary>
        /// Target array for each store. The slot at Index is replaced and other slots are left as
        /// they were.
        /// </summary>
        internal Sprite[] Sprites;
        /// <summary>
        /// Fixed slot for this buffer; starts at 0.
        /// </summary>
        internal int Index;
        /// <summary>
        /// Ordered record of the ids passed to the store methods, one entry per call.
        /// </summary>
        internal List<ulong> Ids;
        /// <summary>
        /// Change notification invoked after the slot and Ids are updated; it must be non-null by
        /// the first store.
        /// </summary>
        internal Action OnChanged;

        /// <summary>
        /// Same three-step store as the context classes, using Ids and OnChanged. Example: Sprites
        /// length 5, Index 4, Ids [1, 2]; storing itemID 8 sets Sprites[4] and makes Ids [1, 2, 8]
        /// before OnChanged fires.
        /// </summary>
        internal void StoreSpriteAndNotify1(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            this.Sprites[this.Index] = icon;
            this.Ids.Add(itemID);
            // A handler that calls a store method on this same buffer re-enters before the outer
            // call returns. That adds another id and overwrites the same slot.
            this.OnChanged();
        }

        internal void StoreSpriteAndNotify2(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify3(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify4(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            this.Sprites[this.Index] = icon;
            this.Ids.Add(itemID);
            this.OnChanged();
        }

        internal void StoreSpriteAndNotify5(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            this.Sprites[this.Index] = icon;
            this.Ids.Add(itemID);
            this.OnChanged();
        }

        internal void StoreSpriteAndNotify6(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify7(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify8(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify9(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify10(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify11(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify12(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify13(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify14(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify15(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify16(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify17(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify18(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify19(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify20(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify21(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify22(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify23(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify24(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        /// <summary>
        /// Default constructor; the thirty-one store methods depend on the fields being assigned
        /// beforehand.
        /// </summary>
        public SpriteBuffer()
        {
        }

        internal void StoreSpriteAndNotify25(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify26(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify27(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify28(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify29(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        internal void StoreSpriteAndNotify30(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }

        /// <summary>
        /// Final copy of the identical store. Each call changes one array element, the one at
        /// Index, whatever value it held before.
        /// </summary>
        internal void StoreSpriteAndNotify31(ulong itemID, SpriteLoadKind item, Sprite icon)
        {
            Sprites[Index] = icon;
            Ids.Add(itemID);
            OnChanged();
        }
    }
}
