/*
 * Loads a scenario step by step as a Unity coroutine. It requests the command list with a callback
 * and polls each frame until that callback sets IsReady. It then waits on LoadResource, yields one
 * more frame and calls Run. State holds the next step; Dispose makes later steps stop advancing.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System;
using System.Diagnostics;

public partial class StoryScenario : MonoBehaviour
{
	private sealed partial class ScenarioLoadIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal StoryScenario Owner;
		/// <summary>
		/// The next step to run: 0 starts loading, and -1 ends the iteration.
		/// </summary>
		private int State;
		private bool Disposing;
		private CallbackHolder callbackHolder;

		public object Current { get; private set; }

		public void Dispose()
		{
			Disposing = true;
			State = -1;
		}

		/// <summary>Takes the scenario list when it arrives and marks the load ready.</summary>
		private sealed class CallbackHolder
		{
			internal ScenarioLoadIterator Parent;
			internal bool IsReady;

			internal void ApplyScenarioListReady02(List<ScenarioCommand> list)
			{
				Parent.Owner.m_scenario_list = list;
				IsReady = true;
			}
		}

		public bool MoveNext()
		{
			int state = State;
			// Cleared first, so any path that sets no new state ends the iteration.
			State = -1;
			switch (state)
			{
			case 0:
				callbackHolder = new CallbackHolder();
				callbackHolder.Parent = this;
				Owner.m_scenario_list = new List<ScenarioCommand>();
				callbackHolder.IsReady = false;
				Owner.m_master.GetScenarioList(Owner.m_scenario_Name, callbackHolder.ApplyScenarioListReady02);
				goto case 1;
			case 1:
				if (callbackHolder.IsReady)
				{
					// A null list from the callback ends loading early, after reporting true
					// through m_callback.
					if (Owner.m_scenario_list == null)
					{
						Owner.m_callback(true);
						ScreenManager.IKJCHIACAJL.SubCount();
						break;
					}
					Owner.m_nowCommand_cnt = 0;
					// Yielding the Coroutine makes Unity resume only after LoadResource finishes.
					Current = Owner.StartCoroutine(Owner.LoadResource());
					if (!Disposing)
					{
						State = 2;
					}
					return true;
				}
				else
				{
					Current = null;
					if (!Disposing)
					{
						State = 1;
					}
				}
				return true;
			case 2:
				Current = null;
				if (!Disposing)
				{
					State = 3;
				}
				return true;
			case 3:
				Owner.Run();
				ScreenManager.IKJCHIACAJL.SubCount();
				ScreenManager.IKJCHIACAJL.HideCanvas();
				ScreenManager.SuppressTransition = false;
				State = -1;
				break;
			}
			return false;
		}

		[DebuggerHidden]
		public void Reset()
		{
			// Rewinding is not supported.
			throw new NotSupportedException();
		}

		[DebuggerHidden]
		public ScenarioLoadIterator()
		{
		}
	}
}
