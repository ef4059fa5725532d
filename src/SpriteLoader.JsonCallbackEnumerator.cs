/*
 * Starts one text-asset load under a "json/" path with a packed id, deserializes the loaded JSON
 * and hands the id, handle and parsed value to the caller's callback. MoveNext yields the started
 * coroutine once, then ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using MiniJSON;
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class JsonCallbackEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class JsonCallbackClosure
		{
			internal Action<ulong, ResourceHandle, object> Callback;

			internal ulong Id;

			internal void OnJsonPathLoaded(ResourceHandle handle, string json)
			{
				object arg = Json.Deserialize(json);
				Callback(Id, handle, arg);
			}
		}

		public bool MoveNext()
		{
			// Resetting to -1 first means any unexpected state ends the sequence rather than
			// rerunning the load.
			uint state = (uint)State;
			State = -1;
			switch (state)
			{
			case 0u:
				Handler = new JsonCallbackClosure();
				Handler.Callback = Callback;
				ResourcePath = "json/" + ResourcePath;
				Handler.Id = ResourceHandle.PackHandle(14u, 2u, PathId(ResourcePath), 5u, 1u);
				YieldedValue = CoroutineHost.StartCoroutine(LoadTextAsset(ResourcePath, Handler.Id, Handler.OnJsonPathLoaded));
				// When stopped, State stays -1, so the next MoveNext returns false.
				if (!IsStopped)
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

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return YieldedValue;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return YieldedValue;
			}
		}

		[DebuggerHidden]
		public JsonCallbackEnumerator()
		{
		}

		[DebuggerHidden]
		public void Dispose()
		{
			// Leaves no further step to run.
			IsStopped = true;
			State = -1;
		}
	}
}
