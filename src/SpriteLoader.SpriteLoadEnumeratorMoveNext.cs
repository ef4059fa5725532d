/*
 * Loads a sprite as a hand-written coroutine state machine. State 0 builds a callback context,
 * resolves the source path into a download path and variant, and, if that file exists, starts a
 * ResourceManager load coroutine and yields it. The context's ForwardSecondarySprite0Variant27 is
 * passed as that load's callback. If the file is missing, the completion callback gets a zero id
 * and nulls instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
    private sealed partial class SpriteLoadEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        public bool MoveNext()
        {
            int currentState = State;
            // State is set to -1 first, so a call during or after a finished run falls to the
            // default case and returns false.
            State = -1;
            switch (currentState)
            {
                case 0:
                    Closure = new SpriteCallbackContext();
                    Closure.owner = this;
                    Closure.OnLoaded = CompletionCallback;
                    Closure.LoadId = AssetId;
                    ResolvedPath = SourcePath;
                    // ResolvedPath and Variant are given start values because ResolveDownloadPaths
                    // takes them by ref.
                    Variant = string.Empty;
                    ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Variant);
                    Closure.Bundle = null;
                    if (ResourceManager.IsFileExists(ResolvedPath, Closure.LoadId, Variant))
                    {
                        CurrentValue = ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, Closure.LoadId, Variant, Closure.ForwardSecondarySprite0Variant27));
                        // The next MoveNext ends the enumeration in either case: state 1 and the
                        // default case both return false.
                        if (!CompletedSynchronously)
                        {
                            State = 1;
                        }
                        return true;
                    }
                    break;
                case 1:
                    return false;
                default:
                    return false;
            }
            // Reached only when the file check fails.
            if (Closure.OnLoaded != null)
            {
                Closure.OnLoaded(0uL, null, null);
            }
            return false;
        }

        [DebuggerHidden]
        object IEnumerator.Current
        {
            get
            {
                return CurrentValue;
            }
        }

        [DebuggerHidden]
        object IEnumerator<object>.Current
        {
            get
            {
                return CurrentValue;
            }
        }

        [DebuggerHidden]
        public SpriteLoadEnumerator()
        {
        }

        private sealed partial class SpriteCallbackContext
        {
            internal ResourceHandle Bundle;

            internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

            internal ulong LoadId;

            internal SpriteLoadEnumerator owner;
        }
    }
}
