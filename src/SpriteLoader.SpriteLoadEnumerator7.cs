/*
 * Runs a two-step sprite load as a hand-written enumerator whose progress lives in State. Step 0
 * reads a numeric id from AssetPath, packs it into AssetKey with ResourceHandle, adds a prefix to
 * the path and starts a SpriteLoader.EKPNKPIMMAB coroutine on SpriteLoader.CoroutineHost with a
 * relay from a fresh LoadContext. Step 1 checks Context.LoadedSprite, and if it is still null,
 * starts a fallback load that reports straight to OnSpriteLoaded. MoveNext drives only
 * RunUserNicknameLoad; the other Run methods repeat the pattern with their own markers, prefixes
 * and relays. Dispose sets IsCancelled so that no further step is scheduled.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static partial class SpriteLoader {
    private sealed partial class SplitPathLoader : IEnumerator, IDisposable, IEnumerator<object> {
        private sealed partial class SpriteCallbackHolder {
            /// <summary>
            /// Sends a sprite to OnLoaded only when it is non-null, but always stores it in
            /// LoadedSprite. A null result therefore clears any sprite stored earlier, which lets a
            /// caller tell from LoadedSprite == null that the latest load failed.
            /// </summary>
            internal void RelayLoaded1(ulong assetKey, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    this.OnLoaded(assetKey, handle, sprite);
                }
                // This runs after OnLoaded, so OnLoaded still sees the previous LoadedSprite.
                // Moving this line above the call would let OnLoaded see the new sprite instead.
                this.LoadedSprite = sprite;
            }

            internal void RelayLoaded2(ulong assetKey, ResourceHandle handle, Sprite sprite) {
                // Unity overloads == for UnityEngine.Object, so a Sprite that has been destroyed
                // also compares equal to null here. Such a sprite is not forwarded, but it is
                // still stored below.
                if (sprite != null) {
                    this.OnLoaded(assetKey, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void RelayLoaded3(ulong assetKey, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    this.OnLoaded(assetKey, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void RelayLoaded4(ulong assetKey, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    this.OnLoaded(assetKey, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void RelayLoaded5(ulong assetKey, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    this.OnLoaded(assetKey, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            /// <summary>
            /// Same as RelayLoaded1: forward only if non-null, then always overwrite LoadedSprite.
            /// Several numbered relays exist so that each can be bound as a separate delegate.
            /// </summary>
            internal void RelayLoaded6(ulong assetKey, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    this.OnLoaded(assetKey, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void RelayLoaded7(ulong assetKey, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    this.OnLoaded(assetKey, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void RelayLoaded8(ulong assetKey, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    this.OnLoaded(assetKey, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void RelayLoaded9(ulong assetKey, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    this.OnLoaded(assetKey, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void RelayLoaded10(ulong assetKey, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    this.OnLoaded(assetKey, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void RelayLoaded11(ulong assetKey, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    this.OnLoaded(assetKey, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void RelayLoaded12(ulong assetKey, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    this.OnLoaded(assetKey, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            /// <summary>
            /// Like the other relays, a null sprite here skips OnLoaded but still resets
            /// LoadedSprite to null.
            /// </summary>
            internal void RelayLoaded13(ulong assetKey, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    this.OnLoaded(assetKey, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
        }
    }

    private sealed partial class SpriteLoadEnumerator7 : IEnumerator, IDisposable, IEnumerator<object> {
    	/// <summary>
    	/// Both Current views return the handle of the coroutine started by the latest step. Before
    	/// the first step it is null.
    	/// </summary>
    	object IEnumerator.Current => CoroutineHandle;
    	object IEnumerator<object>.Current => CoroutineHandle;
    	/// <summary>
    	/// Reset is not supported. To rerun the enumerator, a caller must set State back to 0
    	/// directly.
    	/// </summary>
    	public void Reset() => throw new NotSupportedException();
    	/// <summary>
    	/// Dispose cancels the load rather than releasing resources. It marks the enumerator
    	/// cancelled and ends the state machine.
    	/// </summary>
    	public void Dispose() => RequestStop();
    	/// <summary>
    	/// MoveNext always runs the user-nickname load. The other Run methods are reached only when
    	/// called directly.
    	/// </summary>
    	public bool MoveNext() => RunUserNicknameLoad();
        /// <summary>
        /// The packed key passed to the loader. It is rebuilt from ParsedId by each step that
        /// starts a load.
        /// </summary>
        internal ulong AssetKey;

        /// <summary>
        /// On entry, this is the caller's path holding the id. Step 0 then replaces it with the
        /// prefixed path, and the fallback branch replaces it with a constant.
        /// </summary>
        internal string AssetPath;

        internal uint ParsedId;

        /// <summary>
        /// The caller's callback. Step 0 copies it into Context.Callback, and the fallback branch
        /// passes it to the loader as it is.
        /// </summary>
        internal Action<ulong, ResourceHandle, Sprite> OnSpriteLoaded;

        /// <summary>
        /// The coroutine most recently started, returned as Current. Each step overwrites it.
        /// </summary>
        internal object CoroutineHandle;

        /// <summary>
        /// Once set, a step that starts a coroutine leaves State at -1 instead of moving on, so no
        /// later step runs.
        /// </summary>
        internal bool IsCancelled;

        /// <summary>
        /// 0 runs the setup step and 1 runs the fallback check. -1 and every other value (the
        /// fallback branches write 2, 4, 5, 6 and 7) match no case and end the sequence.
        /// </summary>
        internal int State;

        /// <summary>
        /// Per-run context that is rebuilt in every step 0. Its LoadedSprite is what step 1 reads
        /// to decide whether a fallback is needed.
        /// </summary>
        private LoadContext Context;

        public bool RunUserNicknameLoad() {
            // State is read and then set to -1 before any work. If the step throws, or does not
            // choose a next state, later calls find no case and return false.
            uint num = (uint)this.State;
            this.State = -1;
            switch (num) {
            case 0u:
                this.Context = new LoadContext();
                this.Context.Owner = this;
                this.Context.Callback = this.OnSpriteLoaded;
                this.AssetKey = 1uL;
                // Example: AssetPath "42" has no marker, so LastIndexOf gives -1, +1 gives 0,
                // Substring(0) is "42", and ParsedId becomes 42. uint.Parse throws if the
                // remaining text is not an unsigned number.
                this.ParsedId = uint.Parse(this.AssetPath.Substring(this.AssetPath.LastIndexOf("userNickname") + 1));
                this.AssetKey = ResourceHandle.PackHandle(65u, 77u, this.ParsedId, 3u, 7u);
                // The prefix is added only after the id is parsed, so parsing sees only the
                // caller's text.
                this.AssetPath = "https://assets.example" + this.AssetPath;
                // Cleared before the load starts, so step 1 cannot mistake a sprite from an
                // earlier run for this run's result.
                this.Context.LoadedSprite = null;
                // The relay bound here, not OnSpriteLoaded itself, goes to the loader. The result
                // is meant to pass through Context before step 1 looks at LoadedSprite.
                this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.Context.RelaySprite4)));
                // The cancel flag is checked only after StartCoroutine returns. If it was set by
                // then, State stays -1 and the fallback check never runs.
                if (!this.IsCancelled) {
                    this.State = 1;
                }
                // Every path of this method returns false. A caller that stops when MoveNext
                // returns false ends iteration here, even though State is now 1.
                return false;
            case 1u:
                if (this.Context.LoadedSprite == null) {
                    // The fallback path is assigned before parsing, so its id comes from this
                    // constant and not from the caller's path. Unlike step 0, no prefix is added.
                    this.AssetPath = "status";
                    this.ParsedId = uint.Parse(this.AssetPath.Substring(this.AssetPath.LastIndexOf("areaID") + 1));
                    this.AssetKey = ResourceHandle.PackHandleWide(4294967253u, 75u, this.ParsedId, 8u, 1u);
                    // The fallback reports straight to the caller's callback, so
                    // Context.LoadedSprite is not updated through this call.
                    this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetPath, this.AssetKey, this.Context.Callback));
                    if (!this.IsCancelled) {
                        // State 0 sends the next call back to the setup branch. That branch builds
                        // a new context and parses the fallback path now held in AssetPath.
                        this.State = 0;
                    }
                    return false;
                }
                // When the first load produced a sprite, State stays -1 and nothing more happens.
                break;
            }
            return false;
        }

        /// <summary>
        /// This and the other Reject methods throw NotSupportedException without changing any
        /// state.
        /// </summary>
        public void RejectReset1() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the same handle as Current. Like the other ReadCurrent methods, it has no side
        /// effects.
        /// </summary>
        private object ReadCurrent1() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Sets both fields, so the next Run call returns false at once and any step still in
        /// progress will not choose a next state.
        /// </summary>
        public void RequestStop() {
            this.IsCancelled = true;
            this.State = -1;
        }

        private object ReadCurrent2() {
            return this.CoroutineHandle;
        }

        public void RejectDispose1() {
            throw new NotSupportedException();
        }

        public void RejectReset2() {
            throw new NotSupportedException();
        }

        public void RejectReset3() {
            throw new NotSupportedException();
        }

        private object ReadCurrent3() {
            return this.CoroutineHandle;
        }

        private object ReadCurrent4() {
            return this.CoroutineHandle;
        }

        public void RejectDispose2() {
            throw new NotSupportedException();
        }

        private object ReadCurrent5() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Clears cancellation but leaves State at -1, not 0. A Run method will start loading again
        /// only after State is set to 0.
        /// </summary>
        public void ResetFirstLoad() {
            this.IsCancelled = false;
            this.State = -1;
        }

        private object ReadCurrent6() {
            return this.CoroutineHandle;
        }

        private object ReadCurrent7() {
            return this.CoroutineHandle;
        }

        public void RejectReset4() {
            throw new NotSupportedException();
        }

        private object ReadCurrent8() {
            return this.CoroutineHandle;
        }

        private object ReadCurrent9() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Same two steps as RunUserNicknameLoad with its own marker, prefix, packing call and
        /// relay. After the fallback it moves to State 4, which has no case, so that is its last
        /// step.
        /// </summary>
        public bool RunMasterVersionLoad() {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num) {
            case 0u:
                this.Context = new LoadContext();
                this.Context.Owner = this;
                this.Context.Callback = this.OnSpriteLoaded;
                this.AssetKey = 1uL;
                // The "+ 1" offset works as in the other loads: a path without the marker is
                // parsed whole.
                this.ParsedId = uint.Parse(this.AssetPath.Substring(this.AssetPath.LastIndexOf("masterVersion") + 1));
                this.AssetKey = ResourceHandle.PackHandleAlt(54u, 4294967178u, this.ParsedId, 5u, 3u);
                this.AssetPath = "一体どうなさったんです？" + this.AssetPath;
                this.Context.LoadedSprite = null;
                // OnSpriteLoaded28 is this method's relay on the new context, bound in the place
                // of RelaySprite4.
                this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.Context.OnSpriteLoaded28)));
                if (!this.IsCancelled) {
                    this.State = 1;
                }
                return false;
            case 1u:
                if (this.Context.LoadedSprite == null) {
                    this.AssetPath = "com_btn_m_off_yellow";
                    this.ParsedId = uint.Parse(this.AssetPath.Substring(this.AssetPath.LastIndexOf("アプリを終了しますか？") + 1));
                    this.AssetKey = ResourceHandle.PackHandle(40u, 16u, this.ParsedId, 6u, 6u);
                    this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetPath, this.AssetKey, this.Context.Callback));
                    if (!this.IsCancelled) {
                        this.State = 4;
                    }
                    return false;
                }
                break;
            }
            return false;
        }

        /// <summary>
        /// Unlike the loads before it, both steps that start a coroutine return true. A
        /// MoveNext-style driver would therefore call again after each one.
        /// </summary>
        public bool RunBattleMenuLoad() {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num) {
            case 0u:
                this.Context = new LoadContext();
                this.Context.Owner = this;
                this.Context.Callback = this.OnSpriteLoaded;
                this.AssetKey = 0uL;
                // Here the offset is + 0, so when the marker is found, the substring starts at the
                // marker itself rather than one character after it.
                this.ParsedId = uint.Parse(this.AssetPath.Substring(this.AssetPath.LastIndexOf("op.usm") + 0));
                this.AssetKey = ResourceHandle.PackHandleWide(4294967292u, 122u, this.ParsedId, 8u, 4u);
                this.AssetPath = "battlemenu_questselect_details" + this.AssetPath;
                this.Context.LoadedSprite = null;
                this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.Context.OnSpriteLoaded32)));
                if (!this.IsCancelled) {
                    this.State = 1;
                }
                return true;
            case 1u:
                if (this.Context.LoadedSprite == null) {
                    this.AssetPath = "rare_rate";
                    this.ParsedId = uint.Parse(this.AssetPath.Substring(this.AssetPath.LastIndexOf("rewardDataList") + 0));
                    this.AssetKey = ResourceHandle.PackHandleWide(99u, 4294967253u, this.ParsedId, 7u, 1u);
                    this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetPath, this.AssetKey, this.Context.Callback));
                    if (!this.IsCancelled) {
                        // State 4 matches no case, so the call after the fallback ends the
                        // sequence.
                        this.State = 4;
                    }
                    return true;
                }
                break;
            }
            return false;
        }

        public void RejectReset5() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Has the same effect as ResetFirstLoad: cancellation cleared and State -1.
        /// </summary>
        public void ResetSecondLoad() {
            this.IsCancelled = false;
            this.State = -1;
        }

        private object ReadCurrent10() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Follows the same two steps, with OnSpriteLoaded09 as the first-step relay and State 5
        /// after the fallback.
        /// </summary>
        public bool RunUserRegistrationLoad() {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num) {
            case 0u:
                this.Context = new LoadContext();
                this.Context.Owner = this;
                this.Context.Callback = this.OnSpriteLoaded;
                this.AssetKey = 0uL;
                this.ParsedId = uint.Parse(this.AssetPath.Substring(this.AssetPath.LastIndexOf("actionTypeValue") + 1));
                this.AssetKey = ResourceHandle.PackHandle(67u, 117u, this.ParsedId, 7u, 8u);
                this.AssetPath = "common/userRegist" + this.AssetPath;
                this.Context.LoadedSprite = null;
                this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.Context.OnSpriteLoaded09)));
                if (!this.IsCancelled) {
                    this.State = 1;
                }
                return false;
            case 1u:
                if (this.Context.LoadedSprite == null) {
                    this.AssetPath = "voice_all_card_story";
                    // The fallback marker uses + 0 as well, so any match position is kept
                    // unchanged as the start index.
                    this.ParsedId = uint.Parse(this.AssetPath.Substring(this.AssetPath.LastIndexOf("enemy_spr") + 0));
                    this.AssetKey = ResourceHandle.PackHandleAlt(70u, 4294967238u, this.ParsedId, 5u, 3u);
                    this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetPath, this.AssetKey, this.Context.Callback));
                    if (!this.IsCancelled) {
                        this.State = 5;
                    }
                    return false;
                }
                break;
            }
            return false;
        }

        public void ResetThirdLoad() {
            this.IsCancelled = false;
            this.State = -1;
        }

        public void RejectDispose3() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Both steps that start a coroutine return true. The fallback ends in State 6, which has
        /// no case.
        /// </summary>
        public bool RunGachaFrameLoad() {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num) {
            case 0u:
                this.Context = new LoadContext();
                this.Context.Owner = this;
                this.Context.Callback = this.OnSpriteLoaded;
                this.AssetKey = 0uL;
                this.ParsedId = uint.Parse(this.AssetPath.Substring(this.AssetPath.LastIndexOf("Base Layer.Bushou_Roop_A") + 1));
                this.AssetKey = ResourceHandle.PackHandleAlt(4294967239u, 4294967281u, this.ParsedId, 5u, 5u);
                // The prefix is joined as plain text, so the "{0}" in it stays literally in the
                // path unless the loader formats it.
                this.AssetPath = "gch_frame_{0}" + this.AssetPath;
                this.Context.LoadedSprite = null;
                this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.Context.RelaySprite2)));
                if (!this.IsCancelled) {
                    this.State = 1;
                }
                return true;
            case 1u:
                if (this.Context.LoadedSprite == null) {
                    this.AssetPath = "N";
                    this.ParsedId = uint.Parse(this.AssetPath.Substring(this.AssetPath.LastIndexOf("beforeLevel") + 1));
                    this.AssetKey = ResourceHandle.PackHandleWide(90u, 4294967182u, this.ParsedId, 6u, 7u);
                    this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetPath, this.AssetKey, this.Context.Callback));
                    if (!this.IsCancelled) {
                        this.State = 6;
                    }
                    return true;
                }
                break;
            }
            return false;
        }

        private object ReadCurrent11() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// The setup step uses OnSpriteLoaded11 as its relay. The fallback moves to State 2, which
        /// has no case.
        /// </summary>
        public bool RunChapterLoad() {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num) {
            case 0u:
                this.Context = new LoadContext();
                this.Context.Owner = this;
                this.Context.Callback = this.OnSpriteLoaded;
                this.AssetKey = 1uL;
                // With "+ 1", a path lacking the marker is parsed whole, as in the other loads.
                this.ParsedId = uint.Parse(this.AssetPath.Substring(this.AssetPath.LastIndexOf("common_user_exp") + 1));
                this.AssetKey = ResourceHandle.PackHandle(71u, 4294967182u, this.ParsedId, 2u, 2u);
                this.AssetPath = "chapter_id" + this.AssetPath;
                this.Context.LoadedSprite = null;
                this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.Context.OnSpriteLoaded11)));
                if (!this.IsCancelled) {
                    this.State = 1;
                }
                return true;
            case 1u:
                if (this.Context.LoadedSprite == null) {
                    this.AssetPath = "menu_prebox_name";
                    this.ParsedId = uint.Parse(this.AssetPath.Substring(this.AssetPath.LastIndexOf("totalPower") + 1));
                    this.AssetKey = ResourceHandle.PackHandleAlt(86u, 4294967267u, this.ParsedId, 0u, 2u);
                    this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetPath, this.AssetKey, this.Context.Callback));
                    if (!this.IsCancelled) {
                        // State 2 is not handled, so after the fallback the next call returns
                        // false.
                        this.State = 2;
                    }
                    return true;
                }
                break;
            }
            return false;
        }

        /// <summary>
        /// Both steps return false, as in RunUserNicknameLoad. The fallback moves to State 7.
        /// </summary>
        public bool RunEnemySpriteLoad() {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num) {
            case 0u:
                this.Context = new LoadContext();
                this.Context.Owner = this;
                this.Context.Callback = this.OnSpriteLoaded;
                this.AssetKey = 1uL;
                this.ParsedId = uint.Parse(this.AssetPath.Substring(this.AssetPath.LastIndexOf("unitSkillDataList") + 0));
                this.AssetKey = ResourceHandle.PackHandleWide(104u, 4294967199u, this.ParsedId, 5u, 1u);
                this.AssetPath = "enemy_spr" + this.AssetPath;
                this.Context.LoadedSprite = null;
                this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.Context.OnSpriteLoaded02)));
                if (!this.IsCancelled) {
                    this.State = 1;
                }
                return false;
            case 1u:
                if (this.Context.LoadedSprite == null) {
                    this.AssetPath = "com_btn_m_off_{0}";
                    // The fallback finds the last "." in its own constant path and parses the text
                    // after it.
                    this.ParsedId = uint.Parse(this.AssetPath.Substring(this.AssetPath.LastIndexOf(".") + 1));
                    this.AssetKey = ResourceHandle.PackHandle(89u, 46u, this.ParsedId, 1u, 1u);
                    this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetPath, this.AssetKey, this.Context.Callback));
                    if (!this.IsCancelled) {
                        this.State = 7;
                    }
                    return false;
                }
                break;
            }
            return false;
        }

        private object ReadCurrent12() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Like the other Reset methods, this only clears the flag and parks State at -1.
        /// </summary>
        public void ResetFourthLoad() {
            this.IsCancelled = false;
            this.State = -1;
        }

        /// <summary>
        /// Returns true after each started load. The first step uses OnSpriteLoaded30, and the
        /// fallback parks State at 7.
        /// </summary>
        public bool RunUserIdLoad() {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num) {
            case 0u:
                this.Context = new LoadContext();
                this.Context.Owner = this;
                this.Context.Callback = this.OnSpriteLoaded;
                this.AssetKey = 0uL;
                this.ParsedId = uint.Parse(this.AssetPath.Substring(this.AssetPath.LastIndexOf("senburadebug") + 1));
                this.AssetKey = ResourceHandle.PackHandle(42u, 108u, this.ParsedId, 0u, 2u);
                this.AssetPath = "userID" + this.AssetPath;
                this.Context.LoadedSprite = null;
                this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.Context.OnSpriteLoaded30)));
                if (!this.IsCancelled) {
                    this.State = 1;
                }
                return true;
            case 1u:
                if (this.Context.LoadedSprite == null) {
                    this.AssetPath = "exp";
                    this.ParsedId = uint.Parse(this.AssetPath.Substring(this.AssetPath.LastIndexOf("unionbattle_ranking_getpoint_title") + 1));
                    // This fallback packs its key with PackHandleAlt, whereas this method's setup
                    // step uses PackHandle.
                    this.AssetKey = ResourceHandle.PackHandleAlt(91u, 4294967278u, this.ParsedId, 1u, 2u);
                    this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.EKPNKPIMMAB(this.AssetPath, this.AssetKey, this.Context.Callback));
                    if (!this.IsCancelled) {
                        this.State = 7;
                    }
                    return true;
                }
                break;
            }
            return false;
        }

        public void RejectReset6() {
            throw new NotSupportedException();
        }

        private object ReadCurrent13() {
            return this.CoroutineHandle;
        }

        private object ReadCurrent14() {
            return this.CoroutineHandle;
        }

        public void RejectDispose4() {
            throw new NotSupportedException();
        }

        private object ReadCurrent15() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Clears IsCancelled so that a later run can choose its next state again. State must still
        /// be set to 0 to begin.
        /// </summary>
        public void ResetFifthLoad() {
            this.IsCancelled = false;
            this.State = -1;
        }

        private object ReadCurrent16() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Returns CoroutineHandle unchanged, like every other ReadCurrent method.
        /// </summary>
        private object ReadCurrent17() {
            return this.CoroutineHandle;
        }
    }
}
