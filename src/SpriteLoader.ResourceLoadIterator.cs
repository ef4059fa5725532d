/*
 * Drives one-shot text asset loads as a coroutine-style enumerator. Each load method, and
 * MoveNext, reads State, drops it to -1, and only when it was 0 builds a FetchContext holding this
 * iterator, the caller's Callback and a resource id packed from constants plus ResourceKind. If
 * ResourceManager.IsRequest reports no request for that id, KeyName gets a fixed prefix and
 * LoadTextAsset is started through CoroutineHost. The returned coroutine becomes CurrentValue,
 * which both Current properties expose. CancelLoader, Dispose and the reset helpers leave State at
 * -1, so the next load call returns early. CallbackRelayClosure forwards a handle and text to a
 * callback, putting a stored resource id first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class AssetLoadEnumerator
	{
		/// <summary>
		/// Binds a callback to one resource id, so a completion that delivers only a handle and
		/// text can become the three-argument Callback call.
		/// </summary>
		private sealed class CallbackRelayClosure
		{
			/// <summary>
			/// Takes the resource id first, then the handle and text. It must be set before any
			/// relay method runs, since every relay calls it directly.
			/// </summary>
			internal Action<ulong, ResourceHandle, string> Callback;

			/// <summary>
			/// Passed unchanged as the first argument of every relayed call.
			/// </summary>
			internal ulong ResourceId;

			internal AssetLoadEnumerator Owner;

			/// <summary>
			/// Every RelayCallback method in this class has this same body and differs only in
			/// name. For example, with ResourceId 7 and handle h, any of them calls Callback(7, h,
			/// text).
			/// </summary>
			internal void RelayCallback01(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback02(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback03(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback04(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback05(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback06(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback07(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback08(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback09(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback10(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback11(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback12(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback13(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback14(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback15(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback16(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback17(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback18(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback19(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback20(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback21(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback22(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback23(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback24(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback25(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback26(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback27(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback28(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback29(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback30(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback31(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback32(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback33(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback34(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback35(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback36(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback37(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback38(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback39(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback40(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback41(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback42(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback43(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback44(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}

			internal void RelayCallback45(ResourceHandle handle, string text)
			{
				Callback(ResourceId, handle, text);
			}
		}
	}

	private sealed partial class ResourceLoadIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Handed to each new FetchContext as OnResult. Its arguments are resource id, handle and
		/// text, in that order.
		/// </summary>
		internal Action<ulong, ResourceHandle, string> Callback;

		/// <summary>
		/// Passed as the third argument of each PackHandle call, so it feeds into the resource id
		/// checked against ResourceManager and given to LoadTextAsset.
		/// </summary>
		internal uint ResourceKind;

		/// <summary>
		/// Holds the coroutine object returned by CoroutineHost.StartCoroutine. It keeps its
		/// previous value when a call starts no load. Both Current properties and every
		/// ReadCurrentValue helper return it.
		/// </summary>
		internal object CurrentValue;

		/// <summary>
		/// Set by CancelLoader and Dispose and cleared by the ResetLoaderState methods. It is
		/// checked right after a coroutine starts: when true, State is left at -1 instead of
		/// becoming 1.
		/// </summary>
		internal bool IsCancelled;

		/// <summary>
		/// 0 means a load may start. Every load method sets it to -1 on entry and to 1 only after
		/// starting a coroutine while not cancelled. Any value other than 0 makes a load call
		/// return at once without creating a Context.
		/// </summary>
		internal int State;

		/// <summary>
		/// Prefixed in place when a load starts. Because the first call moves State off 0, later
		/// calls on the same iterator do not prefix it a second time.
		/// </summary>
		internal string KeyName;

		/// <summary>
		/// Replaced by a fresh FetchContext on every started attempt. One of its ForwardResult
		/// methods is the completion handler given to LoadTextAsset.
		/// </summary>
		private FetchContext Context;

		private object ReadCurrentValue012()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Clears cancellation and parks State at -1; ResetLoaderState02 to 04 do the same. None of
		/// them sets State to 0, so a load call made after one of them still returns early.
		/// </summary>
		public void ResetLoaderState01()
		{
			IsCancelled = false;
			State = -1;
		}

		private object ReadCurrentValue022()
		{
			return CurrentValue;
		}

		private object ReadCurrentValue032()
		{
			return CurrentValue;
		}

		private object ReadCurrentValue042()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Like Reset, each NotSupportedStub rejects use by throwing NotSupportedException.
		/// </summary>
		public void NotSupportedStub01()
		{
			throw new NotSupportedException();
		}

		public void NotSupportedStub02()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrentValue05()
		{
			return CurrentValue;
		}

		private object ReadCurrentValue06()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Loads the character message text. It returns true on every path, including when State
		/// was not 0, so the result does not show whether a load started.
		/// </summary>
		public bool LoadCharaMessage()
		{
			// State is read and set to -1 before anything else, so a repeat call, or a call after
			// cancellation, sees -1 and returns early.
			int state = State;
			State = -1;
			if (state != 0)
			{
				return true;
			}
			// The new context gets this iterator, the callback and an id before the id is used, so
			// the ForwardResult handler passed below is bound to this attempt's data.
			Context = new FetchContext();
			Context.Owner = this;
			Context.OnResult = Callback;
			Context.ResourceId = 0uL;
			// Packs the fixed arguments together with ResourceKind. The result is both the key
			// checked by IsRequest and the id passed to LoadTextAsset.
			Context.ResourceId = ResourceHandle.PackHandle(60u, 4294967222u, ResourceKind, 3u, 0u);
			// A new load starts only when no request exists for this id. Otherwise nothing is
			// queued and CurrentValue keeps its old value.
			if (!ResourceManager.IsRequest(Context.ResourceId))
			{
				// Prepends the prefix to KeyName in place, so from here on the field holds the
				// full asset key.
				KeyName = "mst_chara_message" + KeyName;
				// The coroutine returned by StartCoroutine becomes CurrentValue, which is what an
				// outer coroutine receives from Current while it waits.
				CurrentValue = CoroutineHost.StartCoroutine(LoadTextAsset(KeyName, Context.ResourceId, Context.ForwardResult18));
				// If the iterator was cancelled by this point, State stays -1 rather than 1.
				if (!IsCancelled)
				{
					State = 1;
				}
				return true;
			}
			return true;
		}

		public void NotSupportedStub03()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrentValue07()
		{
			return CurrentValue;
		}

		private object ReadCurrentValue082()
		{
			return CurrentValue;
		}

		private object ReadCurrentValue092()
		{
			return CurrentValue;
		}

		public void NotSupportedStub04()
		{
			throw new NotSupportedException();
		}

		public void NotSupportedStub05()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Loads the raid event id text. It returns true only when a coroutine was started, and
		/// false when State was not 0 or a request for the id already exists.
		/// </summary>
		public bool LoadEventRaid()
		{
			int state = State;
			State = -1;
			if (state != 0)
			{
				return false;
			}
			Context = new FetchContext();
			Context.Owner = this;
			Context.OnResult = Callback;
			Context.ResourceId = 0uL;
			Context.ResourceId = ResourceHandle.PackHandleWide(4294967182u, 4294967232u, ResourceKind, 6u, 1u);
			if (!ResourceManager.IsRequest(Context.ResourceId))
			{
				KeyName = "mstEventRaidID" + KeyName;
				CurrentValue = CoroutineHost.StartCoroutine(LoadTextAsset(KeyName, Context.ResourceId, Context.ForwardResult25));
				if (!IsCancelled)
				{
					State = 1;
				}
				return true;
			}
			return false;
		}

		private object ReadCurrentValue102()
		{
			return CurrentValue;
		}

		private object ReadCurrentValue11()
		{
			return CurrentValue;
		}

		public void ResetLoaderState02()
		{
			IsCancelled = false;
			State = -1;
		}

		/// <summary>
		/// Marks the iterator cancelled and sets State to -1, the same effect as Dispose.
		/// </summary>
		public void CancelLoader()
		{
			IsCancelled = true;
			State = -1;
		}

		public void NotSupportedStub06()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Loads coop battle data. It uses the same return rule as LoadEventRaid: true only after
		/// starting a coroutine.
		/// </summary>
		public bool LoadCoopBattleData()
		{
			int state = State;
			State = -1;
			if (state != 0)
			{
				return false;
			}
			Context = new FetchContext();
			Context.Owner = this;
			Context.OnResult = Callback;
			Context.ResourceId = 0uL;
			Context.ResourceId = ResourceHandle.PackHandleWide(65u, 20u, ResourceKind, 7u, 0u);
			if (!ResourceManager.IsRequest(Context.ResourceId))
			{
				KeyName = "coopBattleData" + KeyName;
				CurrentValue = CoroutineHost.StartCoroutine(LoadTextAsset(KeyName, Context.ResourceId, Context.ForwardResult17));
				if (!IsCancelled)
				{
					State = 1;
				}
				return true;
			}
			return false;
		}

		private object ReadCurrentValue12()
		{
			return CurrentValue;
		}

		private object ReadCurrentValue13()
		{
			return CurrentValue;
		}

		public void ResetLoaderState03()
		{
			IsCancelled = false;
			State = -1;
		}

		/// <summary>
		/// Follows the same flow for the shop stone breakdown title. It completes through
		/// ForwardResult27, as LoadPreboxReceivedTitle does.
		/// </summary>
		public bool LoadShopStoneBreakdownTitle()
		{
			int state = State;
			State = -1;
			if (state != 0)
			{
				return false;
			}
			Context = new FetchContext();
			Context.Owner = this;
			Context.OnResult = Callback;
			Context.ResourceId = 0uL;
			Context.ResourceId = ResourceHandle.PackHandleWide(4294967285u, 4294967256u, ResourceKind, 8u, 1u);
			if (!ResourceManager.IsRequest(Context.ResourceId))
			{
				KeyName = "shop_stone_breakdown_popup_title" + KeyName;
				CurrentValue = CoroutineHost.StartCoroutine(LoadTextAsset(KeyName, Context.ResourceId, Context.ForwardResult27));
				if (!IsCancelled)
				{
					State = 1;
				}
				return true;
			}
			return false;
		}

		private object ReadCurrentValue14()
		{
			return CurrentValue;
		}

		private object ReadCurrentValue15()
		{
			return CurrentValue;
		}

		private object ReadCurrentValue16()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Returns false only when State was not 0. When a request already exists for the id, it
		/// still returns true.
		/// </summary>
		public bool LoadPreboxReceivedTitle()
		{
			int state = State;
			State = -1;
			if (state != 0)
			{
				return false;
			}
			Context = new FetchContext();
			Context.Owner = this;
			Context.OnResult = Callback;
			Context.ResourceId = 0uL;
			Context.ResourceId = ResourceHandle.PackHandle(4294967205u, 107u, ResourceKind, 1u, 0u);
			if (!ResourceManager.IsRequest(Context.ResourceId))
			{
				KeyName = "menu_prebox_recieved_title" + KeyName;
				CurrentValue = CoroutineHost.StartCoroutine(LoadTextAsset(KeyName, Context.ResourceId, Context.ForwardResult27));
				if (!IsCancelled)
				{
					State = 1;
				}
				return true;
			}
			return true;
		}

		public void ResetLoaderState04()
		{
			IsCancelled = false;
			State = -1;
		}

		private object ReadCurrentValue17()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Disposal only marks the iterator cancelled and parks State at -1. It leaves CurrentValue
		/// and Context as they are.
		/// </summary>
		[DebuggerHidden]
		public void Dispose()
		{
			IsCancelled = true;
			State = -1;
		}

		public void NotSupportedStub07()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Starts the next menu load when State is 0 and no request exists. It returns false on
		/// every path, including after a coroutine has been started.
		/// </summary>
		public bool LoadNextMenu()
		{
			int state = State;
			State = -1;
			if (state != 0)
			{
				return false;
			}
			Context = new FetchContext();
			Context.Owner = this;
			Context.OnResult = Callback;
			Context.ResourceId = 1uL;
			Context.ResourceId = ResourceHandle.PackHandleAlt(50u, 4294967291u, ResourceKind, 7u, 1u);
			if (!ResourceManager.IsRequest(Context.ResourceId))
			{
				KeyName = "next_menu" + KeyName;
				CurrentValue = CoroutineHost.StartCoroutine(LoadTextAsset(KeyName, Context.ResourceId, Context.ForwardResult02));
				if (!IsCancelled)
				{
					State = 1;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Both Current views return CurrentValue: the started coroutine after a step that began a
		/// load, or otherwise whatever was stored before.
		/// </summary>
		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentValue;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentValue;
			}
		}

		public void NotSupportedStub08()
		{
			throw new NotSupportedException();
		}

		public void NotSupportedStub09()
		{
			throw new NotSupportedException();
		}

		public void NotSupportedStub10()
		{
			throw new NotSupportedException();
		}

		public void NotSupportedStub11()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrentValue18()
		{
			return CurrentValue;
		}

		private object ReadCurrentValue19()
		{
			return CurrentValue;
		}

		private object ReadCurrentValue20()
		{
			return CurrentValue;
		}

		private object ReadCurrentValue21()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Follows the same flow for the PvP battle select menu. Like LoadPreboxReceivedTitle, it
		/// returns true when a request already exists and false only when State was not 0.
		/// </summary>
		public bool LoadPvpBattleSelect()
		{
			int state = State;
			State = -1;
			if (state != 0)
			{
				return false;
			}
			Context = new FetchContext();
			Context.Owner = this;
			Context.OnResult = Callback;
			Context.ResourceId = 1uL;
			Context.ResourceId = ResourceHandle.PackHandleWide(4294967247u, 4294967168u, ResourceKind, 4u, 1u);
			if (!ResourceManager.IsRequest(Context.ResourceId))
			{
				KeyName = "menu_pvpbattleselect" + KeyName;
				CurrentValue = CoroutineHost.StartCoroutine(LoadTextAsset(KeyName, Context.ResourceId, Context.ForwardResult07));
				if (!IsCancelled)
				{
					State = 1;
				}
				return true;
			}
			return true;
		}

		/// <summary>
		/// Rewinding is not supported. State changes only through the load methods, CancelLoader,
		/// Dispose and the ResetLoaderState helpers.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// The enumerator step. On State 0, when no request exists for the id, it starts loading
		/// KeyName under the master/ prefix and returns true, so a running coroutine yields
		/// CurrentValue. It returns false when State was not 0 or a request already exists, which
		/// ends the enumeration.
		/// </summary>
		public bool MoveNext()
		{
			int state = State;
			State = -1;
			if (state != 0)
			{
				return false;
			}
			Context = new FetchContext();
			Context.Owner = this;
			Context.OnResult = Callback;
			Context.ResourceId = 0uL;
			Context.ResourceId = ResourceHandle.PackHandle(42u, 31u, ResourceKind, 5u, 1u);
			if (!ResourceManager.IsRequest(Context.ResourceId))
			{
				// For example, a KeyName of "item" becomes "master/item" before LoadTextAsset
				// receives it.
				KeyName = "master/" + KeyName;
				CurrentValue = CoroutineHost.StartCoroutine(LoadTextAsset(KeyName, Context.ResourceId, Context.ForwardResult02));
				if (!IsCancelled)
				{
					State = 1;
				}
				return true;
			}
			return false;
		}
	}
}
