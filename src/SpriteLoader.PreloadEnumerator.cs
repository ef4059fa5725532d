/*
 * Preloads one character letter sprite as a hand-written coroutine, falling back to letter 1 when
 * the requested one is unavailable. MoveNext is driven by State: step 0 builds the key and name,
 * starts LoadSprite through a relay closure and yields that coroutine. Step 1 retries with letter
 * 1 outside Downloaded mode if the relay holds no sprite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader
{
    private sealed partial class PreloadEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
    	internal uint Index;
    	internal ulong AssetKey;
    	internal string AssetName;
    	internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
    	internal object Current;
    	internal bool StopRequested;
    	internal int State;
    	private PreloadClosure Relay;
    	object IEnumerator.Current => Current;
        public bool MoveNext()
        {
            int state = State;
            // State stays -1 unless a step advances it, so a stopped or finished enumerator
            // returns false on any later call.
            State = -1;
            switch (state)
            {
                case 0:
                    Relay = new PreloadClosure();
                    Relay.owner = this;
                    Relay.LoadedCallback = OnLoaded;
                    AssetKey = ResourceHandle.PackHandle(38u, 21u, Index, 6u, 3u);
                    // The index is zero-padded to four digits, so Index 7 gives
                    // "chara_letter/chara_letter_0007".
                    AssetName = "chara_letter/chara_letter_" + Index.ToString("0000");
                    if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
                    {
                        string fileName = AssetName;
                        string subPath = string.Empty;
                        SplitAssetPath(AssetName, ref fileName, ref subPath);
                        // In Downloaded mode a missing file is detected up front and letter 1 is
                        // loaded instead.
                        if (!ResourceManager.IsFileExists(fileName, AssetKey, subPath))
                        {
                            Index = 1u;
                            AssetKey = ResourceHandle.PackHandle(38u, 21u, Index, 6u, 3u);
                            AssetName = "chara_letter/chara_letter_" + Index.ToString("0000");
                        }
                    }

                    // Cleared before loading so that step 1 reads only what this load produced.
                    Relay.LoadedSprite = null;
                    Current = CoroutineHost.StartCoroutine(LoadSprite(AssetName, AssetKey, new Action<ulong, ResourceHandle, Sprite>(Relay.RelayFourthSprite)));
                    // With StopRequested set, State remains -1 and the next MoveNext ends the
                    // sequence.
                    if (!StopRequested)
                    {
                        State = 1;
                    }

                    return true;

                case 1:
                    // Outside Downloaded mode no existence check was made, so an empty relay
                    // triggers the letter 1 fallback here.
                    if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && Relay.LoadedSprite == null)
                    {
                        Index = 1u;
                        AssetKey = ResourceHandle.PackHandle(38u, 21u, Index, 6u, 3u);
                        AssetName = "chara_letter/chara_letter_" + Index.ToString("0000");
                        // The fallback load passes the caller's callback directly, bypassing the
                        // relay.
                        Current = CoroutineHost.StartCoroutine(LoadSprite(AssetName, AssetKey, Relay.LoadedCallback));
                        if (!StopRequested)
                        {
                            State = 2;
                        }

                        return true;
                    }

                    State = -1;
                    return false;

                case 2:
                    State = -1;
                    return false;

                default:
                    return false;
            }
        }
    }
}
