/*
 * Runs one-shot sprite loads through a small integer state machine. Each Start…Load method does
 * its work only while State is 0. It builds a fresh SpriteCallbackContext and resolves SourcePath
 * into ResolvedPath and Variant. Then it either starts a ResourceManager.LoadFormWWW coroutine on
 * ResourceManagerInstance with one of the context's forwarding callbacks or, when the file is
 * absent, reports at once through OnLoaded. The start methods differ only in that callback, the
 * State they leave behind, their return value and the number passed to OnLoaded.
 * CompletedSynchronously decides whether a started load re-parks State. The Enable/Disable methods
 * and Dispose set that flag and idle State, the ReadCurrentValue methods return CurrentValue, and
 * Reset and the RejectUnsupported methods throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader
{
    private sealed partial class SpriteLoadEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Does work only when State is 0; any other State returns false at once. If the resolved
        /// file exists, it starts the load and returns false, putting State back to 0 unless
        /// CompletedSynchronously is set. If the file is missing, it calls OnLoaded with 1 and two
        /// nulls and returns false, so the result never tells the caller which path ran.
        /// </summary>
        public bool StartPrimaryLoad()
        {
            // The uint cast sends the idle value -1 to the default branch: (uint)-1 is 4294967295,
            // which matches neither case 0 nor case 1.
            uint currentState = (uint)State;
            // State is cleared before any work, so a call that re-enters during setup, or an
            // exception thrown by setup, leaves the machine idle. Only the branch that launches a
            // load stores a new State afterwards.
            State = -1;
            switch (currentState)
            {
                case 0u:
                    // Each call gets its own context. A coroutine started by an earlier call keeps
                    // the delegate bound to the earlier context, so it never sees this call's id
                    // or bundle.
                    Closure = new SpriteCallbackContext();
                    Closure.owner = this;
                    // The delegate reference is copied now, so assigning CompletionCallback later
                    // does not change where this run reports.
                    Closure.OnLoaded = CompletionCallback;
                    Closure.LoadId = AssetId;
                    // ResolvedPath and Variant are reset before resolving, so nothing from an
                    // earlier run is reused. If ResolveDownloadPaths leaves a ref unchanged,
                    // SourcePath and an empty string stand as its values.
                    ResolvedPath = SourcePath;
                    Variant = string.Empty;
                    SpriteLoader.ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Variant);
                    Closure.Bundle = null;
                    // The existence check uses the same path, id and variant the load will use, so
                    // a missing file is reported without starting any coroutine.
                    if (ResourceManager.IsFileExists(ResolvedPath, Closure.LoadId, Variant))
                    {
                        // The coroutine runs on ResourceManagerInstance, not on this object, and
                        // its handle is kept in CurrentValue for the ReadCurrentValue methods.
                        // ForwardPrimarySprite1Variant1 is bound to this run's context, so
                        // replacing Closure later does not redirect it.
                        CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, Closure.LoadId, Variant, Closure.ForwardPrimarySprite1Variant1));
                        // With CompletedSynchronously set, State stays -1 and every later call on
                        // this instance takes the default branch. Otherwise the machine is parked
                        // again below.
                        if (!CompletedSynchronously)
                        {
                            // Parking at 0 means a second call before the first load ends starts
                            // over. It builds a new Closure, overwrites CurrentValue and launches
                            // another coroutine.
                            State = 0;
                        }
                        return false;
                    }
                    break;
                // Case 1 is where a load is parked after starting; like -1, it does no work.
                case 1u:
                default:
                    return false;
            }
            // Reached only when the file check fails. The null check covers a null
            // CompletionCallback, which would otherwise throw here.
            if (Closure.OnLoaded != null)
            {
                Closure.OnLoaded(1uL, null, null);
            }
            return false;
        }

        /// <summary>
        /// Same flow as StartPrimaryLoad, with three differences. The load uses
        /// ForwardTertiarySprite0Variant3, State is parked at 1, and a missing file is reported to
        /// OnLoaded with 0 rather than 1. It returns false on every path.
        /// </summary>
        public bool StartSecondaryLoad()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
                case 0u:
                    Closure = new SpriteCallbackContext();
                    Closure.owner = this;
                    Closure.OnLoaded = CompletionCallback;
                    Closure.LoadId = AssetId;
                    ResolvedPath = SourcePath;
                    Variant = string.Empty;
                    SpriteLoader.ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Variant);
                    Closure.Bundle = null;
                    if (ResourceManager.IsFileExists(ResolvedPath, Closure.LoadId, Variant))
                    {
                        CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, Closure.LoadId, Variant, Closure.ForwardTertiarySprite0Variant3));
                        if (!CompletedSynchronously)
                        {
                            // None of the methods here move State from 1 back to 0, so once parked
                            // here this instance cannot start another load.
                            State = 1;
                        }
                        return false;
                    }
                    break;
                case 1u:
                default:
                    return false;
            }
            if (Closure.OnLoaded != null)
            {
                Closure.OnLoaded(0uL, null, null);
            }
            return false;
        }

        /// <summary>
        /// Returns the handle from the most recent successful start. A missing-file run leaves
        /// CurrentValue untouched, so the value can come from an earlier load.
        /// </summary>
        private object ReadCurrentValue01()
        {
            return CurrentValue;
        }

        private object ReadCurrentValue02()
        {
            return CurrentValue;
        }

        private object ReadCurrentValue03()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Clears CompletedSynchronously and sets State to -1. After this, every start method here
        /// takes its default branch until State is 0 again.
        /// </summary>
        public void EnableStayAliveOff()
        {
            CompletedSynchronously = false;
            State = -1;
        }

        /// <summary>
        /// Sets CompletedSynchronously, so a start method that runs with State 0 leaves State at -1
        /// after launching. It also idles State right away.
        /// </summary>
        public void EnableStayAliveOn()
        {
            CompletedSynchronously = true;
            State = -1;
        }

        /// <summary>
        /// Returns true only when it starts a load, here through ForwardTertiarySprite0Variant19,
        /// so callers can tell the two paths apart. Like StartPrimaryLoad, it parks State at 0 and
        /// reports 1 for a missing file. The missing-file and idle paths return false.
        /// </summary>
        public bool StartTertiaryLoad()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
                case 0u:
                    Closure = new SpriteCallbackContext();
                    Closure.owner = this;
                    Closure.OnLoaded = CompletionCallback;
                    Closure.LoadId = AssetId;
                    ResolvedPath = SourcePath;
                    Variant = string.Empty;
                    SpriteLoader.ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Variant);
                    Closure.Bundle = null;
                    if (ResourceManager.IsFileExists(ResolvedPath, Closure.LoadId, Variant))
                    {
                        CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, Closure.LoadId, Variant, Closure.ForwardTertiarySprite0Variant19));
                        if (!CompletedSynchronously)
                        {
                            State = 0;
                        }
                        return true;
                    }
                    break;
                case 1u:
                default:
                    return false;
            }
            if (Closure.OnLoaded != null)
            {
                Closure.OnLoaded(1uL, null, null);
            }
            return false;
        }

        /// <summary>
        /// Throws NotSupportedException before touching any field.
        /// </summary>
        public void RejectUnsupportedOne()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws NotSupportedException; State and CurrentValue are left unchanged.
        /// </summary>
        public void RejectUnsupportedTwo()
        {
            throw new NotSupportedException();
        }

        private object ReadCurrentValue04()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Like StartTertiaryLoad, it returns true only when a load starts. It differs in parking
        /// State at 1, calling ForwardTertiarySprite0Variant21, and reporting 0 to OnLoaded for a
        /// missing file.
        /// </summary>
        public bool StartQuaternaryLoad()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
                case 0u:
                    Closure = new SpriteCallbackContext();
                    Closure.owner = this;
                    Closure.OnLoaded = CompletionCallback;
                    Closure.LoadId = AssetId;
                    ResolvedPath = SourcePath;
                    Variant = string.Empty;
                    SpriteLoader.ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Variant);
                    Closure.Bundle = null;
                    // Example: State 0, file present and CompletedSynchronously false start the
                    // load, set State to 1 and return true. A second call reads 1 and returns
                    // false without loading.
                    if (ResourceManager.IsFileExists(ResolvedPath, Closure.LoadId, Variant))
                    {
                        CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, Closure.LoadId, Variant, Closure.ForwardTertiarySprite0Variant21));
                        if (!CompletedSynchronously)
                        {
                            State = 1;
                        }
                        return true;
                    }
                    break;
                case 1u:
                default:
                    return false;
            }
            if (Closure.OnLoaded != null)
            {
                Closure.OnLoaded(0uL, null, null);
            }
            return false;
        }

        /// <summary>
        /// Throws NotSupportedException, so it cannot be used to restart or advance the machine.
        /// </summary>
        public void RejectUnsupportedThree()
        {
            throw new NotSupportedException();
        }

        public void RejectUnsupportedFour()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same as the other ReadCurrentValue methods; it reads without clearing.
        /// </summary>
        private object ReadCurrentValue05()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Same effect as EnableStayAliveOn: the flag is set and State is idled.
        /// </summary>
        public void EnableStayAliveOnAgain()
        {
            CompletedSynchronously = true;
            State = -1;
        }

        /// <summary>
        /// Returns true on every path: a started load, a missing file (after OnLoaded with 1), and
        /// an idle or parked State. Here the result says nothing about whether a load began. The
        /// callback is ForwardSecondarySprite0Variant11, and State is parked at 1.
        /// </summary>
        public bool StartQuinaryLoad()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
                case 0u:
                    Closure = new SpriteCallbackContext();
                    Closure.owner = this;
                    Closure.OnLoaded = CompletionCallback;
                    Closure.LoadId = AssetId;
                    ResolvedPath = SourcePath;
                    Variant = string.Empty;
                    SpriteLoader.ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Variant);
                    Closure.Bundle = null;
                    if (ResourceManager.IsFileExists(ResolvedPath, Closure.LoadId, Variant))
                    {
                        CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, Closure.LoadId, Variant, Closure.ForwardSecondarySprite0Variant11));
                        if (!CompletedSynchronously)
                        {
                            State = 1;
                        }
                        return true;
                    }
                    break;
                case 1u:
                default:
                    // Unlike most start methods, the idle and parked branches return true.
                    return true;
            }
            if (Closure.OnLoaded != null)
            {
                Closure.OnLoaded(1uL, null, null);
            }
            return true;
        }

        /// <summary>
        /// Sets the flag and idles State, the same as EnableStayAliveOn.
        /// </summary>
        public void EnableStayAliveOnThrice()
        {
            CompletedSynchronously = true;
            State = -1;
        }

        /// <summary>
        /// Same behaviour and callback as StartQuaternaryLoad. It returns true when a load starts
        /// and parks State at 1. A missing file gives OnLoaded(0, null, null) and a false result.
        /// </summary>
        public bool StartSenaryLoad()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
                case 0u:
                    Closure = new SpriteCallbackContext();
                    Closure.owner = this;
                    Closure.OnLoaded = CompletionCallback;
                    Closure.LoadId = AssetId;
                    ResolvedPath = SourcePath;
                    Variant = string.Empty;
                    SpriteLoader.ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Variant);
                    Closure.Bundle = null;
                    if (ResourceManager.IsFileExists(ResolvedPath, Closure.LoadId, Variant))
                    {
                        CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, Closure.LoadId, Variant, Closure.ForwardTertiarySprite0Variant21));
                        if (!CompletedSynchronously)
                        {
                            State = 1;
                        }
                        return true;
                    }
                    break;
                case 1u:
                default:
                    return false;
            }
            if (Closure.OnLoaded != null)
            {
                Closure.OnLoaded(0uL, null, null);
            }
            return false;
        }

        /// <summary>
        /// Throws NotSupportedException without side effects.
        /// </summary>
        public void RejectUnsupportedFive()
        {
            throw new NotSupportedException();
        }

        private object ReadCurrentValue06()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Rewinding is not supported. Reset throws before changing State, and a new load needs
        /// State 0.
        /// </summary>
        public void Reset()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns CurrentValue unchanged; it may hold a handle from any earlier start on this
        /// instance.
        /// </summary>
        private object ReadCurrentValue07()
        {
            return CurrentValue;
        }

        private object ReadCurrentValue08()
        {
            return CurrentValue;
        }

        private object ReadCurrentValue09()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Same results as StartQuaternaryLoad: true and State 1 on a start, false with OnLoaded(0,
        /// …) on a missing file. The only difference is the callback,
        /// ForwardSecondarySprite0Variant25.
        /// </summary>
        public bool StartSeptenaryLoad()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
                case 0u:
                    Closure = new SpriteCallbackContext();
                    Closure.owner = this;
                    Closure.OnLoaded = CompletionCallback;
                    Closure.LoadId = AssetId;
                    ResolvedPath = SourcePath;
                    Variant = string.Empty;
                    SpriteLoader.ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Variant);
                    Closure.Bundle = null;
                    if (ResourceManager.IsFileExists(ResolvedPath, Closure.LoadId, Variant))
                    {
                        CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, Closure.LoadId, Variant, Closure.ForwardSecondarySprite0Variant25));
                        if (!CompletedSynchronously)
                        {
                            State = 1;
                        }
                        return true;
                    }
                    break;
                case 1u:
                default:
                    return false;
            }
            if (Closure.OnLoaded != null)
            {
                Closure.OnLoaded(0uL, null, null);
            }
            return false;
        }

        private object ReadCurrentValue10()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Throws NotSupportedException.
        /// </summary>
        public void RejectUnsupportedSix()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets CompletedSynchronously and idles State, like EnableStayAliveOn.
        /// </summary>
        public void EnableStayAliveOnSeventh()
        {
            CompletedSynchronously = true;
            State = -1;
        }

        /// <summary>
        /// Mirrors StartPrimaryLoad: it returns false on every path, parks State at 0 and reports 1
        /// for a missing file. It hands LoadFormWWW OnSpriteLoaded06, the same callback
        /// StartUndenaryLoad uses.
        /// </summary>
        public bool StartOctonaryLoad()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
                case 0u:
                    Closure = new SpriteCallbackContext();
                    Closure.owner = this;
                    Closure.OnLoaded = CompletionCallback;
                    Closure.LoadId = AssetId;
                    ResolvedPath = SourcePath;
                    Variant = string.Empty;
                    SpriteLoader.ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Variant);
                    Closure.Bundle = null;
                    if (ResourceManager.IsFileExists(ResolvedPath, Closure.LoadId, Variant))
                    {
                        CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, Closure.LoadId, Variant, Closure.OnSpriteLoaded06));
                        if (!CompletedSynchronously)
                        {
                            // With State back at 0, a repeat call replaces Closure and
                            // CurrentValue and starts a second coroutine. The first one keeps its
                            // own context.
                            State = 0;
                        }
                        return false;
                    }
                    break;
                case 1u:
                default:
                    return false;
            }
            if (Closure.OnLoaded != null)
            {
                Closure.OnLoaded(1uL, null, null);
            }
            return false;
        }

        private object ReadCurrentValue11()
        {
            return CurrentValue;
        }

        private object ReadCurrentValue12()
        {
            return CurrentValue;
        }

        private object ReadCurrentValue13()
        {
            return CurrentValue;
        }

        private object ReadCurrentValue14()
        {
            return CurrentValue;
        }

        private object ReadCurrentValue15()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Has the same effect as EnableStayAliveOn: the flag is set and State goes to -1. It does
        /// not stop a coroutine already started on ResourceManagerInstance, and it does not clear
        /// CurrentValue or Closure.
        /// </summary>
        public void Dispose()
        {
            CompletedSynchronously = true;
            State = -1;
        }

        /// <summary>
        /// Throws NotSupportedException.
        /// </summary>
        public void RejectUnsupportedSeven()
        {
            throw new NotSupportedException();
        }

        public void RejectUnsupportedEight()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns true and parks State at 0 after starting through
        /// ForwardSecondarySprite1Variant31, so repeat calls restart the load. A missing file
        /// reports 1 and returns false.
        /// </summary>
        public bool StartNonaryLoad()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
                case 0u:
                    Closure = new SpriteCallbackContext();
                    Closure.owner = this;
                    Closure.OnLoaded = CompletionCallback;
                    Closure.LoadId = AssetId;
                    ResolvedPath = SourcePath;
                    Variant = string.Empty;
                    SpriteLoader.ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Variant);
                    Closure.Bundle = null;
                    if (ResourceManager.IsFileExists(ResolvedPath, Closure.LoadId, Variant))
                    {
                        CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, Closure.LoadId, Variant, Closure.ForwardSecondarySprite1Variant31));
                        if (!CompletedSynchronously)
                        {
                            State = 0;
                        }
                        return true;
                    }
                    break;
                case 1u:
                default:
                    return false;
            }
            if (Closure.OnLoaded != null)
            {
                Closure.OnLoaded(1uL, null, null);
            }
            return false;
        }

        /// <summary>
        /// Clears CompletedSynchronously and idles State, the same as EnableStayAliveOff.
        /// </summary>
        public void DisableStayAliveOff()
        {
            CompletedSynchronously = false;
            State = -1;
        }

        private object ReadCurrentValue16()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Sets the flag and idles State.
        /// </summary>
        public void EnableStayAliveOnFourth()
        {
            CompletedSynchronously = true;
            State = -1;
        }

        private object ReadCurrentValue17()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Starts through ForwardSecondarySprite1Variant32 and parks State at 0, so repeat calls
        /// restart. It returns true on every path, including the missing-file report with 0 and the
        /// idle branches.
        /// </summary>
        public bool StartDenaryLoad()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
                case 0u:
                    Closure = new SpriteCallbackContext();
                    Closure.owner = this;
                    Closure.OnLoaded = CompletionCallback;
                    Closure.LoadId = AssetId;
                    ResolvedPath = SourcePath;
                    Variant = string.Empty;
                    SpriteLoader.ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Variant);
                    Closure.Bundle = null;
                    if (ResourceManager.IsFileExists(ResolvedPath, Closure.LoadId, Variant))
                    {
                        CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, Closure.LoadId, Variant, Closure.ForwardSecondarySprite1Variant32));
                        if (!CompletedSynchronously)
                        {
                            State = 0;
                        }
                        return true;
                    }
                    break;
                case 1u:
                default:
                    return true;
            }
            if (Closure.OnLoaded != null)
            {
                Closure.OnLoaded(0uL, null, null);
            }
            return true;
        }

        /// <summary>
        /// Sets CompletedSynchronously and sets State to -1.
        /// </summary>
        public void EnableStayAliveOnFifth()
        {
            CompletedSynchronously = true;
            State = -1;
        }

        /// <summary>
        /// Returns false only when a load starts, through OnSpriteLoaded06 with State parked at 1.
        /// The missing-file path (OnLoaded with 0) and the idle or parked branches return true, the
        /// opposite of StartTertiaryLoad.
        /// </summary>
        public bool StartUndenaryLoad()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
                case 0u:
                    Closure = new SpriteCallbackContext();
                    Closure.owner = this;
                    Closure.OnLoaded = CompletionCallback;
                    Closure.LoadId = AssetId;
                    ResolvedPath = SourcePath;
                    Variant = string.Empty;
                    SpriteLoader.ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Variant);
                    Closure.Bundle = null;
                    if (ResourceManager.IsFileExists(ResolvedPath, Closure.LoadId, Variant))
                    {
                        CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, Closure.LoadId, Variant, Closure.OnSpriteLoaded06));
                        if (!CompletedSynchronously)
                        {
                            State = 1;
                        }
                        return false;
                    }
                    break;
                case 1u:
                default:
                    return true;
            }
            if (Closure.OnLoaded != null)
            {
                Closure.OnLoaded(0uL, null, null);
            }
            return true;
        }

        private object ReadCurrentValue18()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Returns false on every path. It starts through OnSpriteLoaded02 and parks State at 1, or
        /// reports 1 to OnLoaded when the file is missing.
        /// </summary>
        public bool StartDuodenaryLoad()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
                case 0u:
                    Closure = new SpriteCallbackContext();
                    Closure.owner = this;
                    Closure.OnLoaded = CompletionCallback;
                    Closure.LoadId = AssetId;
                    ResolvedPath = SourcePath;
                    Variant = string.Empty;
                    SpriteLoader.ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Variant);
                    Closure.Bundle = null;
                    if (ResourceManager.IsFileExists(ResolvedPath, Closure.LoadId, Variant))
                    {
                        CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, Closure.LoadId, Variant, Closure.OnSpriteLoaded02));
                        if (!CompletedSynchronously)
                        {
                            State = 1;
                        }
                        return false;
                    }
                    break;
                case 1u:
                default:
                    return false;
            }
            if (Closure.OnLoaded != null)
            {
                Closure.OnLoaded(1uL, null, null);
            }
            return false;
        }

        /// <summary>
        /// Clears the flag and idles State, like EnableStayAliveOff.
        /// </summary>
        public void DisableStayAliveOffAgain()
        {
            CompletedSynchronously = false;
            State = -1;
        }

        /// <summary>
        /// Same as DisableStayAliveOffAgain.
        /// </summary>
        public void DisableStayAliveOffThrice()
        {
            CompletedSynchronously = false;
            State = -1;
        }

        /// <summary>
        /// Same as DisableStayAliveOffAgain: flag false, State -1.
        /// </summary>
        public void DisableStayAliveOffFourth()
        {
            CompletedSynchronously = false;
            State = -1;
        }

        private object ReadCurrentValue19()
        {
            return CurrentValue;
        }

        private object ReadCurrentValue20()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Sets the flag and idles State.
        /// </summary>
        public void EnableStayAliveOnSixth()
        {
            CompletedSynchronously = true;
            State = -1;
        }

        private object ReadCurrentValue21()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Same result pattern as StartUndenaryLoad: false when a load starts and true otherwise.
        /// It uses ForwardSecondarySprite0Variant15, parks State at 1 and reports 0 for a missing
        /// file.
        /// </summary>
        public bool StartTredenaryLoad()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
                case 0u:
                    Closure = new SpriteCallbackContext();
                    Closure.owner = this;
                    Closure.OnLoaded = CompletionCallback;
                    Closure.LoadId = AssetId;
                    ResolvedPath = SourcePath;
                    Variant = string.Empty;
                    SpriteLoader.ResolveDownloadPaths(SourcePath, ref ResolvedPath, ref Variant);
                    Closure.Bundle = null;
                    if (ResourceManager.IsFileExists(ResolvedPath, Closure.LoadId, Variant))
                    {
                        CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, Closure.LoadId, Variant, Closure.ForwardSecondarySprite0Variant15));
                        if (!CompletedSynchronously)
                        {
                            State = 1;
                        }
                        return false;
                    }
                    break;
                case 1u:
                default:
                    return true;
            }
            if (Closure.OnLoaded != null)
            {
                Closure.OnLoaded(0uL, null, null);
            }
            return true;
        }

        /// <summary>
        /// Throws NotSupportedException.
        /// </summary>
        public void RejectUnsupportedNine()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets CompletedSynchronously and sets State to -1, the same as EnableStayAliveOn.
        /// </summary>
        public void EnableStayAliveOnEighth()
        {
            CompletedSynchronously = true;
            State = -1;
        }
    }
}
