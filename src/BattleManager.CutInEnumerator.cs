/*
 * Plays the all-win cut-in as a coroutine built by hand as a state machine. It first yields the
 * coroutines that move the enemy UI out and then back in. It then fills a Hashtable with the
 * acting player's character data and starts the cut-in with a completion callback. It yields null
 * each frame until that callback clears a flag on a shared context object, then calls OnFinished
 * and stops. Owner, IsEventRaid and OnFinished must be set before the first MoveNext.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
    private sealed partial class CutInEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal BattleManager Owner;
        internal bool IsEventRaid;
        internal Action OnFinished;
        private int State;
        private object CurrentValue;
        private bool IsDisposed;
        /// <summary>
        /// Holds the flag shared between this enumerator and the cut-in manager's completion
        /// callback.
        /// </summary>
        private CutInContext Context;
        private BattlePlayer ActingPlayer;
        private Hashtable CutInArguments;

        private sealed class CutInContext
        {
            internal CutInEnumerator Parent;
            internal bool IsCutInActive;
            internal void ClearCutInActive() { IsCutInActive = false; }
        }

        object IEnumerator<object>.Current => CurrentValue;
        /// <summary>
        /// Reset is not supported, so replaying the sequence needs a new instance.
        /// </summary>
        void IEnumerator.Reset() { throw new NotSupportedException(); }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get { return this.CurrentValue; }
        }

        [DebuggerHidden]
        public void Dispose()
        {
            this.IsDisposed = true;
            // Setting State to -1 makes any later MoveNext fall to the default case and return
            // false.
            this.State = -1;
        }

        public bool MoveNext()
        {
            // State is set to -1 before dispatching, so a step that ends after disposal never
            // resumes. The uint cast sends -1 to the default case.
            uint a = (uint)this.State;
            this.State = -1;
            switch (a)
            {
                case 0u:
                    this.Context = new BattleManager.CutInEnumerator.CutInContext();
                    this.Context.Parent = this;
                    FlickSettings.FlickScale = 1f;
                    this.CurrentValue = this.Owner.StartCoroutine(this.Owner.NextMoveUIOutEnemy());
                    if (!this.IsDisposed)
                    { this.State = 1;
                    }
                    return true;
                case 1u:
                    this.CurrentValue = this.Owner.StartCoroutine(this.Owner.NextMoveUIInEnemy());
                    if (!this.IsDisposed)
                    {this.State = 2;
                    }
                    return true;
                case 2u:
                    this.ActingPlayer = (this.Owner.m_NowActChara as BattlePlayer);
                    this.Context.IsCutInActive = true;
                    this.CutInArguments = new Hashtable();
                    // In an event raid the story character is passed and skip is true. Otherwise
                    // chara is null and skip is false.
                    if (this.IsEventRaid)
                    {this.CutInArguments.Add("chara", this.ActingPlayer.GetStoryChara());
                    }
                    else
                    { this.CutInArguments.Add("chara", null);
                    }
                    this.CutInArguments.Add("chara_form", this.ActingPlayer.GetForm());
                    this.CutInArguments.Add("chara_face", this.ActingPlayer.GetFace());
                    this.CutInArguments.Add("charaID", this.ActingPlayer.CharaId);
                    this.CutInArguments.Add("skip", this.IsEventRaid);
                    SoundManager.PlayJingle(2u);
                    // ClearCutInActive sets IsCutInActive to false when the cut-in ends, which
                    // state 3 polls.
                    SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.AllWin, this.CutInArguments, new Action(this.Context.ClearCutInActive));
                    break;
                case 3u:
                    // While the flag is still set, control breaks out to yield null and stay in
                    // state 3.
                    if (!this.Context.IsCutInActive)
                    {
                        this.OnFinished();
                        this.State = -1;
                        return false;
                    }
                    break;
                default:
                    return false;
            }
            // Yielding null makes Unity resume this coroutine on the next frame.
            this.CurrentValue = null;
            if (!this.IsDisposed)
            {this.State = 3;
            }
            return true;
        }
    }
}
