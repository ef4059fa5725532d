/*
 * Runs a sprite load with a fallback as a hand-built state machine. Each step method reads and
 * clears `state`. On the first call (state 0) it builds a `LoadContext`, packs `AssetKey` from
 * fixed numbers and `Tier`, forms `AssetPath`, and starts `LoadSpriteRoutine` on
 * `SpriteLoader.CoroutineHost` with a callback bound to that context. On the next call (state 1)
 * it checks `closure.LoadedSprite` and, if that is still null, starts a second load that reports
 * straight to the caller's `onLoaded`. Both forms of `Current` return `CoroutineHandle`, and
 * disposing sets `Cancelled`, which keeps `state` at -1 so later steps fall to the default branch.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static partial class SpriteLoader
{
	private sealed partial class CallbackCache : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class ClosureCapture
		{
			/// <summary>
			/// Each `RelaySpriteCallbackNN`, from 01 to 68, passes id, handle and sprite to
			/// `Callback` unchanged. They differ only in name, so any one of them can be bound as
			/// an `Action&lt;ulong, ResourceHandle, Sprite&gt;` with the same effect.
			/// </summary>
			internal void RelaySpriteCallback01(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback02(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback03(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback04(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback05(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback06(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback07(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback08(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback09(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback10(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback11(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback12(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback13(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback14(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback15(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback16(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback17(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback18(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback19(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback20(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback21(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback22(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback23(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback24(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback25(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback26(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback27(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback28(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback29(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback30(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback31(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback32(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback33(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback34(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback35(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback36(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback37(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback38(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback39(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback40(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback41(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback42(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback43(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback44(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback45(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback46(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback47(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback48(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback49(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback50(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback51(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback52(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback53(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback54(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback55(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback56(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback57(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback58(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback59(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback60(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback61(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback62(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback63(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback64(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback65(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback66(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback67(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			internal void RelaySpriteCallback68(ulong id, ResourceHandle handle, Sprite sprite)
			{
				Callback(id, handle, sprite);
			}

			/// <summary>
			/// Empty constructor; the relays depend on no state set here, only on `Callback`.
			/// </summary>
			public ClosureCapture() {}
		}
	}

	private sealed partial class CardLoadIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Yields the handle of the most recently started load, so a coroutine driver that yields
		/// `Current` waits on that load rather than on this iterator.
		/// </summary>
		object IEnumerator<object>.Current => CoroutineHandle;
		/// <summary>
		/// Delegates to `Dispose37`, so disposing through `IDisposable` both cancels and idles the
		/// machine.
		/// </summary>
		public void Dispose() => Dispose37();
		/// <summary>
		/// Clears `Cancelled` but sets `state` to -1, not 0; a step called after this lands in the
		/// default branch and starts nothing, since only case 0 begins a load.
		/// </summary>
		public void ResetState()
		{
			Cancelled = false;
			state = -1;
		}

		private object GetCurrentItem1()
		{
			return CoroutineHandle;
		}

		public bool MoveNext2()
		{
			// The state is captured and then set to -1 before branching, so any path that returns
			// without assigning a new state leaves the machine idle and a repeated call cannot
			// rerun the same case.
			uint num = (uint)state;
			state = -1;
			switch (num)
			{
			// Trace: state 0 starts the primary load, sets `state` to 1 and returns false. The
			// next call finds the sprite either loaded (returns true, state -1) or null (starts
			// the fallback, state 2, returns false). A third call in state 2 returns true.
			case 0U:
				closure = new LoadContext();
				closure.Owner = this;
				closure.OnLoaded = onLoaded;
				AssetKey = 1UL;
				// The key is packed from fixed values plus `Tier`, the same `Tier` that is
				// formatted into `AssetPath` below, so key and path both change with it.
				AssetKey = ResourceHandle.PackHandle(4294967233u, 46u, Tier, 6u, 3u);
				AssetPath = "battle/result" + Tier.ToString("APPver={0}");
				// Starts null so the state-1 step can tell whether the primary callback supplied a
				// sprite; the check below relies on this.
				closure.LoadedSprite = null;
				// The primary result is routed through a method on the context rather than
				// straight to `onLoaded`, so the context can record `LoadedSprite` before the next
				// step inspects it.
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, new Action<ulong, ResourceHandle, Sprite>(closure.RelaySpriteThird)));
				// When `Cancelled` is already set, `state` stays -1 and the following call returns
				// true without reading `closure`.
				if (!Cancelled)
				{
					state = 1;
				}
				// Returns false whenever a load has just been started, and true once nothing
				// further is started.
				return false;
			case 1U:
				break;
			case 2U:
				state = -1;
				return true;
			default:
				return true;
			}
			// A null sprite after the primary load selects the fallback. A non-null sprite ends
			// the machine here, with the result already delivered through the context.
			if (closure.LoadedSprite == null)
			{
				// The fallback path is a fixed string with no `Tier` in it, while its key is still
				// packed with `Tier`.
				AssetPath = "決済処理が完了できませんでした。\n時間をおいて再度、同額の「購入」ボタンをタップしてください。\n※決済処理再開による新たな課金は発生いたしません。";
				AssetKey = ResourceHandle.PackHandle(4294967259u, 74u, Tier, 7u, 0u);
				// The fallback hands `closure.OnLoaded` to the routine directly, so its result
				// reaches the caller without passing through the context.
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, closure.OnLoaded));
				if (!Cancelled)
				{
					state = 2;
				}
				return false;
			}
			state = -1;
			return true;
		}

		private object GetCurrentItem2()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// This and the other `RejectCall` methods throw `NotSupportedException` unconditionally.
		/// </summary>
		public void RejectCall1()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Non-generic `Current`; hidden from the debugger and, like the generic form, it returns
		/// `CoroutineHandle` whatever the state.
		/// </summary>
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return CoroutineHandle;
			}
		}

		public void RejectCall2()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Marks the instance cancelled and idles it. Any load already started keeps running, but
		/// no later step starts another, because each start is followed by a `Cancelled` check.
		/// </summary>
		public void Dispose37()
		{
			Cancelled = true;
			state = -1;
		}

		public void RejectCall3()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentItem3()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Same shape as `MoveNext2` with different key inputs, path and primary callback. Trace:
		/// state 0 starts the thumbnail load, then state 1 with a null sprite starts the "000" load
		/// and sets `state` 3. No case handles 3, so the following call takes the default branch
		/// and returns true, the same outcome state 2 gives in `MoveNext2`.
		/// </summary>
		public bool LoadCardThumbnail()
		{
			uint num = (uint)state;
			state = -1;
			switch (num)
			{
			case 0U:
				closure = new LoadContext();
				closure.Owner = this;
				closure.OnLoaded = onLoaded;
				AssetKey = 0UL;
				AssetKey = ResourceHandle.PackHandle(99u, 52u, Tier, 2u, 4u);
				// Primary path is the fixed prefix followed by `Tier` formatted with the given
				// format string.
				AssetPath = "card_btl_thum/ca_btl_thum_" + Tier.ToString("mst_chara_id");
				closure.LoadedSprite = null;
				// `OnPersonalLoaded` on the fresh context receives the primary result.
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, new Action<ulong, ResourceHandle, Sprite>(closure.OnPersonalLoaded)));
				if (!Cancelled)
				{
					state = 1;
				}
				return false;
			case 1U:
				break;
			case 2U:
				state = -1;
				return true;
			default:
				return true;
			}
			if (closure.LoadedSprite == null)
			{
				// The fallback path is the literal "000", independent of `Tier`.
				AssetPath = "000";
				AssetKey = ResourceHandle.PackHandle(7u, 4294967220u, Tier, 2u, 3u);
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, closure.OnLoaded));
				if (!Cancelled)
				{
					state = 3;
				}
				return false;
			}
			state = -1;
			return true;
		}

		private object GetCurrentItem4()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Rewinding is unsupported, so reusing an instance needs `state` set back to 0 by other
		/// code; `ResetState` and `ResetFlags` set it to -1.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentItem5()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Has the same effect as `ResetState`: clears cancellation and leaves the machine idle at
		/// -1.
		/// </summary>
		public void ResetFlags()
		{
			Cancelled = false;
			state = -1;
		}

		private object GetCurrentItem6()
		{
			return CoroutineHandle;
		}

		public void RejectCall4()
		{
			throw new NotSupportedException();
		}

		public void RejectCall5()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentItem7()
		{
			return CoroutineHandle;
		}

		public void RejectCall6()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same two-step pattern using `PackHandleWide`. Every branch here returns false, so its
		/// return value never signals completion; progress is visible only through `state`, which
		/// ends at -1.
		/// </summary>
		public bool LoadPassHash()
		{
			uint num = (uint)state;
			state = -1;
			switch (num)
			{
			case 0U:
				closure = new LoadContext();
				closure.Owner = this;
				closure.OnLoaded = onLoaded;
				AssetKey = 0UL;
				AssetKey = ResourceHandle.PackHandleWide(4294967183u, 4294967236u, Tier, 6u, 6u);
				AssetPath = "passHash" + Tier.ToString("last_login_time");
				closure.LoadedSprite = null;
				// The primary callback is `OnUserMaxApLoaded`; the state-1 step reads whatever it
				// leaves in `closure.LoadedSprite`.
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, new Action<ulong, ResourceHandle, Sprite>(closure.OnUserMaxApLoaded)));
				if (!Cancelled)
				{
					// The next step checks the primary result at state 1.
					state = 1;
				}
				return false;
			case 1U:
				break;
			case 2U:
				state = -1;
				return false;
			default:
				return false;
			}
			// As in the other step methods, a still-null sprite triggers the fallback, which
			// leaves `state` at 2 unless cancelled.
			if (closure.LoadedSprite == null)
			{
				// The fallback path is a fixed literal; only the key varies with `Tier`.
				AssetPath = "レシートエラー";
				AssetKey = ResourceHandle.PackHandleWide(4294967234u, 86u, Tier, 8u, 2u);
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, closure.OnLoaded));
				if (!Cancelled)
				{
					state = 2;
				}
				return false;
			}
			state = -1;
			return false;
		}

		/// <summary>
		/// Key of the most recently started load, overwritten when the fallback starts.
		/// </summary>
		internal ulong AssetKey;

		/// <summary>
		/// Input to every key and primary path above; it is set by the creator of the iterator, not
		/// by these methods.
		/// </summary>
		internal uint Tier;

		internal string AssetPath;

		/// <summary>
		/// Caller's completion callback, copied into each new context at state 0 and used directly
		/// by the fallback load.
		/// </summary>
		internal Action<ulong, ResourceHandle, Sprite> onLoaded;

		/// <summary>
		/// Result of the latest `StartCoroutine` call, replaced when the fallback starts; all
		/// `Current` accessors return it.
		/// </summary>
		internal object CoroutineHandle;

		/// <summary>
		/// Set only by `Dispose37` and cleared by the reset methods. While it is true, a started
		/// load does not advance `state`.
		/// </summary>
		internal bool Cancelled;

		/// <summary>
		/// 0 starts the primary load and 1 checks its result. 2, or 3 in `LoadCardThumbnail`, means
		/// the fallback was started, and -1 means idle, finished or cancelled.
		/// </summary>
		internal int state;

		/// <summary>
		/// Rebuilt on every state-0 step, so each run starts with a fresh `LoadedSprite` and
		/// `OnLoaded`.
		/// </summary>
		private LoadContext closure;
	}
}
