/*
 * Runs sprite loads for SpriteLoader as hand-built enumerator objects that a coroutine host can
 * step. SpriteLoadCoroutine2 takes an asset name and a result callback. Each load step parses a
 * number from the name, packs it with fixed values through ResourceHandle into AssetId, and
 * prefixes the name with a category string. It then starts LoadSpriteRoutine on CoroutineHost,
 * with the result routed through a CallbackForwarder. SpriteLoadIterator either wraps
 * LoadMainBackground or, in LoadUnlockTitle, starts one load and falls back to a second path when
 * the first leaves no sprite. Both classes keep their step in State, where -1 matches no case, and
 * both have a flag that their stop and dispose methods set to keep later steps from being armed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public static partial class SpriteLoader
{
    private sealed partial class SpriteCallbackScope : IEnumerator, IDisposable, IEnumerator<object>
    {
        private sealed partial class SpriteCallbackClosure
        {
            /// <summary>
            /// Used as a load-result callback. Callback runs before LoadedSprite is written, so
            /// code inside Callback still sees the previous sprite.
            /// </summary>
            internal void StoreAndForward(ulong key, ResourceHandle handle, Sprite sprite)
            {
                // A null sprite is not forwarded, so Callback only receives real sprites from this
                // path. Unity's overloaded != also treats a destroyed Sprite as null.
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                // Stored even when null, so a load that produced nothing overwrites any earlier
                // sprite, and later readers can tell the load failed.
                LoadedSprite = sprite;
            }
        }
    }
    /// <summary>
    /// The caller fills AssetName and Callback, then steps MoveNext or one of the Load methods.
    /// Each of those reads State, resets it to -1 at once, and acts only when the old value was 0
    /// or 1.
    /// </summary>
    private sealed class SpriteLoadCoroutine2 : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Holds the input name on entry. A load step overwrites it with the prefixed form, so it
        /// must be set again before another load.
        /// </summary>
        internal string AssetName;
        /// <summary>
        /// Written twice per load step: first the number parsed from AssetName, then the packed
        /// handle built from that number's low 32 bits.
        /// </summary>
        internal ulong AssetId;
        /// <summary>
        /// Copied into a new CallbackForwarder at the start of each load step. Reassigning this
        /// field later does not redirect a load that has already started.
        /// </summary>
        internal Action<ulong, ResourceHandle, Sprite> Callback;
        /// <summary>
        /// Holds what CoroutineHost.StartCoroutine returned. Both Current properties and every
        /// GetCurrent accessor return this value.
        /// </summary>
        internal object CurrentValue;
        /// <summary>
        /// Set by Stop, Halt and Dispose. Cleared by Resume, Restart, Rewind, Unpause and
        /// Reactivate. A load step reads it only after starting its load, to decide whether to arm
        /// the next State.
        /// </summary>
        internal bool Stopped;
        /// <summary>
        /// Holds the step position. Every step writes -1 before doing any work, so an exception
        /// thrown while parsing leaves the object at -1 and later steps match no case.
        /// </summary>
        internal int State;
        /// <summary>
        /// Replaced on every load step, so each load keeps the Callback that was current when it
        /// started.
        /// </summary>
        private CallbackForwarder forwarder;
        /// <summary>
        /// Turns the stored Callback into a method group that LoadSpriteRoutine accepts. Every
        /// ForwardSpriteResult method passes its three arguments through unchanged, so the choice
        /// between them does not change what Callback receives.
        /// </summary>
        private sealed class CallbackForwarder
        {
            internal Action<ulong, ResourceHandle, Sprite> Callback;
            internal void ForwardSpriteResult01(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult02(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult03(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult04(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult05(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult06(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult07(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult08(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult09(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult10(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult11(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult12(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult13(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult14(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult15(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult16(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult17(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult18(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult19(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult20(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult21(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult22(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult23(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult24(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult25(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult26(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult27(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            public CallbackForwarder()
            {
            }
            internal void ForwardSpriteResult28(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult29(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult30(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult31(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult32(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult33(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult34(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult35(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult36(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult37(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult38(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult39(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult40(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult41(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult42(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult43(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
            internal void ForwardSpriteResult44(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
        }
        /// <summary>
        /// This and the other GetCurrent accessors return the same CurrentValue as the two Current
        /// properties.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue()
        {
            return CurrentValue;
        }
        public bool LoadMovieSprite()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
            case 0U:
                forwarder = new CallbackForwarder();
                forwarder.Callback = Callback;
                // The substring starts at the last space itself. ulong.Parse accepts a leading
                // space by default, so "clip 42" gives " 42" and then 42. A name with no space
                // makes LastIndexOf return -1, and Substring(-1) throws
                // ArgumentOutOfRangeException.
                AssetId = ulong.Parse(AssetName.Substring(AssetName.LastIndexOf(" ") + 0));
                // Only the low 32 bits of the parsed number reach the packer. In the default
                // unchecked context, 4294967296 casts to 0 and 4294967297 casts to 1.
                AssetId = ResourceHandle.PackHandle(4294967223u, 4294967264u, (uint)AssetId, 3u, 8u);
                // The prefix is added after parsing, so the prefix text never reaches ulong.Parse.
                AssetName = "Movie_" + AssetName;
                // The forwarder built at the start of this step is bound here, so the result
                // reaches the Callback captured for this load.
                CurrentValue = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetName, AssetId, forwarder.ForwardSpriteResult06));
                // When the stop flag is set, State keeps the -1 written above, so no further step
                // is armed.
                if (!Stopped)
                {
                    State = 0;
                }

                return true;
            case 1U:
                State = -1;
                break;
            }

            return true;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentSnapshot()
        {
            return CurrentValue;
        }

        public bool LoadCardSprite()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
            case 0U:
                forwarder = new CallbackForwarder();
                forwarder.Callback = Callback;
                AssetId = ulong.Parse(AssetName.Substring(AssetName.LastIndexOf("currentActivity") + 0));
                // Packs through PackHandleWide instead of PackHandle, with this method's own fixed
                // arguments. As in the other steps, only the low 32 bits of the parsed number are
                // passed.
                AssetId = ResourceHandle.PackHandleWide(4294967253u, 4294967171u, (uint)AssetId, 8u, 2u);
                AssetName = "cardNo" + AssetName;
                CurrentValue = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetName, AssetId, forwarder.ForwardSpriteResult19));
                if (!Stopped)
                {
                    State = 0;
                }

                return false;
            case 1U:
                State = -1;
                break;
            }

            return true;
        }

        public void Resume()
        {
            Stopped = false;
            State = -1;
        }

        /// <summary>
        /// Both Current implementations return CurrentValue. After the final step it still holds
        /// the last started coroutine, because finishing does not clear it.
        /// </summary>
        object IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]get
            {
                return CurrentValue;
            }
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public SpriteLoadCoroutine2()
        {
        }

        public void Restart()
        {
            Stopped = false;
            State = -1;
        }

        public bool LoadCharaSprite()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
            case 0U:
                forwarder = new CallbackForwarder();
                forwarder.Callback = Callback;
                AssetId = ulong.Parse(AssetName.Substring(AssetName.LastIndexOf("chara") + 1));
                AssetId = ResourceHandle.PackHandle(95u, 2u, (uint)AssetId, 2u, 1u);
                AssetName = "00" + AssetName;
                CurrentValue = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetName, AssetId, forwarder.ForwardSpriteResult44));
                if (!Stopped)
                {
                    State = 0;
                }

                return false;
            case 1U:
                State = -1;
                break;
            }

            return true;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentBacking()
        {
            return CurrentValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentCopy()
        {
            return CurrentValue;
        }

        /// <summary>
        /// RejectWrite, RejectUpdate, RejectReplace and Reset all throw NotSupportedException. No
        /// public control method puts State back to 0, so a new load needs a new instance or an
        /// outside write to State.
        /// </summary>
        public void RejectWrite()
        {
            throw new NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentRef()
        {
            return CurrentValue;
        }

        object IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]get
            {
                return CurrentValue;
            }
        }

        /// <summary>
        /// Follows the same two-step pattern as MoveNext. The first call starts the load and
        /// returns true. The second sees State 1, leaves State at -1 and returns false.
        /// </summary>
        public bool LoadDelimitedSprite()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
            case 0U:
                forwarder = new CallbackForwarder();
                forwarder.Callback = Callback;
                AssetId = ulong.Parse(AssetName.Substring(AssetName.LastIndexOf(" Object") + 0));
                AssetId = ResourceHandle.PackHandle(78u, 4294967203u, (uint)AssetId, 0u, 2u);
                AssetName = "," + AssetName;
                CurrentValue = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetName, AssetId, forwarder.ForwardSpriteResult12));
                if (!Stopped)
                {
                    State = 1;
                }

                return true;
            case 1U:
                State = -1;
                break;
            }

            return false;
        }

        /// <summary>
        /// Stop, Halt and Dispose have the same effect. Each sets the stop flag and State -1, so
        /// the next step matches no case and starts nothing.
        /// </summary>
        public void Stop()
        {
            Stopped = true;
            State = -1;
        }

        /// <summary>
        /// This is the step the host calls. The first call starts the load under the event/rule/
        /// prefix and exposes its coroutine through Current. The next call ends the enumeration.
        /// </summary>
        public bool MoveNext()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
            case 0U:
                forwarder = new CallbackForwarder();
                forwarder.Callback = Callback;
                // Takes the digits after the last underscore: "rule_12" gives "12", so AssetId is
                // 12. With no underscore, LastIndexOf returns -1, the +1 makes the index 0, and
                // the whole name is parsed.
                AssetId = ulong.Parse(AssetName.Substring(AssetName.LastIndexOf("_") + 1));
                AssetId = ResourceHandle.PackHandle(20u, 18u, (uint)AssetId, 6u, 3u);
                // For example, "rule_12" becomes "event/rule/rule_12". Prefixing after parsing
                // keeps the slash text out of ulong.Parse.
                AssetName = "event/rule/" + AssetName;
                CurrentValue = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetName, AssetId, forwarder.ForwardSpriteResult26));
                // Arming State 1 means the next MoveNext, run when the host steps again after the
                // yielded value, returns false and finishes.
                if (!Stopped)
                {
                    State = 1;
                }

                return true;
            case 1U:
                State = -1;
                break;
            }

            return false;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentItem()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Resume, Restart, Rewind, Unpause and Reactivate only clear the stop flag. They also
        /// write State -1, so none of them starts a load again.
        /// </summary>
        public void Rewind()
        {
            Stopped = false;
            State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentHolder()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Throws NotSupportedException, so the enumerator cannot be reset to repeat a load; a
        /// fresh instance is needed instead.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        public void RejectUpdate()
        {
            throw new NotSupportedException();
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose()
        {
            Stopped = true;
            State = -1;
        }

        public void Unpause()
        {
            Stopped = false;
            State = -1;
        }

        public bool LoadMissingSprite()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
            case 0U:
                forwarder = new CallbackForwarder();
                forwarder.Callback = Callback;
                AssetId = ulong.Parse(AssetName.Substring(AssetName.LastIndexOf("{0}/{1}") + 0));
                AssetId = ResourceHandle.PackHandleAlt(4294967251u, 4294967195u, (uint)AssetId, 4u, 3u);
                AssetName = "missing " + AssetName;
                CurrentValue = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetName, AssetId, forwarder.ForwardSpriteResult34));
                if (!Stopped)
                {
                    State = 0;
                }

                return false;
            case 1U:
                State = -1;
                break;
            }

            return false;
        }

        public void Halt()
        {
            Stopped = true;
            State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentSlot()
        {
            return CurrentValue;
        }

        public void RejectReplace()
        {
            throw new NotSupportedException();
        }

        public void Reactivate()
        {
            Stopped = false;
            State = -1;
        }
    }
    private sealed partial class SpriteLoadIterator : IEnumerator, IDisposable, IEnumerator<object>
    {
    	/// <summary>
    	/// Created on the first MoveNext and reused afterwards, so LoadMainBackground runs once per
    	/// instance. AssetName and Callback must therefore be set before the first step.
    	/// </summary>
    	private IEnumerator mainBackground;
    	object IEnumerator.Current => CurrentValue;
    	/// <summary>
    	/// Runs the main-menu background load (LoadMainBackground) and yields what it yields.
    	/// </summary>
    	public bool MoveNext()
    	{
    		mainBackground = mainBackground ?? LoadMainBackground(AssetName, Callback);
    		// IsActive acts as a stop flag here, because Stop and Dispose set it to true. It is
    		// checked first, and || short-circuits, so a stopped iterator never advances the inner
    		// enumerator.
    		if (IsActive || !mainBackground.MoveNext())
    		{
    			return false;
    		}
    		// Passes the inner yield through unchanged, so the caller waits on exactly what
    		// LoadMainBackground yielded.
    		CurrentValue = mainBackground.Current;
    		return true;
    	}
        internal ulong AssetId;
        /// <summary>
        /// Holds the number parsed from AssetName, or 1 by default. It survives between steps, so
        /// the fallback handle in step 1 packs the same index as the first load.
        /// </summary>
        internal uint LevelIndex;
        internal string AssetName;
        /// <summary>
        /// The path actually requested: the unlock-title path in step 0, then the fallback path if
        /// step 1 finds no sprite.
        /// </summary>
        internal string AssetPath;
        /// <summary>
        /// True after Stop or Dispose and false after Resume. MoveNext and LoadUnlockTitle read it
        /// to stop stepping or arming later steps.
        /// </summary>
        internal bool IsActive;
        internal Action<ulong, ResourceHandle, Sprite> Callback;
        internal object CurrentValue;
        internal int State;
        /// <summary>
        /// Sits between the first load and Callback. Owner points back to this iterator, OnLoaded
        /// holds Callback, and LoadedSprite is the value step 1 inspects.
        /// </summary>
        private SpriteCallbackHolder CallbackState;
        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentRecord()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Loads with a fallback in two steps. Step 0 starts the primary load and returns true.
        /// Step 1 checks whether a sprite arrived and, if none did, starts a second load that uses
        /// the same LevelIndex.
        /// </summary>
        public bool LoadUnlockTitle()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
            case 0U:
                CallbackState = new SpriteCallbackHolder();
                CallbackState.Owner = this;
                CallbackState.OnLoaded = Callback;
                // Set before the name check, so an empty name still gets index 1 and a defined
                // AssetId.
                AssetId = 1uL;
                LevelIndex = 1u;
                // A null or empty name is replaced by a fixed default and keeps LevelIndex 1. Only
                // non-empty names are parsed, and a tail that is not numeric throws
                // FormatException here.
                if (string.IsNullOrEmpty(AssetName))
                {
                    AssetName = "befPoint";
                }
                else
                {
                    // If the marker is absent, LastIndexOf returns -1 and the +1 makes the index
                    // 0. A name such as "12" is then parsed whole and gives LevelIndex 12.
                    LevelIndex = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("unitskillDaraList") + 1));
                }
                // Packed from LevelIndex with PackHandleWide. For example, an empty name leaves
                // LevelIndex at 1, so both this handle and the fallback handle pack 1.
                AssetId = ResourceHandle.PackHandleWide(35u, 10u, LevelIndex, 2u, 4u);
                AssetPath = "mainstory_unlock_title" + AssetName;
                // Cleared before the load starts, so step 1 does not mistake a sprite left over
                // from an earlier run for this load's result.
                CallbackState.LoadedSprite = null;
                // The result goes to CallbackState.HandleOpenMenuSprite instead of straight to
                // Callback, which keeps the holder between the first load and the caller.
                CurrentValue = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetId, CallbackState.HandleOpenMenuSprite));
                // When IsActive is set, State stays -1, so the next call returns false through
                // default and skips the fallback check.
                if (!IsActive)
                {
                    State = 1;
                }

                return true;
            case 1U:
                // A null LoadedSprite here means the primary load left nothing. Only then is the
                // fallback load started; otherwise the step falls through and finishes.
                if (CallbackState.LoadedSprite == null)
                {
                    AssetPath = "gachaResultList";
                    AssetId = ResourceHandle.PackHandleWide(4294967185u, 39u, LevelIndex, 6u, 4u);
                    // The fallback result goes straight to OnLoaded, bypassing the holder.
                    // LoadedSprite is not checked again after this load.
                    CurrentValue = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetId, CallbackState.OnLoaded));
                    if (!IsActive)
                    {
                        // State 7 matches no case, so the next step returns false through default.
                        State = 7;
                    }

                    return false;
                }

                break;
            // State 2 finishes the same way as a step 1 that found a sprite.
            case 2U:
                break;
            default:
                return false;
            }

            // Reached when a sprite was found, or from State 2. It marks the iterator finished and
            // returns false.
            State = -1;
            return false;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentBuffer()
        {
            return CurrentValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentCache()
        {
            return CurrentValue;
        }

        public void RejectSeek()
        {
            throw new NotSupportedException();
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public SpriteLoadIterator()
        {
        }

        object IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]get
            {
                return CurrentValue;
            }
        }

        public void RejectRewind()
        {
            throw new NotSupportedException();
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Stop and Dispose set IsActive to true, which MoveNext treats as a request to stop.
        /// Resume clears it but also leaves State at -1, so LoadUnlockTitle does not begin again.
        /// </summary>
        public void Stop()
        {
            IsActive = true;
            State = -1;
        }

        public void Resume()
        {
            IsActive = false;
            State = -1;
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose()
        {
            IsActive = true;
            State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentTicket()
        {
            return CurrentValue;
        }
    }
}
