/*
 * Runs the closing of a story scene as hand-written coroutine state machines. Each Step method
 * reads State, sets it to -1, runs that step's work, stores the next wait object in Yielded and,
 * unless disposed, sets the next State. The ending steps stop sound and may fade the end text in
 * and out, using an EndTextContext flag that fade callbacks write and WaitUntil predicates poll.
 * They then remove the character and the effect, and finally invoke and clear the owner's
 * callback. TouchPeekSequence ends the current command on a touch and, one frame later, advances
 * only if the command count has not changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class StoryScenario : MonoBehaviour
{
	private sealed partial class EndingSequence : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// The scenario the steps act on: its end-text switch, end-text mover, character, effect
		/// and callback. It must be set before the first MoveNext, because step 0 dereferences it
		/// straight away.
		/// </summary>
		internal StoryScenario Owner;
		/// <summary>
		/// The next step to run. It is copied and reset to -1 at the start of every step, so if a
		/// step throws or does not assign a new value, the following call lands in default.
		/// </summary>
		private int State;
		/// <summary>
		/// Once set, the current step still runs its work but does not store the next State. The
		/// call after that therefore finds -1 and ends.
		/// </summary>
		private bool IsDisposed;
		/// <summary>
		/// The wait instruction (WaitForSeconds, WaitUntil, or null in TouchPeekSequence) that the
		/// runner reads through Current after a step returns true.
		/// </summary>
		private object Yielded;
		/// <summary>
		/// Created only in step 0 when end text is shown. The later steps that build WaitUntil from
		/// it rely on that branch having run first.
		/// </summary>
		private EndTextContext endTextContext;

		/// <summary>
		/// MoveNext drives StepEndingSeLoopTrue, so that variant is the one an enumerator consumer
		/// runs. The other Step methods share the same fields but are reached only by direct calls.
		/// </summary>
		public bool MoveNext() { return StepEndingSeLoopTrue(); }
		public object Current { get { return Yielded; } }
		/// <summary>
		/// Reset always throws NotSupportedException, so restarting means building a new instance.
		/// </summary>
		public void Reset() { ResetNotSupportedA(); }
		public void Dispose() { DisposeRoutineA(); }

		/// <summary>
		/// Trace with end text hidden: step 0 stops sound and breaks to the tail, which destroys
		/// the character, waits and queues step 6. Step 6 then destroys the effect, calls
		/// m_callback(false) and returns false. With end text shown, step 0 fades the text in and
		/// queues 1, and step 1 destroys the character and queues 2.
		/// </summary>
		public bool StepEndingSeLoopTrue()
		{
			int state = State;
			// Clearing State before dispatch means a second call made during this step, or a throw
			// inside it, ends the routine rather than repeating the step.
			State = -1;
			switch (state)
			{
			case 0:
				// Sound is shut down before any visual teardown. This variant pauses the BGM
				// through PauseBgm rather than stopping it, while the Bgm variants call StopBGM.
				SoundManager.StopAllSE(true, 476f);
				SoundManager.StopAllVoice();
				SoundManager.UninstallStoryVoice();
				SoundManager.PauseBgm(false);
				// This switch chooses the path. True takes the fade-in branch and returns early;
				// false breaks out of the switch to the shared tail after it.
				if (Owner.m_IsEndTextShow)
				{
					endTextContext = new EndTextContext();
					// The context keeps a back-reference to the sequence that created it.
					endTextContext.routine = this;
					endTextContext.isFlagSet = true;
					// SetFlagN is passed as the FadeIn completion callback and sets the same flag
					// the WaitUntil predicates read.
					Owner.m_EndTextMove.FadeIn(382f, endTextContext.SetFlagN);
					Yielded = new WaitForSeconds(1782f);
					// Every yielding step follows this pattern: Yielded is always assigned and
					// true returned, but the next State is stored only while not disposed.
					if (!IsDisposed)
					{
						State = 1;
					}
					return true;
				}
				break;
			case 1:
				Owner.m_ComChara.OnDestroyChara();
				Yielded = new WaitForSeconds(1965f);
				if (!IsDisposed)
				{
					State = 2;
				}
				return true;
			case 2:
				Owner.m_ComEffect.OnDestroyEffect();
				Yielded = new WaitUntil(endTextContext.IsFlagHeldAf);
				if (!IsDisposed)
				{
					State = 7;
				}
				return true;
			case 3:
				Yielded = new WaitForSeconds(1346f);
				if (!IsDisposed)
				{
					State = 0;
				}
				return true;
			case 4:
				// Clearing the flag before FadeOut makes the WaitUntil below block until the
				// fade-out callback SetFlagB sets it to true again.
				endTextContext.isFlagSet = false;
				Owner.m_EndTextMove.FadeOut(873f, endTextContext.SetFlagB);
				Yielded = new WaitUntil(endTextContext.IsFlagHeldG);
				if (!IsDisposed)
				{
					State = 5;
				}
				return true;
			// Steps 5 and 6 share the finish; step 6 also destroys the effect first. The callback
			// is nulled after the call so a later call cannot fire it a second time. This variant
			// passes false, where the others pass true.
			case 5:
			case 6:
				if (state == 6)
				{
					Owner.m_ComEffect.OnDestroyEffect();
				}
				if (null != Owner.m_callback)
				{
					Owner.m_callback(false);
					Owner.m_callback = null;
				}
				// Setting State to -1 and returning false tells the consumer the enumeration is
				// over.
				State = -1;
				return false;
			default:
				return false;
			}
			// Reached only from step 0 when m_IsEndTextShow is false. It destroys the character,
			// waits, then hands over to step 6 for the effect teardown and the callback.
			Owner.m_ComChara.OnDestroyChara();
			Yielded = new WaitForSeconds(1490f);
			if (!IsDisposed)
			{
				State = 6;
			}
			return true;
		}

		/// <summary>
		/// Same skeleton as StepEndingSeLoopTrue, but it calls StopAllSoundEffects and StopBGM
		/// instead of pausing the music, and it passes true to the callback. With end text hidden
		/// the path is 0, then the tail, then 6: character destroyed, wait, effect destroyed,
		/// callback(true).
		/// </summary>
		public bool StepEndingBgmTrue()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				SoundManager.StopAllSoundEffects(true, 1915f);
				SoundManager.StopAllVoice();
				SoundManager.UninstallStoryVoice();
				// The BGM is stopped here rather than paused.
				SoundManager.StopBGM(true);
				if (Owner.m_IsEndTextShow)
				{
					endTextContext = new EndTextContext();
					endTextContext.routine = this;
					endTextContext.isFlagSet = true;
					Owner.m_EndTextMove.FadeIn(1189f, endTextContext.SetFlagS);
					Yielded = new WaitForSeconds(1305f);
					if (!IsDisposed)
					{
						State = 1;
					}
					return true;
				}
				break;
			case 1:
				Owner.m_ComChara.OnDestroyChara();
				Yielded = new WaitForSeconds(1945f);
				if (!IsDisposed)
				{
					State = 2;
				}
				return true;
			case 2:
				Owner.m_ComEffect.OnDestroyEffect();
				Yielded = new WaitUntil(endTextContext.IsFlagHeldB);
				if (!IsDisposed)
				{
					State = 6;
				}
				return true;
			case 3:
				Yielded = new WaitForSeconds(1025f);
				if (!IsDisposed)
				{
					State = 3;
				}
				return true;
			case 4:
				endTextContext.isFlagSet = false;
				Owner.m_EndTextMove.FadeOut(712f, endTextContext.ClearFlagS);
				Yielded = new WaitUntil(endTextContext.IsFlagHeldC);
				if (!IsDisposed)
				{
					State = 5;
				}
				return true;
			case 5:
			case 6:
				if (state == 6)
				{
					Owner.m_ComEffect.OnDestroyEffect();
				}
				if (null != Owner.m_callback)
				{
					Owner.m_callback(true);
					Owner.m_callback = null;
				}
				State = -1;
				return false;
			default:
				return false;
			}
			Owner.m_ComChara.OnDestroyChara();
			Yielded = new WaitForSeconds(254f);
			if (!IsDisposed)
			{
				State = 6;
			}
			return true;
		}

		/// <summary>
		/// Same skeleton again. It pauses the BGM as the first variant does, but passes true to the
		/// callback in its finish branch.
		/// </summary>
		public bool StepEndingSeHideFalse()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				SoundManager.StopAllSE(true, 422f);
				SoundManager.StopAllVoice();
				SoundManager.UninstallStoryVoice();
				SoundManager.PauseBgm(false);
				if (Owner.m_IsEndTextShow)
				{
					endTextContext = new EndTextContext();
					endTextContext.routine = this;
					endTextContext.isFlagSet = true;
					Owner.m_EndTextMove.FadeIn(1759f, endTextContext.SetFlagD);
					Yielded = new WaitForSeconds(1430f);
					if (!IsDisposed)
					{
						State = 1;
					}
					return true;
				}
				break;
			case 1:
				Owner.m_ComChara.OnDestroyChara();
				Yielded = new WaitForSeconds(1071f);
				if (!IsDisposed)
				{
					State = 0;
				}
				return true;
			case 2:
				Owner.m_ComEffect.OnDestroyEffect();
				Yielded = new WaitUntil(endTextContext.IsFlagHeldL);
				if (!IsDisposed)
				{
					State = 8;
				}
				return true;
			case 3:
				Yielded = new WaitForSeconds(1484f);
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 4:
				endTextContext.isFlagSet = true;
				Owner.m_EndTextMove.FadeOut(1568f, endTextContext.SetFlagE);
				Yielded = new WaitUntil(endTextContext.IsFlagHeldR);
				if (!IsDisposed)
				{
					State = 4;
				}
				return true;
			case 5:
			case 6:
				if (state == 6)
				{
					Owner.m_ComEffect.OnDestroyEffect();
				}
				if (null != Owner.m_callback)
				{
					Owner.m_callback(true);
					Owner.m_callback = null;
				}
				State = -1;
				return false;
			default:
				return false;
			}
			Owner.m_ComChara.OnDestroyChara();
			Yielded = new WaitForSeconds(1242f);
			if (!IsDisposed)
			{
				State = 3;
			}
			return true;
		}

		/// <summary>
		/// Like every ResetNotSupported method, this throws NotSupportedException. Reset calls only
		/// ResetNotSupportedA.
		/// </summary>
		public void ResetNotSupportedD()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same skeleton, with false passed to StopAllSE and StopBGM, and ClearFlagM given as the
		/// fade-in callback, so that callback clears the flag rather than setting it.
		/// </summary>
		public bool StepEndingBgmFalse()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				SoundManager.StopAllSE(false, 487f);
				SoundManager.StopAllVoice();
				SoundManager.UninstallStoryVoice();
				SoundManager.StopBGM(false);
				if (Owner.m_IsEndTextShow)
				{
					endTextContext = new EndTextContext();
					endTextContext.routine = this;
					endTextContext.isFlagSet = true;
					Owner.m_EndTextMove.FadeIn(1917f, endTextContext.ClearFlagM);
					Yielded = new WaitForSeconds(902f);
					if (!IsDisposed)
					{
						State = 1;
					}
					return true;
				}
				break;
			case 1:
				Owner.m_ComChara.OnDestroyChara();
				Yielded = new WaitForSeconds(755f);
				if (!IsDisposed)
				{
					State = 6;
				}
				return true;
			case 2:
				Owner.m_ComEffect.OnDestroyEffect();
				Yielded = new WaitUntil(endTextContext.IsFlagHeldW);
				if (!IsDisposed)
				{
					State = 5;
				}
				return true;
			case 3:
				Yielded = new WaitForSeconds(1471f);
				if (!IsDisposed)
				{
					State = 0;
				}
				return true;
			case 4:
				endTextContext.isFlagSet = false;
				Owner.m_EndTextMove.FadeOut(1132f, endTextContext.SetFlagM);
				Yielded = new WaitUntil(endTextContext.IsFlagHeldM);
				if (!IsDisposed)
				{
					State = 8;
				}
				return true;
			case 5:
			case 6:
				if (state == 6)
				{
					Owner.m_ComEffect.OnDestroyEffect();
				}
				if (null != Owner.m_callback)
				{
					Owner.m_callback(true);
					Owner.m_callback = null;
				}
				State = -1;
				return true;
			default:
				return true;
			}
			Owner.m_ComChara.OnDestroyChara();
			Yielded = new WaitForSeconds(1470f);
			if (!IsDisposed)
			{
				State = 6;
			}
			return true;
		}

		public void ResetNotSupportedC()
		{
			throw new NotSupportedException();
		}

		public void ResetNotSupportedE()
		{
			throw new NotSupportedException();
		}

		public void ResetNotSupportedF()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Called from Dispose. It sets IsDisposed and drops State to -1, so the next
		/// StepEndingSeLoopTrue call hits default and returns false without running any step.
		/// </summary>
		public void DisposeRoutineA()
		{
			IsDisposed = true;
			State = -1;
		}

		/// <summary>
		/// Has the same effect as DisposeRoutineA, but Dispose does not call it.
		/// </summary>
		public void DisposeRoutineB()
		{
			IsDisposed = true;
			State = -1;
		}

		public void ResetNotSupportedH()
		{
			throw new NotSupportedException();
		}

		public void ResetNotSupportedG()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same skeleton, with StopAllSE(false, ...) and a paused BGM. ClearFlagA, used as the
		/// fade-in callback, clears the shared flag when the fade finishes.
		/// </summary>
		public bool StepEndingSeFalseHide()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				SoundManager.StopAllSE(false, 588f);
				SoundManager.StopAllVoice();
				SoundManager.UninstallStoryVoice();
				SoundManager.PauseBgm(false);
				if (Owner.m_IsEndTextShow)
				{
					endTextContext = new EndTextContext();
					endTextContext.routine = this;
					endTextContext.isFlagSet = true;
					Owner.m_EndTextMove.FadeIn(1849f, endTextContext.ClearFlagA);
					Yielded = new WaitForSeconds(1500f);
					if (!IsDisposed)
					{
						State = 1;
					}
					return true;
				}
				break;
			case 1:
				Owner.m_ComChara.OnDestroyChara();
				Yielded = new WaitForSeconds(1237f);
				if (!IsDisposed)
				{
					State = 2;
				}
				return true;
			case 2:
				Owner.m_ComEffect.OnDestroyEffect();
				Yielded = new WaitUntil(endTextContext.IsFlagHeldAj);
				if (!IsDisposed)
				{
					State = 6;
				}
				return true;
			case 3:
				Yielded = new WaitForSeconds(569f);
				if (!IsDisposed)
				{
					State = 8;
				}
				return true;
			case 4:
				endTextContext.isFlagSet = false;
				Owner.m_EndTextMove.FadeOut(316f, endTextContext.SetFlagT);
				Yielded = new WaitUntil(endTextContext.IsFlagHeldAh);
				if (!IsDisposed)
				{
					State = 8;
				}
				return true;
			case 5:
			case 6:
				if (state == 6)
				{
					Owner.m_ComEffect.OnDestroyEffect();
				}
				if (null != Owner.m_callback)
				{
					Owner.m_callback(true);
					Owner.m_callback = null;
				}
				State = -1;
				return true;
			default:
				return true;
			}
			Owner.m_ComChara.OnDestroyChara();
			Yielded = new WaitForSeconds(1280f);
			if (!IsDisposed)
			{
				State = 4;
			}
			return true;
		}

		public void ResetNotSupportedI()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same step layout, but it calls StopAllSoundEffects and StopBGM with false. In step 0 it
		/// starts the flag at false, and SetFlagS sets it to true when the fade-in completes.
		/// </summary>
		public bool StepEndingBgmSeFalse()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				SoundManager.StopAllSoundEffects(false, 1236f);
				SoundManager.StopAllVoice();
				SoundManager.UninstallStoryVoice();
				SoundManager.StopBGM(false);
				if (Owner.m_IsEndTextShow)
				{
					endTextContext = new EndTextContext();
					endTextContext.routine = this;
					endTextContext.isFlagSet = false;
					Owner.m_EndTextMove.FadeIn(1663f, endTextContext.SetFlagS);
					Yielded = new WaitForSeconds(764f);
					if (!IsDisposed)
					{
						State = 0;
					}
					return false;
				}
				break;
			case 1:
				Owner.m_ComChara.OnDestroyChara();
				Yielded = new WaitForSeconds(354f);
				if (!IsDisposed)
				{
					State = 0;
				}
				return false;
			case 2:
				Owner.m_ComEffect.OnDestroyEffect();
				Yielded = new WaitUntil(endTextContext.IsFlagHeldAa);
				if (!IsDisposed)
				{
					State = 8;
				}
				return false;
			case 3:
				Yielded = new WaitForSeconds(256f);
				if (!IsDisposed)
				{
					State = 7;
				}
				return false;
			case 4:
				endTextContext.isFlagSet = false;
				Owner.m_EndTextMove.FadeOut(1070f, endTextContext.ClearFlagK);
				Yielded = new WaitUntil(endTextContext.IsFlagHeldO);
				if (!IsDisposed)
				{
					State = 0;
				}
				return false;
			case 5:
			case 6:
				if (state == 6)
				{
					Owner.m_ComEffect.OnDestroyEffect();
				}
				if (null != Owner.m_callback)
				{
					Owner.m_callback(true);
					Owner.m_callback = null;
				}
				State = -1;
				return true;
			default:
				return true;
			}
			Owner.m_ComChara.OnDestroyChara();
			Yielded = new WaitForSeconds(36f);
			if (!IsDisposed)
			{
				State = 8;
			}
			return false;
		}

		/// <summary>
		/// Clears IsDisposed but leaves State at -1. Every Step method therefore still lands in
		/// default until State is set to 0 again.
		/// </summary>
		public void ResetRoutine()
		{
			IsDisposed = false;
			State = -1;
		}

		public void ResetNotSupportedA()
		{
			throw new NotSupportedException();
		}

		public void ResetNotSupportedB()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Like every YieldedValue method, this returns the same Yielded field that Current
		/// exposes.
		/// </summary>
		private object YieldedValueA()
		{
			return Yielded;
		}

		private object YieldedValueB()
		{
			return Yielded;
		}

		private object YieldedValueC()
		{
			return Yielded;
		}

		private object YieldedValueD()
		{
			return Yielded;
		}

		private object YieldedValueE()
		{
			return Yielded;
		}

		private object YieldedValueF()
		{
			return Yielded;
		}

		private object YieldedValueG()
		{
			return Yielded;
		}

		private object YieldedValueH()
		{
			return Yielded;
		}

		private object YieldedValueI()
		{
			return Yielded;
		}

		private object YieldedValueJ()
		{
			return Yielded;
		}

		private object YieldedValueK()
		{
			return Yielded;
		}

		private object YieldedValueL()
		{
			return Yielded;
		}

		private object YieldedValueM()
		{
			return Yielded;
		}

		private object YieldedValueN()
		{
			return Yielded;
		}

		private sealed class EndTextContext
		{
			/// <summary>
			/// Starts true when created in step 0, unless the step-0 code for a variant assigns
			/// false, as StepEndingBgmSeFalse does.
			/// </summary>
			internal bool isFlagSet;

			/// <summary>
			/// Set in step 0 to the sequence that owns this context.
			/// </summary>
			internal EndingSequence routine;

			/// <summary>
			/// Each IsFlagHeld method returns the shared flag unchanged, so any of them can serve
			/// as a WaitUntil predicate.
			/// </summary>
			internal bool IsFlagHeldA()
			{
				return isFlagSet;
			}

			/// <summary>
			/// Each SetFlag method writes true and each ClearFlag method writes false, whatever
			/// letter it carries.
			/// </summary>
			internal void SetFlagA()
			{
				isFlagSet = true;
			}

			internal bool IsFlagHeldB()
			{
				return isFlagSet;
			}

			internal bool IsFlagHeldC()
			{
				return isFlagSet;
			}

			internal void SetFlagB()
			{
				isFlagSet = true;
			}

			internal bool IsFlagHeldD()
			{
				return isFlagSet;
			}

			internal bool IsFlagHeldE()
			{
				return isFlagSet;
			}

			internal void SetFlagC()
			{
				isFlagSet = true;
			}

			internal bool IsFlagHeldF()
			{
				return isFlagSet;
			}

			internal bool IsFlagHeldG()
			{
				return isFlagSet;
			}

			internal bool IsFlagHeldH()
			{
				return isFlagSet;
			}

			internal void ClearFlagA()
			{
				isFlagSet = false;
			}

			internal void ClearFlagB()
			{
				isFlagSet = false;
			}

			internal bool IsFlagHeldI()
			{
				return isFlagSet;
			}

			internal void ClearFlagC()
			{
				isFlagSet = false;
			}

			internal void SetFlagD()
			{
				isFlagSet = true;
			}

			internal void ClearFlagD()
			{
				isFlagSet = false;
			}

			internal bool IsFlagHeldJ()
			{
				return isFlagSet;
			}

			internal bool IsFlagHeldK()
			{
				return isFlagSet;
			}

			internal void ClearFlagE()
			{
				isFlagSet = false;
			}

			internal bool IsFlagHeldL()
			{
				return isFlagSet;
			}

			internal bool IsFlagHeldM()
			{
				return isFlagSet;
			}

			internal bool IsFlagHeldN()
			{
				return isFlagSet;
			}

			internal void ClearFlagF()
			{
				isFlagSet = false;
			}

			internal void ClearFlagG()
			{
				isFlagSet = false;
			}

			internal void SetFlagE()
			{
				isFlagSet = true;
			}

			internal void ClearFlagH()
			{
				isFlagSet = false;
			}

			internal bool IsFlagHeldO()
			{
				return isFlagSet;
			}

			internal bool IsFlagHeldP()
			{
				return isFlagSet;
			}

			internal void SetFlagF()
			{
				isFlagSet = true;
			}

			internal void SetFlagG()
			{
				isFlagSet = true;
			}

			internal bool IsFlagHeldQ()
			{
				return isFlagSet;
			}

			internal void ClearFlagI()
			{
				isFlagSet = false;
			}

			internal void SetFlagH()
			{
				isFlagSet = true;
			}

			internal void ClearFlagJ()
			{
				isFlagSet = false;
			}

			internal bool IsFlagHeldR()
			{
				return isFlagSet;
			}

			internal bool IsFlagHeldS()
			{
				return isFlagSet;
			}

			internal void SetFlagI()
			{
				isFlagSet = true;
			}

			internal bool IsFlagHeldT()
			{
				return isFlagSet;
			}

			internal bool IsFlagHeldU()
			{
				return isFlagSet;
			}

			internal void SetFlagJ()
			{
				isFlagSet = true;
			}

			internal void SetFlagK()
			{
				isFlagSet = true;
			}

			internal void SetFlagL()
			{
				isFlagSet = true;
			}

			internal bool IsFlagHeldV()
			{
				return isFlagSet;
			}

			internal void ClearFlagK()
			{
				isFlagSet = false;
			}

			internal void SetFlagM()
			{
				isFlagSet = true;
			}

			internal bool IsFlagHeldW()
			{
				return isFlagSet;
			}

			internal bool IsFlagHeldX()
			{
				return isFlagSet;
			}

			internal bool IsFlagHeldY()
			{
				return isFlagSet;
			}

			internal bool IsFlagHeldZ()
			{
				return isFlagSet;
			}

			internal bool IsFlagHeldAa()
			{
				return isFlagSet;
			}

			internal void ClearFlagL()
			{
				isFlagSet = false;
			}

			internal void SetFlagN()
			{
				isFlagSet = true;
			}

			internal void ClearFlagM()
			{
				isFlagSet = false;
			}

			internal bool IsFlagHeldAb()
			{
				return isFlagSet;
			}

			internal void SetFlagO()
			{
				isFlagSet = true;
			}

			internal void ClearFlagN()
			{
				isFlagSet = false;
			}

			internal bool IsFlagHeldAc()
			{
				return isFlagSet;
			}

			internal void SetFlagP()
			{
				isFlagSet = true;
			}

			internal void SetFlagQ()
			{
				isFlagSet = true;
			}

			internal bool IsFlagHeldAd()
			{
				return isFlagSet;
			}

			internal void ClearFlagO()
			{
				isFlagSet = false;
			}

			internal void SetFlagR()
			{
				isFlagSet = true;
			}

			internal void ClearFlagP()
			{
				isFlagSet = false;
			}

			internal void ClearFlagQ()
			{
				isFlagSet = false;
			}

			internal bool IsFlagHeldAe()
			{
				return isFlagSet;
			}

			internal void ClearFlagR()
			{
				isFlagSet = false;
			}

			internal bool IsFlagHeldAf()
			{
				return isFlagSet;
			}

			internal bool IsFlagHeldAg()
			{
				return isFlagSet;
			}

			internal void ClearFlagS()
			{
				isFlagSet = false;
			}

			internal void SetFlagS()
			{
				isFlagSet = true;
			}

			internal bool IsFlagHeldAh()
			{
				return isFlagSet;
			}

			internal bool IsFlagHeldAi()
			{
				return isFlagSet;
			}

			internal bool IsFlagHeldAj()
			{
				return isFlagSet;
			}

			internal void SetFlagT()
			{
				isFlagSet = true;
			}

			internal void SetFlagU()
			{
				isFlagSet = true;
			}

			internal void ClearFlagT()
			{
				isFlagSet = false;
			}

			internal void ClearFlagU()
			{
				isFlagSet = false;
			}

			internal bool IsFlagHeldAk()
			{
				return isFlagSet;
			}

			internal void SetFlagV()
			{
				isFlagSet = true;
			}

			internal void SetFlagW()
			{
				isFlagSet = true;
			}

			internal void SetFlagX()
			{
				isFlagSet = true;
			}

			internal void SetFlagY()
			{
				isFlagSet = true;
			}
		}
	}

	private sealed partial class TouchPeekSequence : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// A snapshot of Owner.m_nowCommand_cnt taken in step 0. Step 1 compares against it to see
		/// whether the command count changed during the yielded frame.
		/// </summary>
		internal int CommandIndex;

		internal StoryScenario Owner;

		internal object Yielded;

		/// <summary>
		/// Checked before each State store, as in EndingSequence. Once set, the routine stops after
		/// the step that is running.
		/// </summary>
		internal bool IsDisposed;

		/// <summary>
		/// Steps run 0, then 1 (only on the text-state branch), then 2. -1 means finished.
		/// </summary>
		internal int State;

		public void ResetNotSupportedZ()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Trace on the text-state branch: step 0 raises m_isTouchPeekTime, ends the command, stops
		/// voice, hides the emotion, snapshots the count, yields one frame and queues 1. Step 1 may
		/// call Next, yields another frame and queues 2, and step 2 clears the flag and ends. On
		/// any other text state, step 0 only ends the command, then yields and queues 2.
		/// </summary>
		public bool StepTouchPeek()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				// Raised first, so the flag is already true during EndCommand and stays true until
				// step 2 runs one or two frames later.
				Owner.m_isTouchPeekTime = true;
				// The casts compare m_TextState by its underlying integer value. Only the two
				// listed values take the longer path with voice stop, emotion hide and the
				// deferred Next.
				if ((int)Owner.m_TextState == 5 || (int)Owner.m_TextState == 0)
				{
					Owner.EndCommand();
					SoundManager.StopAllVoice();
					Owner.m_ComChara.EmotionHide();
					CommandIndex = Owner.m_nowCommand_cnt;
					// Yielding null resumes the routine on the next frame, which gives EndCommand
					// a frame to take effect before the count is checked.
					Yielded = null;
					if (!IsDisposed)
					{
						State = 1;
					}
					return true;
				}
				Owner.EndCommand();
				break;
			case 1:
				// Next(false) runs only when m_nowCommand_cnt still equals the snapshot. If the
				// count changed during the frame, the advance is skipped, so one touch advances at
				// most once.
				if (CommandIndex == Owner.m_nowCommand_cnt)
				{
					Owner.Next(false);
				}
				break;
			case 2:
				// The last step clears the flag, then ends the routine by returning false.
				Owner.m_isTouchPeekTime = false;
				State = -1;
				return false;
			default:
				return false;
			}
			// Shared tail for the short path from step 0 and for step 1: it yields one more frame
			// and queues the final step 2.
			Yielded = null;
			if (!IsDisposed)
			{
				State = 2;
			}
			return true;
		}

		/// <summary>
		/// Disposing before step 2 runs ends the routine without this code clearing
		/// Owner.m_isTouchPeekTime, so whatever disposes it must reset that flag itself if needed.
		/// </summary>
		public void DisposeTouchPeek()
		{
			IsDisposed = true;
			State = -1;
		}
	}
}
