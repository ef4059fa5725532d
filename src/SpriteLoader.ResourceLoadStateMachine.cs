/*
 * Loads a sprite for a card id through hand-written enumerator state machines that run as
 * coroutines. Every MoveNext variant works the same way on its first step. It builds a fresh
 * LoadCallbackCapture and packs an asset key and path from CardId. Under one load type it checks
 * that the file exists and, if it does not, swaps to a fallback id, key and path. It then starts
 * LoadSprite on CoroutineHost and keeps the returned handle as Current. A later step can start a
 * second load with another key and path when the load type allows it and the first load captured
 * no sprite. State, IsRepeating, CardId, AssetKey and AssetPath are shared fields that each step
 * rewrites, so one instance should drive one load sequence at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class SpriteLoadIterator4 : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class SpriteLoadClosure
		{
			/// <summary>
			/// Has the same signature as OnLoaded, so it can be passed as a load callback.
			/// OnSpriteLoaded runs only for a non-null sprite, but LoadedSprite is assigned on
			/// every call. A later failed load therefore replaces an earlier sprite with null.
			/// </summary>
			internal void HandleSpriteLoaded01(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnSpriteLoaded(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			/// <summary>
			/// Has the same body as HandleSpriteLoaded01, as do all the numbered handlers through
			/// 19. Each handler is a separate copy, so an edit to one does not reach the others.
			/// </summary>
			internal void HandleSpriteLoaded02(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnSpriteLoaded(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded03(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnSpriteLoaded(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded04(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnSpriteLoaded(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded05(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnSpriteLoaded(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded06(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnSpriteLoaded(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded07(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnSpriteLoaded(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded08(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnSpriteLoaded(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded09(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnSpriteLoaded(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded10(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnSpriteLoaded(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded11(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnSpriteLoaded(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded12(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnSpriteLoaded(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded13(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnSpriteLoaded(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded14(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnSpriteLoaded(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded15(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnSpriteLoaded(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded16(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnSpriteLoaded(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded17(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnSpriteLoaded(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded18(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnSpriteLoaded(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded19(ulong id, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnSpriteLoaded(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}
		}
	}

	private sealed partial class ResourceLoadStateMachine : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Exposes the handle from the latest StartCoroutine call. It is null until a step has
		/// started a load, and after a step it refers to the load that step began.
		/// </summary>
		object IEnumerator.Current => CoroutineHandle;
		public void Dispose() => MarkStopped1();
		/// <summary>
		/// The packed key for the current load. Each step rebuilds it from CardId before use, so
		/// the preset 0 or 1 written just before packing never reaches LoadSprite.
		/// </summary>
		internal ulong AssetKey;

		/// <summary>
		/// The input id for the key and path. Fallback and retry branches overwrite it with 0 or 1,
		/// so after a run it may no longer hold the caller's id.
		/// </summary>
		internal uint CardId;

		internal string AssetPath;

		/// <summary>
		/// Copied into the capture at step 0. It is then handed unchanged to the second load only;
		/// the first load reports through a capture handler instead.
		/// </summary>
		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

		internal object CoroutineHandle;

		/// <summary>
		/// When true, a step starts its load but leaves State at -1. The next MoveNext then falls
		/// through the switch and returns false.
		/// </summary>
		internal bool IsRepeating;

		/// <summary>
		/// A value of 0 runs the initial load and 1 runs the retry check. Every MoveNext sets it to
		/// -1 before branching, so an exception mid-step or an unexpected value ends the sequence.
		/// </summary>
		internal int State;

		/// <summary>
		/// Replaced with a new instance at every step 0. Its loadedSprite is the only signal that
		/// step 1 reads to decide whether to retry.
		/// </summary>
		private LoadCallbackCapture callbackHolder;

		/// <summary>
		/// Example: State 0 starts the first load, sets State to 1 (unless repeating) and returns
		/// true. Next call: if the load type is not Resources and no sprite arrived, it starts the
		/// second load, sets State to 2 and returns true. A call at State 2 or any other value
		/// returns false.
		/// </summary>
		public bool MoveNextNewFlag()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				callbackHolder = new LoadCallbackCapture();
				callbackHolder.owner = this;
				callbackHolder.onLoaded = OnLoaded;
				AssetKey = 0uL;
				AssetKey = ResourceHandle.PackHandleWide(122u, 7u, CardId, 7u, 0u);
				AssetPath = "new_flg" + CardId.ToString("profile_window_title");
				// The existence check runs only when the load type is Resources. Under any other
				// type the primary key and path are used without checking.
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
				{
					string bundlePath = AssetPath;
					string assetName = string.Empty;
					SplitAssetPath(AssetPath, ref bundlePath, ref assetName);
					if (!ResourceManager.IsFileExists(bundlePath, AssetKey, assetName))
					{
						// CardId is reset before repacking so that the fallback key and path are
						// both built from id 0, not from the missing id.
						CardId = 0u;
						AssetKey = ResourceHandle.PackHandleWide(4294967273u, 6u, CardId, 6u, 0u);
						AssetPath = "_" + CardId.ToString("chara");
					}
				}
				// Cleared just before the load starts, so the null test at step 1 reflects only
				// this load's result.
				callbackHolder.loadedSprite = null;
				CoroutineHandle = CoroutineHost.StartCoroutine(LoadSprite(AssetPath, AssetKey, callbackHolder.HandleRaidSprite));
				if (!IsRepeating)
				{
					State = 1;
				}
				return true;
			case 1:
				// The retry is gated on both conditions. Under Resources the fallback above
				// already covered a missing file, so no second load is attempted.
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && callbackHolder.loadedSprite == null)
				{
					CardId = 1u;
					AssetKey = ResourceHandle.PackHandleWide(87u, 8u, CardId, 5u, 3u);
					AssetPath = "shop_age_confirm_popup_content" + CardId.ToString("gacha_consume_confirm_popup_not_item");
					CoroutineHandle = CoroutineHost.StartCoroutine(LoadSprite(AssetPath, AssetKey, callbackHolder.onLoaded));
					if (!IsRepeating)
					{
						State = 2;
					}
					return true;
				}
				break;
			}
			return false;
		}

		private object GetCurrent01()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Sets State to -1 rather than 0. A following MoveNext therefore returns false until State
		/// is set back to 0.
		/// </summary>
		public void ResetForReplay()
		{
			IsRepeating = false;
			State = -1;
		}

		private object GetCurrent02()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Same as ResetForReplay, but it also turns on IsRepeating. After a reset to 0, a run then
		/// starts one load and stops.
		/// </summary>
		public void ResetAndSetRepeat()
		{
			IsRepeating = true;
			State = -1;
		}

		/// <summary>
		/// Returns false from every branch, so a caller driving it stops after one call even though
		/// a load has started. When not repeating, step 0 leaves State at 0, so another MoveNext
		/// reruns the first step with a new capture.
		/// </summary>
		public bool MoveNextReadCount()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				callbackHolder = new LoadCallbackCapture();
				callbackHolder.owner = this;
				callbackHolder.onLoaded = OnLoaded;
				AssetKey = 1uL;
				AssetKey = ResourceHandle.PackHandleWide(4294967174u, 5u, CardId, 7u, 8u);
				AssetPath = "read count" + CardId.ToString("testNickName");
				// Uses the same Resources-only existence check as MoveNextNewFlag. The fallback
				// key here is packed with PackHandle instead of the wide variant.
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
				{
					string bundlePath = AssetPath;
					string assetName = string.Empty;
					SplitAssetPath(AssetPath, ref bundlePath, ref assetName);
					if (!ResourceManager.IsFileExists(bundlePath, AssetKey, assetName))
					{
						CardId = 0u;
						AssetKey = ResourceHandle.PackHandle(46u, 3u, CardId, 3u, 1u);
						AssetPath = "_" + CardId.ToString("common/loginBonus");
					}
				}
				callbackHolder.loadedSprite = null;
				CoroutineHandle = CoroutineHost.StartCoroutine(LoadSprite(AssetPath, AssetKey, callbackHolder.HandleAchieveSprite));
				if (!IsRepeating)
				{
					State = 0;
				}
				return false;
			case 1:
				// Runs only if State was set to 1 from outside, because no step of this method
				// sets it to 1.
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && callbackHolder.loadedSprite == null)
				{
					CardId = 0u;
					AssetKey = ResourceHandle.PackHandle(4294967207u, 2u, CardId, 3u, 8u);
					AssetPath = "common_yes" + CardId.ToString("accessToken");
					CoroutineHandle = CoroutineHost.StartCoroutine(LoadSprite(AssetPath, AssetKey, callbackHolder.onLoaded));
					if (!IsRepeating)
					{
						State = 5;
					}
					return false;
				}
				break;
			}
			return false;
		}

		private object GetCurrent03()
		{
			return CoroutineHandle;
		}

		public void ResetForRestart()
		{
			IsRepeating = false;
			State = -1;
		}

		public void ResetUnsupported1()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Step 0 returns true and advances to 1. Step 1 returns false even when it starts the
		/// retry load, and it sets State to 3, which no case handles.
		/// </summary>
		public bool MoveNextUkey()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				callbackHolder = new LoadCallbackCapture();
				callbackHolder.owner = this;
				callbackHolder.onLoaded = OnLoaded;
				AssetKey = 0uL;
				AssetKey = ResourceHandle.PackHandle(4294967228u, 6u, CardId, 3u, 3u);
				AssetPath = "ukey : " + CardId.ToString("PopupFriendSearchResult");
				// The same Resources-gated fallback as above. Here the capture's
				// HandleAchieveSprite receives the first load's result.
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
				{
					string bundlePath = AssetPath;
					string assetName = string.Empty;
					SplitAssetPath(AssetPath, ref bundlePath, ref assetName);
					if (!ResourceManager.IsFileExists(bundlePath, AssetKey, assetName))
					{
						CardId = 0u;
						AssetKey = ResourceHandle.PackHandle(115u, 8u, CardId, 0u, 7u);
						AssetPath = "000000000" + CardId.ToString("option_menu_button_opening");
					}
				}
				callbackHolder.loadedSprite = null;
				CoroutineHandle = CoroutineHost.StartCoroutine(LoadSprite(AssetPath, AssetKey, callbackHolder.HandleAchieveSprite));
				if (!IsRepeating)
				{
					State = 1;
				}
				return true;
			case 1:
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && callbackHolder.loadedSprite == null)
				{
					CardId = 0u;
					AssetKey = ResourceHandle.PackHandle(117u, 8u, CardId, 7u, 4u);
					AssetPath = "menu_prebox_btn_filter_other" + CardId.ToString("https://dev-cdn.example");
					CoroutineHandle = CoroutineHost.StartCoroutine(LoadSprite(AssetPath, AssetKey, callbackHolder.onLoaded));
					if (!IsRepeating)
					{
						State = 3;
					}
					return false;
				}
				break;
			}
			return false;
		}

		public void Dispose51()
		{
			throw new NotSupportedException();
		}

		private object GetCurrent04()
		{
			return CoroutineHandle;
		}

		private object GetCurrent05()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Gated the other way round: the existence check runs only under Downloaded, and the retry
		/// only when the load type is not Downloaded. Under Downloaded, step 1 therefore always
		/// returns false. Under other types there is no existence check, and the retry depends only
		/// on whether a sprite arrived.
		/// </summary>
		public bool MoveNextMasterChara()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				callbackHolder = new LoadCallbackCapture();
				callbackHolder.owner = this;
				callbackHolder.onLoaded = OnLoaded;
				AssetKey = 1uL;
				AssetKey = ResourceHandle.PackHandleAlt(107u, 8u, CardId, 2u, 0u);
				AssetPath = "mst_chara_id" + CardId.ToString("rewardlist_title");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string bundlePath = AssetPath;
					string assetName = string.Empty;
					SplitAssetPath(AssetPath, ref bundlePath, ref assetName);
					// The fallback sets CardId to 1, not 0. The fallback key and path are
					// therefore built from id 1.
					if (!ResourceManager.IsFileExists(bundlePath, AssetKey, assetName))
					{
						CardId = 1u;
						AssetKey = ResourceHandle.PackHandleWide(4294967173u, 1u, CardId, 0u, 1u);
						AssetPath = "userID" + CardId.ToString("charaID");
					}
				}
				callbackHolder.loadedSprite = null;
				CoroutineHandle = CoroutineHost.StartCoroutine(LoadSprite(AssetPath, AssetKey, callbackHolder.HandleAchieveSprite));
				if (!IsRepeating)
				{
					State = 1;
				}
				return true;
			case 1:
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && callbackHolder.loadedSprite == null)
				{
					CardId = 1u;
					AssetKey = ResourceHandle.PackHandle(4294967214u, 8u, CardId, 7u, 5u);
					AssetPath = "reward_type_value" + CardId.ToString("rejectHealCallback");
					CoroutineHandle = CoroutineHost.StartCoroutine(LoadSprite(AssetPath, AssetKey, callbackHolder.onLoaded));
					if (!IsRepeating)
					{
						State = 5;
					}
					return true;
				}
				break;
			}
			return false;
		}

		public void ResetAndSetRepeatAgain()
		{
			IsRepeating = true;
			State = -1;
		}

		private object GetCurrent06()
		{
			return CoroutineHandle;
		}

		public void ResetUnsupported2()
		{
			throw new NotSupportedException();
		}

		private object GetCurrent07()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// The existence check runs under Downloaded, while the retry is blocked only under
		/// Resources. Under Downloaded both the fallback and the retry can therefore happen in one
		/// run.
		/// </summary>
		public bool MoveNextUserCardList()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				callbackHolder = new LoadCallbackCapture();
				callbackHolder.owner = this;
				callbackHolder.onLoaded = OnLoaded;
				AssetKey = 1uL;
				AssetKey = ResourceHandle.PackHandleAlt(58u, 1u, CardId, 4u, 3u);
				AssetPath = "userCardList" + CardId.ToString("MenuCoopMain");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string bundlePath = AssetPath;
					string assetName = string.Empty;
					SplitAssetPath(AssetPath, ref bundlePath, ref assetName);
					if (!ResourceManager.IsFileExists(bundlePath, AssetKey, assetName))
					{
						CardId = 0u;
						AssetKey = ResourceHandle.PackHandleWide(4294967168u, 5u, CardId, 1u, 1u);
						AssetPath = "user_max_bp" + CardId.ToString("?");
					}
				}
				callbackHolder.loadedSprite = null;
				// Reports through the capture's HandleSpriteLoaded, not HandleAchieveSprite as the
				// other variants do.
				CoroutineHandle = CoroutineHost.StartCoroutine(LoadSprite(AssetPath, AssetKey, callbackHolder.HandleSpriteLoaded));
				if (!IsRepeating)
				{
					State = 1;
				}
				return true;
			case 1:
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && callbackHolder.loadedSprite == null)
				{
					CardId = 1u;
					AssetKey = ResourceHandle.PackHandleAlt(4294967283u, 8u, CardId, 7u, 3u);
					AssetPath = "accessToken" + CardId.ToString("result_reward_cammaformat");
					CoroutineHandle = CoroutineHost.StartCoroutine(LoadSprite(AssetPath, AssetKey, callbackHolder.onLoaded));
					if (!IsRepeating)
					{
						State = 8;
					}
					return true;
				}
				break;
			}
			return false;
		}

		private object GetCurrent08()
		{
			return CoroutineHandle;
		}

		private object GetCurrent09()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Follows the same gating as MoveNextUserCardList: the existence check runs under
		/// Downloaded and the retry runs unless the load type is Resources. Step 1 leaves State at
		/// 4, which no case handles.
		/// </summary>
		public bool MoveNextDownloadList()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				callbackHolder = new LoadCallbackCapture();
				callbackHolder.owner = this;
				callbackHolder.onLoaded = OnLoaded;
				AssetKey = 0uL;
				AssetKey = ResourceHandle.PackHandle(30u, 3u, CardId, 8u, 3u);
				AssetPath = "00" + CardId.ToString("Download");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string bundlePath = AssetPath;
					string assetName = string.Empty;
					SplitAssetPath(AssetPath, ref bundlePath, ref assetName);
					if (!ResourceManager.IsFileExists(bundlePath, AssetKey, assetName))
					{
						CardId = 0u;
						// The fallback packs with PackHandleAlt while the primary key used
						// PackHandle, so the two keys come from different packers.
						AssetKey = ResourceHandle.PackHandleAlt(4294967254u, 3u, CardId, 7u, 1u);
						AssetPath = "deviceCd" + CardId.ToString("receive_time");
					}
				}
				callbackHolder.loadedSprite = null;
				CoroutineHandle = CoroutineHost.StartCoroutine(LoadSprite(AssetPath, AssetKey, callbackHolder.HandleAchieveSprite));
				if (!IsRepeating)
				{
					State = 1;
				}
				return true;
			case 1:
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && callbackHolder.loadedSprite == null)
				{
					CardId = 1u;
					AssetKey = ResourceHandle.PackHandleAlt(24u, 1u, CardId, 5u, 6u);
					AssetPath = "friend/followList" + CardId.ToString("backData");
					CoroutineHandle = CoroutineHost.StartCoroutine(LoadSprite(AssetPath, AssetKey, callbackHolder.onLoaded));
					if (!IsRepeating)
					{
						State = 4;
					}
					return true;
				}
				break;
			}
			return false;
		}

		public void ResetUnsupported3()
		{
			throw new NotSupportedException();
		}

		private object GetCurrent10()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Behaves the same as ResetForReplay and ResetForRestart: IsRepeating is turned off and
		/// State becomes -1.
		/// </summary>
		public void ResetAndClearRepeat()
		{
			IsRepeating = false;
			State = -1;
		}

		private object GetCurrent11()
		{
			return CoroutineHandle;
		}
	}
}
