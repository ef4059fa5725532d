/*
 * Holds small callback objects that remember a command id and the owning StoryScenario, so a
 * parameterless or bool delegate can later report that command's end through CommandEnd or switch
 * the tap area through SetTapAreaActive. Each Trigger method in a class passes the same stored
 * CommandId, so CommandId and Owner must be set before any delegate fires. VibrationRoutine is a
 * hand-written enumerator for coroutine use that vibrates the handheld device, then again at least
 * half a second later, until Duration has elapsed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class StoryScenario : MonoBehaviour
{
	private sealed partial class CommandEndCallbackOne
	{
		/// <summary>
		/// Id passed back to Owner.CommandEnd by every Trigger method of this object; one instance
		/// serves one command.
		/// </summary>
		internal int CommandId;

		internal StoryScenario Owner;

		/// <summary>
		/// Each TriggerCommandEnd method here has the same body, so any of them ends the same
		/// command.
		/// </summary>
		internal void TriggerCommandEnd1()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEnd2()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEnd3()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEnd4()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEnd5()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEnd6()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEnd7()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEnd8()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEnd9()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEnd10()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEnd11()
		{
			this.Owner.CommandEnd(this.CommandId);
		}
	}

	/// <summary>
	/// Same shape as CommandEndCallbackOne: all its Trigger methods call Owner.CommandEnd with the
	/// stored CommandId.
	/// </summary>
	private sealed class CommandEndCallbackTwo
	{
		internal int CommandId;

		internal StoryScenario Owner;

		internal void TriggerCommandEndB1()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB2()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB3()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB4()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB5()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB6()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB7()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB8()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB9()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB10()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB11()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB12()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB13()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB14()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB15()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB16()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB17()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB18()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB19()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB20()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndB21()
		{
			this.Owner.CommandEnd(this.CommandId);
		}
	}

	/// <summary>
	/// Mixes two kinds of forwarders: ApplyTapArea methods pass their bool to
	/// Owner.SetTapAreaActive and ignore CommandId, while TriggerCommandEndD methods end the stored
	/// command.
	/// </summary>
	private sealed class TapAreaCallback
	{
		internal int CommandId;

		internal StoryScenario Owner;

		internal void ApplyTapArea1(bool active)
		{
			this.Owner.SetTapAreaActive(active);
		}

		internal void TriggerCommandEndD1()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndD2()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void ApplyTapArea2(bool active)
		{
			this.Owner.SetTapAreaActive(active);
		}

		internal void TriggerCommandEndD3()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndD4()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void ApplyTapArea3(bool active)
		{
			this.Owner.SetTapAreaActive(active);
		}

		internal void ApplyTapArea4(bool active)
		{
			this.Owner.SetTapAreaActive(active);
		}

		internal void TriggerCommandEndD5()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void ApplyTapArea5(bool active)
		{
			this.Owner.SetTapAreaActive(active);
		}

		internal void TriggerCommandEndD6()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void TriggerCommandEndD7()
		{
			this.Owner.CommandEnd(this.CommandId);
		}

		internal void ApplyTapArea6(bool active)
		{
			this.Owner.SetTapAreaActive(active);
		}

		internal void ApplyTapArea7(bool active)
		{
			this.Owner.SetTapAreaActive(active);
		}

		internal void ApplyTapArea8(bool active)
		{
			this.Owner.SetTapAreaActive(active);
		}

		internal void ApplyTapArea9(bool active)
		{
			this.Owner.SetTapAreaActive(active);
		}
	}

	private sealed partial class VibrationRoutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Running total of FlickSettings.Update steps since the routine started.
		/// </summary>
		internal float Elapsed;

		/// <summary>
		/// Elapsed value that must be exceeded before the next vibration.
		/// </summary>
		internal float NextVibrateTime;

		/// <summary>
		/// Not set here; if left at 0, the first MoveNext returns false without vibrating.
		/// </summary>
		internal float Duration;

		internal object CurrentValue;

		internal bool IsDisposed;

		/// <summary>
		/// 0 means not started, 1 means resumed after a yield, and any other value ends the
		/// routine.
		/// </summary>
		internal int State;

		public bool MoveNext()
		{
			uint arg_0B_0 = (uint)this.State;
			// Marked finished before any work, so a step that throws leaves the enumerator ended.
			this.State = -1;
			bool result;
			switch (arg_0B_0)
			{
			case 0u:
				this.Elapsed = 0f;
				this.NextVibrateTime = 0f;
				break;
			case 1u:
				break;
			default:
				result = false;
				return result;
			}
			// Example with Duration 1 and Update 0.25: vibrations at Elapsed 0.25 and 1.0, skipped
			// at 0.75 because it does not exceed 0.75, then the step after Elapsed reaches 1
			// returns false.
			if (this.Elapsed >= this.Duration)
			{
				result = false;
			}
			else
			{
				this.Elapsed += FlickSettings.Update;
				// Strictly greater, so the first step vibrates once Elapsed is above 0.
				if (this.Elapsed > this.NextVibrateTime)
				{
					Handheld.Vibrate();
					this.NextVibrateTime = this.Elapsed + 0.5f;
				}
				// Yields null, so a coroutine runner resumes it on the next frame.
				this.CurrentValue = null;
				// After Dispose, State stays -1, so this step still yields but the next MoveNext
				// returns false.
				if (!this.IsDisposed)
				{
					this.State = 1;
				}
				result = true;
			}
			return result;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			// Ends the routine whether called before, between or during steps.
			this.IsDisposed = true;
			this.State = -1;
		}

		[DebuggerHidden]
		public VibrationRoutine()
		{
		}

		[DebuggerHidden]
		public void Reset()
		{
			// The routine cannot be restarted; a new instance is needed to vibrate again.
			throw new NotSupportedException();
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}
	}
}
