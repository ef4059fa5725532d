/*
 * Two enumerator-shaped classes nested in GachaResultAnimation drive parts of the result animation
 * through a State field. FinishState cannot be reset. Its ContinuationState helper captures a flag
 * and the parent state so that deferred actions can later pass that flag to SetLatestGachaInfo on
 * the owning menu. BushoStandSequence does its work in a single MoveNext call. That call loads the
 * mask, stand, blur, name and crest images for the entry at Index, then reports that the sequence
 * has ended.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GachaResultAnimation : BaseMenu
{
    private sealed partial class FinishState : IEnumerator, IDisposable, IEnumerator<object>
    {
        [System.Diagnostics.DebuggerHiddenAttribute]
        public FinishState()
        {
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset()
        {
            // Rewinding is not supported, so replaying the sequence needs a new instance.
            throw new System.NotSupportedException();
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose()
        {
            // Setting State to -1 as well makes any later resumption fall through without doing
            // work.
            this.Disposed = true;
            this.State = -1;
        }

        /// <summary>
        /// Holds the values that the deferred callbacks read when they run, rather than when they
        /// are created.
        /// </summary>
        private sealed class ContinuationState
        {
            /// <summary>
            /// Passed unchanged to SetLatestGachaInfo by every RunDeferredAction method.
            /// </summary>
            internal bool showFlag;
            /// <summary>
            /// Gives the callbacks access to the owning menu through parentState.Owner, so it must
            /// be set before any callback runs.
            /// </summary>
            internal GachaResultAnimation.FinishState parentState;

            /// <summary>
            /// All RunDeferredAction methods have the same body, so calling any one of them gives
            /// the same result.
            /// </summary>
            internal void RunDeferredAction01() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction02() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction03() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }

            public ContinuationState()
            {
            }

            internal void RunDeferredAction04() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction05() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction06() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction07() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction08() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction09() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction10() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction11() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction12() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction13() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction14() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction15() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction16() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction17() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction18() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction19() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction20() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction21() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction22() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
            internal void RunDeferredAction23() { this.parentState.Owner.SetLatestGachaInfo(this.showFlag); }
        }
    }

    private sealed partial class BushoStandSequence : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Selects one entry from kamonSprites, blurTextures, kamonBlurSprites and rewardIds, so it
        /// must be a valid index into all four.
        /// </summary>
        internal int Index;
        internal GachaResultAnimation Owner;
        internal object CurrentItem;
        internal bool disposed;
        /// <summary>
        /// A value of 0 runs the image setup, and any other value makes MoveNext do nothing.
        /// </summary>
        internal int State;

        [System.Diagnostics.DebuggerHiddenAttribute]
        public BushoStandSequence()
        {
        }

        public void Reset() { throw new NotSupportedException(); }
        /// <summary>
        /// After this call State is -1, so a later MoveNext takes the default branch.
        /// </summary>
        public void Dispose() { this.disposed = true; this.State = -1; }

        /// <summary>
        /// Stays at its default because MoveNext never assigns CurrentItem before it returns false.
        /// </summary>
        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.CurrentItem;
            }
        }

        object System.Collections.IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.CurrentItem;
            }
        }

        public bool MoveNext()
        {
            int pc = this.State;
            // State is cleared before the switch so that a second MoveNext call skips the setup.
            // For example, with State 0, the first call sets up the images and the second call
            // does nothing.
            this.State = -1;
                switch (pc)
                {
                    case 0:
                    {
                        // The mask and the stand image get the same sprite from kamonSprites.
                        ImageHelper.SetAtlasSprite(this.Owner.m_BushoStandMaskImg, this.Owner.kamonSprites[this.Index], false);
                        ImageHelper.SetAtlasSprite(this.Owner.m_BushoStandImge, this.Owner.kamonSprites[this.Index], false);
                        // All three blur raw images show the same texture.
                        this.Owner.m_BushoStandBlurRawImg1.texture = this.Owner.blurTextures[this.Index];
                        this.Owner.m_BushoStandBlurRawImg2.texture = this.Owner.blurTextures[this.Index];
                        this.Owner.m_BushoStandBlurRawImg3.texture = this.Owner.blurTextures[this.Index];
                        ImageHelper.SetAtlasSprite(this.Owner.m_BushoNameImg, this.Owner.kamonBlurSprites[this.Index], false);
                        // The crest sprite name is built by formatting rewardIds[Index] with
                        // DefaultSuffix and passing the result through KamonImageFormat. The blur
                        // crest on the next line uses the same id with KamonBlurImageFormat.
                        ImageHelper.SetAtlasSprite(this.Owner.m_BushoCrestImg, this.Owner.m_GachaCrestAtlas.GetSprite(string.Format(KamonImageFormat, this.Owner.rewardIds[this.Index].ToString(DefaultSuffix))), false);
                        ImageHelper.SetAtlasSprite(this.Owner.m_BushoCrestBlurImg, this.Owner.m_GachaCrestAtlas.GetSprite(string.Format(KamonBlurImageFormat, this.Owner.rewardIds[this.Index].ToString(DefaultSuffix))), false);
                        break;
                    }
                    default:
                    {
                        break;
                    }
                }
                // Returning false means a caller running this as a coroutine sees it finish after
                // the first step, without yielding.
                return false;
        }
    }
}
