/*
 * Runs one sprite load as an enumerator. The first MoveNext chooses a loader by Category and
 * starts it on SpriteLoader.CoroutineHost with Index and a forwarding callback. It keeps the
 * returned handle in CurrentHandle. The ClosureCapture instance holds OnLoaded, so any of its
 * methods the loader calls passes the id, handle and sprite straight to OnLoaded. Every later
 * MoveNext returns false, and Dispose stops it early.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
		private sealed partial class CallbackCache : IEnumerator, IDisposable, IEnumerator<object>
		{
			[DebuggerHidden]
			public CallbackCache()
			{
			}

			[DebuggerHidden]
			public void Reset()
			{
				// Rewinding is refused, so Reset cannot be used to start the load a second time.
				throw new NotSupportedException();
			}

			[DebuggerHidden]
			public void Dispose()
			{
				IsDisposed = true;
				// With State at -1, any later MoveNext returns false instead of starting another
				// load.
				State = -1;
			}

			public bool MoveNext()
			{
				// State is cleared to -1 before branching, so only a call that finds State at 0
				// starts a load; a second call, or one after Dispose, sees a non-zero value and
				// returns false.
				uint num = (uint)State;
				State = -1;
				if (num != 0u)
				{
					return false;
				}
				// A fresh capture for each start ties the loader's callback to this instance's
				// OnLoaded.
				closure = new ClosureCapture();
				closure.Owner = this;
				closure.Callback = OnLoaded;
				// Card uses the card loader, and the four item-type categories share the item
				// loader. Any other category goes to the category loader as its int value.
				switch (Category)
				{
				case BuildConfig.ItemCategory.Card:
					CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCardSprite(Index, closure.Hand));
					// State 1, 2 or 3 only records which branch ran, and the next MoveNext returns
					// false for it as for -1. It is not set if Dispose already ran while the
					// loader was starting.
					if (!IsDisposed)
					{
						State = 1;
					}
					return true;
				case BuildConfig.ItemCategory.Billing:
				case BuildConfig.ItemCategory.Item:
				case BuildConfig.ItemCategory.ItemRaid:
				case BuildConfig.ItemCategory.ItemUnionBattle:
					CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadItemSprite(Index, closure.Fire));
					if (!IsDisposed)
					{
						State = 2;
					}
					return true;
				default:
					CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCategorySprite((int)Category, closure.RelaySpriteCallback49));
					if (!IsDisposed)
					{
						State = 3;
					}
					return true;
				}
			}

			private sealed partial class ClosureCapture
			{
				/// <summary>
				/// Set from OnLoaded by MoveNext before any loader starts; invoking it while null
				/// would throw NullReferenceException.
				/// </summary>
				internal Action<ulong, ResourceHandle, Sprite> Callback;

				internal CallbackCache Owner;

				/// <summary>
				/// Each forwarding method passes its three arguments to Callback unchanged;
				/// MoveNext gives the loaders Hand, Fire or RelaySpriteCallback49.
				/// </summary>
				internal void Relay(ulong id, ResourceHandle handle, Sprite sprite)
				{
					Callback(id, handle, sprite);
				}

				internal void Pass(ulong id, ResourceHandle handle, Sprite sprite)
				{
					Callback(id, handle, sprite);
				}

				internal void Deliver(ulong id, ResourceHandle handle, Sprite sprite)
				{
					Callback(id, handle, sprite);
				}

				internal void Emit(ulong id, ResourceHandle handle, Sprite sprite)
				{
					Callback(id, handle, sprite);
				}

				internal void Publish(ulong id, ResourceHandle handle, Sprite sprite)
				{
					Callback(id, handle, sprite);
				}

				internal void Broadcast(ulong id, ResourceHandle handle, Sprite sprite)
				{
					Callback(id, handle, sprite);
				}

				internal void Dispatch(ulong id, ResourceHandle handle, Sprite sprite)
				{
					Callback(id, handle, sprite);
				}

				internal void Send(ulong id, ResourceHandle handle, Sprite sprite)
				{
					Callback(id, handle, sprite);
				}

				internal void Propagate(ulong id, ResourceHandle handle, Sprite sprite)
				{
					Callback(id, handle, sprite);
				}

				internal void Forward(ulong id, ResourceHandle handle, Sprite sprite)
				{
					Callback(id, handle, sprite);
				}

				internal void Route(ulong id, ResourceHandle handle, Sprite sprite)
				{
					Callback(id, handle, sprite);
				}

				internal void Transmit(ulong id, ResourceHandle handle, Sprite sprite)
				{
					Callback(id, handle, sprite);
				}

				internal void Echo(ulong id, ResourceHandle handle, Sprite sprite)
				{
					Callback(id, handle, sprite);
				}

				internal void Raise(ulong id, ResourceHandle handle, Sprite sprite)
				{
					Callback(id, handle, sprite);
				}

				internal void Signal(ulong id, ResourceHandle handle, Sprite sprite)
				{
					Callback(id, handle, sprite);
				}

				internal void Fire(ulong id, ResourceHandle handle, Sprite sprite)
				{
					Callback(id, handle, sprite);
				}

				internal void Push(ulong id, ResourceHandle handle, Sprite sprite)
				{
					Callback(id, handle, sprite);
				}

				internal void Hand(ulong id, ResourceHandle handle, Sprite sprite)
				{
					Callback(id, handle, sprite);
				}

				internal void Yield(ulong id, ResourceHandle handle, Sprite sprite)
				{
					Callback(id, handle, sprite);
				}
			}
		}
}
