/*
 * Loads a sprite in two stages and exposes each stage as one step of a hand-written coroutine
 * state machine, with several near-identical variants that differ only in their handle arguments,
 * asset path prefixes, load-type checks and return values. On the first step a variant builds a
 * fresh LoadCallbackHolder, packs a ResourceHandle key, and may switch to a fallback asset when
 * the bundle file is missing. It then starts LoadSpriteRoutine through CoroutineHost and stores
 * the started coroutine in Current. The holder's OnSpriteLoaded callback records the sprite, and
 * the next step reads it to decide whether to start a second load. StopRequested and State are
 * shared by every step method and by the Dispose/Mark/Unmark helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public static partial class SpriteLoader
{
	private sealed partial class SpriteLoadEnumerator5 : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Rewinding is not supported, so a finished or stopped loader cannot be restarted through
		/// the enumerator interface.
		/// </summary>
		public void Reset() => throw new NotSupportedException();
		/// <summary>
		/// State 0 starts the first load, and state 1 decides whether a second load is needed.
		/// Trace: starting at 0 with loadType Downloaded and the file missing, Variant becomes 1,
		/// the fallback path loads, State becomes 1 and true is returned. The next call finds
		/// loadType equal to Downloaded, so it skips the retry, sets -1 and returns false.
		/// </summary>
		public bool MoveNext50()
		{
			// State is cleared to -1 before any work, so a re-entrant call or a call after an
			// exception falls into the default branch instead of repeating a stage.
			uint state = (uint)State;
			State = -1;
			switch (state)
			{
			default:
				return false;
			case 0u:
				// A fresh holder per run ties the callbacks to this enumerator and forwards
				// successful sprites to this loader's OnLoaded.
				loadContext = new LoadCallbackHolder();
				loadContext.Owner = this;
				loadContext.OnLoaded = OnLoaded;
				AssetHash = 1uL;
				AssetHash = ResourceHandle.PackHandleWide(4294967168u, 8u, Variant, 4u, 1u);
				AssetPath = "pvp/recovery" + Variant.ToString("mst_personal_bonus");
				// The existence check runs only for this load type. Under any other type, the
				// primary path is used without checking.
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string outBundlePath = AssetPath;
					string outAssetPath = string.Empty;
					// SplitBundlePath separates the combined path into a bundle part and an asset
					// part, which IsFileExists needs separately along with the packed hash.
					SplitBundlePath(AssetPath, ref outBundlePath, ref outAssetPath);
					// When the file is absent, Variant, the hash and the path are all replaced
					// together, so the key and path passed to the loader always describe the same
					// asset.
					if (!ResourceManager.IsFileExists(outBundlePath, AssetHash, outAssetPath))
					{
						Variant = 1u;
						AssetHash = ResourceHandle.PackHandleAlt(4294967249u, 5u, Variant, 8u, 8u);
						AssetPath = "com_btn_m_off_red" + Variant.ToString("bpFullMessage");
					}
				}
				// LoadedSprite is cleared before the load starts, so state 1 only sees a sprite
				// delivered by this load and not one left from an earlier run.
				loadContext.LoadedSprite = null;
				// The holder callback, not OnLoaded directly, receives the result, so a null
				// sprite is still recorded for the state-1 check.
				Current = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetHash, loadContext.OnSpriteLoaded10));
				// If a stop was requested while the load was being started, State stays -1 and the
				// next step ends the sequence.
				if (!StopRequested)
				{
					State = 1;
				}
				break;
			case 1u:
				// A retry happens only when the load type differs from the checked one and the
				// first load left LoadedSprite null. Otherwise the sequence ends with false.
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && loadContext.LoadedSprite == null)
				{
					Variant = 0u;
					AssetHash = ResourceHandle.PackHandle(4294967231u, 6u, Variant, 6u, 2u);
					AssetPath = "haveEvolutionFlg" + Variant.ToString("time");
					// The retry passes OnLoaded directly, so its result skips the holder and does
					// not update LoadedSprite.
					Current = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetHash, loadContext.OnLoaded));
					if (!StopRequested)
					{
						State = 4;
					}
					break;
				}
				State = -1;
				return false;
			// State 2 only clears State. In this method it then falls through to return true,
			// whereas the other variants return false here.
			case 2u:
				State = -1;
				break;
			}
			return true;
		}

		/// <summary>
		/// Same two-stage flow as MoveNext50, but the existence check applies under the Resources
		/// load type and case 2 returns false.
		/// </summary>
		public bool TryLoadWebviewClose()
		{
			uint state = (uint)State;
			State = -1;
			switch (state)
			{
			default:
				return false;
			case 0u:
				loadContext = new LoadCallbackHolder();
				loadContext.Owner = this;
				loadContext.OnLoaded = OnLoaded;
				AssetHash = 0uL;
				AssetHash = ResourceHandle.PackHandle(106u, 7u, Variant, 3u, 0u);
				AssetPath = "wevbiew_close" + Variant.ToString("file_version");
				// The fallback check runs only under Resources. In state 1, the retry runs only
				// when the type is not Resources and no sprite was recorded.
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
				{
					string outBundlePath2 = AssetPath;
					string outAssetPath2 = string.Empty;
					SplitBundlePath(AssetPath, ref outBundlePath2, ref outAssetPath2);
					if (!ResourceManager.IsFileExists(outBundlePath2, AssetHash, outAssetPath2))
					{
						Variant = 0u;
						AssetHash = ResourceHandle.PackHandleAlt(4294967195u, 6u, Variant, 8u, 5u);
						AssetPath = "common_symbol_cross" + Variant.ToString("off");
					}
				}
				loadContext.LoadedSprite = null;
				Current = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetHash, loadContext.OnSpriteLoaded10));
				if (!StopRequested)
				{
					State = 1;
				}
				break;
			case 1u:
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && loadContext.LoadedSprite == null)
				{
					Variant = 1u;
					AssetHash = ResourceHandle.PackHandle(4294967202u, 6u, Variant, 1u, 4u);
					AssetPath = ".json" + Variant.ToString("MenuPrefabs/WebviewBuiltIn");
					Current = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetHash, loadContext.OnLoaded));
					if (!StopRequested)
					{
						State = 4;
					}
					break;
				}
				State = -1;
				return false;
			case 2u:
				State = -1;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same flow, with OnSpriteLoaded11 as the first-stage callback. The final return is false
		/// even after a stage has started, so the caller gets false on every path except none.
		/// </summary>
		public bool TryLoadEventRaidName()
		{
			uint state = (uint)State;
			State = -1;
			switch (state)
			{
			default:
				return false;
			case 0u:
				loadContext = new LoadCallbackHolder();
				loadContext.Owner = this;
				loadContext.OnLoaded = OnLoaded;
				AssetHash = 0uL;
				AssetHash = ResourceHandle.PackHandleAlt(98u, 1u, Variant, 6u, 6u);
				AssetPath = "event_raid_name" + Variant.ToString("userID");
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
				{
					string outBundlePath3 = AssetPath;
					string outAssetPath3 = string.Empty;
					SplitBundlePath(AssetPath, ref outBundlePath3, ref outAssetPath3);
					if (!ResourceManager.IsFileExists(outBundlePath3, AssetHash, outAssetPath3))
					{
						Variant = 1u;
						AssetHash = ResourceHandle.PackHandleAlt(4294967241u, 7u, Variant, 1u, 2u);
						AssetPath = "chara_birthday" + Variant.ToString("battlemenu_troopselect_recommended");
					}
				}
				loadContext.LoadedSprite = null;
				// OnSpriteLoaded11 behaves like the other holder callbacks, recording the sprite
				// whether or not it is null.
				Current = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetHash, loadContext.OnSpriteLoaded11));
				if (!StopRequested)
				{
					State = 1;
				}
				break;
			case 1u:
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && loadContext.LoadedSprite == null)
				{
					Variant = 1u;
					AssetHash = ResourceHandle.PackHandle(4294967241u, 6u, Variant, 7u, 4u);
					AssetPath = "unionGachaList" + Variant.ToString("loginHash");
					Current = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetHash, loadContext.OnLoaded));
					if (!StopRequested)
					{
						State = 4;
					}
					break;
				}
				State = -1;
				return false;
			case 2u:
				State = -1;
				return false;
			}
			return false;
		}

		/// <summary>
		/// Stops the sequence: StopRequested keeps a step in progress from advancing State, and
		/// State -1 makes later steps take the default branch.
		/// </summary>
		public void Dispose2()
		{
			StopRequested = true;
			State = -1;
		}

		/// <summary>
		/// Has the same effect as Dispose2.
		/// </summary>
		public void MarkDisposed()
		{
			StopRequested = true;
			State = -1;
		}

		/// <summary>
		/// Each ReadCurrentValue accessor returns the coroutine most recently started by a step, or
		/// whatever Current already held if no step has started one.
		/// </summary>
		private object ReadCurrentValue01()
		{
			return Current;
		}

		private object ReadCurrentValue02()
		{
			return Current;
		}

		private object ReadCurrentValue03()
		{
			return Current;
		}

		private object ReadCurrentValue04()
		{
			return Current;
		}

		/// <summary>
		/// Throws like Reset, so rewinding is refused here as well.
		/// </summary>
		public void Reset47()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// The first stage checks for the file under Downloaded, while state 1 retries only when
		/// the type is not Resources. Under Downloaded, both conditions can hold in the same run.
		/// </summary>
		public bool TryLoadPage()
		{
			uint state = (uint)State;
			State = -1;
			switch (state)
			{
			default:
				return false;
			case 0u:
				loadContext = new LoadCallbackHolder();
				loadContext.Owner = this;
				loadContext.OnLoaded = OnLoaded;
				AssetHash = 0uL;
				AssetHash = ResourceHandle.PackHandle(109u, 6u, Variant, 5u, 0u);
				AssetPath = "page" + Variant.ToString("silver");
				// Under Downloaded with a missing file, Variant becomes 1 and the
				// rewardInfo-prefixed path with the alternate packed hash is loaded instead.
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string outBundlePath4 = AssetPath;
					string outAssetPath4 = string.Empty;
					SplitBundlePath(AssetPath, ref outBundlePath4, ref outAssetPath4);
					if (!ResourceManager.IsFileExists(outBundlePath4, AssetHash, outAssetPath4))
					{
						Variant = 1u;
						AssetHash = ResourceHandle.PackHandleAlt(75u, 1u, Variant, 5u, 7u);
						AssetPath = "rewardInfo" + Variant.ToString("in_time");
					}
				}
				loadContext.LoadedSprite = null;
				Current = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetHash, loadContext.OnSpriteLoaded17));
				if (!StopRequested)
				{
					State = 1;
				}
				break;
			case 1u:
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && loadContext.LoadedSprite == null)
				{
					Variant = 1u;
					AssetHash = ResourceHandle.PackHandleWide(4294967241u, 4u, Variant, 2u, 4u);
					AssetPath = "questType" + Variant.ToString("popup_autoedit_title");
					Current = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetHash, loadContext.OnLoaded));
					if (!StopRequested)
					{
						State = 4;
					}
					break;
				}
				State = -1;
				return false;
			case 2u:
				State = -1;
				return false;
			}
			return true;
		}

		private object ReadCurrentValue05()
		{
			return Current;
		}

		private object ReadCurrentValue06()
		{
			return Current;
		}

		private object ReadCurrentValue07()
		{
			return Current;
		}

		private object ReadCurrentValue08()
		{
			return Current;
		}

		private object ReadCurrentValue09()
		{
			return Current;
		}

		private object ReadCurrentValue10()
		{
			return Current;
		}

		private object ReadCurrentValue11()
		{
			return Current;
		}

		/// <summary>
		/// Clears StopRequested but also sets State to -1, so a stopped sequence does not resume.
		/// Only a later State assignment re-enables stepping.
		/// </summary>
		public void UnmarkDisposed()
		{
			StopRequested = false;
			State = -1;
		}

		/// <summary>
		/// Unlike the earlier variants, unknown states return true and a finished sequence returns
		/// true, while a started stage falls out with false.
		/// </summary>
		public bool TryLoadDeviceVersion()
		{
			uint state = (uint)State;
			State = -1;
			switch (state)
			{
			// Any unrecognised State, including -1 after completion or a stop, reports true here.
			default:
				return true;
			case 0u:
				loadContext = new LoadCallbackHolder();
				loadContext.Owner = this;
				loadContext.OnLoaded = OnLoaded;
				AssetHash = 1uL;
				AssetHash = ResourceHandle.PackHandleWide(uint.MaxValue, 7u, Variant, 1u, 1u);
				AssetPath = "deviceVersion" + Variant.ToString("wave_count");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string outBundlePath5 = AssetPath;
					string outAssetPath5 = string.Empty;
					SplitBundlePath(AssetPath, ref outBundlePath5, ref outAssetPath5);
					if (!ResourceManager.IsFileExists(outBundlePath5, AssetHash, outAssetPath5))
					{
						Variant = 1u;
						AssetHash = ResourceHandle.PackHandle(4294967273u, 8u, Variant, 7u, 6u);
						AssetPath = "presentList" + Variant.ToString("up");
					}
				}
				loadContext.LoadedSprite = null;
				Current = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetHash, loadContext.OnSpriteLoaded15));
				if (!StopRequested)
				{
					State = 1;
				}
				break;
			case 1u:
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && loadContext.LoadedSprite == null)
				{
					Variant = 0u;
					AssetHash = ResourceHandle.PackHandleAlt(77u, 2u, Variant, 7u, 0u);
					AssetPath = "master/" + Variant.ToString("mst_correlation_id");
					Current = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetHash, loadContext.OnLoaded));
					if (!StopRequested)
					{
						// The retry sets State to 0, so the following call runs the state-0 setup
						// again with a new holder.
						State = 0;
					}
					break;
				}
				State = -1;
				return true;
			case 2u:
				State = -1;
				return true;
			}
			return false;
		}

		public void UnsupportedResetA()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns true for unknown and finished states and false after starting a stage. The first
		/// stage checks under Downloaded, and the retry is gated on the type not being Resources.
		/// </summary>
		public bool TryLoadWinUnionReward()
		{
			uint state = (uint)State;
			State = -1;
			switch (state)
			{
			default:
				return true;
			case 0u:
				loadContext = new LoadCallbackHolder();
				loadContext.Owner = this;
				loadContext.OnLoaded = OnLoaded;
				AssetHash = 0uL;
				AssetHash = ResourceHandle.PackHandle(4294967229u, 8u, Variant, 3u, 6u);
				AssetPath = "on" + Variant.ToString("story_id");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string outBundlePath6 = AssetPath;
					string outAssetPath6 = string.Empty;
					SplitBundlePath(AssetPath, ref outBundlePath6, ref outAssetPath6);
					if (!ResourceManager.IsFileExists(outBundlePath6, AssetHash, outAssetPath6))
					{
						Variant = 1u;
						AssetHash = ResourceHandle.PackHandleAlt(4294967220u, 4u, Variant, 8u, 8u);
						AssetPath = "ageType" + Variant.ToString("cdf_curve_{0}");
					}
				}
				loadContext.LoadedSprite = null;
				Current = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetHash, loadContext.OnSpriteLoaded04));
				if (!StopRequested)
				{
					State = 1;
				}
				break;
			case 1u:
				// Under Downloaded with no sprite recorded, this condition holds, and the
				// winUnionRewardList-prefixed path is loaded with Variant 1.
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && loadContext.LoadedSprite == null)
				{
					Variant = 1u;
					AssetHash = ResourceHandle.PackHandleWide(50u, 6u, Variant, 4u, 3u);
					AssetPath = "winUnionRewardList" + Variant.ToString("deckData");
					Current = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetHash, loadContext.OnLoaded));
					if (!StopRequested)
					{
						State = 4;
					}
					break;
				}
				State = -1;
				return true;
			case 2u:
				State = -1;
				return true;
			}
			return false;
		}

		private object ReadCurrentValue12()
		{
			return Current;
		}

		public void UnsupportedResetB()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrentValue13()
		{
			return Current;
		}

		/// <summary>
		/// Clears StopRequested and State in the same way as UnmarkDisposed.
		/// </summary>
		public void UnmarkDisposedAgain()
		{
			StopRequested = false;
			State = -1;
		}

		public void UnsupportedResetC()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrentValue14()
		{
			return Current;
		}

		private object ReadCurrentValue15()
		{
			return Current;
		}

		private object ReadCurrentValue16()
		{
			return Current;
		}

		private object ReadCurrentValue17()
		{
			return Current;
		}

		private sealed partial class LoadCallbackHolder
		{
			/// <summary>
			/// Callback supplied by the owning loader. It is invoked only with non-null sprites,
			/// and a null value here would throw on the first successful load.
			/// </summary>
			internal Action<ulong, ResourceHandle, UnityEngine.Sprite> OnLoaded;

			/// <summary>
			/// Result of the latest holder callback, including null. The step methods clear it
			/// before loading and read it in state 1.
			/// </summary>
			internal UnityEngine.Sprite LoadedSprite;

			/// <summary>
			/// Set to the enumerator that created this holder. The callbacks shown here do not read
			/// it.
			/// </summary>
			internal SpriteLoadEnumerator5 Owner;

			/// <summary>
			/// Each OnSpriteLoadedNN forwards a non-null sprite to OnLoaded before storing it, so
			/// OnLoaded runs before LoadedSprite is updated. A null sprite is only stored.
			/// </summary>
			internal void OnSpriteLoaded01(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded02(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded03(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded04(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded05(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded06(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded07(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded08(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded09(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			/// <summary>
			/// Used as the first-stage callback by MoveNext50 and TryLoadWebviewClose.
			/// </summary>
			internal void OnSpriteLoaded10(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded11(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded12(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded13(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded14(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded15(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded16(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			/// <summary>
			/// Used as the first-stage callback by TryLoadPage. It behaves exactly like the other
			/// numbered callbacks.
			/// </summary>
			internal void OnSpriteLoaded17(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded18(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded19(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
		}
	}
}
