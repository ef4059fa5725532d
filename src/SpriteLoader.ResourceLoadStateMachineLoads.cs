/*
 * Loads a sprite for a card id through a series of resumable step methods that share one set of
 * fields: State, CardId, AssetKey, AssetPath, CoroutineHandle, IsRepeating and a per-run
 * LoadCallbackCapture. Every load method has the same two steps. The first step builds a key and
 * path from CardId and, under one load type, swaps to a fallback id when the file is missing. It
 * then starts LoadSpriteRoutine on CoroutineHost and stores the handle. The second step starts one
 * retry with a fallback id if no sprite arrived, then finishes. The enumerator exposes
 * CoroutineHandle as Current, and many small accessors return that same handle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class ResourceLoadStateMachine : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// First step method, driven through IEnumerator. Each call runs one step and returns true
		/// while a started load is waiting to be yielded through Current. Later calls return false
		/// once State is -1 or has no matching case.
		/// </summary>
		public bool MoveNext()
		{
			// A negative State becomes a large uint here, so -1 reaches the default branch and the
			// method returns false without doing any work.
			uint currentState = (uint)State;
			// State is cleared before any work. A branch that does not set a new state therefore
			// leaves the machine finished, including when a call inside throws.
			State = -1;
			switch (currentState)
			{
			case 0u:
				// A fresh capture object is made on every run, so a sprite stored by an earlier
				// run cannot satisfy the null check in case 1.
				callbackHolder = new LoadCallbackCapture();
				callbackHolder.owner = this;
				callbackHolder.onLoaded = OnLoaded;
				AssetKey = 0uL;
				// Key and path are both derived from CardId and are rebuilt together whenever
				// CardId changes, so they always describe the same asset.
				AssetKey = ResourceHandle.PackHandle(24u, 4u, CardId, 6u, 3u);
				// The nine-digit zero-padded format turns CardId 42 into "card/ca_000000042".
				AssetPath = "card/ca_" + CardId.ToString("000000000");
				// The existence check runs only for downloaded content. Other load types go
				// straight to loading, and case 1 handles their fallback instead.
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string filePath = AssetPath;
					string fileVariant = string.Empty;
					// filePath and fileVariant start as the whole path and an empty string, and
					// are passed by ref for SplitAssetPath to fill in before the existence check.
					SplitAssetPath(AssetPath, ref filePath, ref fileVariant);
					if (!ResourceManager.IsFileExists(filePath, AssetKey, fileVariant))
					{
						// A missing file falls back to card id 1, giving key and path
						// "card/ca_000000001" before any load starts.
						CardId = 1u;
						AssetKey = ResourceHandle.PackHandle(24u, 4u, CardId, 6u, 3u);
						AssetPath = "card/ca_" + CardId.ToString("000000000");
					}
				}
				// Cleared just before starting the load, so case 1 sees null unless the handler
				// passed below has stored a sprite during this run.
				callbackHolder.loadedSprite = null;
				// The first attempt reports through HandleBackgroundSprite on the capture object.
				// The retry in case 1 passes onLoaded instead.
				CoroutineHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, callbackHolder.HandleBackgroundSprite));
				// With IsRepeating set, State stays -1, so the next call ends the run after this
				// single load.
				if (!IsRepeating)
				{
					State = 1;
				}
				// Returning true makes the driver read Current, which is the handle stored just
				// above.
				return true;
			case 1u:
				// Applies only when the load type is not Downloaded (that type already swapped ids
				// in case 0) and the first load produced no sprite.
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && callbackHolder.loadedSprite == null)
				{
					CardId = 1u;
					AssetKey = ResourceHandle.PackHandle(24u, 4u, CardId, 6u, 3u);
					AssetPath = "card/ca_" + CardId.ToString("000000000");
					// The retry uses id 1 and delivers its result straight to onLoaded.
					CoroutineHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, callbackHolder.onLoaded));
					if (!IsRepeating)
					{
						State = 2;
					}
					return true;
				}
				// Either a sprite arrived or the load type skips the retry, so the run ends here.
				State = -1;
				return false;
			// Reached after the retry was started. The run ends without checking the retry's
			// result.
			case 2u:
				State = -1;
				return false;
			default:
				return false;
			}
		}

		/// <summary>
		/// Returns the handle of the most recently started load, the same value Current gives.
		/// </summary>
		private object GetCoroutineHandle1()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Always throws NotSupportedException.
		/// </summary>
		public void ThrowNotSupported1()
		{
			throw new NotSupportedException();
		}

		private object GetCoroutineHandle2()
		{
			return CoroutineHandle;
		}

		public void ThrowNotSupported2()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// After this call every step method returns false, and a case-0 run would keep State at -1
		/// after starting its load.
		/// </summary>
		public void MarkStopped1()
		{
			IsRepeating = true;
			State = -1;
		}

		private object GetCoroutineHandle3()
		{
			return CoroutineHandle;
		}

		public void ThrowNotSupported3()
		{
			throw new NotSupportedException();
		}

		public void ThrowNotSupported4()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Follows the same two steps as MoveNext, but packs keys with PackHandleAlt or PackHandle
		/// and reports the first load to HandleAreaSprite. Its retry applies when the load type is
		/// not Resources.
		/// </summary>
		public bool LoadCardEyePos()
		{
			uint currentState = (uint)State;
			State = -1;
			switch (currentState)
			{
			case 0u:
				callbackHolder = new LoadCallbackCapture();
				callbackHolder.owner = this;
				callbackHolder.onLoaded = OnLoaded;
				AssetKey = 0uL;
				AssetKey = ResourceHandle.PackHandleAlt(4294967232u, 7u, CardId, 5u, 0u);
				AssetPath = "card_eye_pos" + CardId.ToString("waveReward");
				// As in MoveNext, only downloaded content is checked for existence before the
				// first load.
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string filePath = AssetPath;
					string fileVariant = string.Empty;
					SplitAssetPath(AssetPath, ref filePath, ref fileVariant);
					if (!ResourceManager.IsFileExists(filePath, AssetKey, fileVariant))
					{
						// The fallback here uses card id 0, and the key is repacked with different
						// arguments than the first key.
						CardId = 0u;
						AssetKey = ResourceHandle.PackHandle(4294967290u, 8u, CardId, 8u, 5u);
						AssetPath = "cad_ribbon_{0}" + CardId.ToString("se_");
					}
				}
				callbackHolder.loadedSprite = null;
				CoroutineHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, callbackHolder.HandleAreaSprite));
				if (!IsRepeating)
				{
					State = 1;
				}
				return true;
			case 1u:
				// The test here is against Resources rather than Downloaded, so downloaded content
				// can also reach this retry.
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && callbackHolder.loadedSprite == null)
				{
					CardId = 0u;
					AssetKey = ResourceHandle.PackHandle(4294967219u, 8u, CardId, 1u, 6u);
					AssetPath = "type" + CardId.ToString("/");
					CoroutineHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, callbackHolder.onLoaded));
					if (!IsRepeating)
					{
						// No case handles 6, so a further call takes the default branch and
						// returns false, the same outcome as state 2 elsewhere.
						State = 6;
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

		private object GetCoroutineHandle4()
		{
			return CoroutineHandle;
		}

		private object GetCoroutineHandle5()
		{
			return CoroutineHandle;
		}

		public void ThrowNotSupported5()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Sets nothing itself. All per-run setup happens in case 0 of whichever load method is
		/// stepped.
		/// </summary>
		[DebuggerHidden]
		public ResourceLoadStateMachine()
		{
		}

		/// <summary>
		/// Same two steps, but the existence check in case 0 runs when the load type is Resources,
		/// and the first load reports to HandleAchieveSprite.
		/// </summary>
		public bool LoadSkillEffect()
		{
			uint currentState = (uint)State;
			State = -1;
			switch (currentState)
			{
			case 0u:
				callbackHolder = new LoadCallbackCapture();
				callbackHolder.owner = this;
				callbackHolder.onLoaded = OnLoaded;
				// Overwritten by the packed key on the next line, so this value is never read.
				AssetKey = 1uL;
				AssetKey = ResourceHandle.PackHandleWide(84u, 3u, CardId, 5u, 7u);
				AssetPath = "skill_effect_type" + CardId.ToString("option_itemlist_date_limit");
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
				{
					string filePath = AssetPath;
					string fileVariant = string.Empty;
					SplitAssetPath(AssetPath, ref filePath, ref fileVariant);
					if (!ResourceManager.IsFileExists(filePath, AssetKey, fileVariant))
					{
						CardId = 0u;
						// The fallback key uses PackHandleAlt, while the first key used
						// PackHandleWide.
						AssetKey = ResourceHandle.PackHandleAlt(4294967249u, 3u, CardId, 7u, 3u);
						AssetPath = "open_menu" + CardId.ToString("name");
					}
				}
				callbackHolder.loadedSprite = null;
				CoroutineHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, callbackHolder.HandleAchieveSprite));
				if (!IsRepeating)
				{
					State = 1;
				}
				return true;
			case 1u:
				// The retry condition checks Downloaded, while this method's case 0 checked
				// Resources. The two branches are separate and both can apply to the same run.
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && callbackHolder.loadedSprite == null)
				{
					CardId = 1u;
					AssetKey = ResourceHandle.PackHandleWide(46u, 3u, CardId, 1u, 6u);
					AssetPath = "common_item_count_ko" + CardId.ToString("beginner_mission_receive_type");
					CoroutineHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, callbackHolder.onLoaded));
					if (!IsRepeating)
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

		private object GetCoroutineHandle6()
		{
			return CoroutineHandle;
		}

		public void ThrowNotSupported6()
		{
			throw new NotSupportedException();
		}

		public void ThrowNotSupported7()
		{
			throw new NotSupportedException();
		}

		private object GetCoroutineHandle7()
		{
			return CoroutineHandle;
		}

		public void ThrowNotSupported8()
		{
			throw new NotSupportedException();
		}

		public void ThrowNotSupported9()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Like MarkStopped1: any later step returns false, and a new run would not advance past
		/// its first load.
		/// </summary>
		public void MarkStopped2()
		{
			IsRepeating = true;
			State = -1;
		}

		public void ThrowNotSupported10()
		{
			throw new NotSupportedException();
		}

		private object GetCoroutineHandle8()
		{
			return CoroutineHandle;
		}

		private object GetCoroutineHandle9()
		{
			return CoroutineHandle;
		}

		private object GetCoroutineHandle10()
		{
			return CoroutineHandle;
		}

		public void ThrowNotSupported11()
		{
			throw new NotSupportedException();
		}

		public void ThrowNotSupported12()
		{
			throw new NotSupportedException();
		}

		public void ThrowNotSupported13()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// The enumerator cannot be rewound, because State only moves forward or to -1. A new run
		/// needs a new instance.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		private object GetCoroutineHandle11()
		{
			return CoroutineHandle;
		}

		private object GetCoroutineHandle12()
		{
			return CoroutineHandle;
		}

		public void ThrowNotSupported14()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Clears IsRepeating, so a later case 0 advances State to 1 again. It also ends any run in
		/// progress by setting State to -1.
		/// </summary>
		public void MarkRunning1()
		{
			IsRepeating = false;
			State = -1;
		}

		/// <summary>
		/// Same pattern as LoadSkillEffect: existence is checked under Resources, and the first
		/// load reports to HandleAreaSprite.
		/// </summary>
		public bool LoadWhiteoutCallback()
		{
			uint currentState = (uint)State;
			State = -1;
			switch (currentState)
			{
			case 0u:
				callbackHolder = new LoadCallbackCapture();
				callbackHolder.owner = this;
				callbackHolder.onLoaded = OnLoaded;
				AssetKey = 0uL;
				AssetKey = ResourceHandle.PackHandleWide(4294967217u, 0u, CardId, 6u, 8u);
				AssetPath = "WhiteoutStCb" + CardId.ToString("back_data");
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
				{
					string filePath = AssetPath;
					string fileVariant = string.Empty;
					SplitAssetPath(AssetPath, ref filePath, ref fileVariant);
					if (!ResourceManager.IsFileExists(filePath, AssetKey, fileVariant))
					{
						CardId = 0u;
						AssetKey = ResourceHandle.PackHandleWide(4294967180u, 8u, CardId, 0u, 4u);
						AssetPath = " " + CardId.ToString("view_start_datetime");
					}
				}
				callbackHolder.loadedSprite = null;
				CoroutineHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, callbackHolder.HandleAreaSprite));
				if (!IsRepeating)
				{
					State = 1;
				}
				return true;
			case 1u:
				// When this retry fires, it sets State back to 1 but returns false, so an
				// enumerator driver stops here even though the retry load has already started.
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && callbackHolder.loadedSprite == null)
				{
					CardId = 0u;
					AssetKey = ResourceHandle.PackHandleAlt(40u, 4u, CardId, 5u, 1u);
					AssetPath = "bgm_play" + CardId.ToString("card/");
					CoroutineHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, callbackHolder.onLoaded));
					if (!IsRepeating)
					{
						State = 1;
					}
					return false;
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

		public void ThrowNotSupported15()
		{
			throw new NotSupportedException();
		}

		public void MarkStopped3()
		{
			IsRepeating = true;
			State = -1;
		}

		private object GetCoroutineHandle13()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Hands the stored coroutine handle to whoever drives the enumerator after a step returns
		/// true.
		/// </summary>
		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return CoroutineHandle;
			}
		}

		/// <summary>
		/// Same effect as the other MarkStopped methods: IsRepeating is set and State is cleared.
		/// </summary>
		public void MarkStopped4()
		{
			IsRepeating = true;
			State = -1;
		}

		private object GetCoroutineHandle14()
		{
			return CoroutineHandle;
		}

		public void ThrowNotSupported17()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same two steps as MoveNext, but keys are packed with PackHandleWide and the first load
		/// reports to HandleAchieveSprite.
		/// </summary>
		public bool LoadMenuRanking()
		{
			uint currentState = (uint)State;
			State = -1;
			switch (currentState)
			{
			case 0u:
				callbackHolder = new LoadCallbackCapture();
				callbackHolder.owner = this;
				callbackHolder.onLoaded = OnLoaded;
				AssetKey = 1uL;
				AssetKey = ResourceHandle.PackHandleWide(69u, 3u, CardId, 8u, 6u);
				AssetPath = "MenuRanking" + CardId.ToString("eventMovieData");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string filePath = AssetPath;
					string fileVariant = string.Empty;
					SplitAssetPath(AssetPath, ref filePath, ref fileVariant);
					if (!ResourceManager.IsFileExists(filePath, AssetKey, fileVariant))
					{
						CardId = 0u;
						AssetKey = ResourceHandle.PackHandleWide(0u, 4u, CardId, 2u, 1u);
						AssetPath = "battle_menu_title" + CardId.ToString("event/unionbattle/");
					}
				}
				callbackHolder.loadedSprite = null;
				CoroutineHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, callbackHolder.HandleAchieveSprite));
				if (!IsRepeating)
				{
					State = 1;
				}
				return true;
			case 1u:
				// The retry switches to card id 1 and PackHandle, so the key layout differs from
				// the first attempt's.
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && callbackHolder.loadedSprite == null)
				{
					CardId = 1u;
					AssetKey = ResourceHandle.PackHandle(4294967285u, 4u, CardId, 2u, 2u);
					AssetPath = "TempBillingData_ProductCode" + CardId.ToString("Blank");
					CoroutineHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, callbackHolder.onLoaded));
					if (!IsRepeating)
					{
						// No case handles 3, so the next call falls to default and returns false.
						State = 3;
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

		public void ThrowNotSupported16()
		{
			throw new NotSupportedException();
		}

		private object GetCoroutineHandle15()
		{
			return CoroutineHandle;
		}

		public void MarkStopped5()
		{
			IsRepeating = true;
			State = -1;
		}

		private object GetCoroutineHandle16()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// The first load reports to HandleBackgroundSprite, and missing downloaded files fall back
		/// to card id 0.
		/// </summary>
		public bool LoadContinueDialog()
		{
			uint currentState = (uint)State;
			State = -1;
			switch (currentState)
			{
			case 0u:
				callbackHolder = new LoadCallbackCapture();
				callbackHolder.owner = this;
				callbackHolder.onLoaded = OnLoaded;
				AssetKey = 1uL;
				AssetKey = ResourceHandle.PackHandleWide(4294967223u, 6u, CardId, 3u, 1u);
				AssetPath = "off" + CardId.ToString("- 所持戦刻石を消費してコンティニューしますか？\n所持戦刻石：{0}個");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string filePath = AssetPath;
					string fileVariant = string.Empty;
					SplitAssetPath(AssetPath, ref filePath, ref fileVariant);
					if (!ResourceManager.IsFileExists(filePath, AssetKey, fileVariant))
					{
						CardId = 0u;
						AssetKey = ResourceHandle.PackHandleWide(120u, 2u, CardId, 0u, 4u);
						AssetPath = "option_menu_button_datatakeover" + CardId.ToString("battlemenu_troopselect_non_card");
					}
				}
				callbackHolder.loadedSprite = null;
				CoroutineHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, callbackHolder.HandleBackgroundSprite));
				if (!IsRepeating)
				{
					State = 1;
				}
				return true;
			case 1u:
				// If this retry starts, the method still returns false. The caller stops stepping,
				// and the retry result arrives only through onLoaded.
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && callbackHolder.loadedSprite == null)
				{
					CardId = 0u;
					AssetKey = ResourceHandle.PackHandleAlt(29u, 4u, CardId, 7u, 6u);
					AssetPath = "background_image" + CardId.ToString("eventData");
					CoroutineHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, callbackHolder.onLoaded));
					if (!IsRepeating)
					{
						State = 2;
					}
					return false;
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

		private object GetCoroutineHandle17()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Same two steps, but the first load reports to HandleRaidSprite, and both fallbacks use
		/// card id 0.
		/// </summary>
		public bool LoadUnionBattleMenu()
		{
			uint currentState = (uint)State;
			State = -1;
			switch (currentState)
			{
			case 0u:
				callbackHolder = new LoadCallbackCapture();
				callbackHolder.owner = this;
				callbackHolder.onLoaded = OnLoaded;
				AssetKey = 0uL;
				AssetKey = ResourceHandle.PackHandleWide(98u, 5u, CardId, 7u, 1u);
				AssetPath = "menu_unionbattle" + CardId.ToString(".");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string filePath = AssetPath;
					string fileVariant = string.Empty;
					SplitAssetPath(AssetPath, ref filePath, ref fileVariant);
					if (!ResourceManager.IsFileExists(filePath, AssetKey, fileVariant))
					{
						CardId = 0u;
						AssetKey = ResourceHandle.PackHandleWide(79u, 1u, CardId, 7u, 2u);
						AssetPath = "card/" + CardId.ToString("blue");
					}
				}
				callbackHolder.loadedSprite = null;
				CoroutineHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, callbackHolder.HandleRaidSprite));
				if (!IsRepeating)
				{
					State = 1;
				}
				return true;
			case 1u:
				// The retry fires for any load type other than Resources when no sprite was
				// stored.
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && callbackHolder.loadedSprite == null)
				{
					CardId = 0u;
					AssetKey = ResourceHandle.PackHandleWide(113u, 1u, CardId, 0u, 1u);
					AssetPath = "[{0}] {1}" + CardId.ToString("_Outline");
					CoroutineHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, callbackHolder.onLoaded));
					if (!IsRepeating)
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

		/// <summary>
		/// The existence check runs under Resources with a fallback to card id 1, and the first
		/// load reports to HandleBootSprite.
		/// </summary>
		public bool LoadDeviceVersion()
		{
			uint currentState = (uint)State;
			State = -1;
			switch (currentState)
			{
			case 0u:
				callbackHolder = new LoadCallbackCapture();
				callbackHolder.owner = this;
				callbackHolder.onLoaded = OnLoaded;
				AssetKey = 1uL;
				AssetKey = ResourceHandle.PackHandleAlt(13u, 4u, CardId, 2u, 2u);
				AssetPath = "device_version" + CardId.ToString("ミュート");
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
				{
					string filePath = AssetPath;
					string fileVariant = string.Empty;
					SplitAssetPath(AssetPath, ref filePath, ref fileVariant);
					if (!ResourceManager.IsFileExists(filePath, AssetKey, fileVariant))
					{
						CardId = 1u;
						AssetKey = ResourceHandle.PackHandleWide(51u, 3u, CardId, 3u, 3u);
						AssetPath = "user_name" + CardId.ToString("appIdToken");
					}
				}
				callbackHolder.loadedSprite = null;
				CoroutineHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, callbackHolder.HandleBootSprite));
				if (!IsRepeating)
				{
					State = 1;
				}
				return true;
			case 1u:
				// The retry condition checks Downloaded, unlike the Resources check in case 0.
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && callbackHolder.loadedSprite == null)
				{
					CardId = 1u;
					AssetKey = ResourceHandle.PackHandleAlt(18u, 8u, CardId, 4u, 5u);
					AssetPath = "limit_add_max_level" + CardId.ToString("battlemenu_helpselect_plus");
					CoroutineHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, callbackHolder.onLoaded));
					if (!IsRepeating)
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

		private object GetCoroutineHandle18()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Same as MarkRunning1: IsRepeating is cleared and any current run is ended.
		/// </summary>
		public void MarkRunning2()
		{
			IsRepeating = false;
			State = -1;
		}

		private object GetCoroutineHandle19()
		{
			return CoroutineHandle;
		}

		public void MarkRunning3()
		{
			IsRepeating = false;
			State = -1;
		}

		private object GetCoroutineHandle20()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Same as the other MarkStopped methods.
		/// </summary>
		public void MarkStopped6()
		{
			IsRepeating = true;
			State = -1;
		}

		/// <summary>
		/// Same as the other MarkRunning methods.
		/// </summary>
		public void MarkRunning4()
		{
			IsRepeating = false;
			State = -1;
		}

		public void MarkStopped7()
		{
			IsRepeating = true;
			State = -1;
		}

		private object GetCoroutineHandle21()
		{
			return CoroutineHandle;
		}

		private object GetCoroutineHandle22()
		{
			return CoroutineHandle;
		}

		public void ThrowNotSupported18()
		{
			throw new NotSupportedException();
		}

		private object GetCoroutineHandle23()
		{
			return CoroutineHandle;
		}

		private object GetCoroutineHandle24()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Another accessor for the latest coroutine handle, identical to Current.
		/// </summary>
		private object GetCoroutineHandle25()
		{
			return CoroutineHandle;
		}
	}
}
