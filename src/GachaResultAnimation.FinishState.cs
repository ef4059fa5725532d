/*
 * Steps through one gacha result reveal as a coroutine, one frame or yielded object per MoveNext
 * call, with State choosing where to resume. For the first result (Index 0), it picks the music
 * from the largest sorted id, runs the outro routine, fades the screen in and waits for the result
 * animation. Later results wait for the TenRen transition state, pause half a second, fire the
 * multi start trigger and load an image. Both paths then poll until the animator finishes, then
 * set the owner's resultState to END.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
public partial class GachaResultAnimation : BaseMenu
{
	private sealed partial class FinishState : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int Index;

		internal CardMaster Card;

		internal List<int> CardIds;

		internal string AnimBoolName;

		internal bool PendingWait;

		internal GachaResultAnimation Owner;

		internal object Current;

		internal bool Disposed;

		internal int State;

		private ContinuationState Closure;

		public bool MoveNext()
		{
			int state = State;
			// State is cleared before the switch, so a disposed iterator stays at -1 and the
			// default case ends it.
			State = -1;
			switch (state)
			{
			case 0:
				Closure = new ContinuationState();
				Closure.parentState = this;
				Owner.multiIndex = Index;
				Owner.currentStateHash = 0;
				Closure.showFlag = false;
				// With no ids there is nothing to show, so the coroutine ends on its first step.
				if (Owner.gachaIds.Count == 0)
				{
					return false;
				}
				Card = MasterTable<CardMaster>.Lookup(Owner.gachaIds[Index].ToString());
				if (Card == null)
				{
					return false;
				}
				if (Index == 0)
				{
					CardIds = new List<int>();
					CardIds = Owner.KamonResIdInit(CardIds);
					// Sorts in descending order, so CardIds[0] is the largest value; for example
					// {2,5,3} becomes {5,3,2}.
					CardIds.Sort((int left, int right) => right - left);
					AnimBoolName = Owner.GetBgmType(CardIds[0]);
					if (CardIds[0] == 5)
					{
						Owner.SetStandingVoice(Card);
						Closure.showFlag = true;
					}
					Current = null;
					// If Disposed is set, State stays -1 and the next MoveNext returns false.
					if (!Disposed)
					{
						State = 1;
					}
					return true;
				}
				PendingWait = false;
				return YieldUntilTransition();
			case 1:
			case 3:
				// Only the Index 0 path reaches state 1; later results reach state 3 after the
				// half-second pause.
				if (state == 1)
				{
					Owner.m_GachaResultAnimator.SetBool(AnimBoolName, value: true);
				}
				if (Index != 0)
				{
					Owner.m_GachaResultAnimator.SetTrigger(MultiStartTrigger);
					Current = Owner.LoadBushoImage(Index);
					if (!Disposed)
					{
						State = 5;
					}
					return true;
				}
				Current = Owner.CreateOutroRoutine(Index);
				if (!Disposed)
				{
					State = 4;
				}
				return true;
			case 2:
				if (PendingWait)
				{
					Current = new WaitForSeconds(0.5f);
					if (!Disposed)
					{
						State = 3;
					}
					return true;
				}
				return YieldUntilTransition();
			case 4:
			case 5:
				for (int i = 0; i < Owner.m_RareIcons.Length; i++)
				{
					// Icon i is active when i is below Rarity, so Rarity 3 shows icons 0 to 2.
					Owner.m_RareIcons[i].SetActive(Card.Rarity - 1 >= i);
				}
				if (Index == 0)
				{
					((Behaviour)Owner.m_GachaResultAnimator).enabled = true;
					Current = ScreenManager.FadeIn(Closure.RunDeferredAction11);
					if (!Disposed)
					{
						State = 6;
					}
					return true;
				}
				Owner.StartDelayedFade();
				Owner.isInitialized = false;
				return YieldUntilResultReady();
			case 6:
				Owner.currentStateHash = ResultStateHash;
				Owner.animDelay = 0.5f;
				Owner.isInitialized = false;
				return YieldUntilResultReady();
			case 7:
				if (!Owner.isInitialized)
				{
					return YieldUntilResultReady();
				}
				Owner.resultState = AnimationPhase.END;
				return false;
			default:
				return false;
			}
		}

		/// <summary>
		/// PendingWait is set when the state is reached, but one more null frame is still yielded;
		/// state 2 then starts the pause or checks again.
		/// </summary>
		private bool YieldUntilTransition()
		{
			if (Owner.IsStateReached(TenRenTransitionStateHash))
			{
				PendingWait = true;
			}
			Current = null;
			if (!Disposed)
			{
				State = 2;
			}
			return true;
		}

		private bool YieldUntilResultReady()
		{
			// Each frame returns to state 7 until UserSession.IsAnimationFinished returns true for
			// currentStateHash and animDelay.
			if (UserSession.IsAnimationFinished(Owner.m_GachaResultAnimator, Owner.currentStateHash, Owner.animDelay))
			{
				Owner.isInitialized = true;
			}
			Current = null;
			if (!Disposed)
			{
				State = 7;
			}
			return true;
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return Current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return Current;
			}
		}
	}
}
