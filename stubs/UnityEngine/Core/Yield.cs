// Stand-in for the Unity engine (plain, nothing is drawn): what a coroutine may yield — run by the frame driver
// over simulated time (nothing sleeps).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new();
        internal object wait;        // what the top routine yielded last
        internal float resumeAt;     // for WaitForSeconds
        internal int frame;          // frame of the last yield
        internal bool done;
        internal void Stop() { done = true; stack.Clear(); owner?.coroutines.Remove(this); }
    }

    public sealed class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction { readonly Func<bool> p; public WaitUntil(Func<bool> predicate) { p = predicate; } public override bool keepWaiting => !p(); }
    public sealed class WaitWhile : CustomYieldInstruction { readonly Func<bool> p; public WaitWhile(Func<bool> predicate) { p = predicate; } public override bool keepWaiting => p(); }

    // An operation the frame driver polls once per frame until it is done.
    public class AsyncOperation : YieldInstruction
    {
        internal Func<float> poll;   // returns progress; 1 = done
        bool done;
        float prog;
        public bool isDone => done;
        public float progress => done ? 1f : prog;
        public bool allowSceneActivation { get; set; } = true;
        internal AsyncOperation(Func<float> poll) { this.poll = poll; Engine.Track(this); }
        internal bool Poll()
        {
            if (done) return true;
            prog = poll();
            if (prog < 1f) return false;
            done = true;
            return true;
        }
    }
}
