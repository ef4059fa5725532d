/*
 * Hands loaded assets and text back to callers once the resource manager has finished a load. Each
 * delivery handler method picks one object out of a ResourceHandle by slot, either passing it on
 * directly or opening it as an AssetBundle and loading the asset named by the file name of
 * AssetPath; ResourceManager.loadType decides which. LoadFromCacheWithResultState and
 * SpriteLoadEnumerator are stepped enumerators sharing one pattern. On the first step they resolve
 * the download path, check IsFileExists, and start ResourceManager.LoadFormWWW on
 * ResourceManagerInstance with a forwarder callback. When the file is missing they report nulls at
 * once instead. Their State field is 0 before the first step, 1 after a load has started, and -1
 * once finished.
 */
using System;
using System.IO;
using UnityEngine;

public static partial class SpriteLoader {

    private sealed partial class FileLoadIterator {
        private sealed partial class AssetDeliveryHandler {
            /// <summary>
            /// With a null Callback nothing is read or loaded. Otherwise, for
            /// WWW_FromPackTotalBackup or AssetBundle the object in cached slot 0 is passed
            /// straight on. For any other load type, slot 0 is opened as an AssetBundle and queried
            /// by file name: an AssetPath of "ui/icons/coin.png" asks the bundle for "coin.png".
            /// </summary>
            internal void DeliverDirectFirst (ResourceHandle handle) {
                if (Callback != null) {

                    // WWW_FromPackTotalBackup takes the direct branch in every handler here,
                    // whatever the second load type in the test is.
                    if (ResourceManager.loadType == ResourceManager.LoadType.WWW_FromPackTotalBackup || ResourceManager.loadType == ResourceManager.LoadType.AssetBundle) {
                        Callback (RequestId, (UnityEngine.Object)handle.GetCachedObject (0));
                    } else {

                        // Only the last path segment is used, so two assets with the same file
                        // name in different folders resolve to the same bundle entry.
                        String assetName = Path.GetFileName (AssetPath);

                        // The `as` cast yields null when slot 0 is not an AssetBundle, and the
                        // LoadAsset call then throws NullReferenceException instead of passing
                        // null to Callback.
                        Callback (RequestId, (handle.GetObject (0) as UnityEngine.AssetBundle).LoadAsset (assetName));
                    }
                }
            }

            /// <summary>
            /// Same tests as DeliverDirectFirst, but the direct branch reads cached slot 1 while
            /// the bundle branch still opens slot 0.
            /// </summary>
            internal void DeliverDirectSecond (ResourceHandle handle) {
                if (Callback != null) {

                    if (ResourceManager.loadType == ResourceManager.LoadType.WWW_FromPackTotalBackup || ResourceManager.loadType == ResourceManager.LoadType.AssetBundle) {
                        Callback (RequestId, (UnityEngine.Object)handle.GetCachedObject (1));
                    } else {

                        String assetName = Path.GetFileName (AssetPath);

                        Callback (RequestId, (handle.GetObject (0) as UnityEngine.AssetBundle).LoadAsset (assetName));
                    }

                }
            }
            /// <summary>
            /// The direct branch reads cached slot 1, and the bundle is taken through FetchObject
            /// on slot 0 instead of GetObject.
            /// </summary>
            internal void DeliverBundleSecond (ResourceHandle handle) {
                if (Callback != null) {

                    if (ResourceManager.loadType == ResourceManager.LoadType.WWW_FromPackTotalBackup || ResourceManager.loadType == ResourceManager.LoadType.AssetBundle) {

                        Callback (RequestId, (UnityEngine.Object)handle.GetCachedObject (1));
                    } else {

                        String assetName = Path.GetFileName (AssetPath);

                        Callback (RequestId, (handle.FetchObject (0) as UnityEngine.AssetBundle).LoadAsset (assetName));
                    }
                }
            }
            /// <summary>
            /// The direct branch is chosen for WWW_A rather than AssetBundle and reads slot 1
            /// through GetObject. The bundle branch fetches slot 0.
            /// </summary>
            internal void DeliverTypeSixDirect (ResourceHandle handle) {
                if (Callback != null) {

                    if (ResourceManager.loadType == ResourceManager.LoadType.WWW_FromPackTotalBackup || ResourceManager.loadType == ResourceManager.LoadType.WWW_A) {
                        Callback (RequestId, (UnityEngine.Object)handle.GetObject (1));
                    } else {

                        String assetName = Path.GetFileName (AssetPath);

                        Callback (RequestId, (handle.FetchObject (0) as UnityEngine.AssetBundle).LoadAsset (assetName));
                    }
                }
            }
            /// <summary>
            /// Like DeliverTypeSixDirect except that the bundle branch fetches slot 1, so a handle
            /// whose slot 1 is not a bundle fails there.
            /// </summary>
            internal void DeliverTypeSixFallback (ResourceHandle handle) {
                if (Callback != null) {

                    if (ResourceManager.loadType == ResourceManager.LoadType.WWW_FromPackTotalBackup || ResourceManager.loadType == ResourceManager.LoadType.WWW_A) {
                        Callback (RequestId, (UnityEngine.Object)handle.GetObject (1));
                    } else {

                        String assetName = Path.GetFileName (AssetPath);

                        Callback (RequestId, (handle.FetchObject (1) as UnityEngine.AssetBundle).LoadAsset (assetName));
                    }
                }
            }
            /// <summary>
            /// For Resources loads slot 0 is passed through GetObject. Other load types fetch the
            /// bundle from slot 0.
            /// </summary>
            internal void DeliverResourcesDirect (ResourceHandle handle) {
                if (Callback != null) {

                    if (ResourceManager.loadType == ResourceManager.LoadType.WWW_FromPackTotalBackup || ResourceManager.loadType == ResourceManager.LoadType.Resources) {

                        Callback (RequestId, (UnityEngine.Object)handle.GetObject (0));
                    } else {

                        String assetName = Path.GetFileName (AssetPath);

                        Callback (RequestId, (handle.FetchObject (0) as UnityEngine.AssetBundle).LoadAsset (assetName));
                    }

                }
            }
            /// <summary>
            /// For InternalData loads slot 0 is passed as is. Otherwise slot 0 is read again
            /// through GetObject and treated as a bundle.
            /// </summary>
            internal void DeliverInternalDataDirect (ResourceHandle handle) {
                if (Callback != null) {

                    if (ResourceManager.loadType == ResourceManager.LoadType.WWW_FromPackTotalBackup || ResourceManager.loadType == ResourceManager.LoadType.InternalData) {
                        Callback (RequestId, (UnityEngine.Object)handle.GetObject (0));
                    } else {

                        String assetName = Path.GetFileName (AssetPath);

                        Callback (RequestId, (handle.GetObject (0) as UnityEngine.AssetBundle).LoadAsset (assetName));
                    }

                }
            }
            /// <summary>
            /// Both branches use FetchObject on slot 0: the direct branch hands that object over,
            /// while the other branch opens it as a bundle.
            /// </summary>
            internal void DeliverResourcesFallback (ResourceHandle handle) {
                if (Callback != null) {

                    if (ResourceManager.loadType == ResourceManager.LoadType.WWW_FromPackTotalBackup || ResourceManager.loadType == ResourceManager.LoadType.Resources) {
                        Callback (RequestId, (UnityEngine.Object)handle.FetchObject (0));

                    } else {

                        String assetName = Path.GetFileName (AssetPath);

                        Callback (RequestId, (handle.FetchObject (0) as UnityEngine.AssetBundle).LoadAsset (assetName));
                    }

                }
            }
            /// <summary>
            /// For WWW_B the object fetched from slot 1 is passed on. Otherwise the bundle comes
            /// from cached slot 0, so the two branches read different slots and different
            /// accessors.
            /// </summary>
            internal void DeliverTypeFourFallback (ResourceHandle handle) {
                if (Callback != null) {

                    if (ResourceManager.loadType == ResourceManager.LoadType.WWW_FromPackTotalBackup || ResourceManager.loadType == ResourceManager.LoadType.WWW_B) {
                        Callback (RequestId, (UnityEngine.Object)handle.FetchObject (1));
                    } else {

                        String assetName = Path.GetFileName (AssetPath);

                        Callback (RequestId, (handle.GetCachedObject (0) as UnityEngine.AssetBundle).LoadAsset (assetName));
                    }
                }
            }
            /// <summary>
            /// For WWW_C the object fetched from slot 0 is passed on. Otherwise slot 0 is read
            /// through GetObject and opened as a bundle.
            /// </summary>
            internal void DeliverTypeSevenDirect (ResourceHandle handle) {
                if (Callback != null) {

                    if (ResourceManager.loadType == ResourceManager.LoadType.WWW_FromPackTotalBackup || ResourceManager.loadType == ResourceManager.LoadType.WWW_C) {

                        Callback (RequestId, (UnityEngine.Object)handle.FetchObject (0));
                    } else {

                        String assetName = Path.GetFileName (AssetPath);

                        Callback (RequestId, (handle.GetObject (0) as UnityEngine.AssetBundle).LoadAsset (assetName));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Enumerator that loads one text file through ResourceManager and reports the handle and its
    /// text to OnComplete. SourcePath, RequestId and OnComplete must be set before the first step,
    /// and State must start at 0. Several step methods share the same start logic and differ only
    /// in which forwarder callback they pass, what State they leave behind and what they return.
    /// </summary>
    private sealed class LoadFromCacheWithResultState : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
        /// <summary>
        /// Input path; it is also the starting value of ResolvedPath before resolution.
        /// </summary>
        internal string 
            SourcePath;
        /// <summary>
        /// Filled by ResolveDownloadPaths and then handed to IsFileExists and LoadFormWWW.
        /// </summary>
        internal string 
            ResolvedPath;
        /// <summary>
        /// Reset to an empty string on each start, then possibly set by ResolveDownloadPaths
        /// alongside ResolvedPath.
        /// </summary>
        internal string 
            AssetName;
        /// <summary>
        /// Identifies this load to IsFileExists, LoadFormWWW and ReleaseResource, so the same id
        /// that starts a load is the one released.
        /// </summary>
        internal ulong 
            RequestId;
        /// <summary>
        /// Copied into Context on the first step. Changing it afterwards does not reach a load that
        /// is already running.
        /// </summary>
        internal Action<ResourceHandle, string> 
            OnComplete;
        /// <summary>
        /// Holds the Coroutine returned by StartCoroutine and is exposed through both Current
        /// properties. Until a load starts it keeps whatever value it had.
        /// </summary>
        internal object 
            CurrentValue;
        /// <summary>
        /// When true, a started load leaves State at -1, so later steps take the default branch and
        /// do not call ReleaseResource.
        /// </summary>
        internal bool 
            CompletedSynchronously;
        /// <summary>
        /// 0 runs the start branch, 1 only releases RequestId, and any other value does nothing.
        /// Every step first sets it to -1.
        /// </summary>
        internal int 
            State;
        /// <summary>
        /// Created anew on each start, so a restarted enumerator gets a fresh forwarder and a null
        /// Result.
        /// </summary>
        private TextLoadForwarder 
            Context;

        /// <summary>
        /// One step that returns false on every path, so a caller looping on the result stops after
        /// one call even when a load was started.
        /// </summary>
        public bool RunTextLoadNoYield() {
            uint num = (uint)State;
            // State is cleared before any work, so a callback that re-enters this enumerator
            // during the step falls into the default branch.
            State = -1;
            switch (num) {
                case 0U:
                Context = new TextLoadForwarder();
                Context.Owner = this;
                Context.OnComplete = OnComplete;

                    // Seeded before the by-ref call so that any value ResolveDownloadPaths leaves
                    // untouched still holds the source path and an empty asset name.
                    ResolvedPath = SourcePath;
                    AssetName = string.Empty;
                    ResolveDownloadPaths (SourcePath, ref ResolvedPath, ref AssetName);
                {
                    // Any handle from an earlier run is dropped before the new load is started.
                    Context.Result = null;
                }
                // When the file exists, the load runs as a separate coroutine and
                // ForwardWwwTextZero will report the text from cached slot 0.
                if (ResourceManager.IsFileExists (ResolvedPath, RequestId, AssetName)) {
                    CurrentValue = ResourceManagerInstance.StartCoroutine (ResourceManager.LoadFormWWW (ResolvedPath, RequestId, AssetName, Context.ForwardWwwTextZero));
                    if (!CompletedSynchronously) {
                        // Returning State to 0 means a later call runs the start branch again
                        // rather than the release branch.
                        State = 0;
                    }

                    return false;
                }

                // A missing file is reported as (null, null), and control then falls out of the
                // switch to release the id.
                if (Context.OnComplete != null) {
                    Context.OnComplete (null, null);
                }
                break;
                // Reached when an earlier step left State at 1; it only releases RequestId.
                case 1U:
                break;
                default:
                return false;
            }
            // Runs after the missing-file report or from State 1, never straight after a load has
            // just been started.
            ReleaseResource (RequestId);
            State = -1;
            return false;
        }

        /// <summary>
        /// Makes the next start leave State at -1 and ends any pending step now.
        /// </summary>
        public void MarkSynchronous() {
            CompletedSynchronously = true;
            State = -1;
        }

        /// <summary>
        /// Restores the default, so a started load leaves State at 1 or 0 as its step method sets.
        /// </summary>
        public void ClearSynchronous() {
            CompletedSynchronously = false;
            State = -1;
        }

        /// <summary>
        /// Rewinding is not possible; a new instance with State 0 is needed to load again.
        /// </summary>
        public void Reset() {
            throw new NotSupportedException();
        }

        public void SkipWaitOne() {
            CompletedSynchronously = true;
            State = -1;
        }

        public void SkipWaitTwo() {
            CompletedSynchronously = true;
            State = -1;
        }

        /// <summary>
        /// After Dispose, every step method takes its default branch, so ReleaseResource is not
        /// called for a load that was started but not yet released.
        /// </summary>
        public void Dispose() {
            CompletedSynchronously = true;
            State = -1;
        }

        public void SkipWaitThree() {
            CompletedSynchronously = true;
            State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentOne() {
            return CurrentValue;
        }

        public void UnsupportedOne() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gives the running Coroutine after a load starts, which lets a Unity coroutine that
        /// yields this enumerator wait for it.
        /// </summary>
        object System.Collections.IEnumerator.Current {
            get {
                return CurrentValue;
            }
        }

        /// <summary>
        /// Same start logic as RunTextLoadNoYield, but the text comes from cached slot 1 through
        /// ForwardWwwTextOne, State is left at 1, and the release and default paths return true.
        /// </summary>
        public bool RunTextLoadYield() {
            uint num = (uint)State;
            State = -1;
            switch (num) {
                case 0U:
                Context = new TextLoadForwarder();
                Context.Owner = this;
                Context.OnComplete = OnComplete;

                    ResolvedPath = SourcePath;
                    AssetName = string.Empty;
                    ResolveDownloadPaths (SourcePath, ref ResolvedPath, ref AssetName);
                {
                    Context.Result = null;
                }
                if (ResourceManager.IsFileExists (ResolvedPath, RequestId, AssetName)) {
                    CurrentValue = ResourceManagerInstance.StartCoroutine (ResourceManager.LoadFormWWW (ResolvedPath, RequestId, AssetName, Context.ForwardWwwTextOne));
                    if (!CompletedSynchronously) {
                        State = 1;
                    }

                    // The start step still returns false here even though the later paths return
                    // true.
                    return false;
                }

                if (Context.OnComplete != null) {
                    Context.OnComplete (null, null);
                }
                break;
                case 1U:
                break;
                default:
                return true;
            }
            ReleaseResource (RequestId);
            State = -1;
            return true;
        }

        public void UnsupportedTwo() {
            throw new NotSupportedException();
        }

        public void SkipWaitFive() {
            CompletedSynchronously = true;
            State = -1;
        }

        public void UnsupportedThree() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Uses the same callback and State 1 as RunTextLoadYield but returns false on every path.
        /// </summary>
        public bool RunTextLoadSecondary() {
            uint num = (uint)State;
            State = -1;
            switch (num) {
                case 0U:
                Context = new TextLoadForwarder();
                Context.Owner = this;
                Context.OnComplete = OnComplete;

                    ResolvedPath = SourcePath;
                    AssetName = string.Empty;
                    ResolveDownloadPaths (SourcePath, ref ResolvedPath, ref AssetName);
                {
                    Context.Result = null;
                }
                if (ResourceManager.IsFileExists (ResolvedPath, RequestId, AssetName)) {
                    CurrentValue = ResourceManagerInstance.StartCoroutine (ResourceManager.LoadFormWWW (ResolvedPath, RequestId, AssetName, Context.ForwardWwwTextOne));
                    if (!CompletedSynchronously) {
                        State = 1;
                    }

                    return false;
                }

                if (Context.OnComplete != null) {
                    Context.OnComplete (null, null);
                }
                break;
                case 1U:
                break;
                default:
                return false;
            }
            ReleaseResource (RequestId);
            State = -1;
            return false;
        }

        /// <summary>
        /// Shares CurrentValue with the non-generic Current.
        /// </summary>
        object System.Collections.Generic.IEnumerator<object>.Current {
            get {
                return CurrentValue;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentTwo() {
            return CurrentValue;
        }

        /// <summary>
        /// The step used when this object runs as an enumerator. When the file exists it returns
        /// true, so a driver yields the running Coroutine. The next call, now in State 1, releases
        /// RequestId and returns false. Under StartCoroutine, Unity waits for that yielded
        /// coroutine first, so the release comes after the load. When the file is missing it
        /// reports (null, null), releases the id and returns false in the same call.
        /// </summary>
        public bool MoveNext() {
            uint num = (uint)State;
            State = -1;
            switch (num) {
                case 0U:
                Context = new TextLoadForwarder();
                Context.Owner = this;
                Context.OnComplete = OnComplete;

                    ResolvedPath = SourcePath;
                    AssetName = string.Empty;
                    ResolveDownloadPaths (SourcePath, ref ResolvedPath, ref AssetName);
                {
                    Context.Result = null;
                }
                if (ResourceManager.IsFileExists (ResolvedPath, RequestId, AssetName)) {
                    // ForwardPrimaryTextZeroAlt reads the text from slot 0 through GetObject.
                    CurrentValue = ResourceManagerInstance.StartCoroutine (ResourceManager.LoadFormWWW (ResolvedPath, RequestId, AssetName, Context.ForwardPrimaryTextZeroAlt));
                    if (!CompletedSynchronously) {
                        State = 1;
                    }

                    return true;
                }

                if (Context.OnComplete != null) {
                    Context.OnComplete (null, null);
                }
                break;
                case 1U:
                break;
                default:
                return false;
            }
            ReleaseResource (RequestId);
            State = -1;
            return false;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentThree() {
            return CurrentValue;
        }

        /// <summary>
        /// Clears the synchronous flag and ends any pending step, like ClearSynchronous.
        /// </summary>
        public void ResumeWaitOne() {
            CompletedSynchronously = false;
            State = -1;
        }

        public void UnsupportedFour() {
            throw new NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentFour() {
            return CurrentValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentFive() {
            return CurrentValue;
        }

        public void UnsupportedFive() {
            throw new NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentSix() {
            return CurrentValue;
        }

        /// <summary>
        /// Uses ForwardPrimaryTextOneLate, so the text comes from slot 1 through GetObject. It
        /// leaves State at 1 and returns false on every path.
        /// </summary>
        public bool RunTextLoadTertiary() {
            uint num = (uint)State;
            State = -1;
            switch (num) {
                case 0U:
                Context = new TextLoadForwarder();
                Context.Owner = this;
                Context.OnComplete = OnComplete;

                    ResolvedPath = SourcePath;
                    AssetName = string.Empty;
                    ResolveDownloadPaths (SourcePath, ref ResolvedPath, ref AssetName);
                {
                    Context.Result = null;
                }
                if (ResourceManager.IsFileExists (ResolvedPath, RequestId, AssetName)) {
                    CurrentValue = ResourceManagerInstance.StartCoroutine (ResourceManager.LoadFormWWW (ResolvedPath, RequestId, AssetName, Context.ForwardPrimaryTextOneLate));
                    if (!CompletedSynchronously) {
                        State = 1;
                    }

                    return false;
                }

                if (Context.OnComplete != null) {
                    Context.OnComplete (null, null);
                }
                break;
                case 1U:
                break;
                default:
                return false;
            }
            ReleaseResource (RequestId);
            State = -1;
            return false;
        }

        public void SkipWaitFour() {
            CompletedSynchronously = true;
            State = -1;
        }

        public void ResumeWaitTwo() {
            CompletedSynchronously = false;
            State = -1;
        }

        public void ResumeWaitThree() {
            CompletedSynchronously = false;
            State = -1;
        }

        public void ResumeWaitFour() {
            CompletedSynchronously = false;
            State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentSeven() {
            return CurrentValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentEight() {
            return CurrentValue;
        }

        public void UnsupportedSix() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Callback target passed to LoadFormWWW. It keeps the finished handle in Result and
        /// forwards the handle with one slot of it cast to string. The cast to string passes null
        /// through but throws InvalidCastException when the slot holds some other type.
        /// </summary>
        private sealed class TextLoadForwarder {
            // Closure fields
            internal ResourceHandle
                Result;
            internal Action<ResourceHandle, string>
                OnComplete;
            /// <summary>
            /// Back-reference to the enumerator that created this forwarder.
            /// </summary>
            internal LoadFromCacheWithResultState
                Owner;

            /// <summary>
            /// Reports the text fetched from slot 0, the same as ForwardBundleTextZeroLate.
            /// </summary>
            internal void ForwardBundleTextZero(ResourceHandle handle) {
                Result = handle;
                if (OnComplete != null) {
                    OnComplete (Result, (string)Result.FetchObject (0));
                }
            }

            /// <summary>
            /// Reports slot 0 through GetObject. Several later methods read this same slot in the
            /// same way.
            /// </summary>
            internal void ForwardPrimaryTextZero(ResourceHandle handle) {
                Result = handle;
                if (OnComplete != null) {
                    OnComplete (Result, (string)Result.GetObject (0));
                }
            }

            /// <summary>
            /// The callback used by RunTextLoadNoYield. It reports cached slot 0.
            /// </summary>
            internal void ForwardWwwTextZero(ResourceHandle handle) {
                Result = handle;
                if (OnComplete != null) {
                    OnComplete (Result, (string)Result.GetCachedObject (0));
                }
            }

            /// <summary>
            /// Used by RunTextLoadYield and RunTextLoadSecondary. It reports cached slot 1, as do
            /// ForwardWwwTextOneLate and ForwardWwwTextOneFinal.
            /// </summary>
            internal void ForwardWwwTextOne(ResourceHandle handle) {
                Result = handle;
                if (OnComplete != null) {
                    OnComplete (Result, (string)Result.GetCachedObject (1));
                }
            }

            /// <summary>
            /// Reports slot 1 through GetObject.
            /// </summary>
            internal void ForwardPrimaryTextOne(ResourceHandle handle) {
                Result = handle;
                if (OnComplete != null) {
                    OnComplete (Result, (string)Result.GetObject (1));
                }
            }

            /// <summary>
            /// The callback used by MoveNext. It reads slot 0 through GetObject.
            /// </summary>
            internal void ForwardPrimaryTextZeroAlt(ResourceHandle handle) {
                Result = handle;
                if (OnComplete != null) {
                    OnComplete (Result, (string)Result.GetObject (0));
                }
            }

            /// <summary>
            /// Reports the text fetched from slot 1.
            /// </summary>
            internal void ForwardBundleTextOne(ResourceHandle handle) {
                Result = handle;
                if (OnComplete != null) {
                    OnComplete (Result, (string)Result.FetchObject (1));
                }
            }

            /// <summary>
            /// Reports slot 1 through GetObject, the same as ForwardPrimaryTextOne.
            /// </summary>
            internal void ForwardPrimaryTextOneAlt(ResourceHandle handle) {
                Result = handle;
                if (OnComplete != null) {
                    OnComplete (Result, (string)Result.GetObject (1));
                }
            }

            /// <summary>
            /// Reports slot 0 through GetObject.
            /// </summary>
            internal void ForwardPrimaryTextZeroLate(ResourceHandle handle) {
                Result = handle;
                if (OnComplete != null) {
                    OnComplete (Result, (string)Result.GetObject (0));
                }
            }

            /// <summary>
            /// The callback used by RunTextLoadTertiary. It reads slot 1 through GetObject.
            /// </summary>
            internal void ForwardPrimaryTextOneLate(ResourceHandle handle) {
                Result = handle;
                if (OnComplete != null) {
                    OnComplete (Result, (string)Result.GetObject (1));
                }
            }

            /// <summary>
            /// Reports cached slot 1.
            /// </summary>
            internal void ForwardWwwTextOneLate(ResourceHandle handle) {
                Result = handle;
                if (OnComplete != null) {
                    OnComplete (Result, (string)Result.GetCachedObject (1));
                }
            }

            /// <summary>
            /// Reports slot 0 through GetObject.
            /// </summary>
            internal void ForwardPrimaryTextZeroFinal(ResourceHandle handle) {
                Result = handle;
                if (OnComplete != null) {
                    OnComplete (Result, (string)Result.GetObject (0));
                }
            }

            /// <summary>
            /// Reports the text fetched from slot 0.
            /// </summary>
            internal void ForwardBundleTextZeroLate(ResourceHandle handle) {
                Result = handle;
                if (OnComplete != null) {
                    OnComplete (Result, (string)Result.FetchObject (0));
                }
            }

            /// <summary>
            /// Reports cached slot 1.
            /// </summary>
            internal void ForwardWwwTextOneFinal(ResourceHandle handle) {
                Result = handle;
                if (OnComplete != null) {
                    OnComplete (Result, (string)Result.GetCachedObject (1));
                }
            }

            /// <summary>
            /// Reports slot 0 through GetObject.
            /// </summary>
            internal void ForwardPrimaryTextZeroLast(ResourceHandle handle) {
                Result = handle;
                if (OnComplete != null) {
                    OnComplete (Result, (string)Result.GetObject (0));
                }
            }

            /// <summary>
            /// Reports slot 0 through GetObject.
            /// </summary>
            internal void ForwardPrimaryTextZeroEnd(ResourceHandle handle) {
                Result = handle;
                if (OnComplete != null) {
                    OnComplete (Result, (string)Result.GetObject (0));
                }
            }
        }

    }

    private sealed partial class SpriteLoadEnumerator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
        /// <summary>
        /// Input path for a sprite load. Like the text enumerator, it seeds ResolvedPath before
        /// ResolveDownloadPaths runs, and CompletionCallback and AssetId must be set before the
        /// first step with State at 0.
        /// </summary>
        internal string 
            SourcePath;
        internal string 
            ResolvedPath;
        internal string 
            Variant;
        /// <summary>
        /// Copied into Closure.LoadId on start, and that copy is what IsFileExists and LoadFormWWW
        /// receive.
        /// </summary>
        internal ulong 
            AssetId;
        /// <summary>
        /// Receives an id, the handle and the sprite. A missing file is reported as (0, null,
        /// null).
        /// </summary>
        internal Action<ulong, ResourceHandle, Sprite> 
            CompletionCallback;
        /// <summary>
        /// Holds the Coroutine started for the sprite load.
        /// </summary>
        internal object 
            CurrentValue;
        /// <summary>
        /// When true, a started load leaves State at -1 instead of 1.
        /// </summary>
        internal bool 
            CompletedSynchronously;
        internal int 
            State;
        /// <summary>
        /// Created anew on each start and used as the target of the load callback.
        /// </summary>
        private SpriteCallbackContext 
            Closure;

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentSpriteOne() {
            return CurrentValue;
        }

        /// <summary>
        /// Only State 0 does work; any other state returns true without calling back. This method
        /// never calls ReleaseResource, and it returns true on every path.
        /// </summary>
        public bool RunSpriteLoad() {
            uint num = (uint)State;
            State = -1;
            switch (num) {
                case 0U:
                Closure = new SpriteCallbackContext();
                Closure.owner = this;
                Closure.OnLoaded = CompletionCallback;
                Closure.LoadId = AssetId;

                    ResolvedPath = SourcePath;
                    Variant = string.Empty;
                    ResolveDownloadPaths (SourcePath, ref ResolvedPath, ref Variant);
                // The bundle from any earlier run is cleared before the existence check.
                Closure.Bundle = null;
                if (ResourceManager.IsFileExists (ResolvedPath, Closure.LoadId, Variant)) {
                    // The load reports through Closure.ForwardSecondarySprite1Variant37 with the
                    // same id that passed the existence check.
                    CurrentValue = ResourceManagerInstance.StartCoroutine (ResourceManager.LoadFormWWW (ResolvedPath, Closure.LoadId, Variant, Closure.ForwardSecondarySprite1Variant37));
                    if (!CompletedSynchronously) {
                        State = 1;
                    }

                    // Returning here skips the missing-file report below.
                    return true;
                }
                break;
                default:
                return true;
            }

            // Reached only when the file does not exist.
            if (Closure.OnLoaded != null) {
                Closure.OnLoaded (0UL, null, null);
            }
            return true;
        }

        /// <summary>
        /// Lets a later start leave State at 1 and ends any pending step now.
        /// </summary>
        public void ClearSpriteSynchronous() {
            CompletedSynchronously = false;
            State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentSpriteTwo() {
            return CurrentValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentSpriteThree() {
            return CurrentValue;
        }
    }
}
