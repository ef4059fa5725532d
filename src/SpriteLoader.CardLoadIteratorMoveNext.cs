/*
 * Runs a two-stage sprite load, one yield per call: first it loads a name sprite whose path and
 * packed key come from Tier, then, if the shared LoadContext still holds no sprite, it loads a
 * fixed fallback path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public static partial class SpriteLoader
{
    private sealed partial class CardLoadIterator : IEnumerator, IDisposable, IEnumerator<object>
    {
        public bool MoveNext()
        {
            // Negative states cast to large values and land in default, and resetting to -1 first
            // makes every later call return false.
            uint step = (uint)this.state;
            this.state = -1;
            switch (step)
            {
                case 0u:
                    this.closure = new LoadContext();
                    this.closure.Owner = this;
                    this.closure.OnLoaded = this.onLoaded;
                    this.AssetKey = 0uL;
                    this.AssetKey = ResourceHandle.PackHandle(29u, 9u, this.Tier, 6u, 3u);
                    // Tier is padded to four digits, so a Tier of 12 gives
                    // chara_name/chara_name_0012.
                    this.AssetPath = "chara_name/chara_name_" + Tier.ToString("0000");
                    this.closure.LoadedSprite = null;
                    this.CoroutineHandle = CoroutineHost.StartCoroutine(SpriteLoader.LoadSprite(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.closure.RelaySpriteFourth)));
                    // A cancelled run keeps state -1, so the next call ends it.
                    if (!this.Cancelled)
                    {
                        this.state = 1;
                    }
                    return true;
                case 1u:
                    if (this.closure.LoadedSprite == null)
                    {
                        // The fallback reuses the same key but reports through OnLoaded instead of
                        // the relay.
                        this.AssetPath = "chara_name/chara_name_0101";
                        this.AssetKey = ResourceHandle.PackHandle(29u, 9u, this.Tier, 6u, 3u);
                        this.CoroutineHandle = CoroutineHost.StartCoroutine(SpriteLoader.LoadSprite(this.AssetPath, this.AssetKey, this.closure.OnLoaded));
                        if (!this.Cancelled)
                        {
                            this.state = 2;
                        }
                        return true;
                    }
                    return false;
                default:
                    return false;
            }
        }
    }
}
