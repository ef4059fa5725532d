/*
 * Nested loader state machines that fetch a sprite by asset path and packed key, with a second
 * path to try when the first load records no sprite. On its first step, each MoveNext variant
 * builds a fresh forwarder that wraps the caller's LoadedCallback. It then parses a numeric id
 * from the tail of Suffix, packs that id into AssetKey through ResourceHandle, and starts
 * SpriteLoader.LoadSpriteRoutine through CoroutineHost.StartCoroutine. On the next call, the
 * variant checks the forwarder's LoadedSprite to decide whether to start the fallback load. The
 * receive and relay methods pass on only a non-null sprite and then record what arrived, so a
 * later step can tell a failed load from a successful one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Networking;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Runtime.InteropServices;

public static partial class SpriteLoader
{
    private sealed partial class SpriteLoadEnumerator6 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        private sealed partial class LoadContext
        {
            /// <summary>
            /// Calls LoadedCallback only for a non-null sprite, then stores the sprite in
            /// LoadedSprite even when it is null, so a caller polling after the load sees null as
            /// failure. Unity's overloaded != treats a destroyed sprite as null as well.
            /// </summary>
            internal void ReceiveCharaSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            /// <summary>
            /// Same forward-then-record rule as ReceiveCharaSprite. Because the callback runs
            /// first, code inside LoadedCallback that reads LoadedSprite still sees the value from
            /// the previous load.
            /// </summary>
            internal void ReceiveSprite2(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            /// <summary>
            /// If LoadedCallback throws, the assignment below never runs and LoadedSprite keeps its
            /// old value.
            /// </summary>
            internal void ReceiveSprite3(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            /// <summary>
            /// LoadedCallback must be set before a non-null sprite arrives. A null sprite never
            /// touches the callback, so it is recorded even when no callback is set.
            /// </summary>
            internal void ReceiveSprite4(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void ReceiveSprite5(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void ReceiveSprite6(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            /// <summary>
            /// Same rule as the other receivers. A repeated call overwrites LoadedSprite, so only
            /// the latest result is kept.
            /// </summary>
            internal void ReceiveCardFrameSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void ReceiveSprite7(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void ReceiveSprite8(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void ReceiveSprite9(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            /// <summary>
            /// Same forward-then-record rule. The key and handle go to LoadedCallback unchanged and
            /// are not stored on this object.
            /// </summary>
            internal void ReceiveDeviceSprite(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void ReceiveSprite10(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void ReceiveSprite11(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void ReceiveSprite12(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void ReceiveSprite13(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void ReceiveSprite14(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void ReceiveSprite15(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void ReceiveSprite16(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void ReceiveSprite17(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void ReceiveSprite18(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void ReceiveSprite19(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void ReceiveSprite20(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void ReceiveSprite21(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void ReceiveSprite22(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void ReceiveSprite23(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.LoadedCallback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
        }
    }

    private sealed partial class AssetLoadEnumerator4 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        /// <summary>
        /// Fields start at their defaults, and State 0 makes the first MoveNext start the primary
        /// load. Suffix and LoadedCallback must be assigned before that first call.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public AssetLoadEnumerator4()
        {

        }

        /// <summary>
        /// Same primary-then-fallback pattern as MoveNext. The id is the tail of Suffix after the
        /// marker text, and it is parsed with uint.Parse, which throws if that tail is not all
        /// digits.
        /// </summary>
        public bool MoveNextSkinshipCardList()
        {
            // State is read and then set to -1 before any work. If a step throws, for example
            // uint.Parse on a bad Suffix, the machine is left finished instead of re-running the
            // same step.
            uint num = (uint)this.State;
            this.State = -1;
            switch(num)
            {
                case 0u:
                    // A new forwarder per run means a load still in flight from an earlier run
                    // writes into the old forwarder and cannot affect the check in step 1.
                    this.spriteHolder = new SpriteCallbackForwarder();
                    this.spriteHolder.Callback = this.LoadedCallback;
                    this.AssetKey = 1uL;
                    // LastIndexOf returns the index where the marker starts, or -1 when Suffix
                    // lacks it. With -1 the Substring starts at 0 and the whole Suffix is parsed.
                    // A null Suffix throws before any load starts.
                    this.ResourceId = uint.Parse(this.Suffix.Substring(this.Suffix.LastIndexOf("ElnotecToitu.acf") + 1));
                    this.AssetKey = ResourceHandle.PackHandle(95u, 1u, this.ResourceId, 2u, 4u);
                    // The path keeps the placeholders unfilled and appends Suffix after them.
                    this.AssetPath = "{0}/{1}/{2}/" + this.Suffix;
                    // LoadedSprite is cleared before the load starts, so the check in step 1
                    // reflects only this load.
                    this.spriteHolder.LoadedSprite = null;

                    // When this enumerator runs as a Unity coroutine, yielding the returned
                    // Coroutine through Current makes Unity wait for the load to finish before
                    // calling again. That wait is what lets step 1 read the result.
                    this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.spriteHolder.ForwardSpriteLoaded5)));
                    
                    // If Dispose ran while the load was being started, State stays at -1 and the
                    // next call goes to the default branch instead of checking the result.
                    if(!this.IsDisposed)
                    {
                        this.State = 1;
                    }
                    return true;
                case 1u:
                    // The fallback runs only when the forwarder recorded no sprite, meaning the
                    // primary load delivered null or never called the relay.
                    if(this.spriteHolder.LoadedSprite == null)
                    {
                        this.AssetPath = "skinshipCardList";
                        this.AssetKey = ResourceHandle.PackHandle(11u, 0u, this.ResourceId, 4u, 5u);

                        // The fallback passes spriteHolder.Callback, which is the caller's
                        // LoadedCallback, directly. Whatever LoadSpriteRoutine delivers therefore
                        // reaches the caller without the non-null filter, and LoadedSprite is not
                        // updated.
                        this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(this.AssetPath, this.AssetKey, this.spriteHolder.Callback));
                        
                        if(!this.IsDisposed)
                        {
                            this.State = 3;
                        }
                        return true;
                    }
                    // The primary load produced a sprite, so the sequence finishes with no second
                    // load.
                    break;
                case 2u:
                    break;
                default:
                    return true;
            }
            // Reached after case 2 or a successful primary load, and State -1 makes any later call
            // take the default branch.
            this.State = -1;
            return true;
        }
        
        /// <summary>
        /// Returns the Coroutine from the most recent StartCoroutine, or null before the first step
        /// runs.
        /// </summary>
        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.CoroutineHandle;
            }
        }

        /// <summary>
        /// Non-generic view of the same handle, so a driver that uses either interface yields the
        /// same object.
        /// </summary>
        object System.Collections.IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.CoroutineHandle;
            }
        }

        /// <summary>
        /// Marks the enumerator finished. It does not stop a load already started on CoroutineHost,
        /// so that load can still invoke the forwarder and LoadedCallback afterwards.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose()
        {
            this.IsDisposed = true;
            this.State = -1;
        }

        /// <summary>
        /// The enumerator cannot be restarted; create a new instance to load again.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Shared between the steps of one run. Step 0 assigns it, and step 1 reads its
        /// LoadedSprite and Callback.
        /// </summary>
        private SpriteLoader.AssetLoadEnumerator4.SpriteCallbackForwarder spriteHolder;

        /// <summary>
        /// Each of these accessors returns the same CoroutineHandle as Current.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private object GetCoroutineHandle()
        {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCoroutineHandle2()
        {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCoroutineHandle3()
        {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCoroutineHandle4()
        {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCoroutineHandle5()
        {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCoroutineHandle6()
        {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Each of these methods throws on every call.
        /// </summary>
        public void ThrowNotSupported()
        {
            throw new System.NotSupportedException();
        }

        public void ThrowNotSupported2()
        {
            throw new System.NotSupportedException();
        }

        public void ThrowNotSupported3()
        {
            throw new System.NotSupportedException();
        }

        public void ThrowNotSupported4()
        {
            throw new System.NotSupportedException();
        }

        public bool MoveNextIdToken()
        {
            // Same read-then-clear of State as the other variants, so a parse failure ends the
            // machine.
            uint num = (uint)this.State;
            this.State = -1;
            switch(num)
            {
                case 0u:
                    this.spriteHolder = new SpriteCallbackForwarder();
                    this.spriteHolder.Callback = this.LoadedCallback;
                    this.AssetKey = 0uL;
                    // Marker lookup works as in MoveNext. When the marker is absent, the whole
                    // Suffix must parse as a uint.
                    this.ResourceId = uint.Parse(this.Suffix.Substring(this.Suffix.LastIndexOf("ef_story_unlock_01") + 1));
                    // The primary key is packed with PackHandleWide, while the fallback below uses
                    // PackHandle. Both carry the same ResourceId.
                    this.AssetKey = ResourceHandle.PackHandleWide(121u, 6u, this.ResourceId, 3u, 6u);
                    // The primary path is the text "def" followed directly by Suffix, with no
                    // separator.
                    this.AssetPath = "def" + this.Suffix;
                    this.spriteHolder.LoadedSprite = null;

                    this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.spriteHolder.ForwardSpriteLoaded16)));
                    
                    if(!this.IsDisposed)
                    {
                        this.State = 1;
                    }
                    return true;
                case 1u:
                    if(this.spriteHolder.LoadedSprite == null)
                    {
                        this.AssetPath = "IDToken";
                        // The fallback gets its own key, so LoadedCallback receives a different
                        // key when the fallback supplies the sprite.
                        this.AssetKey = ResourceHandle.PackHandle(4294967212u, 6u, this.ResourceId, 1u, 2u);

                        this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(this.AssetPath, this.AssetKey, this.spriteHolder.Callback));
                        
                        if(!this.IsDisposed)
                        {
                            this.State = 3;
                        }
                        return true;
                    }
                    break;
                case 2u:
                    break;
                default:
                    return true;
            }
            this.State = -1;
            return true;
        }
        
        public bool MoveNext()
        {
            // Main card-frame loader: state 0 starts the named frame, state 1 tries a fixed frame
            // if that failed, and any other state ends with false.
            uint num = (uint)this.State;
            this.State = -1;
            switch(num)
            {
                case 0u:
                    this.spriteHolder = new SpriteCallbackForwarder();
                    this.spriteHolder.Callback = this.LoadedCallback;
                    this.AssetKey = 0uL;
                    // Example: Suffix "ca_name_0100101" has its last "_" at index 7, so
                    // Substring(8) is "0100101" and ResourceId becomes 100101. A Suffix that ends
                    // in "_" leaves an empty tail, and uint.Parse throws on it.
                    this.ResourceId = uint.Parse(this.Suffix.Substring(this.Suffix.LastIndexOf("_") + 1));
                    this.AssetKey = ResourceHandle.PackHandle(27u, 7u, this.ResourceId, 6u, 3u);
                    // For the example above, the path is "card_frame_name/ca_name_0100101".
                    this.AssetPath = "card_frame_name/" + this.Suffix;
                    this.spriteHolder.LoadedSprite = null;

                    // The forwarder method is passed as the callback, so the primary result is
                    // recorded in spriteHolder.LoadedSprite for the check in state 1.
                    this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.spriteHolder.ForwardSpriteLoaded12)));
                    
                    if(!this.IsDisposed)
                    {
                        this.State = 1;
                    }
                    return true;
                case 1u:
                    if(this.spriteHolder.LoadedSprite == null)
                    {
                        // The fallback is one fixed frame asset. The key is built from the same
                        // arguments as the primary, so LoadedCallback sees the same key whichever
                        // load supplies the sprite.
                        this.AssetPath = "card_frame_name/ca_name_0100101";
                        this.AssetKey = ResourceHandle.PackHandle(27u, 7u, this.ResourceId, 6u, 3u);

                        this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(this.AssetPath, this.AssetKey, this.spriteHolder.Callback));
                        
                        if(!this.IsDisposed)
                        {
                            // The next call lands in case 2, breaks out, and ends the sequence
                            // with false after the fallback has finished.
                            this.State = 2;
                        }
                        return true;
                    }
                    break;
                case 2u:
                    break;
                default:
                    // Any State other than 0, 1 or 2, including -1 after Dispose, ends the
                    // sequence at once.
                    return false;
            }
            this.State = -1;
            return false;
        }

        public bool MoveNextNewStoryNames()
        {
            // Same structure as MoveNext, with its own marker, path prefix and key packing.
            uint num = (uint)this.State;
            this.State = -1;
            switch(num)
            {
                case 0u:
                    this.spriteHolder = new SpriteCallbackForwarder();
                    this.spriteHolder.Callback = this.LoadedCallback;
                    this.AssetKey = 1uL;
                    // The id comes from the text after the position found for the marker, parsed
                    // with uint.Parse.
                    this.ResourceId = uint.Parse(this.Suffix.Substring(this.Suffix.LastIndexOf("device_name") + 1));
                    this.AssetKey = ResourceHandle.PackHandleAlt(4294967261u, 0u, this.ResourceId, 5u, 5u);
                    this.AssetPath = "deviceCode" + this.Suffix;
                    this.spriteHolder.LoadedSprite = null;

                    this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.spriteHolder.ForwardSpriteLoaded14)));
                    
                    if(!this.IsDisposed)
                    {
                        // This step sets State back to 0 and returns false. A driver that stops on
                        // false does not yield the handle, and a further call would start the
                        // primary load again with a new forwarder.
                        this.State = 0;
                    }
                    return false;
                case 1u:
                    if(this.spriteHolder.LoadedSprite == null)
                    {
                        this.AssetPath = "newStoryNames";
                        // The fallback key is packed with PackHandleWide, while the primary used
                        // PackHandleAlt. Both carry the same ResourceId.
                        this.AssetKey = ResourceHandle.PackHandleWide(11u, 2u, this.ResourceId, 2u, 3u);

                        this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(this.AssetPath, this.AssetKey, this.spriteHolder.Callback));
                        
                        if(!this.IsDisposed)
                        {
                            this.State = 3;
                        }
                        // Returns false like step 0, so the fallback's Coroutine is stored in
                        // CoroutineHandle but is not yielded through this call.
                        return false;
                    }
                    break;
                case 2u:
                    break;
                default:
                    return false;
            }
            this.State = -1;
            return false;
        }
        public bool MoveNextCharaId()
        {
            // Same two-stage load as MoveNext, keyed by the id parsed after this variant's marker.
            uint num = (uint)this.State;
            this.State = -1;
            switch(num)
            {
                case 0u:
                    this.spriteHolder = new SpriteCallbackForwarder();
                    this.spriteHolder.Callback = this.LoadedCallback;
                    this.AssetKey = 0uL;
                    this.ResourceId = uint.Parse(this.Suffix.Substring(this.Suffix.LastIndexOf("skinship/breakawayCardList") + 1));
                    this.AssetKey = ResourceHandle.PackHandle(99u, 2u, this.ResourceId, 4u, 7u);
                    // The primary path is "charaID" followed directly by Suffix.
                    this.AssetPath = "charaID" + this.Suffix;
                    this.spriteHolder.LoadedSprite = null;

                    this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.spriteHolder.ForwardSpriteLoaded21)));
                    
                    if(!this.IsDisposed)
                    {
                        this.State = 1;
                    }
                    return true;
                case 1u:
                    if(this.spriteHolder.LoadedSprite == null)
                    {
                        this.AssetPath = "000";
                        // The fallback asset path is the fixed text "000", with its own packed key
                        // over the same ResourceId.
                        this.AssetKey = ResourceHandle.PackHandle(54u, 4u, this.ResourceId, 5u, 2u);

                        this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(this.AssetPath, this.AssetKey, this.spriteHolder.Callback));
                        
                        if(!this.IsDisposed)
                        {
                            // State 6 matches no case, so the following call takes the default
                            // branch and returns false.
                            this.State = 6;
                        }
                        return true;
                    }
                    break;
                case 2u:
                    break;
                default:
                    return false;
            }
            this.State = -1;
            return false;
        }

        /// <summary>
        /// Same load pattern as MoveNext. The id is the tail of Suffix after the marker text.
        /// </summary>
        public bool MoveNextSeSounds()
        {
            uint num = (uint)this.State;
            this.State = -1;
            switch(num)
            {
                case 0u:
                    this.spriteHolder = new SpriteCallbackForwarder();
                    this.spriteHolder.Callback = this.LoadedCallback;
                    this.AssetKey = 0uL;
                    // If the marker is absent, LastIndexOf gives -1 and the whole Suffix is
                    // parsed. Any non-digit text in the tail makes uint.Parse throw.
                    this.ResourceId = uint.Parse(this.Suffix.Substring(this.Suffix.LastIndexOf("1.2.1") + 1));
                    // The primary key uses PackHandleAlt and the fallback uses PackHandleWide.
                    // Both take the same ResourceId parsed above.
                    this.AssetKey = ResourceHandle.PackHandleAlt(4294967292u, 4u, this.ResourceId, 7u, 7u);
                    this.AssetPath = "appVersion" + this.Suffix;
                    this.spriteHolder.LoadedSprite = null;

                    this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.spriteHolder.ForwardSpriteLoaded7)));
                    
                    if(!this.IsDisposed)
                    {
                        this.State = 1;
                    }
                    return true;
                case 1u:
                    if(this.spriteHolder.LoadedSprite == null)
                    {
                        // The fallback path is the fixed text "se_", with no Suffix appended.
                        this.AssetPath = "se_";
                        this.AssetKey = ResourceHandle.PackHandleWide(39u, 8u, this.ResourceId, 1u, 2u);

                        this.CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(this.AssetPath, this.AssetKey, this.spriteHolder.Callback));
                        
                        if(!this.IsDisposed)
                        {
                            // State 7 matches no case, so the next call returns false through the
                            // default branch.
                            this.State = 7;
                        }
                        return true;
                    }
                    break;
                case 2u:
                    break;
                default:
                    return false;
            }
            this.State = -1;
            return false;
        }

        /// <summary>
        /// The packed key handed to LoadSpriteRoutine. Each step overwrites it before starting a
        /// load.
        /// </summary>
        internal ulong AssetKey;
        /// <summary>
        /// Must be set before the first MoveNext; each variant parses its id from the tail of this
        /// string.
        /// </summary>
        internal string Suffix;
        /// <summary>
        /// The id parsed in step 0 and reused for the fallback key, so both loads share it.
        /// </summary>
        internal uint ResourceId;
        /// <summary>
        /// The path of the most recent load started; each step replaces it.
        /// </summary>
        internal string AssetPath;
        /// <summary>
        /// The caller's receiver. It is copied into the forwarder in step 0, so assigning it later
        /// does not affect the current run.
        /// </summary>
        internal System.Action<ulong, ResourceHandle, UnityEngine.Sprite> LoadedCallback;
        /// <summary>
        /// The Coroutine from the latest StartCoroutine; Current and the accessors return it.
        /// </summary>
        internal object CoroutineHandle;
        /// <summary>
        /// Set by Dispose and checked after each load is started, so a disposed enumerator does not
        /// advance.
        /// </summary>
        internal bool IsDisposed;
        /// <summary>
        /// 0 starts the primary load and 1 checks its result. In every variant, 2 and any value
        /// outside these cases end the method.
        /// </summary>
        internal int State;

        private sealed partial class SpriteCallbackForwarder
        {
            /// <summary>
            /// Forwards a non-null sprite to Callback, then records the result, null included, in
            /// LoadedSprite for the state-1 check.
            /// </summary>
            internal void RelaySprite1(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            /// <summary>
            /// Same rule as RelaySprite1. Callback must be set before a non-null sprite arrives, or
            /// the call throws before LoadedSprite is updated.
            /// </summary>
            internal void RelaySprite2(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            /// <summary>
            /// Same forward-then-record order, so code inside Callback reading LoadedSprite still
            /// sees the previous value.
            /// </summary>
            internal void RelaySprite3(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            /// <summary>
            /// Same rule as the other relays. A second call overwrites LoadedSprite with the newer
            /// result.
            /// </summary>
            internal void RelaySprite4(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            /// <summary>
            /// Same rule. A null sprite only clears LoadedSprite, which tells the owning step to
            /// try its fallback.
            /// </summary>
            internal void RelaySprite5(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                if(sprite != null)
                {
                    this.Callback(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            /// <summary>
            /// Set in step 0 from the owner's LoadedCallback. The fallback loads also use it
            /// directly, bypassing the relays.
            /// </summary>
            internal System.Action<ulong, ResourceHandle, UnityEngine.Sprite> Callback;
            /// <summary>
            /// Cleared before each primary load starts and read on the next step; null means no
            /// sprite was received.
            /// </summary>
            internal UnityEngine.Sprite LoadedSprite;
        }
    }
}
