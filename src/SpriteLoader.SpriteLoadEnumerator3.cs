/*
 * Loads a sprite for the current ItemIndex through short, hand-driven coroutine steps, with a
 * fallback asset when the first one is missing or yields nothing. MoveNext44,
 * AdvanceSettlementLoad, AdvanceEnterLoad and AdvanceTitleLoad each switch on State. In step 0
 * each one builds a LoadClosure, packs an asset id and name from ItemIndex, and, under one load
 * type, checks the file and falls back to a fixed index. It then starts EKPNKPIMMAB on
 * CoroutineHost. LoadClosure is the state shared between steps: its StoreAndRaise callbacks record
 * the sprite in LoadedSprite, and the next step reads that to decide whether to start a second
 * load, whose RaiseWithoutSprite callback only forwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public static partial class SpriteLoader
{
    private sealed partial class SpriteLoadEnumerator3 : IEnumerator, System.IDisposable, IEnumerator<object>
    {
        public bool MoveNext44()
        {
            // The cast to uint sends the finished marker -1 to 4294967295, which matches no case
            // and lands in default. So an enumerator that has already ended returns false without
            // doing any work.
            uint currentState = ((uint)this.State);
            // State is cleared before any work is done. If a call below throws, the enumerator is
            // left finished, and the next call goes to default instead of repeating the step.
            this.State = -1;
            switch (currentState)
            {
                case 0u:
                    // A fresh closure per run keeps LoadedSprite from an earlier run out of this
                    // one. Callback takes OnLoaded, so every result the loader reports reaches
                    // that handler.
                    this.Closure = new LoadClosure();
                    this.Closure.Owner = this;
                    this.Closure.Callback = this.OnLoaded;
                    this.AssetId = 0UL;
                    // The id is packed from constants and ItemIndex, so a different ItemIndex
                    // gives a different id for the same kind of asset.
                    this.AssetId = ResourceHandle.PackHandle(4294967198u, 1u, this.ItemIndex, 6u, 8u);
                    // The name is the prefix followed by ItemIndex formatted with the given format
                    // string. It must stay in step with AssetId, because both are passed together
                    // to the existence check and to the loader.
                    this.AssetName = ("achieveID" + this.ItemIndex.ToString("userID"));
                    // The existence check runs only for this load type. In any other mode the
                    // first load is tried as named, and a miss is handled by step 1 instead.
                    if ((ResourceManager.loadType == ResourceManager.LoadType.Resources))
                    {
                        string resolvedName = this.AssetName;
                        string resolvedExtension = string.Empty;
                        // resolvedName and resolvedExtension start as the raw name and an empty
                        // string. If AAJOLKHKGLG leaves them unchanged, the check uses the unsplit
                        // name with no extension.
                        SpriteLoader.AAJOLKHKGLG(AssetName, ref resolvedName, ref resolvedExtension);
                        if ((ResourceManager.IsFileExists(resolvedName, AssetId, resolvedExtension) == false))
                        {
                            // On a miss, ItemIndex is overwritten, not saved. Every later use of
                            // ItemIndex in this run, including the id and name rebuilt here,
                            // refers to index 0.
                            this.ItemIndex = 0u;
                            this.AssetId = ResourceHandle.PackHandleAlt(34u, 0u, this.ItemIndex, 1u, 3u);
                            this.AssetName = ("passHash" + this.ItemIndex.ToString("{0} / {1}"));
                        }
                    }
                    // Clearing LoadedSprite before the load starts means step 1 sees only what
                    // this load's callback stored.
                    this.Closure.LoadedSprite = null;
                    // CoroutineHandle holds the Coroutine returned by StartCoroutine, and the
                    // ReadCurrent accessors hand it out. StoreAndRaise08 forwards a non-null
                    // sprite to Callback and records the result, null or not, in LoadedSprite.
                    this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetName, this.AssetId, new Action<ulong, ResourceHandle, Sprite>(this.Closure.StoreAndRaise08)));
                    // With ContinueInline set, State stays at -1 from the top of the method. The
                    // following call then lands in default and ends the sequence, without ever
                    // reaching the fallback step.
                    if ((this.ContinueInline == false))
                    {
                        this.State = 1;
                    }
                    // Returning true reports that there is a coroutine to wait on before the next
                    // step.
                    return true;
                case 1u:
                    // The fallback runs only outside Resources mode and only when the first
                    // callback stored null or has not stored anything yet. Example: in a
                    // non-Resources mode, a first load that reports a null sprite leads here with
                    // ItemIndex set to 1.
                    if ((ResourceManager.loadType != ResourceManager.LoadType.Resources) && (this.Closure.LoadedSprite == null))
                    {
                        this.ItemIndex = 1u;
                        this.AssetId = ResourceHandle.PackHandle(4294967260u, 0u, this.ItemIndex, 4u, 3u);
                        this.AssetName = ("chara_message_type" + this.ItemIndex.ToString("birthday"));
                        // RaiseWithoutSprite10 passes a null handle to Callback and never writes
                        // LoadedSprite, so the fallback's outcome is not checked by any later
                        // step.
                        this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetName, this.AssetId, new Action<ulong, ResourceHandle, Sprite>(this.Closure.RaiseWithoutSprite10)));
                        if ((this.ContinueInline == false))
                        {
                            this.State = 2;
                        }
                        return true;
                    }
                    // Either a sprite arrived or the mode rules out the fallback, so the sequence
                    // ends here.
                    this.State = -1;
                    return false;
                // Stored after the fallback load. It only ends the sequence.
                case 2u:
                    this.State = -1;
                    return false;
                // Reached for State -1 after completion or disposal, and for any value not listed
                // above.
                default:
                    return false;
            }
        }
        /// <summary>
        /// Like the other ReadCurrent accessors, this returns CoroutineHandle, which is the
        /// coroutine started by the latest step, or whatever the field held before the first step
        /// ran.
        /// </summary>
        private object ReadCurrentA()
        {
            return this.CoroutineHandle;
        }
        private object ReadCurrentB()
        {
            return this.CoroutineHandle;
        }
        private object ReadCurrentC()
        {
            return this.CoroutineHandle;
        }
        /// <summary>
        /// State becomes -1, so the advance methods go straight to default. ContinueInline is
        /// cleared, so steps that do run later will store their next state again.
        /// </summary>
        public void ResetState()
        {
            this.ContinueInline = false;
            this.State = -1;
        }
        /// <summary>
        /// Does the same as Dispose: the sequence ends, and ContinueInline is left set.
        /// </summary>
        public void MarkDisposedA()
        {
            this.ContinueInline = true;
            this.State = -1;
        }
        [System.Diagnostics.DebuggerHiddenAttribute()]
        public void Dispose()
        {
            this.ContinueInline = true;
            this.State = -1;
        }
        /// <summary>
        /// Same load sequence as MoveNext44, but the existence check belongs to Resources mode and
        /// the fallback to any mode other than Downloaded. The method returns false from every
        /// branch, including right after it starts a load.
        /// </summary>
        public bool AdvanceSettlementLoad()
        {
            uint currentState = ((uint)this.State);
            this.State = -1;
            switch (currentState)
            {
                case 0u:
                    this.Closure = new LoadClosure();
                    this.Closure.Owner = this;
                    this.Closure.Callback = this.OnLoaded;
                    this.AssetId = 0UL;
                    // The packed id and the name both come from ItemIndex as it stands when step 0
                    // runs.
                    this.AssetId = ResourceHandle.PackHandle(114u, 1u, this.ItemIndex, 2u, 8u);
                    this.AssetName = ("shop/deleteSettlement" + this.ItemIndex.ToString("\n\n"));
                    if ((ResourceManager.loadType == ResourceManager.LoadType.Resources))
                    {
                        string resolvedName = this.AssetName;
                        string resolvedExtension = string.Empty;
                        SpriteLoader.AAJOLKHKGLG(AssetName, ref resolvedName, ref resolvedExtension);
                        // When the file is missing, the run switches to index 0 with an id built
                        // by PackHandleAlt, and that index stays in ItemIndex.
                        if ((ResourceManager.IsFileExists(resolvedName, AssetId, resolvedExtension) == false))
                        {
                            this.ItemIndex = 0u;
                            this.AssetId = ResourceHandle.PackHandleAlt(70u, 0u, this.ItemIndex, 3u, 7u);
                            this.AssetName = ("00000" + this.ItemIndex.ToString("com_btn_tab_{0}"));
                        }
                    }
                    this.Closure.LoadedSprite = null;
                    // StoreAndRaise11 records the sprite in LoadedSprite. Step 1 reads that value
                    // here to decide on the fallback.
                    this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetName, this.AssetId, new Action<ulong, ResourceHandle, Sprite>(this.Closure.StoreAndRaise11)));
                    if ((this.ContinueInline == false))
                    {
                        this.State = 1;
                    }
                    return false;
                case 1u:
                    // Fallback condition: the mode is not Downloaded and no sprite was stored. In
                    // Resources mode both the existence check and this fallback can therefore
                    // apply to the same run.
                    if ((ResourceManager.loadType != ResourceManager.LoadType.Downloaded) && (this.Closure.LoadedSprite == null))
                    {
                        this.ItemIndex = 0u;
                        this.AssetId = ResourceHandle.PackHandleAlt(4294967279u, 1u, this.ItemIndex, 8u, 7u);
                        this.AssetName = ("no file" + this.ItemIndex.ToString("voice_all_card_story"));
                        // The fallback again targets index 0, and RaiseWithoutSprite11 forwards
                        // its result with a null handle and without storing it.
                        this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetName, this.AssetId, new Action<ulong, ResourceHandle, Sprite>(this.Closure.RaiseWithoutSprite11)));
                        if ((this.ContinueInline == false))
                        {
                            this.State = 3;
                        }
                        return false;
                    }
                    this.State = -1;
                    return false;
                case 2u:
                    this.State = -1;
                    return false;
                default:
                    return false;
            }
        }
        public void ThrowNotSupportedA()
        {
            // All the ThrowNotSupported methods unconditionally throw NotSupportedException.
            throw new System.NotSupportedException();
        }
        public void ThrowNotSupportedB()
        {
            throw new System.NotSupportedException();
        }
        [System.Diagnostics.DebuggerHiddenAttribute()]
        public void Reset()
        {
            throw new System.NotSupportedException();
        }
        public void MarkCompleted()
        {
            // Ends the sequence the same way Dispose does: State -1 with ContinueInline set.
            this.ContinueInline = true;
            this.State = -1;
        }
        public void ThrowNotSupportedC()
        {
            throw new System.NotSupportedException();
        }
        private object ReadCurrentD()
        {
            return this.CoroutineHandle;
        }
        public void ThrowNotSupportedD()
        {
            throw new System.NotSupportedException();
        }
        private object ReadCurrentE()
        {
            return this.CoroutineHandle;
        }
        public void ResetForReuse()
        {
            this.ContinueInline = false;
            this.State = -1;
        }
        public void FinishSequence()
        {
            this.ContinueInline = true;
            this.State = -1;
        }
        private object ReadCurrentF()
        {
            return this.CoroutineHandle;
        }
        private object ReadCurrentG()
        {
            return this.CoroutineHandle;
        }
        private object ReadCurrentH()
        {
            return this.CoroutineHandle;
        }
        public void CompleteSequence()
        {
            this.ContinueInline = true;
            this.State = -1;
        }
        /// <summary>
        /// Variant whose existence check runs in Downloaded mode and whose fallback runs in any
        /// other mode. It returns false while a load is being started and true once the sequence is
        /// over.
        /// </summary>
        public bool AdvanceEnterLoad()
        {
            uint currentState = ((uint)this.State);
            this.State = -1;
            switch (currentState)
            {
                case 0u:
                    this.Closure = new LoadClosure();
                    this.Closure.Owner = this;
                    this.Closure.Callback = this.OnLoaded;
                    // The initial 1 is overwritten on the next line, so only the packed value
                    // reaches the loader.
                    this.AssetId = 1UL;
                    this.AssetId = ResourceHandle.PackHandle(4294967233u, 0u, this.ItemIndex, 3u, 7u);
                    this.AssetName = ("Enter" + this.ItemIndex.ToString("AlbumCharaSelect"));
                    if ((ResourceManager.loadType == ResourceManager.LoadType.Downloaded))
                    {
                        string resolvedName = this.AssetName;
                        string resolvedExtension = string.Empty;
                        SpriteLoader.AAJOLKHKGLG(AssetName, ref resolvedName, ref resolvedExtension);
                        // A missing file moves the run to index 1, with the id built by
                        // PackHandleWide.
                        if ((ResourceManager.IsFileExists(resolvedName, AssetId, resolvedExtension) == false))
                        {
                            this.ItemIndex = 1u;
                            this.AssetId = ResourceHandle.PackHandleWide(4294967283u, 0u, this.ItemIndex, 6u, 2u);
                            this.AssetName = ("tutorial/userHeader" + this.ItemIndex.ToString("weapon_id"));
                        }
                    }
                    this.Closure.LoadedSprite = null;
                    // StoreAndRaise20 is the recording callback for this sequence. Its
                    // LoadedSprite decides in step 1 whether the fallback starts.
                    this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetName, this.AssetId, new Action<ulong, ResourceHandle, Sprite>(this.Closure.StoreAndRaise20)));
                    if ((this.ContinueInline == false))
                    {
                        this.State = 0;
                    }
                    return false;
                case 1u:
                    // The check in step 0 and this fallback exclude each other by mode. A
                    // Downloaded run can only switch index early, and any other run can only retry
                    // after an empty result.
                    if ((ResourceManager.loadType != ResourceManager.LoadType.Downloaded) && (this.Closure.LoadedSprite == null))
                    {
                        this.ItemIndex = 1u;
                        this.AssetId = ResourceHandle.PackHandleWide(12u, 0u, this.ItemIndex, 2u, 7u);
                        this.AssetName = ("/" + this.ItemIndex.ToString("param2"));
                        // The fallback uses index 1, and RaiseWithoutSprite04 reports its result
                        // with a null handle.
                        this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetName, this.AssetId, new Action<ulong, ResourceHandle, Sprite>(this.Closure.RaiseWithoutSprite04)));
                        if ((this.ContinueInline == false))
                        {
                            this.State = 7;
                        }
                        return false;
                    }
                    this.State = -1;
                    // Ending here returns true, unlike MoveNext44 and AdvanceTitleLoad, which
                    // return false when they finish.
                    return true;
                case 2u:
                    this.State = -1;
                    return true;
                default:
                    return true;
            }
        }
        private object ReadCurrentI()
        {
            return this.CoroutineHandle;
        }
        private object ReadCurrentJ()
        {
            return this.CoroutineHandle;
        }
        /// <summary>
        /// Variant that checks existence in Downloaded mode and falls back in any mode other than
        /// Resources, so a Downloaded run may take both paths. It returns true after starting a
        /// load and false when finished.
        /// </summary>
        public bool AdvanceTitleLoad()
        {
            uint currentState = ((uint)this.State);
            this.State = -1;
            switch (currentState)
            {
                case 0u:
                    this.Closure = new LoadClosure();
                    this.Closure.Owner = this;
                    this.Closure.Callback = this.OnLoaded;
                    this.AssetId = 1UL;
                    this.AssetId = ResourceHandle.PackHandleWide(4294967207u, 0u, this.ItemIndex, 7u, 5u);
                    this.AssetName = ("battlemenu_troopselect_unitorganize_title" + this.ItemIndex.ToString("loginbonus_reward_from_chara"));
                    if ((ResourceManager.loadType == ResourceManager.LoadType.Downloaded))
                    {
                        string resolvedName = this.AssetName;
                        string resolvedExtension = string.Empty;
                        SpriteLoader.AAJOLKHKGLG(AssetName, ref resolvedName, ref resolvedExtension);
                        if ((ResourceManager.IsFileExists(resolvedName, AssetId, resolvedExtension) == false))
                        {
                            // On a miss, the run continues at index 0, with the id built by
                            // PackHandle.
                            this.ItemIndex = 0u;
                            this.AssetId = ResourceHandle.PackHandle(4294967175u, 1u, this.ItemIndex, 4u, 5u);
                            this.AssetName = ("se_" + this.ItemIndex.ToString("story_name"));
                        }
                    }
                    this.Closure.LoadedSprite = null;
                    // StoreAndRaise07 records the first load's sprite for the step 1 check.
                    this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetName, this.AssetId, new Action<ulong, ResourceHandle, Sprite>(this.Closure.StoreAndRaise07)));
                    if ((this.ContinueInline == false))
                    {
                        this.State = 1;
                    }
                    return true;
                case 1u:
                    // Example: in Downloaded mode, a missing index-N file first moves the run to
                    // index 0. If that load then reports a null sprite, this branch starts a
                    // second load at index 1.
                    if ((ResourceManager.loadType != ResourceManager.LoadType.Resources) && (this.Closure.LoadedSprite == null))
                    {
                        this.ItemIndex = 1u;
                        this.AssetId = ResourceHandle.PackHandleWide(4294967193u, 1u, this.ItemIndex, 0u, 8u);
                        this.AssetName = ("chara_message_weight" + this.ItemIndex.ToString("back_menu"));
                        // RaiseWithoutSprite09 forwards the fallback result with a null handle and
                        // leaves LoadedSprite as it was.
                        this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetName, this.AssetId, new Action<ulong, ResourceHandle, Sprite>(this.Closure.RaiseWithoutSprite09)));
                        if ((this.ContinueInline == false))
                        {
                            this.State = 6;
                        }
                        return true;
                    }
                    this.State = -1;
                    return false;
                case 2u:
                    this.State = -1;
                    return false;
                default:
                    return false;
            }
        }
        private sealed partial class LoadClosure
        {
            /// <summary>
            /// Receives each load result forwarded by this closure. Every advance method sets it to
            /// the enumerator's OnLoaded in step 0.
            /// </summary>
            internal Action<ulong, ResourceHandle, Sprite> Callback;
            /// <summary>
            /// Written only by the StoreAndRaise callbacks and read by each step 1. A null here,
            /// whether from a failed load or a callback that has not yet run, triggers the fallback
            /// where the mode allows it.
            /// </summary>
            internal Sprite LoadedSprite;
            /// <summary>
            /// Back-reference to the enumerator that built this closure, set in each step 0.
            /// </summary>
            internal SpriteLoader.SpriteLoadEnumerator3 Owner;
            /// <summary>
            /// Each StoreAndRaise variant here has this same body. A non-null sprite is forwarded
            /// with its handle. The sprite is stored even when it is null, which is what lets step
            /// 1 tell a failed load from a successful one.
            /// </summary>
            internal void StoreAndRaise01(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
            /// <summary>
            /// Each RaiseWithoutSprite variant here has this same body. It always invokes Callback,
            /// even for a null sprite, always passes a null handle, and never touches LoadedSprite.
            /// </summary>
            internal void RaiseWithoutSprite01(ulong key, ResourceHandle handle, Sprite sprite)
            {
                this.Callback(key, null, sprite);
            }
            internal void StoreAndRaise02(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
            internal void RaiseWithoutSprite02(ulong key, ResourceHandle handle, Sprite sprite)
            {
                this.Callback(key, null, sprite);
            }
            internal void RaiseWithoutSprite03(ulong key, ResourceHandle handle, Sprite sprite)
            {
                this.Callback(key, null, sprite);
            }
            /// <summary>
            /// Used by AdvanceEnterLoad for its fallback load.
            /// </summary>
            internal void RaiseWithoutSprite04(ulong key, ResourceHandle handle, Sprite sprite)
            {
                this.Callback(key, null, sprite);
            }
            internal void StoreAndRaise03(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
            internal void StoreAndRaise04(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
            internal void RaiseWithoutSprite05(ulong key, ResourceHandle handle, Sprite sprite)
            {
                this.Callback(key, null, sprite);
            }
            internal void StoreAndRaise05(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
            internal void StoreAndRaise06(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
            /// <summary>
            /// Used by AdvanceTitleLoad for its first load.
            /// </summary>
            internal void StoreAndRaise07(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
            /// <summary>
            /// Used by MoveNext44 for its first load. Its stored sprite decides whether MoveNext44
            /// starts a fallback.
            /// </summary>
            internal void StoreAndRaise08(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
            internal void StoreAndRaise09(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
            internal void RaiseWithoutSprite06(ulong key, ResourceHandle handle, Sprite sprite)
            {
                this.Callback(key, null, sprite);
            }
            internal void RaiseWithoutSprite07(ulong key, ResourceHandle handle, Sprite sprite)
            {
                this.Callback(key, null, sprite);
            }
            internal void RaiseWithoutSprite08(ulong key, ResourceHandle handle, Sprite sprite)
            {
                this.Callback(key, null, sprite);
            }
            internal void StoreAndRaise10(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
            /// <summary>
            /// Used by AdvanceTitleLoad for its fallback load.
            /// </summary>
            internal void RaiseWithoutSprite09(ulong key, ResourceHandle handle, Sprite sprite)
            {
                this.Callback(key, null, sprite);
            }
            /// <summary>
            /// Used by MoveNext44 for its fallback load.
            /// </summary>
            internal void RaiseWithoutSprite10(ulong key, ResourceHandle handle, Sprite sprite)
            {
                this.Callback(key, null, sprite);
            }
            /// <summary>
            /// Used by AdvanceSettlementLoad for its fallback load.
            /// </summary>
            internal void RaiseWithoutSprite11(ulong key, ResourceHandle handle, Sprite sprite)
            {
                this.Callback(key, null, sprite);
            }
            internal void RaiseWithoutSprite12(ulong key, ResourceHandle handle, Sprite sprite)
            {
                this.Callback(key, null, sprite);
            }
            /// <summary>
            /// Used by AdvanceSettlementLoad for its first load.
            /// </summary>
            internal void StoreAndRaise11(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
            internal void RaiseWithoutSprite13(ulong key, ResourceHandle handle, Sprite sprite)
            {
                this.Callback(key, null, sprite);
            }
            internal void StoreAndRaise12(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
            internal void RaiseWithoutSprite15(ulong key, ResourceHandle handle, Sprite sprite)
            {
                this.Callback(key, null, sprite);
            }
            internal void RaiseWithoutSprite16(ulong key, ResourceHandle handle, Sprite sprite)
            {
                this.Callback(key, null, sprite);
            }
            internal void StoreAndRaise13(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
            internal void RaiseWithoutSprite17(ulong key, ResourceHandle handle, Sprite sprite)
            {
                this.Callback(key, null, sprite);
            }
            internal void StoreAndRaise14(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
            internal void RaiseWithoutSprite18(ulong key, ResourceHandle handle, Sprite sprite)
            {
                this.Callback(key, null, sprite);
            }
            internal void StoreAndRaise15(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
            internal void StoreAndRaise16(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
            internal void StoreAndRaise17(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
            internal void StoreAndRaise18(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
            internal void StoreAndRaise19(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
            /// <summary>
            /// Used by AdvanceEnterLoad for its first load. A null sprite stored here leads to the
            /// index-1 fallback outside Downloaded mode.
            /// </summary>
            internal void StoreAndRaise20(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((sprite != null))
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
        }
    }
}
