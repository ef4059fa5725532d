/*
 * Part of a preload enumerator nested in SpriteLoader. It supplies the generic Current accessor, a
 * Reset that refuses to rewind and a Dispose that flags a stop. Its closure class has five sprite
 * handlers that run the same two steps: pass a non-null sprite to the stored callback, then record
 * the result. LoadedCallback must be assigned before any handler receives a non-null sprite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public static partial class SpriteLoader
{
    private sealed partial class PreloadEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        [DebuggerHidden]
        public PreloadEnumerator()
        {
        }

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                // Forwards to the class's own Current, so both interfaces report the same object.
                return this.Current;
            }
        }

        [DebuggerHidden]
        public void Reset()
        {
            // Rewinding is refused, so iterating again needs a new enumerator.
            throw new NotSupportedException();
        }

        [DebuggerHidden]
        public void Dispose()
        {
            // Marks the enumerator stopped and sets State to -1; disposing twice leaves the same
            // values.
            this.StopRequested = true;
            this.State = -1;
        }

        private sealed partial class PreloadClosure
        {
            internal Action<ulong, ResourceHandle, Sprite> LoadedCallback;

            internal Sprite LoadedSprite;

            internal SpriteLoader.PreloadEnumerator owner;

            internal void OnSpriteReady(ulong resourceId, ResourceHandle handle, Sprite sprite)
            {
                // A null sprite is recorded below but never reported through the callback.
                if (sprite != null)
                {
                    this.LoadedCallback(resourceId, handle, sprite);
                }
                // Assigned even when sprite is null, so a failed load overwrites any sprite stored
                // earlier.
                this.LoadedSprite = sprite;
            }

            internal void OnSpriteLoaded(ulong resourceId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.LoadedCallback(resourceId, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void OnSpriteFetched(ulong resourceId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.LoadedCallback(resourceId, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void OnSpriteDelivered(ulong resourceId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.LoadedCallback(resourceId, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void OnSpriteCompleted(ulong resourceId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.LoadedCallback(resourceId, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
        }
    }
}
