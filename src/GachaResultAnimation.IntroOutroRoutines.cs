/*
 * Builds and starts the coroutines for the gacha result screen: factories for the intro and outro
 * routines, a starter for the idle loop, and a chooser between the multi and single result paths.
 * Two helpers poll layer 0 of m_GachaResultAnimator, comparing its full-path hash and normalized
 * time. The nested enumerator holds a coroutine's fields. Its stop methods set State to -1, and
 * its Reset variants throw NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GachaResultAnimation : BaseMenu
{
	/// <summary>
	/// The intro's sound cues for the phase (5 for an ultra result); it runs on the first skip tap.
	/// </summary>
	private IEnumerator CreateIntroRoutine(int phase)
	{
		return Coroutine_ProcessingWithBusho1000_1(phase);
	}

	/// <summary>
	/// Returns exactly the same routine as CreateIntroRoutine; only the method name differs.
	/// </summary>
	private IEnumerator CreateIntroRoutineHidden(int phase)
	{
		return Coroutine_ProcessingWithBusho1000_1(phase);
	}

	/// <summary>
	/// True only when the animator exists, its layer 0 state has this full-path hash, mode is 0 and
	/// normalizedTime is below 1396. For example, a matching hash at time 0.5 with mode 0 gives
	/// true. Any other mode always gives false.
	/// </summary>
	private bool IsStateWaiting(int stateHash, int mode = 0)
	{
		if (m_GachaResultAnimator != null)
		{
			AnimatorStateInfo currentAnimatorStateInfo = m_GachaResultAnimator.GetCurrentAnimatorStateInfo(0);
			if (currentAnimatorStateInfo.fullPathHash == stateHash)
			{
				if (mode == 0)
				{
					if (currentAnimatorStateInfo.normalizedTime < 1396f)
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// A null animator or a different state hash gives false. Otherwise any normalizedTime of 0 or
	/// more counts as reached.
	/// </summary>
	private bool IsStateReached(int stateHash)
	{
		if (m_GachaResultAnimator != null)
		{
			AnimatorStateInfo currentAnimatorStateInfo = m_GachaResultAnimator.GetCurrentAnimatorStateInfo(0);
			if (currentAnimatorStateInfo.fullPathHash == stateHash && currentAnimatorStateInfo.normalizedTime >= 0f)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// StartCoroutine runs the idle routine up to its first yield before returning. That first step
	/// still sees the old currentStateHash and animDelay, which are set only afterwards.
	/// </summary>
	private void StartAnimationCoroutine()
	{
		animationCoroutine = CreateIdleCoroutine();
		StartCoroutine(animationCoroutine);
		currentStateHash = ResultStateHash2;
		animDelay = 1197f;
	}

	/// <summary>
	/// Only builds the enumerator with Index and Owner set. Nothing runs until the caller starts
	/// it.
	/// </summary>
	private IEnumerator CreateOutroRoutine(int index)
	{
		return new BushoStandSequence
		{
			Index = index,
			Owner = this
		};
	}

	/// <summary>
	/// A non-empty gachaIds selects the multi path through EnableAnimSkip(0). A count of zero
	/// selects the single-result coroutine. Either handle is kept in currentCoroutine.
	/// </summary>
	private void StartResultDisplay()
	{
		if (gachaIds.Count > 0)
		{
			displayMode = BattleMode.Multi;
			currentCoroutine = EnableAnimSkip(0);
			StartCoroutine(currentCoroutine);
		}
		else
		{
			displayMode = BattleMode.Single;
			currentCoroutine = CreateSingleResultCoroutine();
			StartCoroutine(currentCoroutine);
		}
	}

    private sealed partial class AnimationSequenceEnumerator : IDisposable, IEnumerator, IEnumerator<object>
    {
        internal Dictionary<string, object> Arguments;

        internal int ItemCount;

        internal CardMaster CurrentAsset;

        internal GachaResultAnimation Owner;

        internal object CoroutineHandle;

        internal bool CompletedSynchronously;

        /// <summary>
        /// Every stop method below sets this to -1.
        /// </summary>
        internal int State;

        private IconLoadContext CharacterCallbackContext;

        private BlurLoadContext BackgroundCallbackContext;

        private object GetCurrentYield1()
        {
            return CoroutineHandle;
        }

        private object GetCurrentYield2()
        {
            return CoroutineHandle;
        }

        private object GetCurrentYield3()
        {
            return CoroutineHandle;
        }

        /// <summary>
        /// Both Current properties and every GetCurrentYield helper return CoroutineHandle.
        /// </summary>
        object IEnumerator.Current => CoroutineHandle;

        private object GetCurrentYield4()
        {
            return CoroutineHandle;
        }

        public void Reset26()
        {
            throw new NotSupportedException();
        }

        object IEnumerator<object>.Current => CoroutineHandle;

        /// <summary>
        /// Dispose forwards to Dispose24. Reset forwards to Reset26, which throws.
        /// </summary>
        public void Dispose() => Dispose24();
        void IEnumerator.Reset() => Reset26();

        public void Dispose24()
        {
            CompletedSynchronously = true;
            State = -1;
        }

        /// <summary>
        /// ResumeRoutine and RestartRoutine share one body, which clears CompletedSynchronously and
        /// sets State to -1.
        /// </summary>
        public void ResumeRoutine()
        {
            CompletedSynchronously = false;
            State = -1;
        }

        public void RestartRoutine()
        {
            CompletedSynchronously = false;
            State = -1;
        }

        private object GetCurrentYield5()
        {
            return CoroutineHandle;
        }

        private object GetCurrentYield6()
        {
            return CoroutineHandle;
        }

        private object GetCurrentYield7()
        {
            return CoroutineHandle;
        }

        private object GetCurrentYield8()
        {
            return CoroutineHandle;
        }

        /// <summary>
        /// Has the same body as Dispose24 and CancelRoutine: it marks CompletedSynchronously and
        /// sets State to -1.
        /// </summary>
        public void StopRoutine()
        {
            CompletedSynchronously = true;
            State = -1;
        }

        public void ResetCompat()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentYield9()
        {
            return CoroutineHandle;
        }

        public void CancelRoutine()
        {
            CompletedSynchronously = true;
            State = -1;
        }

        private object GetCurrentYield10()
        {
            return CoroutineHandle;
        }

        private object GetCurrentYield11()
        {
            return CoroutineHandle;
        }

        private object GetCurrentYield12()
        {
            return CoroutineHandle;
        }

        public void ResetLegacy()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentYield13()
        {
            return CoroutineHandle;
        }

        private object GetCurrentYield14()
        {
            return CoroutineHandle;
        }

        private object GetCurrentYield15()
        {
            return CoroutineHandle;
        }

        /// <summary>
        /// Like Reset26, ResetCompat and ResetLegacy, this always throws.
        /// </summary>
        public void ResetDeprecated()
        {
            throw new NotSupportedException();
        }
    }
}
