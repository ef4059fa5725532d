/*
 * Hand-written coroutine state machines load sprites: each first MoveNext packs a resource key,
 * builds an asset path from a zero-padded id, starts LoadSprite on CoroutineHost and yields that
 * handle as Current. The card-frame iterator loads once and then ends, while the batch routine can
 * retry with id 999999.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public static partial class SpriteLoader
{
	private sealed partial class AssetLoadIterator2 : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal ulong ResourceKey;
		internal uint ResourceId;
		internal string AssetPath;
		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
		internal object CoroutineHandle;
		internal bool IsDisposed;
		internal int State;
		object IEnumerator.Current => CoroutineHandle;
		object IEnumerator<object>.Current => CoroutineHandle;
		public void Reset() => throw new NotSupportedException();
		public bool MoveNext()
		{
			uint num = (uint)State;
			// Resetting State first means a finished or disposed iterator falls to the end and
			// returns false.
			State = -1;
			switch (num)
			{
			case 0u:
				ResourceKey = 0uL;
				ResourceKey = ResourceHandle.PackHandle(25u, 5u, ResourceId, 6u, 3u);
				// Seven-digit padding, so id 42 gives img_cardflame_0000042.
				AssetPath = "busho_status_card_flame/img_cardflame_" + ResourceId.ToString("0000000");
				CoroutineHandle = CoroutineHost.StartCoroutine(LoadSprite(AssetPath, ResourceKey, OnLoaded));
				// After Dispose, State stays -1, so the next MoveNext returns false.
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

		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}
	}

	private sealed partial class BatchSpriteLoadRoutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal ulong AssetKey;

		internal uint ItemId;

		internal string AssetPath;

		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

		internal object CoroutineHandle;

		internal bool IsDisposed;

		internal int State;

		private ItemLoadClosure LoadClosure;

		object IEnumerator.Current => CoroutineHandle;

		public bool MoveNext()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				LoadClosure = new ItemLoadClosure();
				LoadClosure.Owner = this;
				LoadClosure.Callback = OnLoaded;
				AssetKey = 0uL;
				AssetKey = ResourceHandle.PackHandle(31u, 11u, ItemId, 6u, 3u);
				// Six-digit padding, so id 123 gives item/item_thum_000123.
				AssetPath = "item/item_thum_" + ItemId.ToString("000000");
				LoadClosure.Sprite = null;
				// The first load reports to the closure's handler rather than straight to
				// OnLoaded.
				CoroutineHandle = CoroutineHost.StartCoroutine(LoadSprite(AssetPath, AssetKey, LoadClosure.OnTabSpriteLoaded));
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1u:
				// A null Sprite on the closure after the first load starts a second load with id
				// 999999.
				if (LoadClosure.Sprite == null)
				{
					ItemId = 999999u;
					AssetKey = ResourceHandle.PackHandle(31u, 11u, ItemId, 6u, 3u);
					AssetPath = "item/item_thum_" + ItemId.ToString("000000");
					// The second load passes the stored callback directly.
					CoroutineHandle = CoroutineHost.StartCoroutine(LoadSprite(AssetPath, AssetKey, LoadClosure.Callback));
					if (!IsDisposed)
					{
						State = 2;
					}
					return true;
				}
				State = -1;
				return false;
			case 2u:
				State = -1;
				return false;
			default:
				return false;
			}
		}
	}
}
