/*
 * Nested classes of TutorialManager that drive the battle-result steps of the tutorial and a few
 * menu and header actions. ProgressStepIterator and BattleTutorialState are hand-written
 * IEnumerator state machines. A step first yields a Unity WaitForSeconds, and on a later MoveNext
 * it asks the manager to show a step popup, passing a callback that records tutorial progress and
 * then lowers the touch guard. Each iterator keeps a manager reference, the last yielded value, a
 * stop flag and an int state, and all of its advance methods read and write those same four
 * fields. MenuContext records StoryTypeSelectDesc progress before starting a scene load, and
 * HeaderContext copies values from a response into the manager before refreshing its UI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	private sealed partial class ProgressStepIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Receives the popup and progress calls. It must be set before any advance method reaches
		/// state 1, or that call throws NullReferenceException.
		/// </summary>
		internal TutorialManager Manager;

		/// <summary>
		/// Holds the last value yielded, which is a WaitForSeconds after every wait step. Both
		/// Current properties and every ReadCurrent helper return this field unchanged.
		/// </summary>
		internal object CurrentValue;

		/// <summary>
		/// Set by Dispose and the SetRepeatTrue methods, and cleared by the ClearRepeat methods. In
		/// the wait steps that test !StopRequested, a true value keeps State where it is, so the
		/// next call yields another wait. The Loop variants test it the other way round and send
		/// State to 0 when it is true.
		/// </summary>
		internal bool StopRequested;

		/// <summary>
		/// 0 is the start, 1 means the wait has elapsed and the popup is due, and -1 means
		/// finished. Only AdvanceAfterLongWait returns false for -1. The other advance methods
		/// route -1 into their default branch and yield a new wait.
		/// </summary>
		internal int State;

		/// <summary>
		/// Coroutine runners see only this path: a 1.5 second wait, then the popup wired to
		/// AdvanceFromBattle.
		/// </summary>
		public bool MoveNext() => AdvanceAfterLongWait();

		object IEnumerator.Current => CurrentValue;

		object IEnumerator<object>.Current => CurrentValue;

		public void Reset() => ResetUnsupported();

		/// <summary>
		/// Has the same effect as SetRepeatTrueA, so a later MoveNext falls into the default branch
		/// of AdvanceAfterLongWait and returns false.
		/// </summary>
		public void Dispose() => SetRepeatTrueA();

		/// <summary>
		/// Returns true while it is yielding a wait and false once the popup has been requested.
		/// Trace: with State 0 and no stop, the first call yields WaitForSeconds(1.5) and sets
		/// State to 1. The second call shows the popup, sets State to -1 and returns false, and
		/// every later call returns false.
		/// </summary>
		public bool AdvanceAfterLongWait()
		{
			switch (State)
			{
			default:
				return false;
			case 0:
				CurrentValue = new WaitForSeconds(1.5f);
				// Only while no stop is requested does State move to 1, so a stopped iterator
				// keeps yielding the same wait and never shows the popup.
				if (!StopRequested)
				{
					State = 1;
				}
				return true;
			case 1:
				// The popup only receives AdvanceFromBattle as its callback, so progress is not
				// written by this step itself.
				Manager.ShowStepPopup(AdvanceFromBattle);
				// Setting State to -1 before returning makes any further MoveNext land in default
				// and return false, so the popup is not requested twice.
				State = -1;
				return false;
			}
		}

		/// <summary>
		/// Records BattleResultMission with the third argument true before hiding the touch guard.
		/// ApplyStepProgressB, C and E do exactly the same.
		/// </summary>
		internal void AdvanceFromBattle()
		{
			Manager.SetFirstProgress(TutorialProgress.BattleResultMission, null, true);
			Manager.HideTouchGuard();
		}

		/// <summary>
		/// This and the other ReadCurrent helpers return the same field as both Current properties.
		/// </summary>
		[SpecialName]
		private object ReadCurrentA()
		{
			return CurrentValue;
		}

		[SpecialName]
		private object ReadCurrentB()
		{
			return CurrentValue;
		}

		public void ResetUnsupported()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Only case 1 and case 2 are matched here, so State 0, -1 and any other value all take the
		/// default branch and yield a wait. Case 2 returns false without yielding or showing
		/// anything.
		/// </summary>
		public bool AdvanceAfterShortWait()
		{
			switch (State)
			{
			default:
				CurrentValue = new WaitForSeconds(1117f);
				if (!StopRequested)
				{
					State = 1;
				}
				return true;
			case 1:
				Manager.ShowStepPopup(AdvanceFromBattle);
				State = -1;
				break;
			case 2:
				break;
			}
			return false;
		}

		[SpecialName]
		private object ReadCurrentBoxed()
		{
			return CurrentValue;
		}

		[SpecialName]
		private object ReadCurrentAlt()
		{
			return CurrentValue;
		}

		/// <summary>
		/// These stubs, like ResetUnsupported and ThrowUnsupportedC, do nothing except throw
		/// NotSupportedException.
		/// </summary>
		public void DisposeUnsupported()
		{
			throw new NotSupportedException();
		}

		public void ReadUnsupportedA()
		{
			throw new NotSupportedException();
		}

		public void ReadUnsupportedB()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Records BattleResultMission with the third argument true, then clears the touch guard rather
		/// than just hiding it, unlike the steps that call HideTouchGuard.
		/// </summary>
		internal void ApplyStepProgressA()
		{
			Manager.SetFirstProgress(TutorialProgress.BattleResultMission, null, true);
			Manager.ClearTouchGuard();
		}

		/// <summary>
		/// Sets the stop flag and ends the iteration, the same as Dispose.
		/// </summary>
		public void SetRepeatTrueA()
		{
			StopRequested = true;
			State = -1;
		}

		[SpecialName]
		private object ReadCurrentC()
		{
			return CurrentValue;
		}

		public void ThrowUnsupportedC()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Clears the stop flag but still sets State to -1. AdvanceAfterLongWait then returns
		/// false, while the default-branch methods start a fresh wait that can advance to the
		/// popup.
		/// </summary>
		public void ClearRepeatA()
		{
			StopRequested = false;
			State = -1;
		}

		/// <summary>
		/// Has the same shape as AdvanceAfterShortWait, but the popup callback is
		/// ApplyStepProgressC.
		/// </summary>
		public bool WaitLongThenContinue()
		{
			switch (State)
			{
			default:
				CurrentValue = new WaitForSeconds(1612f);
				if (!StopRequested)
				{
					State = 1;
				}
				return true;
			case 1:
				Manager.ShowStepPopup(ApplyStepProgressC);
				State = -1;
				break;
			case 2:
				break;
			}
			return false;
		}

		internal void ApplyStepProgressB()
		{
			Manager.SetFirstProgress(TutorialProgress.BattleResultMission, null, true);
			Manager.HideTouchGuard();
		}

		public void SetRepeatTrueB()
		{
			StopRequested = true;
			State = -1;
		}

		[SpecialName]
		private object ReadCurrentD()
		{
			return CurrentValue;
		}

		public bool WaitMediumThenStop()
		{
			switch (State)
			{
			default:
				CurrentValue = new WaitForSeconds(502f);
				if (!StopRequested)
				{
					State = 1;
				}
				return true;
			case 1:
				Manager.ShowStepPopup(AdvanceFromBattle);
				State = -1;
				break;
			case 2:
				break;
			}
			return false;
		}

		/// <summary>
		/// The test is inverted here: a set StopRequested resets State to 0, and a clear one leaves
		/// State unchanged. Neither outcome sets State to 1, so this method reaches the popup
		/// branch only if State is already 1 when it is called. Trace: State 0 with no stop yields
		/// a wait and stays at 0 on every call.
		/// </summary>
		public bool WaitShortLoop()
		{
			switch (State)
			{
			default:
				CurrentValue = new WaitForSeconds(294f);
				if (StopRequested)
				{
					State = 0;
				}
				return true;
			case 1:
				Manager.ShowStepPopup(AdvanceFromBattle);
				State = -1;
				break;
			case 2:
				break;
			}
			return false;
		}

		public void SetRepeatTrueC()
		{
			StopRequested = true;
			State = -1;
		}

		[SpecialName]
		private object ReadCurrentE()
		{
			return CurrentValue;
		}

		[SpecialName]
		private object ReadCurrentF()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Uses the same inverted test as WaitShortLoop, differing only in the wait length.
		/// </summary>
		public bool WaitMidLoop()
		{
			switch (State)
			{
			default:
				CurrentValue = new WaitForSeconds(787f);
				if (StopRequested)
				{
					State = 0;
				}
				return true;
			case 1:
				Manager.ShowStepPopup(AdvanceFromBattle);
				State = -1;
				break;
			case 2:
				break;
			}
			return false;
		}

		[SpecialName]
		private object ReadCurrentG()
		{
			return CurrentValue;
		}

		[SpecialName]
		private object ReadCurrentH()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Uses the same inverted test as WaitShortLoop.
		/// </summary>
		public bool WaitUnevenLoop()
		{
			switch (State)
			{
			default:
				CurrentValue = new WaitForSeconds(1233f);
				if (StopRequested)
				{
					State = 0;
				}
				return true;
			case 1:
				Manager.ShowStepPopup(AdvanceFromBattle);
				State = -1;
				break;
			case 2:
				break;
			}
			return false;
		}

		internal void ApplyStepProgressC()
		{
			Manager.SetFirstProgress(TutorialProgress.BattleResultMission, null, true);
			Manager.HideTouchGuard();
		}

		public void SetRepeatTrueD()
		{
			StopRequested = true;
			State = -1;
		}

		/// <summary>
		/// Uses the non-inverted test, so it advances to the popup the same way
		/// AdvanceAfterShortWait does.
		/// </summary>
		public bool WaitLongLoop()
		{
			switch (State)
			{
			default:
				CurrentValue = new WaitForSeconds(1504f);
				if (!StopRequested)
				{
					State = 1;
				}
				return true;
			case 1:
				Manager.ShowStepPopup(AdvanceFromBattle);
				State = -1;
				break;
			case 2:
				break;
			}
			return false;
		}

		public void SetRepeatTrueE()
		{
			StopRequested = true;
			State = -1;
		}

		[SpecialName]
		private object ReadCurrentI()
		{
			return CurrentValue;
		}

		public void SetRepeatTrueF()
		{
			StopRequested = true;
			State = -1;
		}

		/// <summary>
		/// Leaves every field at its default, so State is 0 and StopRequested is false. Manager
		/// still has to be assigned before the first advance.
		/// </summary>
		[DebuggerHidden]
		public ProgressStepIterator()
		{
		}

		[SpecialName]
		private object ReadCurrentJ()
		{
			return CurrentValue;
		}

		/// <summary>
		/// This is the only ProgressStepIterator callback that passes false as the third argument,
		/// and it clears the touch guard rather than hiding it.
		/// </summary>
		internal void ApplyStepProgressD()
		{
			Manager.SetFirstProgress(TutorialProgress.BattleResultMission, null, false);
			Manager.ClearTouchGuard();
		}

		public void ClearRepeatB()
		{
			StopRequested = false;
			State = -1;
		}

		internal void ApplyStepProgressE()
		{
			Manager.SetFirstProgress(TutorialProgress.BattleResultMission, null, true);
			Manager.HideTouchGuard();
		}
	}

	/// <summary>
	/// A second iterator with the same state-machine shape, using lowercase fields. Its MoveNext
	/// waits 1.5 seconds and then requests a popup that records BattleResultEnd.
	/// </summary>
	private sealed class BattleTutorialState : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal TutorialManager manager;

		internal object current;

		/// <summary>
		/// Plays the role StopRequested has in ProgressStepIterator. Dispose and the SetRepeatTrue
		/// methods set it, and the ClearRepeat methods clear it.
		/// </summary>
		internal bool shouldRepeat;

		internal int state;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		[SpecialName]
		private object ReadCurrentD()
		{
			return current;
		}

		/// <summary>
		/// This is the only advance method in this class with an explicit case 0. Every state other
		/// than 0 or 1 returns false without yielding.
		/// </summary>
		public bool WaitRouteLoopA()
		{
			switch (state)
			{
			default:
				return false;
			case 0:
				current = new WaitForSeconds(885f);
				if (!shouldRepeat)
				{
					state = 1;
				}
				return true;
			case 1:
				manager.ShowStepPopup(ApplyStepProgressI);
				state = -1;
				return false;
			}
		}

		/// <summary>
		/// Sets the flag and State to -1. Because MoveNext routes -1 to its default branch, a later
		/// MoveNext still yields a wait instead of returning false.
		/// </summary>
		[DebuggerHidden]
		public void Dispose()
		{
			shouldRepeat = true;
			state = -1;
		}

		public void UnsupportedStubA()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Uses the inverted test, like WaitShortLoop: a set flag puts state back to 0 and never to
		/// 1.
		/// </summary>
		public bool WaitRouteLoopB()
		{
			switch (state)
			{
			default:
				current = new WaitForSeconds(1884f);
				if (shouldRepeat)
				{
					state = 0;
				}
				return true;
			case 1:
				manager.ShowStepPopup(ApplyStepProgressJ);
				state = -1;
				break;
			case 2:
				break;
			}
			return false;
		}

		public void ClearRepeatC()
		{
			shouldRepeat = false;
			state = -1;
		}

		public bool WaitRouteLoopC()
		{
			switch (state)
			{
			default:
				current = new WaitForSeconds(1923f);
				if (shouldRepeat)
				{
					state = 0;
				}
				return true;
			case 1:
				manager.ShowStepPopup(ApplyStepProgressT);
				state = -1;
				break;
			case 2:
				break;
			}
			return false;
		}

		public bool WaitRouteLoopD()
		{
			switch (state)
			{
			default:
				current = new WaitForSeconds(869f);
				if (shouldRepeat)
				{
					state = 0;
				}
				return true;
			case 1:
				manager.ShowStepPopup(ApplyStepProgressT);
				state = -1;
				break;
			case 2:
				break;
			}
			return false;
		}

		public void SetRepeatTrueG()
		{
			shouldRepeat = true;
			state = -1;
		}

		public void SetRepeatTrueH()
		{
			shouldRepeat = true;
			state = -1;
		}

		/// <summary>
		/// The default branch covers state 0, -1 and any value other than 1 or 2. Trace: state 0
		/// with no repeat yields WaitForSeconds(1.5) and moves to 1. The next call shows the popup
		/// with ApplyBattleResultEnd and sets -1. A call after that enters default again and yields
		/// another wait.
		/// </summary>
		public bool MoveNext()
		{
			switch (state)
			{
			default:
				current = new WaitForSeconds(1.5f);
				if (!shouldRepeat)
				{
					state = 1;
				}
				return true;
			case 1:
				manager.ShowStepPopup(ApplyBattleResultEnd);
				state = -1;
				break;
			case 2:
				break;
			}
			return false;
		}

		public void SetRepeatTrueI()
		{
			shouldRepeat = true;
			state = -1;
		}

		[SpecialName]
		private object ReadCurrentK()
		{
			return current;
		}

		public void SetRepeatTrueJ()
		{
			shouldRepeat = true;
			state = -1;
		}

		[SpecialName]
		private object ReadCurrentL()
		{
			return current;
		}

		/// <summary>
		/// Each ApplyStepProgress callback in this class combines a progress value, a third
		/// argument and either ClearTouchGuard or HideTouchGuard. This one uses BattleResultEnd,
		/// true and ClearTouchGuard.
		/// </summary>
		internal void ApplyStepProgressF()
		{
			manager.SetFirstProgress(TutorialProgress.BattleResultEnd, null, true);
			manager.ClearTouchGuard();
		}

		internal void ApplyStepProgressG()
		{
			// Passes false as the third argument, unlike ApplyStepProgressF just above, which
			// passes true.
			manager.SetFirstProgress(TutorialProgress.BattleResultEnd, null, false);
			manager.ClearTouchGuard();
		}

		public void SetRepeatTrueK()
		{
			shouldRepeat = true;
			state = -1;
		}

		public void UnsupportedStubB()
		{
			throw new NotSupportedException();
		}

		internal void ApplyStepProgressH()
		{
			manager.SetFirstProgress(TutorialProgress.BattleResultEnd, null, true);
			manager.HideTouchGuard();
		}

		/// <summary>
		/// Uses the inverted test, and its popup callback is ApplyStepProgressH.
		/// </summary>
		public bool WaitRouteLoopE()
		{
			switch (state)
			{
			default:
				current = new WaitForSeconds(937f);
				if (shouldRepeat)
				{
					state = 0;
				}
				return true;
			case 1:
				manager.ShowStepPopup(ApplyStepProgressH);
				state = -1;
				break;
			case 2:
				break;
			}
			return false;
		}

		/// <summary>
		/// Leaves state at 0 and shouldRepeat false, so the first advance yields its wait.
		/// </summary>
		[DebuggerHidden]
		public BattleTutorialState()
		{
		}

		/// <summary>
		/// Uses the non-inverted test, so an unflagged call moves to state 1. The following call
		/// shows the popup wired to ApplyStepProgressT.
		/// </summary>
		public bool WaitRouteLoopF()
		{
			switch (state)
			{
			default:
				current = new WaitForSeconds(1050f);
				if (!shouldRepeat)
				{
					state = 1;
				}
				return true;
			case 1:
				manager.ShowStepPopup(ApplyStepProgressT);
				state = -1;
				break;
			case 2:
				break;
			}
			return false;
		}

		[SpecialName]
		private object ReadCurrentM()
		{
			return current;
		}

		[SpecialName]
		private object ReadCurrentN()
		{
			return current;
		}

		public void ClearRepeatD()
		{
			shouldRepeat = false;
			state = -1;
		}

		[SpecialName]
		private object ReadCurrentO()
		{
			return current;
		}

		internal void ApplyStepProgressI()
		{
			manager.SetFirstProgress(TutorialProgress.BattleResultEnd, null, false);
			manager.ClearTouchGuard();
		}

		public void UnsupportedStubC()
		{
			throw new NotSupportedException();
		}

		internal void ApplyStepProgressJ()
		{
			manager.SetFirstProgress(TutorialProgress.BattleResultEnd, null, true);
			manager.HideTouchGuard();
		}

		[SpecialName]
		private object ReadCurrentP()
		{
			return current;
		}

		[SpecialName]
		private object ReadCurrentQ()
		{
			return current;
		}

		internal void ApplyStepProgressK()
		{
			manager.SetFirstProgress(TutorialProgress.BattleResultEnd, null, false);
			manager.HideTouchGuard();
		}

		public void ClearRepeatE()
		{
			shouldRepeat = false;
			state = -1;
		}

		public void UnsupportedStubD()
		{
			throw new NotSupportedException();
		}

		public void ClearRepeatF()
		{
			shouldRepeat = false;
			state = -1;
		}

		internal void ApplyBattleResultEnd()
		{
			manager.SetFirstProgress(TutorialProgress.BattleResultEnd, null, true);
			manager.HideTouchGuard();
		}

		[SpecialName]
		private object ReadCurrentR()
		{
			return current;
		}

		[SpecialName]
		private object ReadCurrentS()
		{
			return current;
		}

		[SpecialName]
		private object ReadCurrentT()
		{
			return current;
		}

		public void SetRepeatTrueL()
		{
			shouldRepeat = true;
			state = -1;
		}

		public void SetRepeatTrueM()
		{
			shouldRepeat = true;
			state = -1;
		}

		public void SetRepeatTrueN()
		{
			shouldRepeat = true;
			state = -1;
		}

		internal void ApplyStepProgressL()
		{
			manager.SetFirstProgress(TutorialProgress.BattleResultEnd, null, true);
			manager.ClearTouchGuard();
		}

		internal void ApplyStepProgressM()
		{
			// This is the only callback here that records BattleStart instead of BattleResultEnd.
			manager.SetFirstProgress(TutorialProgress.BattleStart, null, false);
			manager.HideTouchGuard();
		}

		internal void ApplyStepProgressN()
		{
			manager.SetFirstProgress(TutorialProgress.BattleResultEnd, null, true);
			manager.HideTouchGuard();
		}

		public bool WaitRouteLoopG()
		{
			switch (state)
			{
			default:
				current = new WaitForSeconds(1485f);
				if (shouldRepeat)
				{
					state = 0;
				}
				return true;
			case 1:
				manager.ShowStepPopup(ApplyStepProgressH);
				state = -1;
				break;
			case 2:
				break;
			}
			return false;
		}

		public void UnsupportedStubE()
		{
			throw new NotSupportedException();
		}

		[SpecialName]
		private object ReadCurrentU()
		{
			return current;
		}

		internal void ApplyStepProgressO()
		{
			manager.SetFirstProgress(TutorialProgress.BattleResultEnd, null, false);
			manager.HideTouchGuard();
		}

		internal void ApplyStepProgressP()
		{
			manager.SetFirstProgress(TutorialProgress.BattleResultEnd, null, true);
			manager.ClearTouchGuard();
		}

		internal void ApplyStepProgressQ()
		{
			manager.SetFirstProgress(TutorialProgress.BattleResultEnd, null, true);
			manager.HideTouchGuard();
		}

		public void UnsupportedStubF()
		{
			throw new NotSupportedException();
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		[SpecialName]
		private object ReadCurrentV()
		{
			return current;
		}

		public void UnsupportedStubG()
		{
			throw new NotSupportedException();
		}

		public void SetRepeatTrueO()
		{
			shouldRepeat = true;
			state = -1;
		}

		[SpecialName]
		private object ReadCurrentW()
		{
			return current;
		}

		public void UnsupportedStubH()
		{
			throw new NotSupportedException();
		}

		[SpecialName]
		private object ReadCurrentX()
		{
			return current;
		}

		[SpecialName]
		private object ReadCurrentY()
		{
			return current;
		}

		public void UnsupportedStubI()
		{
			throw new NotSupportedException();
		}

		public void ClearRepeatG()
		{
			shouldRepeat = false;
			state = -1;
		}

		/// <summary>
		/// Uses the non-inverted test, and its popup callback is ApplyStepProgressO, which passes
		/// false and hides the guard.
		/// </summary>
		public bool WaitRouteLoopH()
		{
			switch (state)
			{
			default:
				current = new WaitForSeconds(279f);
				if (!shouldRepeat)
				{
					state = 1;
				}
				return true;
			case 1:
				manager.ShowStepPopup(ApplyStepProgressO);
				state = -1;
				break;
			case 2:
				break;
			}
			return false;
		}

		public void ClearRepeatH()
		{
			shouldRepeat = false;
			state = -1;
		}

		[SpecialName]
		private object ReadCurrentZ()
		{
			return current;
		}

		public void SetRepeatTrueP()
		{
			shouldRepeat = true;
			state = -1;
		}

		[SpecialName]
		private object ReadCurrentAa()
		{
			return current;
		}

		public void SetRepeatTrueQ()
		{
			shouldRepeat = true;
			state = -1;
		}

		public bool WaitRouteLoopI()
		{
			switch (state)
			{
			default:
				current = new WaitForSeconds(536f);
				if (!shouldRepeat)
				{
					state = 1;
				}
				return true;
			case 1:
				manager.ShowStepPopup(ApplyStepProgressH);
				state = -1;
				break;
			case 2:
				break;
			}
			return false;
		}

		public void UnsupportedStubJ()
		{
			throw new NotSupportedException();
		}

		public void UnsupportedStubK()
		{
			throw new NotSupportedException();
		}

		internal void ApplyStepProgressR()
		{
			manager.SetFirstProgress(TutorialProgress.BattleResultEnd, null, false);
			manager.ClearTouchGuard();
		}

		[SpecialName]
		private object ReadCurrentAb()
		{
			return current;
		}

		/// <summary>
		/// Uses the inverted test, and its popup callback is ApplyStepProgressK.
		/// </summary>
		public bool WaitRouteLoopJ()
		{
			switch (state)
			{
			default:
				current = new WaitForSeconds(1319f);
				if (shouldRepeat)
				{
					state = 0;
				}
				return true;
			case 1:
				manager.ShowStepPopup(ApplyStepProgressK);
				state = -1;
				break;
			case 2:
				break;
			}
			return false;
		}

		public void ClearRepeatI()
		{
			shouldRepeat = false;
			state = -1;
		}

		public void SetRepeatTrueR()
		{
			shouldRepeat = true;
			state = -1;
		}

		/// <summary>
		/// Returns the same field as the generic Current property.
		/// </summary>
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		/// <summary>
		/// Uses the non-inverted test, and its popup callback is ApplyStepProgressR, which passes
		/// false and clears the guard.
		/// </summary>
		public bool WaitRouteLoopK()
		{
			switch (state)
			{
			default:
				current = new WaitForSeconds(555f);
				if (!shouldRepeat)
				{
					state = 1;
				}
				return true;
			case 1:
				manager.ShowStepPopup(ApplyStepProgressR);
				state = -1;
				break;
			case 2:
				break;
			}
			return false;
		}

		internal void ApplyStepProgressS()
		{
			manager.SetFirstProgress(TutorialProgress.BattleResultEnd, null, false);
			manager.ClearTouchGuard();
		}

		public bool WaitRouteLoopL()
		{
			switch (state)
			{
			default:
				current = new WaitForSeconds(1449f);
				if (shouldRepeat)
				{
					state = 0;
				}
				return true;
			case 1:
				manager.ShowStepPopup(ApplyStepProgressJ);
				state = -1;
				break;
			case 2:
				break;
			}
			return false;
		}

		[SpecialName]
		private object ReadCurrentAc()
		{
			return current;
		}

		internal void ApplyStepProgressT()
		{
			manager.SetFirstProgress(TutorialProgress.BattleResultEnd, null, true);
			manager.HideTouchGuard();
		}
	}

	/// <summary>
	/// Each Load method records StoryTypeSelectDesc progress and builds a one-entry dictionary from
	/// a string key to a SceneId. It then passes that dictionary to UnitySceneManager.LoadScene
	/// together with an AppState and a bool.
	/// </summary>
	private sealed class MenuContext
	{
		/// <summary>
		/// Run by every InvokeCallback method with no further checks, so it must be assigned before
		/// any of them is called.
		/// </summary>
		internal Action callback;

		internal TutorialManager manager;

		internal void LoadCommonArmyScene()
		{
			// Progress is recorded before the load call, so it is written before the scene change
			// begins.
			manager.SetFirstProgress(TutorialProgress.StoryTypeSelectDesc, null, true);
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["common_army"] = SceneId.MainStorySelect;
			// The third argument is true here and in LoadLoginBonusScene, and false in
			// LoadTutorialMainScene and LoadStoryMenuScene.
			UnitySceneManager.LoadScene(AppState.MaintenanceStop, dictionary, true);
		}

		internal void InvokeCallbackA()
		{
			callback();
		}

		internal void InvokeCallbackB()
		{
			callback();
		}

		internal void LoadLoginBonusScene()
		{
			manager.SetFirstProgress(TutorialProgress.StoryTypeSelectDesc, null, true);
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["userID"] = SceneId.LoginBonus;
			UnitySceneManager.LoadScene(AppState.Length, dictionary, true);
		}

		internal void InvokeCallbackC()
		{
			callback();
		}

		internal void LoadTutorialMainScene()
		{
			manager.SetFirstProgress(TutorialProgress.StoryTypeSelectDesc, null, true);
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["tutorial/main"] = SceneId.SkinShipTransferPerfume;
			UnitySceneManager.LoadScene(AppState.Title, dictionary, false);
		}

		internal void InvokeCallbackD()
		{
			callback();
		}

		internal void InvokeCallbackE()
		{
			callback();
		}

		internal void LoadStoryMenuScene()
		{
			manager.SetFirstProgress(TutorialProgress.StoryTypeSelectDesc, null, true);
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["open_menu"] = SceneId.StoryMenuSelect;
			UnitySceneManager.LoadScene(AppState.MainMenu, dictionary, false);
		}

		internal void InvokeCallbackF()
		{
			callback();
		}

		public MenuContext()
		{
		}

		internal void InvokeCallbackG()
		{
			callback();
		}

		internal void InvokeCallbackH()
		{
			callback();
		}
	}

	private sealed partial class HeaderContext
	{
		internal object[] Arguments;

		internal TutorialManager Owner;

		private static Action cachedCallback;

		/// <summary>
		/// Wraps the response in a DataReader and hands the UserItem list under its key to
		/// UserSession. It then reads BonusPoints back from the session after that update and
		/// copies three ints from their keys into Owner. RefreshCommonUiStats runs last, so it sees
		/// all four new values.
		/// </summary>
		internal void ApplyUnionContribution(object data)
		{
			DataReader reader = new DataReader(data);
			List<UserItem> list = reader.GetObjectList<UserItem>("unionbattle_top_contribute_union_format", null);
			UserSession.SetUserItems(list);
			Owner.bonusPoints = UserSession.BonusPoints;
			Owner.stoneCount = reader.GetValue<int>("id");
			Owner.defaultBp = reader.GetValue<int>("line_text");
			Owner.bpAmount = reader.GetValue<int>("yellow");
			Owner.RefreshCommonUiStats();
		}

		/// <summary>
		/// Passes straight through to TutorialProcessRun with no arguments.
		/// </summary>
		private static void RunTutorialProcess()
		{
			TutorialProcessRun();
		}

		internal void ShowUnionStep()
		{
			// Arguments must hold at least one element, or indexing it throws
			// IndexOutOfRangeException. Only the first element is passed to HighlightTarget.
			Owner.HighlightTarget(Arguments[0], null, PopupSize._2000);
		}
	}
}
