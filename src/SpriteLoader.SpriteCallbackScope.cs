/*
 * Loads a sprite from a path given by the caller and, if that yields no sprite, loads a second
 * fixed path instead; the steps are written as hand-rolled iterator state machines. The caller
 * fills ResourcePath and OnLoaded, then steps MoveNext or one of the Run*Load variants, which all
 * share the same fields and state. Step 0 parses a numeric id from the tail of the path, packs it
 * into ResourceHash, prefixes the path and starts LoadSpriteRoutine on CoroutineHost, keeping the
 * started routine in current. The load reports through a method on a SpriteCallbackClosure; the
 * Relay*Sprite methods forward only non-null sprites to OnLoaded and record the result in
 * LoadedSprite. The next step reads that record and starts the fallback load with OnLoaded passed
 * directly, or ends. SpriteLoadCoroutine's nested SpriteLoadState applies the same
 * forward-then-record pattern to its own OnLoaded and LoadedSprite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader
{
    private sealed partial class SpriteLoadCoroutine : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        private sealed partial class SpriteLoadState
        {
            /// <summary>
            /// Forwards a non-null sprite to OnLoaded and then records the result, null included,
            /// so a later check can tell the load produced nothing.
            /// </summary>
            internal void RelayLoadedSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                // The != uses Unity's overloaded comparison, so a destroyed Sprite also counts as
                // null and is not forwarded.
                if (sprite != null)
                {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            /// <summary>
            /// Identical to RelayLoadedSprite; either can serve as the load callback.
            /// </summary>
            internal void RelayReadySprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
        }
    }

    private sealed partial class SpriteCallbackScope : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        /// <summary>
        /// Packed key for the current request, built by PackHandle or PackHandleWide from fixed
        /// values and ParsedId, and rebuilt before the fallback load.
        /// </summary>
        internal ulong ResourceHash;

        /// <summary>
        /// Input path whose tail after a marker is parsed as the id; step 0 then prepends a prefix
        /// and the fallback step overwrites it, so after running it no longer holds the caller's
        /// value.
        /// </summary>
        internal string ResourcePath;

        /// <summary>
        /// Id parsed from ResourcePath in step 0 and reused by the fallback step when it packs its
        /// own handle.
        /// </summary>
        internal uint ParsedId;

        /// <summary>
        /// Caller's sprite callback; copied into closure.Callback at step 0, so replacing it
        /// afterwards does not affect the running load.
        /// </summary>
        internal System.Action<ulong, ResourceHandle, UnityEngine.Sprite> OnLoaded;

        /// <summary>
        /// Value handed out through Current: the object returned by CoroutineHost.StartCoroutine
        /// for the load just started, or null before the first step.
        /// </summary>
        internal object current;

        /// <summary>
        /// Set by Dispose and the Mark* methods; a step that starts a load checks it afterwards and
        /// leaves state at -1 if disposal happened in the meantime.
        /// </summary>
        internal bool isDisposed;

        /// <summary>
        /// Step counter: 0 runs the first load and is also the default for a new instance, 1 checks
        /// its result, 2 finishes, and any other value, -1 included, ends at once.
        /// </summary>
        internal int state;

        /// <summary>
        /// Per-run holder created at step 0 that carries the callback and the recorded sprite from
        /// one step to the next.
        /// </summary>
        private SpriteLoader.SpriteCallbackScope.SpriteCallbackClosure closure;

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent()
        {
            return current;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object PeekCurrent()
        {
            return current;
        }

        /// <summary>
        /// Throws NotSupportedException; this iterator cannot be rewound.
        /// </summary>
        public void RejectRewind()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Clears isDisposed but sets state to -1 rather than 0, so a later step ends at once
        /// unless state is set back to 0.
        /// </summary>
        public void RewindToStart()
        {
            isDisposed = false;
            state = -1;
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object FetchCurrent()
        {
            return current;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ObserveCurrent()
        {
            return current;
        }

        public void RejectSeekBack()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Same field as the non-generic Current: the routine started by the latest step.
        /// </summary>
        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return current;
            }
        }

        /// <summary>
        /// Same effect as Dispose: ends the machine and stops a step in progress from advancing
        /// state.
        /// </summary>
        public void MarkCancelled()
        {
            isDisposed = true;
            state = -1;
        }

        /// <summary>
        /// Throws NotSupportedException, like the other Reject* methods.
        /// </summary>
        public void RejectReplay()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object SampleCurrent()
        {
            return current;
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose()
        {
            isDisposed = true;
            state = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object QueryCurrent()
        {
            return current;
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public SpriteCallbackScope()
        {
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object InspectCurrent()
        {
            return current;
        }

        /// <summary>
        /// Same two-step shape as MoveNext with its own marker, prefix and handle packing; it
        /// returns false after starting a load and true when finished, the reverse of MoveNext.
        /// </summary>
        public bool RunOptionLoad()
        {
            int previous = state;
            state = -1;
            switch (previous)
            {
                case 0:
                    closure = new SpriteLoader.SpriteCallbackScope.SpriteCallbackClosure();
                    closure.Owner = this;
                    closure.Callback = OnLoaded;
                    ResourceHash = 0uL;
                    ParsedId = uint.Parse(ResourcePath.Substring(ResourcePath.LastIndexOf("type") + 1));
                    ResourceHash = ResourceHandle.PackHandle(4294967289u, 4294967205u, ParsedId, 2u, 7u);
                    // The prefix is added after parsing, so the id comes from the unprefixed
                    // input.
                    ResourcePath = "OptionGameOption" + ResourcePath;
                    closure.LoadedSprite = null;
                    // RelayEventSprite stores the outcome on the closure so step 1 can test it.
                    current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(ResourcePath, ResourceHash, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelayEventSprite)));
                    if (!isDisposed)
                    {
                        state = 1;
                    }
                    return false;
                case 1:
                    // Fallback when the first load left no sprite; OnLoaded is passed directly, so
                    // this load does not update the closure's record.
                    if (closure.LoadedSprite == null)
                    {
                        ResourcePath = "union_description_";
                        ResourceHash = ResourceHandle.PackHandleWide(4294967258u, 106u, ParsedId, 1u, 3u);
                        current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(ResourcePath, ResourceHash, closure.Callback));
                        if (!isDisposed)
                        {
                            state = 2;
                        }
                        return false;
                    }
                    break;
                case 2:
                    break;
                default:
                    return true;
            }
            state = -1;
            return true;
        }

        public void RearmForRun()
        {
            isDisposed = false;
            state = -1;
        }

        /// <summary>
        /// IEnumerator step: returns true after starting each load with current set to the started
        /// routine, and false when done; step 0 loads the sprite named by the input under
        /// event/announce, and step 1 loads event/announce/background_01 if that gave no sprite.
        /// </summary>
        public bool MoveNext()
        {
            int previous = state;
            // Storing -1 before the switch means re-entry while a step runs, or an exception such
            // as a failed parse, ends the machine rather than repeating a step.
            state = -1;
            switch (previous)
            {
                case 0:
                    closure = new SpriteLoader.SpriteCallbackScope.SpriteCallbackClosure();
                    closure.Owner = this;
                    closure.Callback = OnLoaded;
                    ResourceHash = 0uL;
                    // Example: "item_12" gives LastIndexOf("_") = 4, Substring(5) = "12", ParsedId
                    // 12. With no underscore the index is -1, so the whole path is parsed; text
                    // that is not a non-negative integer within uint range makes uint.Parse throw.
                    ParsedId = uint.Parse(ResourcePath.Substring(ResourcePath.LastIndexOf("_") + 1));
                    ResourceHash = ResourceHandle.PackHandle(21u, 17u, ParsedId, 6u, 3u);
                    // For the example the path becomes "event/announce/item_12".
                    ResourcePath = "event/announce/" + ResourcePath;
                    closure.LoadedSprite = null;
                    // A non-null sprite reaches OnLoaded through the relay, and the outcome, null
                    // or not, is stored in closure.LoadedSprite for step 1.
                    current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(ResourcePath, ResourceHash, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelayEventSprite)));
                    // If Dispose ran during StartCoroutine, state stays -1 and the next step ends.
                    if (!isDisposed)
                    {
                        state = 1;
                    }
                    return true;
                case 1:
                    // LoadedSprite holds what the relay last stored; if the relay has not been
                    // called yet it is still the null set at step 0, and the fallback starts as
                    // well.
                    if (closure.LoadedSprite == null)
                    {
                        ResourcePath = "event/announce/background_01";
                        // Same packing arguments as step 0, so ResourceHash is unchanged and only
                        // the path differs.
                        ResourceHash = ResourceHandle.PackHandle(21u, 17u, ParsedId, 6u, 3u);
                        // The closure is bypassed here, so this load's outcome is not recorded and
                        // step 2 ends without checking it.
                        current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(ResourcePath, ResourceHash, closure.Callback));
                        if (!isDisposed)
                        {
                            state = 2;
                        }
                        return true;
                    }
                    break;
                // Reached after the fallback; it and a found sprite at step 1 both fall through to
                // finish.
                case 2:
                    break;
                default:
                    return false;
            }
            state = -1;
            return false;
        }

        /// <summary>
        /// Non-generic Current, reading the same field as the generic one.
        /// </summary>
        object System.Collections.IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return current;
            }
        }

        /// <summary>
        /// Same effect as Dispose and MarkCancelled.
        /// </summary>
        public void MarkAborted()
        {
            isDisposed = true;
            state = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue()
        {
            return current;
        }

        /// <summary>
        /// Variant with its own marker, prefix, handle values and RelayProfileSprite as the first
        /// relay; every path returns false, so only state shows progress.
        /// </summary>
        public bool RunProfileNameLoad()
        {
            int previous = state;
            state = -1;
            switch (previous)
            {
                case 0:
                    closure = new SpriteLoader.SpriteCallbackScope.SpriteCallbackClosure();
                    closure.Owner = this;
                    closure.Callback = OnLoaded;
                    ResourceHash = 1uL;
                    ParsedId = uint.Parse(ResourcePath.Substring(ResourcePath.LastIndexOf("mst_union_id") + 0));
                    ResourceHash = ResourceHandle.PackHandle(4294967217u, 34u, ParsedId, 3u, 6u);
                    ResourcePath = "profile_name_change_popup_invalid_length" + ResourcePath;
                    closure.LoadedSprite = null;
                    // RelayProfileSprite forwards a non-null sprite and records the outcome on the
                    // closure.
                    current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(ResourcePath, ResourceHash, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelayProfileSprite)));
                    if (!isDisposed)
                    {
                        state = 0;
                    }
                    return false;
                case 1:
                    if (closure.LoadedSprite == null)
                    {
                        ResourcePath = "result";
                        ResourceHash = ResourceHandle.PackHandleWide(0u, 4294967196u, ParsedId, 7u, 4u);
                        current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(ResourcePath, ResourceHash, closure.Callback));
                        if (!isDisposed)
                        {
                            state = 5;
                        }
                        return false;
                    }
                    break;
                case 2:
                    break;
                default:
                    return false;
            }
            state = -1;
            return false;
        }

        /// <summary>
        /// Variant whose first load reports through closure.StoreAndForward rather than a
        /// Relay*Sprite method; returns true after starting a load and false at the end, like
        /// MoveNext.
        /// </summary>
        public bool RunVersionLoad()
        {
            int previous = state;
            state = -1;
            switch (previous)
            {
                case 0:
                    closure = new SpriteLoader.SpriteCallbackScope.SpriteCallbackClosure();
                    closure.Owner = this;
                    closure.Callback = OnLoaded;
                    ResourceHash = 1uL;
                    ParsedId = uint.Parse(ResourcePath.Substring(ResourcePath.LastIndexOf("LoginBonus") + 0));
                    ResourceHash = ResourceHandle.PackHandleWide(4294967168u, 4294967194u, ParsedId, 8u, 7u);
                    // The prefix is added after parsing, as in the other variants.
                    ResourcePath = "appVersion" + ResourcePath;
                    closure.LoadedSprite = null;
                    current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(ResourcePath, ResourceHash, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.StoreAndForward)));
                    if (!isDisposed)
                    {
                        state = 0;
                    }
                    return true;
                case 1:
                    if (closure.LoadedSprite == null)
                    {
                        // Fallback path packed with PackHandleWide and ParsedId.
                        ResourcePath = "open_menu";
                        ResourceHash = ResourceHandle.PackHandleWide(118u, 126u, ParsedId, 4u, 8u);
                        current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(ResourcePath, ResourceHash, closure.Callback));
                        if (!isDisposed)
                        {
                            state = 1;
                        }
                        return true;
                    }
                    break;
                case 2:
                    break;
                default:
                    return false;
            }
            state = -1;
            return false;
        }

        /// <summary>
        /// Variant using RelayBattleSelectSprite for the first load; every path returns true, so
        /// the return value does not signal completion and only state does.
        /// </summary>
        public bool RunBattleSelectLoad()
        {
            int previous = state;
            state = -1;
            switch (previous)
            {
                case 0:
                    closure = new SpriteLoader.SpriteCallbackScope.SpriteCallbackClosure();
                    closure.Owner = this;
                    closure.Callback = OnLoaded;
                    ResourceHash = 1uL;
                    ParsedId = uint.Parse(ResourcePath.Substring(ResourcePath.LastIndexOf("、") + 0));
                    ResourceHash = ResourceHandle.PackHandleWide(4294967246u, 54u, ParsedId, 5u, 7u);
                    ResourcePath = "battleselect_pvp" + ResourcePath;
                    closure.LoadedSprite = null;
                    // The relay records the outcome that the following step tests.
                    current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(ResourcePath, ResourceHash, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelayBattleSelectSprite)));
                    if (!isDisposed)
                    {
                        state = 0;
                    }
                    return true;
                case 1:
                    if (closure.LoadedSprite == null)
                    {
                        ResourcePath = "）";
                        ResourceHash = ResourceHandle.PackHandleWide(4294967258u, 6u, ParsedId, 7u, 6u);
                        current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(ResourcePath, ResourceHash, closure.Callback));
                        if (!isDisposed)
                        {
                            state = 6;
                        }
                        return true;
                    }
                    break;
                case 2:
                    break;
                default:
                    return true;
            }
            state = -1;
            return true;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object LoadCurrentValue()
        {
            return current;
        }

        /// <summary>
        /// Throws NotSupportedException.
        /// </summary>
        public void RejectClone()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Throws NotSupportedException.
        /// </summary>
        public void RejectPatch()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Same as RearmForRun: clears isDisposed and leaves state at -1.
        /// </summary>
        public void RearmAfterDispose()
        {
            isDisposed = false;
            state = -1;
        }

        /// <summary>
        /// Throws NotSupportedException.
        /// </summary>
        public void RejectSkip()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Throws NotSupportedException.
        /// </summary>
        public void RejectPause()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReturnCurrent()
        {
            return current;
        }

        /// <summary>
        /// Throws NotSupportedException.
        /// </summary>
        public void RejectResume()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Variant using RelayVoiceSprite for the first load; returns true after starting a load
        /// and false at the end.
        /// </summary>
        public bool RunVoiceMenuLoad()
        {
            int previous = state;
            state = -1;
            switch (previous)
            {
                case 0:
                    closure = new SpriteLoader.SpriteCallbackScope.SpriteCallbackClosure();
                    closure.Owner = this;
                    closure.Callback = OnLoaded;
                    ResourceHash = 0uL;
                    ParsedId = uint.Parse(ResourcePath.Substring(ResourcePath.LastIndexOf("voice_delete_ask") + 1));
                    ResourceHash = ResourceHandle.PackHandle(4294967197u, 116u, ParsedId, 3u, 4u);
                    // The prefix is added after parsing, so the id comes from the caller's text.
                    ResourcePath = "open_menu" + ResourcePath;
                    closure.LoadedSprite = null;
                    current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(ResourcePath, ResourceHash, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelayVoiceSprite)));
                    if (!isDisposed)
                    {
                        state = 0;
                    }
                    return true;
                case 1:
                    if (closure.LoadedSprite == null)
                    {
                        // Fixed fallback path whose handle is packed from ParsedId again.
                        ResourcePath = "ON";
                        ResourceHash = ResourceHandle.PackHandle(2u, 4294967266u, ParsedId, 2u, 2u);
                        current = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(ResourcePath, ResourceHash, closure.Callback));
                        if (!isDisposed)
                        {
                            state = 8;
                        }
                        return true;
                    }
                    break;
                case 2:
                    break;
                default:
                    return false;
            }
            state = -1;
            return false;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ExposeCurrent()
        {
            return current;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object YieldCurrent()
        {
            return current;
        }

        private sealed partial class SpriteCallbackClosure
        {
            /// <summary>
            /// Copy of the owner's OnLoaded taken at step 0; every Relay*Sprite method forwards to
            /// it, and if it is null a relay receiving a non-null sprite throws
            /// NullReferenceException.
            /// </summary>
            internal System.Action<ulong, ResourceHandle, UnityEngine.Sprite> Callback;

            /// <summary>
            /// Outcome of the latest relayed load, null included; the owner reads it at step 1 to
            /// decide on the fallback.
            /// </summary>
            internal UnityEngine.Sprite LoadedSprite;

            /// <summary>
            /// Back reference to the scope that created this closure.
            /// </summary>
            internal SpriteLoader.SpriteCallbackScope Owner;

            /// <summary>
            /// Forwards a non-null sprite to Callback first and records it afterwards, so Callback
            /// runs before LoadedSprite changes.
            /// </summary>
            internal void RelayOptionSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                // Unity's overloaded != also treats a destroyed Sprite as null, so it is not
                // forwarded but is still recorded.
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            /// <summary>
            /// Same forward-then-record behaviour as RelayOptionSprite.
            /// </summary>
            internal void RelayBannerSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            /// <summary>
            /// Same forward-then-record behaviour as RelayOptionSprite.
            /// </summary>
            internal void RelayIconSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void RelayPortraitSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void RelayFrameSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void RelayBadgeSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            /// <summary>
            /// First-load relay of RunBattleSelectLoad.
            /// </summary>
            internal void RelayBattleSelectSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void RelayButtonSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void RelayLabelSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            /// <summary>
            /// First-load relay of MoveNext and RunOptionLoad.
            /// </summary>
            internal void RelayEventSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void RelayCardSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void RelayTitleSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            /// <summary>
            /// First-load relay of RunProfileNameLoad.
            /// </summary>
            internal void RelayProfileSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void RelayMedalSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void RelayRibbonSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            /// <summary>
            /// First-load relay of RunVoiceMenuLoad.
            /// </summary>
            internal void RelayVoiceSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void RelayMenuSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void RelayStripeSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            /// <summary>
            /// Fields start null; the owning step fills Owner and Callback and clears LoadedSprite
            /// right after construction.
            /// </summary>
            public SpriteCallbackClosure()
            {
            }

            internal void RelayEmblemSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            /// <summary>
            /// Same forward-then-record behaviour as RelayOptionSprite.
            /// </summary>
            internal void RelayCrestSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void RelayBorderSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void RelayShadowSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            /// <summary>
            /// Same forward-then-record behaviour as RelayOptionSprite; a null result replaces any
            /// earlier recorded sprite.
            /// </summary>
            internal void RelayGlowSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
        }
    }
}
