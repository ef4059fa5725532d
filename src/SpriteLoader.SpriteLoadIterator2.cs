/*
 * Loads a tutorial sprite through a hand-written coroutine state machine. The first step parses a
 * numeric id from the asset path, starts a load under "tutorial/" and yields it. The second step
 * retries with a fixed fallback sprite if no sprite was loaded. State holds the next step to run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

public static partial class SpriteLoader
{
    private sealed partial class SpriteLoadIterator2 : IEnumerator, IDisposable, IEnumerator<object>
    {
        object IEnumerator<object>.Current
        {
            [DebuggerHiddenAttribute]
            get
            {
                return CurrentValue;
            }
        }

        object IEnumerator.Current
        {
            [DebuggerHiddenAttribute]
            get
            {
                return CurrentValue;
            }
        }

        [DebuggerHiddenAttribute]
        public void Dispose()
        {
            // Once IsActive is set, MoveNext no longer stores a next state, so a call after
            // Dispose ends the iteration.
            IsActive = true;
            State = -1;
        }

        [DebuggerHiddenAttribute]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        public bool MoveNext()
        {
            int step = State;
            // State is reset to -1 first, so a step that throws or an unknown state leaves the
            // iterator finished.
            State = -1;
            switch (step)
            {
                case 0:
                    CallbackState = new BundleLoadHolder();
                    CallbackState.Owner = this;
                    CallbackState.Callback = OnLoaded;
                    // For "pop_12", LastIndexOf gives 3, the substring is "12", and ParsedId is
                    // 12; a non-numeric suffix throws FormatException.
                    ParsedId = uint.Parse(AssetPath.Substring(AssetPath.LastIndexOf("_") + 1));
                    AssetPath = "tutorial/" + AssetPath;
                    AssetHash = 1uL;
                    AssetHash = ResourceHandle.PackHandle(35u, 30u, ParsedId, 6u, 3u);
                    CallbackState.LoadedSprite = null;
                    // The yielded Coroutine lets the caller wait for this load before the next
                    // MoveNext.
                    CurrentValue = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetHash, CallbackState.HandleSpriteLoaded18));
                    if (!IsActive)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    // LoadedSprite was cleared before the first load, so null here means that load
                    // produced no sprite.
                    if (CallbackState.LoadedSprite == null)
                    {
                        AssetPath = "tutorial/tutorial_pop_1";
                        AssetHash = ResourceHandle.PackHandle(35u, 30u, ParsedId, 6u, 3u);
                        // The fallback reports through OnLoaded, and the next MoveNext returns
                        // false.
                        CurrentValue = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetHash, CallbackState.Callback));
                        if (!IsActive)
                        {
                            State = 2;
                        }
                        return true;
                    }
                    break;
            }
            return false;
        }
    }
}
