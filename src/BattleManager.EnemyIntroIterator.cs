/*
 * Nested helpers of BattleManager that run battle steps through hand-built enumerators and
 * callback holders. FadeOutIterator wraps the enumerator from GoBattle and creates it lazily.
 * EnemyIntroIterator calls the battle UI's MoveInEnemyUI with a closure method as the completion
 * callback, then keeps yielding null while the closure's IsWaiting flag stays set.
 * FailedEnumerator yields a single null from MoveNext. The enumerators share one pattern: State is
 * read and set to -1 before branching, and a step re-arms State only while IsDisposed is false.
 * BillingContext, ResultInitClosure and ResultRelay hold Owner and a callback for methods that
 * continue an API call, set up the result screen, or store a RaidQuestResponse and then notify.
 */
using System;
using System.Collections.Generic;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	private sealed partial class FadeOutIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		/// <summary>
		/// Must be set before the first MoveNext, because GoBattle is called on it at that point.
		/// </summary>
		internal BattleManager Owner;
		private System.Collections.IEnumerator routine;
		/// <summary>
		/// The wrapped enumerator is created on the first MoveNext, not at construction, so
		/// GoBattle does not start until iteration does. After Dispose clears it, the next MoveNext
		/// calls GoBattle again and starts a fresh run.
		/// </summary>
		public bool MoveNext() { if (routine == null) routine = Owner.GoBattle(); return routine.MoveNext(); }
		/// <summary>
		/// Null before the first MoveNext and after Dispose, since routine is null then.
		/// </summary>
		public object Current => routine?.Current;
		public void Reset() { throw new NotSupportedException(); }
		public void Dispose() { routine = null; }

		private sealed partial class FadeState
		{
			/// <summary>
			/// Each Arm method sets this true and each Disarm method sets it false; the numbered
			/// variants differ only in name.
			/// </summary>
			internal bool IsFadeDone;
			internal void ArmWait01()
			{
				IsFadeDone = true;
			}

			internal void DisarmWait01()
			{
				IsFadeDone = false;
			}

			internal void ArmWait02()
			{
				IsFadeDone = true;
			}

			internal void ArmWait03()
			{
				IsFadeDone = true;
			}

			internal void DisarmWait02()
			{
				IsFadeDone = false;
			}

			internal void DisarmWait03()
			{
				IsFadeDone = false;
			}
		}
	}

	/// <summary>
	/// Iterator state machine where State 0 is the start, 1 is waiting for the enemy UI, and -1 is
	/// finished or disposed. A new instance starts at 0 because int fields default to zero, and
	/// Owner must be set before any stepping method runs.
	/// </summary>
	private sealed class EnemyIntroIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		/// <summary>
		/// Holds the IsWaiting flag that the UI callback flips. Hold methods set it true and
		/// Release methods set it false, so the method handed to MoveInEnemyUI decides whether
		/// completion ends the wait.
		/// </summary>
		private sealed class WaitClosure
		{
			internal bool IsWaiting;

			internal BattleManager.EnemyIntroIterator Parent;

			internal void ReleaseWait01()
			{
				IsWaiting = false;
			}

			internal void ReleaseWait02()
			{
				IsWaiting = false;
			}

			internal void HoldWait03()
			{
				IsWaiting = true;
			}

			internal void HoldWait04()
			{
				IsWaiting = true;
			}

			internal void HoldWait05()
			{
				IsWaiting = true;
			}

			internal void HoldWait06()
			{
				IsWaiting = true;
			}

			internal void ReleaseWait07()
			{
				IsWaiting = false;
			}

			internal void HoldWait08()
			{
				IsWaiting = true;
			}

			internal void HoldWait09()
			{
				IsWaiting = true;
			}

			internal void ReleaseWait10()
			{
				IsWaiting = false;
			}

			internal void HoldWait11()
			{
				IsWaiting = true;
			}

			internal void ReleaseWait12()
			{
				IsWaiting = false;
			}

			internal void HoldWait13()
			{
				IsWaiting = true;
			}

			internal void ReleaseWait14()
			{
				IsWaiting = false;
			}

			internal void ReleaseWait15()
			{
				IsWaiting = false;
			}

			internal void ReleaseWait16()
			{
				IsWaiting = false;
			}

			internal void ReleaseWait17()
			{
				IsWaiting = false;
			}

			internal void ReleaseWait18()
			{
				IsWaiting = false;
			}

			internal void HoldWait19()
			{
				IsWaiting = true;
			}

			internal void ReleaseWait20()
			{
				IsWaiting = false;
			}

			internal void ReleaseWait21()
			{
				IsWaiting = false;
			}

			internal void HoldWait22()
			{
				IsWaiting = true;
			}

			internal void ReleaseWait23()
			{
				IsWaiting = false;
			}

			internal void ReleaseWait24()
			{
				IsWaiting = false;
			}

			internal void HoldWait25()
			{
				IsWaiting = true;
			}

			internal void ReleaseWait26()
			{
				IsWaiting = false;
			}

			internal void HoldWait27()
			{
				IsWaiting = true;
			}

			internal void HoldWait28()
			{
				IsWaiting = true;
			}

			internal void ReleaseWait29()
			{
				IsWaiting = false;
			}

			internal void ReleaseWait30()
			{
				IsWaiting = false;
			}

			internal void HoldWait31()
			{
				IsWaiting = true;
			}

			internal void ReleaseWait32()
			{
				IsWaiting = false;
			}

			internal void ReleaseWait33()
			{
				IsWaiting = false;
			}

			internal void HoldWait34()
			{
				IsWaiting = true;
			}

			internal void HoldWait35()
			{
				IsWaiting = true;
			}

			internal void ReleaseWait36()
			{
				IsWaiting = false;
			}

			internal void ReleaseWait37()
			{
				IsWaiting = false;
			}

			internal void ReleaseWait38()
			{
				IsWaiting = false;
			}

			internal void HoldWait39()
			{
				IsWaiting = true;
			}

			internal void ReleaseWait40()
			{
				IsWaiting = false;
			}

			internal void HoldWait41()
			{
				IsWaiting = true;
			}

			internal void ReleaseWait42()
			{
				IsWaiting = false;
			}

			internal void ReleaseWait43()
			{
				IsWaiting = false;
			}
		}

		internal BattleManager Owner;

		internal object CurrentValue;

		/// <summary>
		/// Checked after each MoveInEnemyUI call, so a Dispose that happens during that call leaves
		/// State at -1 instead of re-arming it.
		/// </summary>
		internal bool IsDisposed;

		internal int State;

		private BattleManager.EnemyIntroIterator.WaitClosure Closure;

		public void ResetUnsupported()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Clears IsDisposed but leaves State at -1, so the next MoveNext takes the default branch
		/// and returns false rather than going back to state 0. ClearIteratorDisposal and
		/// RewindIterator do the same.
		/// </summary>
		public void RestartIterator()
		{
			IsDisposed = false;
			State = -1;
		}

		/// <summary>
		/// MoveNext with inverted results. State 0 starts the closure not waiting, calls
		/// MoveInEnemyUI with ReleaseWait30 and returns false. In state 1 a cleared flag returns
		/// true, while a set flag falls through and calls MoveInEnemyUI again.
		/// </summary>
		public bool AdvanceEnemyIntro()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				Closure = new BattleManager.EnemyIntroIterator.WaitClosure();
				Closure.Parent = this;
				Closure.IsWaiting = false;
				break;
			case 1u:
				if (!Closure.IsWaiting)
				{
					State = -1;
					return true;
				}
				break;
			default:
				return true;
			}
			Owner.m_BattleUIMgr.MoveInEnemyUI(Closure.ReleaseWait30, Owner.m_IsSkip);
			CurrentValue = null;
			if (!IsDisposed)
			{
				State = 1;
			}
			return false;
		}

		public void ClearIteratorDisposal()
		{
			IsDisposed = false;
			State = -1;
		}

		object System.Collections.IEnumerator.Current { [System.Diagnostics.DebuggerHidden] get { return CurrentValue; } }

		public void MarkIteratorDisposed()
		{
			IsDisposed = true;
			State = -1;
		}

		public void RewindIterator()
		{
			IsDisposed = false;
			State = -1;
		}

		/// <summary>
		/// Trace: the first call (State 0) makes a closure with IsWaiting true, starts the move-in
		/// with ReleaseWait10 as the callback, yields null and moves to State 1. Each later call
		/// yields null again while IsWaiting is true. Once the callback has run, the call returns
		/// false and State stays -1.
		/// </summary>
		public bool MoveNext()
		{
			// Casting to uint turns -1 into a large value, so it lands in the default case along
			// with any other unknown state.
			uint num = (uint)State;
			// Cleared before branching, so an exception thrown from MoveInEnemyUI leaves the
			// iterator finished rather than re-entering the same state.
			State = -1;
			switch (num)
			{
			case 0u:
				Closure = new BattleManager.EnemyIntroIterator.WaitClosure();
				Closure.Parent = this;
				// Set before the UI call, so a callback that runs at any point before the next
				// step clears it and the wait ends on that step.
				Closure.IsWaiting = true;
				break;
			case 1u:
				if (!Closure.IsWaiting)
				{
					State = -1;
					return false;
				}
				CurrentValue = null;
				// Re-arms State 1 only if Dispose has not run in the meantime.
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			default:
				return false;
			}
			Owner.m_BattleUIMgr.MoveInEnemyUI(Closure.ReleaseWait10, Owner.m_IsSkip);
			CurrentValue = null;
			if (!IsDisposed)
			{
				State = 1;
			}
			return true;
		}

		object System.Collections.Generic.IEnumerator<object>.Current { [System.Diagnostics.DebuggerHidden] get { return CurrentValue; } }

		/// <summary>
		/// Passes HoldWait31, which sets IsWaiting true, so the callback itself cannot clear the
		/// flag. In state 1 a still-set flag re-issues MoveInEnemyUI and returns false, and a
		/// cleared one returns false with State at -1.
		/// </summary>
		public bool AdvanceEnemyOutro()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				Closure = new BattleManager.EnemyIntroIterator.WaitClosure();
				Closure.Parent = this;
				Closure.IsWaiting = false;
				break;
			case 1u:
				if (!Closure.IsWaiting)
				{
					State = -1;
					return false;
				}
				break;
			default:
				return false;
			}
			Owner.m_BattleUIMgr.MoveInEnemyUI(Closure.HoldWait31, Owner.m_IsSkip);
			CurrentValue = null;
			if (!IsDisposed)
			{
				State = 1;
			}
			return false;
		}

		/// <summary>
		/// Re-arms State 0, not 1, so each call builds a new closure, calls MoveInEnemyUI again and
		/// returns false. This method never moves State to 1 itself.
		/// </summary>
		public bool AdvanceEnemyWaitLoop()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				Closure = new BattleManager.EnemyIntroIterator.WaitClosure();
				Closure.Parent = this;
				Closure.IsWaiting = true;
				break;
			case 1u:
				if (!Closure.IsWaiting)
				{
					State = -1;
					return true;
				}
				break;
			default:
				return true;
			}
			Owner.m_BattleUIMgr.MoveInEnemyUI(Closure.ReleaseWait42, Owner.m_IsSkip);
			CurrentValue = null;
			if (!IsDisposed)
			{
				State = 0;
			}
			return false;
		}

		/// <summary>
		/// Same loop as AdvanceEnemyWaitLoop, except the fresh closure starts with IsWaiting false
		/// and ReleaseWait20 is the callback.
		/// </summary>
		public bool AdvanceEnemyPromptLoop()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				Closure = new BattleManager.EnemyIntroIterator.WaitClosure();
				Closure.Parent = this;
				Closure.IsWaiting = false;
				break;
			case 1u:
				if (!Closure.IsWaiting)
				{
					State = -1;
					return true;
				}
				break;
			default:
				return true;
			}
			Owner.m_BattleUIMgr.MoveInEnemyUI(Closure.ReleaseWait20, Owner.m_IsSkip);
			CurrentValue = null;
			if (!IsDisposed)
			{
				State = 0;
			}
			return false;
		}

		public void UnsupportedIteratorOperation()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Follows the same steps as AdvanceEnemyIntro, but returns true after starting the
		/// move-in, and false when the wait ends or State is unknown.
		/// </summary>
		public bool AdvanceEnemyFinal()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				Closure = new BattleManager.EnemyIntroIterator.WaitClosure();
				Closure.Parent = this;
				Closure.IsWaiting = false;
				break;
			case 1u:
				if (!Closure.IsWaiting)
				{
					State = -1;
					return false;
				}
				break;
			default:
				return false;
			}
			Owner.m_BattleUIMgr.MoveInEnemyUI(Closure.ReleaseWait30, Owner.m_IsSkip);
			CurrentValue = null;
			if (!IsDisposed)
			{
				State = 1;
			}
			return true;
		}

		[System.Diagnostics.DebuggerHidden]
		public EnemyIntroIterator()
		{
		}

		/// <summary>
		/// After this, every stepping method takes its default branch. The UI callback may still
		/// fire later, and it only changes the closure's flag.
		/// </summary>
		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	private sealed class BillingContext
	{
		/// <summary>
		/// Passed unchanged to APIContinue by each ContinueAfterCallback method; Owner must be set
		/// as well.
		/// </summary>
		internal System.Action Callback;

		internal BattleManager Owner;

		/// <summary>
		/// The eight ContinueAfterCallback methods are identical, so any of them can serve as a
		/// parameterless delegate.
		/// </summary>
		internal void ContinueAfterCallback01()
		{
			this.Owner.APIContinue(Callback);
		}

		internal void ContinueAfterCallback02()
		{
			this.Owner.APIContinue(Callback);
		}

		internal void ContinueAfterCallback03()
		{
			this.Owner.APIContinue(Callback);
		}

		internal void ContinueAfterCallback04()
		{
			this.Owner.APIContinue(Callback);
		}

		internal void ContinueAfterCallback05()
		{
			this.Owner.APIContinue(Callback);
		}

		internal void ContinueAfterCallback06()
		{
			this.Owner.APIContinue(Callback);
		}

		internal void ContinueAfterCallback07()
		{
			this.Owner.APIContinue(Callback);
		}

		internal void ContinueAfterCallback08()
		{
			this.Owner.APIContinue(Callback);
		}
	}

	/// <summary>
	/// Enumerator with no work of its own: MoveNext from State 0 yields one null and moves to 1,
	/// and the next call returns false. The Advance variants keep the same switch but differ in
	/// whether they re-arm State 0 or 1 and in which boolean they return. Every Mark, Dispose and
	/// ResetStepDisposal method sets IsDisposed and State -1.
	/// </summary>
	private sealed class FailedEnumerator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		internal object CurrentValue;

		internal bool IsDisposed;

		internal int State;

		public void MarkStepDisposed()
		{
			IsDisposed = true;
			State = -1;
		}

		/// <summary>
		/// Re-arms State 0, so from a fresh instance it returns true on every call until disposed;
		/// AdvanceStepYield behaves the same.
		/// </summary>
		public bool AdvanceStepOnce()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				CurrentValue = null;
				if (!IsDisposed)
				{
					State = 0;
				}
				return true;
			case 1u:
				State = -1;
				break;
			}
			return false;
		}

		public void DisposeStepNow()
		{
			IsDisposed = true;
			State = -1;
		}

		public void UnsupportedStepOperation1()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns false on the first call and true on the second, as State goes from 1 to -1. From
		/// State -1 it also returns true, since the fall-through ends in true.
		/// </summary>
		public bool AdvanceStepThenStop()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				CurrentValue = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return false;
			case 1u:
				State = -1;
				break;
			}
			return true;
		}

		/// <summary>
		/// Returns false in every state. It moves State from 0 to 1 and then to -1;
		/// AdvanceStepFinishing is identical.
		/// </summary>
		public bool AdvanceStepEmpty()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				CurrentValue = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return false;
			case 1u:
				State = -1;
				break;
			}
			return false;
		}

		public bool AdvanceStepFinishing()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				CurrentValue = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return false;
			case 1u:
				State = -1;
				break;
			}
			return false;
		}

		public void UnsupportedStepOperation3()
		{
			throw new NotSupportedException();
		}

		public void MarkStepEnded()
		{
			IsDisposed = true;
			State = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		public bool AdvanceStepYield()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				CurrentValue = null;
				if (!IsDisposed)
				{
					State = 0;
				}
				return true;
			case 1u:
				State = -1;
				break;
			}
			return false;
		}

		object System.Collections.IEnumerator.Current { [System.Diagnostics.DebuggerHidden] get { return CurrentValue; } }

		/// <summary>
		/// Returns false while State is 0 and keeps it there. After disposal (State -1) it returns
		/// true, as do AdvanceStepReturning and AdvanceStepPending.
		/// </summary>
		public bool AdvanceStepStopping()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				CurrentValue = null;
				if (!IsDisposed)
				{
					State = 0;
				}
				return false;
			case 1u:
				State = -1;
				break;
			}
			return true;
		}

		public void UnsupportedStepOperation2()
		{
			throw new NotSupportedException();
		}

		public bool AdvanceStepReturning()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				CurrentValue = null;
				if (!IsDisposed)
				{
					State = 0;
				}
				return false;
			case 1u:
				State = -1;
				break;
			}
			return true;
		}

		object System.Collections.Generic.IEnumerator<object>.Current { [System.Diagnostics.DebuggerHidden] get { return CurrentValue; } }

		public void MarkStepEndedAlt()
		{
			IsDisposed = true;
			State = -1;
		}

		public bool AdvanceStepPending()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				CurrentValue = null;
				if (!IsDisposed)
				{
					State = 0;
				}
				return false;
			case 1u:
				State = -1;
				break;
			}
			return true;
		}

		/// <summary>
		/// Trace: State 0 returns true with Current null and moves to State 1. The second call sets
		/// -1 and returns false, and all later calls return false.
		/// </summary>
		public bool MoveNext()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				CurrentValue = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1u:
				State = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public FailedEnumerator()
		{
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}

		/// <summary>
		/// Same result sequence as MoveNext: true once, then false.
		/// </summary>
		public bool AdvanceStepDone()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				CurrentValue = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1u:
				State = -1;
				break;
			}
			return false;
		}

		public void MarkStepEndedThird()
		{
			IsDisposed = true;
			State = -1;
		}

		/// <summary>
		/// Marks the enumerator disposed rather than clearing the flag; its effect equals Dispose.
		/// </summary>
		public void ResetStepDisposal()
		{
			IsDisposed = true;
			State = -1;
		}

		public void UnsupportedStepOperation4()
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Callback must be non-null before any InvokeCallback method runs, since they call it without
	/// a check and a null delegate throws NullReferenceException.
	/// </summary>
	private sealed class ResultInitClosure
	{
		internal System.Action Callback;

		internal BattleManager Owner;

		internal void InitResultTrue01()
		{
			// Initialize is given ResultEnd as its completion callback. resultInit is set only
			// after Initialize returns, so it keeps its old value if Initialize throws.
			this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, this.Owner.ResultEnd);
			this.Owner.resultInit = true;
		}

		internal void InvokeCallback01()
		{
			this.Callback();
		}

		internal void InvokeCallback02()
		{
			this.Callback();
		}

		internal void InvokeCallback03()
		{
			this.Callback();
		}

		/// <summary>
		/// The InitResultFalse methods run the same Initialize but leave resultInit false.
		/// </summary>
		internal void InitResultFalse01()
		{
			this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new System.Action(this.Owner.ResultEnd));
			this.Owner.resultInit = false;
		}

		internal void InitResultFalse02()
		{
			this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new System.Action(this.Owner.ResultEnd));
			this.Owner.resultInit = false;
		}

		internal void InvokeCallback04()
		{
			this.Callback();
		}

		internal void InitResultFalse03()
		{
			this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new System.Action(this.Owner.ResultEnd));
			this.Owner.resultInit = false;
		}

		internal void InvokeCallback05()
		{
			this.Callback();
		}

		internal void InvokeCallback06()
		{
			this.Callback();
		}

		internal void InitResultFalse04()
		{
			this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new System.Action(this.Owner.ResultEnd));
			this.Owner.resultInit = false;
		}

		internal void InitResultFalse05()
		{
			this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new System.Action(this.Owner.ResultEnd));
			this.Owner.resultInit = false;
		}

		internal void InvokeCallback07()
		{
			this.Callback();
		}
	}

	private sealed partial class ResultRelay
	{
		/// <summary>
		/// Optional, unlike Callback in ResultInitClosure: every HandleResult method checks it for
		/// null before invoking.
		/// </summary>
		internal System.Action OnComplete;

		internal BattleManager Owner;

		/// <summary>
		/// The response is stored on Owner before OnComplete runs, so the callback sees the new
		/// m_ResultData. CheckAFEvent then rereads the field, so it gets whatever OnComplete left
		/// there. Variants 01, 03 and 06 call ClearProgressState; the rest call TutorialProcessRun.
		/// </summary>
		internal void HandleResult01(object data)
		{
			this.Owner.m_ResultData = new RaidQuestResponse(data);
			TutorialManager.ClearProgressState();
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.CheckAFEvent(this.Owner.m_ResultData);
		}

		/// <summary>
		/// Same sequence as HandleResult01, but it runs the tutorial process instead of clearing
		/// progress state.
		/// </summary>
		internal void HandleResult02(object data)
		{
			this.Owner.m_ResultData = new RaidQuestResponse(data);
			TutorialManager.TutorialProcessRun();
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.CheckAFEvent(this.Owner.m_ResultData);
		}

		internal void HandleResult03(object data)
		{
			this.Owner.m_ResultData = new RaidQuestResponse(data);
			TutorialManager.ClearProgressState();
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.CheckAFEvent(this.Owner.m_ResultData);
		}

		internal void HandleResult04(object data)
		{
			this.Owner.m_ResultData = new RaidQuestResponse(data);
			TutorialManager.TutorialProcessRun();
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.CheckAFEvent(this.Owner.m_ResultData);
		}

		internal void HandleResult05(object data)
		{
			this.Owner.m_ResultData = new RaidQuestResponse(data);
			TutorialManager.TutorialProcessRun();
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.CheckAFEvent(this.Owner.m_ResultData);
		}

		internal void HandleResult06(object data)
		{
			this.Owner.m_ResultData = new RaidQuestResponse(data);
			TutorialManager.ClearProgressState();
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.CheckAFEvent(this.Owner.m_ResultData);
		}

		internal void HandleResult07(object data)
		{
			this.Owner.m_ResultData = new RaidQuestResponse(data);
			TutorialManager.TutorialProcessRun();
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.CheckAFEvent(this.Owner.m_ResultData);
		}

		internal void HandleResult08(object data)
		{
			this.Owner.m_ResultData = new RaidQuestResponse(data);
			TutorialManager.TutorialProcessRun();
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.CheckAFEvent(this.Owner.m_ResultData);
		}

		internal void HandleResult09(object data)
		{
			this.Owner.m_ResultData = new RaidQuestResponse(data);
			TutorialManager.TutorialProcessRun();
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.CheckAFEvent(this.Owner.m_ResultData);
		}

		/// <summary>
		/// Same sequence as HandleResult02.
		/// </summary>
		internal void HandleResult10(object data)
		{
			this.Owner.m_ResultData = new RaidQuestResponse(data);
			TutorialManager.TutorialProcessRun();
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.CheckAFEvent(this.Owner.m_ResultData);
		}
	}
}
