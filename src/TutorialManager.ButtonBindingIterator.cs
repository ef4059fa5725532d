/*
 * Rebinds a UI button's click to a completion callback in two steps of a coroutine, and wraps
 * tutorial progress requests so that a completion action runs before the owner's touch guard is
 * cleared or hidden. ButtonBindingIterator removes any MenuButtonContents and Button from the
 * source object and yields once. It then adds a fresh Button whose runtime listener forwards
 * clicks to the stored callback through ButtonClickRelay. All of its advance methods read and
 * write the same stateIndex and skipFlag, so any one of them continues from wherever another
 * stopped. ProgressRequest hands its step id to the owner's SetProgress or SetSeccondProgress,
 * with one of its own finishing methods as the callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using System.Linq.Expressions;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	private sealed partial class ButtonBindingIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Does the same teardown as MoveNext, but case 0 returns false and, unless skipFlag is
		/// set, leaves stateIndex at 0, so the next call repeats the teardown. Case 1 runs only
		/// when stateIndex is already 1; it binds RaiseClickB and returns true, as does any other
		/// state.
		/// </summary>
		public bool AdvanceButtonSetup()
		{
			// The cast to uint turns -1 into 4294967295, which matches neither case.
			uint state = (uint)this.stateIndex;
			this.stateIndex = -1;
			switch (state)
			{
			case 0u:
				// A delegate is copied here, so the Button bound later calls the onComplete held
				// at this moment; assigning onComplete afterwards does not reach the relay.
				this.actionClosure = new ButtonClickRelay();
				this.actionClosure.Callback = this.onComplete;
				this.buttonObject = (this.sourceObject as GameObject);
				// Unity's overloaded null comparison treats a missing component as null, so
				// Destroy is called only when the component is actually present.
				if (null != this.buttonObject.GetComponent<MenuButtonContents>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<MenuButtonContents>());
				}
				if (null != this.buttonObject.GetComponent<Button>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<Button>());
				}
				this.currentValue = null;
				if (!this.skipFlag)
				{
					this.stateIndex = 0;
				}
				return false;
			case 1u:
				this.button = this.buttonObject.AddComponent<Button>();
				this.button.onClick.RemoveAllListeners();
				this.button.onClick.AddListener(new UnityEngine.Events.UnityAction(this.actionClosure.RaiseClickB));
				this.stateIndex = -1;
				break;
			}
			return true;
		}
		/// <summary>
		/// The iterator cannot be rewound; this always throws NotSupportedException, as do all the
		/// ThrowNotSupported methods.
		/// </summary>
		public void Reset97()
		{
			throw new NotSupportedException();
		}
		public void ThrowNotSupportedA()
		{
			throw new NotSupportedException();
		}
		/// <summary>
		/// Clears skipFlag but also parks stateIndex at -1, so the next advance matches no case
		/// instead of restarting the teardown.
		/// </summary>
		public void ClearFinishedA()
		{
			this.skipFlag = false;
			this.stateIndex = -1;
		}
		/// <summary>
		/// Returns the last yielded value; case 0 sets it to null, which a Unity coroutine treats
		/// as a wait of one frame.
		/// </summary>
		[DebuggerHidden]
		private object CurrentObjectA()
		{
			return this.currentValue;
		}
		/// <summary>
		/// Case 0 behaves as in MoveNext: it moves to state 1 unless skipFlag is set and returns
		/// true. Case 1 binds RaiseClickA instead, and that case and any other state return true
		/// rather than false.
		/// </summary>
		public bool AdvanceSetupStayed()
		{
			uint state = (uint)this.stateIndex;
			this.stateIndex = -1;
			switch (state)
			{
			case 0u:
				this.actionClosure = new ButtonClickRelay();
				this.actionClosure.Callback = this.onComplete;
				this.buttonObject = (this.sourceObject as GameObject);
				if (null != this.buttonObject.GetComponent<MenuButtonContents>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<MenuButtonContents>());
				}
				if (null != this.buttonObject.GetComponent<Button>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<Button>());
				}
				this.currentValue = null;
				if (!this.skipFlag)
				{
					this.stateIndex = 1;
				}
				return true;
			case 1u:
				this.button = this.buttonObject.AddComponent<Button>();
				this.button.onClick.RemoveAllListeners();
				this.button.onClick.AddListener(new UnityEngine.Events.UnityAction(this.actionClosure.RaiseClickA));
				this.stateIndex = -1;
				break;
			}
			return true;
		}
		/// <summary>
		/// Case 0 advances stateIndex to 1 unless skipped, but returns false. Case 1 binds
		/// RaiseClickD and returns true.
		/// </summary>
		public bool AdvanceSetupResult()
		{
			uint state = (uint)this.stateIndex;
			this.stateIndex = -1;
			switch (state)
			{
			case 0u:
				this.actionClosure = new ButtonClickRelay();
				this.actionClosure.Callback = this.onComplete;
				this.buttonObject = (this.sourceObject as GameObject);
				if (null != this.buttonObject.GetComponent<MenuButtonContents>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<MenuButtonContents>());
				}
				if (null != this.buttonObject.GetComponent<Button>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<Button>());
				}
				this.currentValue = null;
				if (!this.skipFlag)
				{
					this.stateIndex = 1;
				}
				return false;
			case 1u:
				this.button = this.buttonObject.AddComponent<Button>();
				this.button.onClick.RemoveAllListeners();
				this.button.onClick.AddListener(new UnityEngine.Events.UnityAction(this.actionClosure.RaiseClickD));
				this.stateIndex = -1;
				break;
			}
			return true;
		}
		public void ClearFinishedB()
		{
			this.skipFlag = false;
			this.stateIndex = -1;
		}
		/// <summary>
		/// Same effect as Dispose: sets skipFlag and parks stateIndex at -1.
		/// </summary>
		public void MarkFinishedA()
		{
			this.skipFlag = true;
			this.stateIndex = -1;
		}
		public void ThrowNotSupportedB()
		{
			throw new NotSupportedException();
		}
		public void ThrowNotSupportedC()
		{
			throw new NotSupportedException();
		}
		[DebuggerHidden]
		private object CurrentObjectB()
		{
			return this.currentValue;
		}
		/// <summary>
		/// Case 0 returns true and, unless skipFlag is set, puts stateIndex back to 0, so every
		/// call redoes the teardown. Case 1 binds RaiseClickF. Every path returns true.
		/// </summary>
		public bool AdvanceSetupDone()
		{
			uint state = (uint)this.stateIndex;
			this.stateIndex = -1;
			switch (state)
			{
			case 0u:
				this.actionClosure = new ButtonClickRelay();
				this.actionClosure.Callback = this.onComplete;
				this.buttonObject = (this.sourceObject as GameObject);
				if (null != this.buttonObject.GetComponent<MenuButtonContents>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<MenuButtonContents>());
				}
				if (null != this.buttonObject.GetComponent<Button>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<Button>());
				}
				this.currentValue = null;
				if (!this.skipFlag)
				{
					this.stateIndex = 0;
				}
				return true;
			case 1u:
				this.button = this.buttonObject.AddComponent<Button>();
				this.button.onClick.RemoveAllListeners();
				this.button.onClick.AddListener(new UnityEngine.Events.UnityAction(this.actionClosure.RaiseClickF));
				this.stateIndex = -1;
				break;
			}
			return true;
		}
		[DebuggerHidden]
		private object CurrentObjectC()
		{
			return this.currentValue;
		}
		[DebuggerHidden]
		private object CurrentObjectD()
		{
			return this.currentValue;
		}
		[DebuggerHidden]
		private object CurrentObjectE()
		{
			return this.currentValue;
		}
		public void ThrowNotSupportedD()
		{
			throw new NotSupportedException();
		}
		[DebuggerHidden]
		private object CurrentObjectF()
		{
			return this.currentValue;
		}
		/// <summary>
		/// Stops the machine. With stateIndex at -1, later advances take the fall-through return.
		/// skipFlag makes any later run of case 0 end at -1 instead of moving on.
		/// </summary>
		[DebuggerHidden]
		public void Dispose()
		{
			this.skipFlag = true;
			this.stateIndex = -1;
		}
		public void MarkFinishedB()
		{
			this.skipFlag = true;
			this.stateIndex = -1;
		}
		/// <summary>
		/// Case 0 returns true and keeps stateIndex at 0 unless skipFlag is set. Case 1 binds
		/// RaiseClickC. Every path returns true.
		/// </summary>
		public bool AdvanceSetupFinal()
		{
			uint state = (uint)this.stateIndex;
			this.stateIndex = -1;
			switch (state)
			{
			case 0u:
				this.actionClosure = new ButtonClickRelay();
				this.actionClosure.Callback = this.onComplete;
				this.buttonObject = (this.sourceObject as GameObject);
				if (null != this.buttonObject.GetComponent<MenuButtonContents>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<MenuButtonContents>());
				}
				if (null != this.buttonObject.GetComponent<Button>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<Button>());
				}
				this.currentValue = null;
				if (!this.skipFlag)
				{
					this.stateIndex = 0;
				}
				return true;
			case 1u:
				this.button = this.buttonObject.AddComponent<Button>();
				this.button.onClick.RemoveAllListeners();
				this.button.onClick.AddListener(new UnityEngine.Events.UnityAction(this.actionClosure.RaiseClickC));
				this.stateIndex = -1;
				break;
			}
			return true;
		}
		public void MarkFinishedC()
		{
			this.skipFlag = true;
			this.stateIndex = -1;
		}
		public void ClearFinishedC()
		{
			this.skipFlag = false;
			this.stateIndex = -1;
		}
		[DebuggerHidden]
		private object CurrentObjectG()
		{
			return this.currentValue;
		}
		public void ThrowNotSupportedE()
		{
			throw new NotSupportedException();
		}
		[DebuggerHidden]
		private object CurrentObjectH()
		{
			return this.currentValue;
		}
		[DebuggerHidden]
		private object CurrentObjectI()
		{
			return this.currentValue;
		}
		public void ClearFinishedD()
		{
			this.skipFlag = false;
			this.stateIndex = -1;
		}
		public void ClearFinishedE()
		{
			this.skipFlag = false;
			this.stateIndex = -1;
		}
		[DebuggerHidden]
		private object CurrentObjectJ()
		{
			return this.currentValue;
		}
		[DebuggerHidden]
		private object CurrentObjectK()
		{
			return this.currentValue;
		}
		[DebuggerHidden]
		private object CurrentObjectL()
		{
			return this.currentValue;
		}
		public void ClearFinishedF()
		{
			this.skipFlag = false;
			this.stateIndex = -1;
		}
		/// <summary>
		/// Same flow as AdvanceSetupFinal, but case 1 binds RaiseClickA. Every path returns true.
		/// </summary>
		public bool AdvanceSetupTrueB()
		{
			uint state = (uint)this.stateIndex;
			this.stateIndex = -1;
			switch (state)
			{
			case 0u:
				this.actionClosure = new ButtonClickRelay();
				this.actionClosure.Callback = this.onComplete;
				this.buttonObject = (this.sourceObject as GameObject);
				if (null != this.buttonObject.GetComponent<MenuButtonContents>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<MenuButtonContents>());
				}
				if (null != this.buttonObject.GetComponent<Button>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<Button>());
				}
				this.currentValue = null;
				if (!this.skipFlag)
				{
					this.stateIndex = 0;
				}
				return true;
			case 1u:
				this.button = this.buttonObject.AddComponent<Button>();
				this.button.onClick.RemoveAllListeners();
				this.button.onClick.AddListener(new UnityEngine.Events.UnityAction(this.actionClosure.RaiseClickA));
				this.stateIndex = -1;
				break;
			}
			return true;
		}
		public void ThrowNotSupportedF()
		{
			throw new NotSupportedException();
		}
		[DebuggerHidden]
		private object CurrentObjectM()
		{
			return this.currentValue;
		}
		[DebuggerHidden]
		private object CurrentObjectN()
		{
			return this.currentValue;
		}
		public void ThrowNotSupportedG()
		{
			throw new NotSupportedException();
		}
		[DebuggerHidden]
		private object CurrentObjectO()
		{
			return this.currentValue;
		}
		[DebuggerHidden]
		private object CurrentObjectP()
		{
			return this.currentValue;
		}
		/// <summary>
		/// Case 0 returns true and keeps stateIndex at 0 unless skipped. Case 1 binds RaiseClickD
		/// and, like any other state, returns false.
		/// </summary>
		public bool AdvanceSetupFalseA()
		{
			uint state = (uint)this.stateIndex;
			this.stateIndex = -1;
			switch (state)
			{
			case 0u:
				this.actionClosure = new ButtonClickRelay();
				this.actionClosure.Callback = this.onComplete;
				this.buttonObject = (this.sourceObject as GameObject);
				if (null != this.buttonObject.GetComponent<MenuButtonContents>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<MenuButtonContents>());
				}
				if (null != this.buttonObject.GetComponent<Button>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<Button>());
				}
				this.currentValue = null;
				if (!this.skipFlag)
				{
					this.stateIndex = 0;
				}
				return true;
			case 1u:
				this.button = this.buttonObject.AddComponent<Button>();
				this.button.onClick.RemoveAllListeners();
				this.button.onClick.AddListener(new UnityEngine.Events.UnityAction(this.actionClosure.RaiseClickD));
				this.stateIndex = -1;
				break;
			}
			return false;
		}
		/// <summary>
		/// Case 0 returns true and keeps stateIndex at 0 unless skipped. Case 1 binds RaiseClickB.
		/// Every path returns true.
		/// </summary>
		public bool AdvanceSetupTrueC()
		{
			uint state = (uint)this.stateIndex;
			this.stateIndex = -1;
			switch (state)
			{
			case 0u:
				this.actionClosure = new ButtonClickRelay();
				this.actionClosure.Callback = this.onComplete;
				this.buttonObject = (this.sourceObject as GameObject);
				if (null != this.buttonObject.GetComponent<MenuButtonContents>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<MenuButtonContents>());
				}
				if (null != this.buttonObject.GetComponent<Button>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<Button>());
				}
				this.currentValue = null;
				if (!this.skipFlag)
				{
					this.stateIndex = 0;
				}
				return true;
			case 1u:
				this.button = this.buttonObject.AddComponent<Button>();
				this.button.onClick.RemoveAllListeners();
				this.button.onClick.AddListener(new UnityEngine.Events.UnityAction(this.actionClosure.RaiseClickB));
				this.stateIndex = -1;
				break;
			}
			return true;
		}
		/// <summary>
		/// Case 0 returns false and keeps stateIndex at 0 unless skipped. Case 1 binds RaiseClickC
		/// and returns true, as does any other state.
		/// </summary>
		public bool AdvanceSetupFalseB()
		{
			uint state = (uint)this.stateIndex;
			this.stateIndex = -1;
			switch (state)
			{
			case 0u:
				this.actionClosure = new ButtonClickRelay();
				this.actionClosure.Callback = this.onComplete;
				this.buttonObject = (this.sourceObject as GameObject);
				if (null != this.buttonObject.GetComponent<MenuButtonContents>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<MenuButtonContents>());
				}
				if (null != this.buttonObject.GetComponent<Button>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<Button>());
				}
				this.currentValue = null;
				if (!this.skipFlag)
				{
					this.stateIndex = 0;
				}
				return false;
			case 1u:
				this.button = this.buttonObject.AddComponent<Button>();
				this.button.onClick.RemoveAllListeners();
				this.button.onClick.AddListener(new UnityEngine.Events.UnityAction(this.actionClosure.RaiseClickC));
				this.stateIndex = -1;
				break;
			}
			return true;
		}
		[DebuggerHidden]
		private object CurrentObjectQ()
		{
			return this.currentValue;
		}
		/// <summary>
		/// Same value as the CurrentObject methods: null after the teardown step.
		/// </summary>
		[DebuggerHidden]
		object IEnumerator.Current
		{
			get
			{
				return this.currentValue;
			}
		}
		/// <summary>
		/// The IEnumerator step used when this object runs as a coroutine. Trace starting from
		/// stateIndex 0: the first call removes the old components, sets 1 and returns true. The
		/// next frame's call adds the Button bound to RaiseClickE, sets -1 and returns false, which
		/// ends the coroutine. Any later call sees 4294967295, matches no case and returns false.
		/// </summary>
		public bool MoveNext()
		{
			uint state = (uint)this.stateIndex;
			// Cleared before the step runs, so if the step throws (for example on a null
			// buttonObject), the iterator is left finished rather than stuck in the same state.
			this.stateIndex = -1;
			switch (state)
			{
			case 0u:
				this.actionClosure = new ButtonClickRelay();
				this.actionClosure.Callback = this.onComplete;
				// sourceObject must be a GameObject. Otherwise the as cast gives null and the
				// GetComponent call below throws NullReferenceException.
				this.buttonObject = (this.sourceObject as GameObject);
				if (null != this.buttonObject.GetComponent<MenuButtonContents>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<MenuButtonContents>());
				}
				if (null != this.buttonObject.GetComponent<Button>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<Button>());
				}
				// Object.Destroy takes effect only at the end of the frame. Yielding null here
				// lets the old Button be removed before case 1 adds the new one on a later frame.
				this.currentValue = null;
				// When skipFlag is set, stateIndex stays at -1, so the binding step never runs
				// even though this call returns true.
				if (!this.skipFlag)
				{
					this.stateIndex = 1;
				}
				return true;
			case 1u:
				// RemoveAllListeners drops only listeners added at runtime. Afterwards the relay
				// method is the single runtime listener, so one click calls onComplete once.
				this.button = this.buttonObject.AddComponent<Button>();
				this.button.onClick.RemoveAllListeners();
				this.button.onClick.AddListener(new UnityEngine.Events.UnityAction(this.actionClosure.RaiseClickE));
				this.stateIndex = -1;
				break;
			}
			return false;
		}
		/// <summary>
		/// Same effect as Dispose and the other MarkFinished methods.
		/// </summary>
		public void MarkFinishedD()
		{
			this.skipFlag = true;
			this.stateIndex = -1;
		}
		/// <summary>
		/// Case 0 advances stateIndex to 1 unless skipped, but returns false. Case 1 binds
		/// RaiseClickD and returns true.
		/// </summary>
		public bool AdvanceSetupFalseC()
		{
			uint state = (uint)this.stateIndex;
			this.stateIndex = -1;
			switch (state)
			{
			case 0u:
				this.actionClosure = new ButtonClickRelay();
				this.actionClosure.Callback = this.onComplete;
				this.buttonObject = (this.sourceObject as GameObject);
				if (null != this.buttonObject.GetComponent<MenuButtonContents>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<MenuButtonContents>());
				}
				if (null != this.buttonObject.GetComponent<Button>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<Button>());
				}
				this.currentValue = null;
				if (!this.skipFlag)
				{
					this.stateIndex = 1;
				}
				return false;
			case 1u:
				this.button = this.buttonObject.AddComponent<Button>();
				this.button.onClick.RemoveAllListeners();
				this.button.onClick.AddListener(new UnityEngine.Events.UnityAction(this.actionClosure.RaiseClickD));
				this.stateIndex = -1;
				break;
			}
			return true;
		}
		[DebuggerHidden]
		private object CurrentObjectR()
		{
			return this.currentValue;
		}
		[DebuggerHidden]
		private object CurrentObjectS()
		{
			return this.currentValue;
		}
		/// <summary>
		/// Case 0 returns false and keeps stateIndex at 0 unless skipped. Case 1 binds RaiseClickD
		/// and returns true.
		/// </summary>
		public bool AdvanceSetupFalseD()
		{
			uint state = (uint)this.stateIndex;
			this.stateIndex = -1;
			switch (state)
			{
			case 0u:
				this.actionClosure = new ButtonClickRelay();
				this.actionClosure.Callback = this.onComplete;
				this.buttonObject = (this.sourceObject as GameObject);
				if (null != this.buttonObject.GetComponent<MenuButtonContents>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<MenuButtonContents>());
				}
				if (null != this.buttonObject.GetComponent<Button>())
				{
					UnityEngine.Object.Destroy(this.buttonObject.GetComponent<Button>());
				}
				this.currentValue = null;
				if (!this.skipFlag)
				{
					this.stateIndex = 0;
				}
				return false;
			case 1u:
				this.button = this.buttonObject.AddComponent<Button>();
				this.button.onClick.RemoveAllListeners();
				this.button.onClick.AddListener(new UnityEngine.Events.UnityAction(this.actionClosure.RaiseClickD));
				this.stateIndex = -1;
				break;
			}
			return true;
		}
		/// <summary>
		/// Holds the callback copied during teardown so that a Button listener can reach it.
		/// Callback is invoked without a null check, so a null onComplete makes a click throw
		/// NullReferenceException.
		/// </summary>
		private sealed class ButtonClickRelay
		{
			internal Action Callback;
			[DebuggerHidden]
			public ButtonClickRelay()
			{
			}
			/// <summary>
			/// All six RaiseClick methods do the same thing; which one is bound depends only on
			/// which advance method ran case 1.
			/// </summary>
			internal void RaiseClickA()
			{
				this.Callback();
			}
			internal void RaiseClickB()
			{
				this.Callback();
			}
			internal void RaiseClickC()
			{
				this.Callback();
			}
			internal void RaiseClickD()
			{
				this.Callback();
			}
			internal void RaiseClickE()
			{
				this.Callback();
			}
			internal void RaiseClickF()
			{
				this.Callback();
			}
		}
	}
	private sealed partial class ProgressRequest
	{
		/// <summary>
		/// Cast to int each time it is handed to the owner.
		/// </summary>
		internal ProgressStepInfo StepId;
		internal Action OnComplete;
		internal TutorialManager Owner;
		/// <summary>
		/// Passes FinishStepWithCallbackAndHideGuardC as the continuation, so when it is invoked
		/// OnComplete runs first and HideTouchGuard follows.
		/// </summary>
		internal void SetSecondProgressThenGuard()
		{
			this.Owner.SetSeccondProgress((int)this.StepId, new Action(this.FinishStepWithCallbackAndHideGuardC));
		}
		/// <summary>
		/// Calls SetProgress rather than SetSeccondProgress, with
		/// FinishStepWithCallbackAndHideGuardE as the continuation.
		/// </summary>
		internal void RunProgressThenGuard()
		{
			this.Owner.SetProgress((int)this.StepId, new Action(this.FinishStepWithCallbackAndHideGuardE));
		}
		/// <summary>
		/// Runs OnComplete only if it is set, then always calls ClearTouchGuard. If OnComplete
		/// throws, ClearTouchGuard is not reached. Each FinishStepWithCallbackAndNext method
		/// follows this order.
		/// </summary>
		internal void FinishStepWithCallbackAndNextA()
		{
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.ClearTouchGuard();
		}
		internal void FinishStepWithCallbackAndNextB()
		{
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.ClearTouchGuard();
		}
		/// <summary>
		/// Same order as the Next methods, but it ends with HideTouchGuard instead of
		/// ClearTouchGuard. Each FinishStepWithCallbackAndHideGuard method does the same.
		/// </summary>
		internal void FinishStepWithCallbackAndHideGuardA()
		{
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.HideTouchGuard();
		}
		internal void FinishStepWithCallbackAndHideGuardB()
		{
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.HideTouchGuard();
		}
		/// <summary>
		/// SetSeccondProgress with FinishStepWithCallbackAndHideGuardD as the continuation.
		/// </summary>
		internal void SetSecondProgressThenCheckA()
		{
			this.Owner.SetSeccondProgress((int)this.StepId, new Action(this.FinishStepWithCallbackAndHideGuardD));
		}
		internal void FinishStepWithCallbackAndNextC()
		{
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.ClearTouchGuard();
		}
		internal void FinishStepWithCallbackAndNextD()
		{
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.ClearTouchGuard();
		}
		/// <summary>
		/// SetProgress with FinishStepWithCallbackAndHideGuardH as the continuation.
		/// </summary>
		internal void RunProgressThenCheckA()
		{
			this.Owner.SetProgress((int)this.StepId, new Action(this.FinishStepWithCallbackAndHideGuardH));
		}
		/// <summary>
		/// SetSeccondProgress with FinishStepWithCallbackAndHideGuardF. RunProgressThenSecondB
		/// passes the same continuation to SetProgress.
		/// </summary>
		internal void SetSecondProgressThenCheckB()
		{
			this.Owner.SetSeccondProgress((int)this.StepId, new Action(this.FinishStepWithCallbackAndHideGuardF));
		}
		internal void FinishStepWithCallbackAndHideGuardC()
		{
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.HideTouchGuard();
		}
		/// <summary>
		/// SetProgress with FinishStepWithCallbackAndHideGuardG as the continuation.
		/// </summary>
		internal void RunProgressThenCheckB()
		{
			this.Owner.SetProgress((int)this.StepId, new Action(this.FinishStepWithCallbackAndHideGuardG));
		}
		internal void FinishStepWithCallbackAndHideGuardD()
		{
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.HideTouchGuard();
		}
		internal void FinishStepWithCallbackAndNextE()
		{
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.ClearTouchGuard();
		}
		/// <summary>
		/// Calls SetProgress, not SetSeccondProgress, and ends with HideTouchGuard through
		/// FinishStepWithCallbackAndHideGuardF.
		/// </summary>
		internal void RunProgressThenSecondB()
		{
			this.Owner.SetProgress((int)this.StepId, new Action(this.FinishStepWithCallbackAndHideGuardF));
		}
		/// <summary>
		/// SetProgress with FinishStepWithCallbackAndNextB, so this path ends with ClearTouchGuard
		/// rather than HideTouchGuard.
		/// </summary>
		internal void RunProgressThenCallbackNext()
		{
			this.Owner.SetProgress((int)this.StepId, new Action(this.FinishStepWithCallbackAndNextB));
		}
		internal void FinishStepWithCallbackAndNextF()
		{
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.ClearTouchGuard();
		}
		internal void FinishStepWithCallbackAndHideGuardE()
		{
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.HideTouchGuard();
		}
		internal void FinishStepWithCallbackAndHideGuardF()
		{
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.HideTouchGuard();
		}
		internal void FinishStepWithCallbackAndNextG()
		{
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.ClearTouchGuard();
		}
		internal void FinishStepWithCallbackAndHideGuardG()
		{
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.HideTouchGuard();
		}
		internal void FinishStepWithCallbackAndHideGuardH()
		{
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.HideTouchGuard();
		}
		internal void FinishStepWithCallbackAndNextH()
		{
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.ClearTouchGuard();
		}
		/// <summary>
		/// SetProgress with FinishStepWithCallbackAndNextI, which likewise ends with
		/// ClearTouchGuard.
		/// </summary>
		internal void RunProgressThenCheckC()
		{
			this.Owner.SetProgress((int)this.StepId, new Action(this.FinishStepWithCallbackAndNextI));
		}
		internal void FinishStepWithCallbackAndNextI()
		{
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.ClearTouchGuard();
		}
		/// <summary>
		/// Same body as the other HideGuard methods: the optional OnComplete first, then
		/// HideTouchGuard.
		/// </summary>
		internal void FinishStepWithCallbackAndHideGuardI()
		{
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
			this.Owner.HideTouchGuard();
		}
	}
}
