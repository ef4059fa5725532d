/*
 * Runs a staged sprite load as a hand-written iterator. Each stepping method reads State, parks it
 * at -1, and runs the matching stage. Stage 0 builds a LoadCallbackHolder pointing back at this
 * instance and derives AssetHash and AssetPath from Variant, switching to a fallback Variant when
 * the resolved file is absent. It then clears LoadedSprite and exposes the started coroutine
 * through Current. Stage 1 checks whether LoadedSprite was filled and, for some load types,
 * retries once. StopRequested, set by Dispose and the SetCompletedFlag methods, keeps State at -1
 * so the sequence ends on the next call.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static partial class SpriteLoader
{
	private sealed partial class SpriteLoadEnumerator5 : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Same stage layout as MoveNext, but every branch returns false, so the result never
		/// signals a pending stage; progress lives only in State and Current.
		/// </summary>
		public bool LoadOptionButtonSprite()
		{
			// Casting to uint sends -1 and every other negative State to the default branch, which
			// turns a finished or stopped sequence into a no-op.
			uint step = (uint)State;
			// State is parked at -1 before any work, so an exception or a stop request during this
			// step leaves the sequence finished rather than re-entering the stage.
			State = -1;
			switch (step)
			{
			case 0u:
				// A fresh holder per run ties the callbacks back to this instance; stage 1 later
				// reads loadContext.LoadedSprite to see whether the load produced a sprite.
				loadContext = new LoadCallbackHolder
				{
					Owner = this,
					OnLoaded = OnLoaded
				};
				AssetHash = 1uL;
				// The assignment above is overwritten here, so only the packed handle built from
				// Variant reaches the existence check and the loader.
				AssetHash = ResourceHandle.PackHandle(4294967209u, 1u, Variant, 7u, 0u);
				AssetPath = "option_gameoption_button_fast" + Variant.ToString("common_union_");
				// Presence is checked only for downloaded content; other load types use the
				// Variant-based path unchanged.
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string path = AssetPath;
					string tempPath = string.Empty;
					// Resolves the logical AssetPath into path and tempPath, which IsFileExists
					// then checks together with AssetHash.
					AAJOLKHKGLG(AssetPath, ref path, ref tempPath);
					// When the file is missing, the asset is re-addressed with Variant 1, and hash
					// and path are rebuilt together from that value.
					if (!ResourceManager.IsFileExists(path, AssetHash, tempPath))
					{
						Variant = 1u;
						AssetHash = ResourceHandle.PackHandle(77u, 7u, Variant, 1u, 0u);
						AssetPath = "skinship_cardstory_btn" + Variant.ToString("prf_tmb_frame_{0}");
					}
				}
				// Cleared before the load starts so stage 1 does not see a sprite left over from
				// an earlier run.
				loadContext.LoadedSprite = null;
				// Current holds the Coroutine, and yielding a Coroutine makes Unity wait for it to
				// finish before stepping this iterator again.
				Current = CoroutineHost.StartCoroutine(EKPNKPIMMAB(AssetPath, AssetHash, loadContext.RelayLoadedSpriteSecond));
				// After a stop request State stays -1, and the next call ends the sequence.
				if (!StopRequested)
				{
					// State 0 routes the next call back into the first stage.
					State = 0;
				}
				return false;
			case 1u:
				// Retries only when the first load left LoadedSprite null and the load type is not
				// Resources; the retry reports through OnLoaded instead of the first stage's
				// callback.
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && loadContext.LoadedSprite == null)
				{
					Variant = 1u;
					AssetHash = ResourceHandle.PackHandleWide(100u, 1u, Variant, 8u, 7u);
					AssetPath = "data_takeover_popup_data_connect_btn" + Variant.ToString("on");
					Current = CoroutineHost.StartCoroutine(EKPNKPIMMAB(AssetPath, AssetHash, loadContext.OnLoaded));
					if (!StopRequested)
					{
						State = 1;
					}
					return false;
				}
				// No retry is needed, so the sequence finishes.
				State = -1;
				return false;
			// Stage 2 only marks the sequence finished.
			case 2u:
				State = -1;
				return false;
			// Reached for State -1 (cast to uint.MaxValue) and for any stage number without its
			// own case.
			default:
				return false;
			}
		}

		/// <summary>
		/// Parks State at -1 so the next step call does nothing, and clears StopRequested so a
		/// stage entered afterwards stores its next State again.
		/// </summary>
		public void ClearCompletedFlagA()
		{
			StopRequested = false;
			State = -1;
		}

		/// <summary>
		/// Same effect as ClearCompletedFlagA.
		/// </summary>
		public void ClearCompletedFlagB()
		{
			StopRequested = false;
			State = -1;
		}

		/// <summary>
		/// Parks State at -1 and sets StopRequested, which also stops any later stage from storing
		/// its next State; same effect as Dispose.
		/// </summary>
		public void SetCompletedFlagA()
		{
			StopRequested = true;
			State = -1;
		}

		/// <summary>
		/// Same effect as ClearCompletedFlagA.
		/// </summary>
		public void ClearCompletedFlagC()
		{
			StopRequested = false;
			State = -1;
		}

		/// <summary>
		/// Same effect as SetCompletedFlagA and Dispose.
		/// </summary>
		public void SetCompletedFlagB()
		{
			StopRequested = true;
			State = -1;
		}

		/// <summary>
		/// Returns the same value as both Current properties: the coroutine handle last stored by a
		/// stage.
		/// </summary>
		private object ReadCurrentA2()
		{
			return Current;
		}

		/// <summary>
		/// Rewinding is not supported, so this throws NotSupportedException instead of resetting
		/// State.
		/// </summary>
		public void ResetUnsupportedA()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Uses OnSpriteLoaded03 for the first attempt. Stage and retry branches return false while
		/// finishing returns true, the reverse of MoveNext's convention.
		/// </summary>
		public bool LoadMstCardSprite()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				loadContext = new LoadCallbackHolder
				{
					Owner = this,
					OnLoaded = OnLoaded
				};
				AssetHash = 1uL;
				AssetHash = ResourceHandle.PackHandle(93u, 7u, Variant, 0u, 8u);
				AssetPath = "mstCardID" + Variant.ToString("form");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string path = AssetPath;
					string tempPath = string.Empty;
					AAJOLKHKGLG(AssetPath, ref path, ref tempPath);
					if (!ResourceManager.IsFileExists(path, AssetHash, tempPath))
					{
						Variant = 1u;
						// The fallback packs with PackHandleAlt, a different packer from the first
						// attempt.
						AssetHash = ResourceHandle.PackHandleAlt(2u, 3u, Variant, 5u, 6u);
						AssetPath = "_Depth" + Variant.ToString("achieveRewardList2");
					}
				}
				loadContext.LoadedSprite = null;
				Current = CoroutineHost.StartCoroutine(EKPNKPIMMAB(AssetPath, AssetHash, loadContext.OnSpriteLoaded03));
				if (!StopRequested)
				{
					State = 1;
				}
				return false;
			case 1u:
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && loadContext.LoadedSprite == null)
				{
					Variant = 1u;
					AssetHash = ResourceHandle.PackHandleWide(7u, 6u, Variant, 5u, 6u);
					AssetPath = "event_status" + Variant.ToString("price_type");
					Current = CoroutineHost.StartCoroutine(EKPNKPIMMAB(AssetPath, AssetHash, loadContext.OnLoaded));
					if (!StopRequested)
					{
						// State 3 has no case, so the call after the retry lands in default and
						// returns true.
						State = 3;
					}
					return false;
				}
				State = -1;
				return true;
			case 2u:
				State = -1;
				return true;
			default:
				return true;
			}
		}

		/// <summary>
		/// Non-generic IEnumerator view; returns the same Current as the generic property.
		/// </summary>
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return Current;
			}
		}

		/// <summary>
		/// Same effect as SetCompletedFlagA and Dispose.
		/// </summary>
		public void SetCompletedFlagC()
		{
			StopRequested = true;
			State = -1;
		}

		private object ReadCurrentB()
		{
			return Current;
		}

		private object ReadCurrentC()
		{
			return Current;
		}

		/// <summary>
		/// Returns false from every branch. Its fallback path uses the prefix
		/// card_list_thum/ca_list_thum_ with Variant 1.
		/// </summary>
		public bool LoadCardListThumb()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				loadContext = new LoadCallbackHolder
				{
					Owner = this,
					OnLoaded = OnLoaded
				};
				// Starts from 0 here rather than 1, but the next line replaces the value either
				// way.
				AssetHash = 0uL;
				AssetHash = ResourceHandle.PackHandleWide(53u, 6u, Variant, 2u, 5u);
				// The custom format "00000" pads Variant to five digits, so Variant 42 gives
				// "id00042".
				AssetPath = "id" + Variant.ToString("00000");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string path = AssetPath;
					string tempPath = string.Empty;
					AAJOLKHKGLG(AssetPath, ref path, ref tempPath);
					if (!ResourceManager.IsFileExists(path, AssetHash, tempPath))
					{
						Variant = 1u;
						AssetHash = ResourceHandle.PackHandleAlt(4294967270u, 4u, Variant, 8u, 5u);
						AssetPath = "card_list_thum/ca_list_thum_" + Variant.ToString("mst_unit_skill_id");
					}
				}
				loadContext.LoadedSprite = null;
				Current = CoroutineHost.StartCoroutine(EKPNKPIMMAB(AssetPath, AssetHash, loadContext.OnSpriteLoaded06));
				if (!StopRequested)
				{
					State = 1;
				}
				return false;
			case 1u:
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && loadContext.LoadedSprite == null)
				{
					Variant = 1u;
					AssetHash = ResourceHandle.PackHandleAlt(4294967280u, 4u, Variant, 0u, 1u);
					AssetPath = "user_level" + Variant.ToString("chara_name/chara_name_");
					Current = CoroutineHost.StartCoroutine(EKPNKPIMMAB(AssetPath, AssetHash, loadContext.OnLoaded));
					if (!StopRequested)
					{
						// State 7 has no case, so the following call ends in default.
						State = 7;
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

		private object ReadCurrentD()
		{
			return Current;
		}

		/// <summary>
		/// Same as ResetUnsupportedA.
		/// </summary>
		public void ResetUnsupportedB()
		{
			throw new NotSupportedException();
		}

		public void ResetUnsupportedC()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrentE()
		{
			return Current;
		}

		/// <summary>
		/// The existence check and fallback run for the Resources load type rather than Downloaded.
		/// The retry runs for anything but Downloaded, as in MoveNext.
		/// </summary>
		public bool LoadRaidBossSprite()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				loadContext = new LoadCallbackHolder
				{
					Owner = this,
					OnLoaded = OnLoaded
				};
				AssetHash = 1uL;
				AssetHash = ResourceHandle.PackHandleAlt(4294967263u, 6u, Variant, 2u, 6u);
				AssetPath = "mstCardIDs" + Variant.ToString("raidBossData");
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
				{
					string path = AssetPath;
					string tempPath = string.Empty;
					AAJOLKHKGLG(AssetPath, ref path, ref tempPath);
					if (!ResourceManager.IsFileExists(path, AssetHash, tempPath))
					{
						Variant = 1u;
						AssetHash = ResourceHandle.PackHandleWide(4294967180u, 0u, Variant, 6u, 4u);
						AssetPath = "back_menu" + Variant.ToString("イベントストーリー");
					}
				}
				loadContext.LoadedSprite = null;
				Current = CoroutineHost.StartCoroutine(EKPNKPIMMAB(AssetPath, AssetHash, loadContext.OnSpriteLoaded04));
				if (!StopRequested)
				{
					State = 0;
				}
				return false;
			case 1u:
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && loadContext.LoadedSprite == null)
				{
					// Unlike most retries in this class, this one re-addresses with Variant 0.
					Variant = 0u;
					AssetHash = ResourceHandle.PackHandleAlt(4294967239u, 5u, Variant, 7u, 7u);
					AssetPath = "データの引き継ぎが完了しました。一度タイトルへ戻ります。" + Variant.ToString("https://dev-cdn.example");
					Current = CoroutineHost.StartCoroutine(EKPNKPIMMAB(AssetPath, AssetHash, loadContext.OnLoaded));
					if (!StopRequested)
					{
						State = 3;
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

		private object ReadCurrentF()
		{
			return Current;
		}

		/// <summary>
		/// Same as ResetUnsupportedA.
		/// </summary>
		public void ResetUnsupportedD()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Performs no setup; every field starts at whatever default its declaration gives.
		/// </summary>
		[DebuggerHidden]
		public SpriteLoadEnumerator5()
		{
		}

		/// <summary>
		/// Uses the same load-type checks as LoadRaidBossSprite, with OnSpriteLoaded08 for the
		/// first attempt. Stages return false and finishing returns true.
		/// </summary>
		public bool LoadCharaScaleSprite()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				loadContext = new LoadCallbackHolder
				{
					Owner = this,
					OnLoaded = OnLoaded
				};
				AssetHash = 1uL;
				AssetHash = ResourceHandle.PackHandle(4294967182u, 1u, Variant, 1u, 4u);
				AssetPath = "type" + Variant.ToString("CheckFilePathError");
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
				{
					string path = AssetPath;
					string tempPath = string.Empty;
					AAJOLKHKGLG(AssetPath, ref path, ref tempPath);
					if (!ResourceManager.IsFileExists(path, AssetHash, tempPath))
					{
						Variant = 1u;
						AssetHash = ResourceHandle.PackHandleWide(55u, 5u, Variant, 8u, 0u);
						AssetPath = "chara_scale" + Variant.ToString("stone");
					}
				}
				loadContext.LoadedSprite = null;
				Current = CoroutineHost.StartCoroutine(EKPNKPIMMAB(AssetPath, AssetHash, loadContext.OnSpriteLoaded08));
				if (!StopRequested)
				{
					State = 1;
				}
				return false;
			case 1u:
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && loadContext.LoadedSprite == null)
				{
					Variant = 1u;
					AssetHash = ResourceHandle.PackHandle(4294967265u, 3u, Variant, 2u, 0u);
					AssetPath = "mst_union_id" + Variant.ToString("readFlg");
					Current = CoroutineHost.StartCoroutine(EKPNKPIMMAB(AssetPath, AssetHash, loadContext.OnLoaded));
					if (!StopRequested)
					{
						// State 7 has no case, so the next call returns true from default.
						State = 7;
					}
					return false;
				}
				State = -1;
				return true;
			case 2u:
				State = -1;
				return true;
			default:
				return true;
			}
		}

		/// <summary>
		/// Checks existence for Downloaded content and retries for anything except Downloaded, as
		/// MoveNext does. The first attempt reports through OnSpriteLoaded17.
		/// </summary>
		public bool LoadHelpUserSprite()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				loadContext = new LoadCallbackHolder
				{
					Owner = this,
					OnLoaded = OnLoaded
				};
				AssetHash = 1uL;
				AssetHash = ResourceHandle.PackHandleAlt(66u, 7u, Variant, 4u, 8u);
				AssetPath = "helpUserID" + Variant.ToString("presentCount");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string path = AssetPath;
					string tempPath = string.Empty;
					AAJOLKHKGLG(AssetPath, ref path, ref tempPath);
					if (!ResourceManager.IsFileExists(path, AssetHash, tempPath))
					{
						Variant = 1u;
						AssetHash = ResourceHandle.PackHandle(64u, 4u, Variant, 5u, 0u);
						AssetPath = "bgm_play" + Variant.ToString("targetsData");
					}
				}
				loadContext.LoadedSprite = null;
				Current = CoroutineHost.StartCoroutine(EKPNKPIMMAB(AssetPath, AssetHash, loadContext.OnSpriteLoaded17));
				if (!StopRequested)
				{
					State = 1;
				}
				return false;
			case 1u:
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && loadContext.LoadedSprite == null)
				{
					Variant = 1u;
					AssetHash = ResourceHandle.PackHandleWide(4294967245u, 5u, Variant, 5u, 5u);
					AssetPath = "back_data" + Variant.ToString("story_name");
					Current = CoroutineHost.StartCoroutine(EKPNKPIMMAB(AssetPath, AssetHash, loadContext.OnLoaded));
					if (!StopRequested)
					{
						// State 8 has no case, so the following call returns true from default.
						State = 8;
					}
					return false;
				}
				State = -1;
				return true;
			case 2u:
				State = -1;
				return true;
			default:
				return true;
			}
		}

		private object ReadCurrentG()
		{
			return Current;
		}

		/// <summary>
		/// Returns true from every branch, including finished and stopped states, so the result
		/// cannot tell a caller that the sequence has ended.
		/// </summary>
		public bool LoadEventSprite()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				loadContext = new LoadCallbackHolder
				{
					Owner = this,
					OnLoaded = OnLoaded
				};
				AssetHash = 1uL;
				AssetHash = ResourceHandle.PackHandleWide(95u, 6u, Variant, 7u, 1u);
				AssetPath = "00" + Variant.ToString("mst_event_id");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string path = AssetPath;
					string tempPath = string.Empty;
					AAJOLKHKGLG(AssetPath, ref path, ref tempPath);
					if (!ResourceManager.IsFileExists(path, AssetHash, tempPath))
					{
						Variant = 1u;
						AssetHash = ResourceHandle.PackHandleWide(4294967224u, 2u, Variant, 2u, 6u);
						AssetPath = "backData" + Variant.ToString("gacha_consume_item_ko");
					}
				}
				loadContext.LoadedSprite = null;
				Current = CoroutineHost.StartCoroutine(EKPNKPIMMAB(AssetPath, AssetHash, loadContext.OnSpriteLoaded03));
				if (!StopRequested)
				{
					State = 0;
				}
				return true;
			case 1u:
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && loadContext.LoadedSprite == null)
				{
					// The retry here uses Variant 0.
					Variant = 0u;
					AssetHash = ResourceHandle.PackHandleAlt(4294967241u, 0u, Variant, 4u, 5u);
					AssetPath = "result_lvup_upbp_info" + Variant.ToString("skillName");
					Current = CoroutineHost.StartCoroutine(EKPNKPIMMAB(AssetPath, AssetHash, loadContext.OnLoaded));
					if (!StopRequested)
					{
						State = 7;
					}
					return true;
				}
				State = -1;
				return true;
			case 2u:
				State = -1;
				return true;
			default:
				return true;
			}
		}

		/// <summary>
		/// Same effect as ClearCompletedFlagA.
		/// </summary>
		public void ClearCompletedFlagF()
		{
			StopRequested = false;
			State = -1;
		}

		private object ReadCurrentH()
		{
			return Current;
		}

		private object ReadCurrentI()
		{
			return Current;
		}

		/// <summary>
		/// Same effect as SetCompletedFlagA and Dispose.
		/// </summary>
		public void SetCompletedFlagD()
		{
			StopRequested = true;
			State = -1;
		}

		public void ResetUnsupportedE()
		{
			throw new NotSupportedException();
		}

		public void SetCompletedFlagE()
		{
			StopRequested = true;
			State = -1;
		}

		private object ReadCurrentJ()
		{
			return Current;
		}

		/// <summary>
		/// Generic IEnumerator&lt;object&gt; view of the same Current.
		/// </summary>
		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return Current;
			}
		}

		private object ReadCurrentK()
		{
			return Current;
		}

		public void SetCompletedFlagF()
		{
			StopRequested = true;
			State = -1;
		}

		private object ReadCurrentL()
		{
			return Current;
		}

		public void ClearCompletedFlagD()
		{
			StopRequested = false;
			State = -1;
		}

		/// <summary>
		/// Marks the sequence stopped. A stage still running won't store its next State, so the
		/// following MoveNext returns false.
		/// </summary>
		[DebuggerHidden]
		public void Dispose()
		{
			StopRequested = true;
			State = -1;
		}

		private object ReadCurrentM()
		{
			return Current;
		}

		/// <summary>
		/// Returns true while a coroutine has been started for the host to wait on, and false once
		/// finished. Example: under a non-Downloaded type with Variant 5, stage 0 loads
		/// ca_stand_000000005. If LoadedSprite is still null, stage 1 loads ca_stand_000000001
		/// through OnLoaded and sets State 2, and stage 2 then returns false.
		/// </summary>
		public bool MoveNext()
		{
			uint step = (uint)State;
			State = -1;
			switch (step)
			{
			case 0u:
				loadContext = new LoadCallbackHolder
				{
					Owner = this,
					OnLoaded = OnLoaded
				};
				AssetHash = 0uL;
				AssetHash = ResourceHandle.PackHandle(26u, 6u, Variant, 6u, 3u);
				// The format "000000000" zero-pads to nine digits, so Variant 5 yields
				// "card_stand/ca_stand_000000005".
				AssetPath = "card_stand/ca_stand_" + Variant.ToString("000000000");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string path = AssetPath;
					string tempPath = string.Empty;
					AAJOLKHKGLG(AssetPath, ref path, ref tempPath);
					if (!ResourceManager.IsFileExists(path, AssetHash, tempPath))
					{
						Variant = 1u;
						// Uses the same packer and arguments as above; only Variant changes, to 1.
						AssetHash = ResourceHandle.PackHandle(26u, 6u, Variant, 6u, 3u);
						AssetPath = "card_stand/ca_stand_" + Variant.ToString("000000000");
					}
				}
				loadContext.LoadedSprite = null;
				// The first attempt reports through RelayLoadedSpriteSecond; the retry in stage 1
				// uses OnLoaded.
				Current = CoroutineHost.StartCoroutine(EKPNKPIMMAB(AssetPath, AssetHash, loadContext.RelayLoadedSpriteSecond));
				if (!StopRequested)
				{
					State = 1;
				}
				return true;
			case 1u:
				// Retries only for non-Downloaded load types whose first attempt left LoadedSprite
				// null. Missing Downloaded content was already redirected to Variant 1 in stage 0.
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && loadContext.LoadedSprite == null)
				{
					Variant = 1u;
					AssetHash = ResourceHandle.PackHandle(26u, 6u, Variant, 6u, 3u);
					AssetPath = "card_stand/ca_stand_" + Variant.ToString("000000000");
					Current = CoroutineHost.StartCoroutine(EKPNKPIMMAB(AssetPath, AssetHash, loadContext.OnLoaded));
					if (!StopRequested)
					{
						State = 2;
					}
					return true;
				}
				// The sprite is present or the type is Downloaded, so the sequence ends here with
				// false.
				State = -1;
				return false;
			// Stage 2 runs after the retry coroutine finishes and only ends the sequence.
			case 2u:
				State = -1;
				return false;
			default:
				return false;
			}
		}

		private object ReadCurrentN()
		{
			return Current;
		}

		private object ReadCurrentO()
		{
			return Current;
		}

		/// <summary>
		/// Same as ResetUnsupportedA.
		/// </summary>
		public void ResetUnsupportedF()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same effect as ClearCompletedFlagA.
		/// </summary>
		public void ClearCompletedFlagE()
		{
			StopRequested = false;
			State = -1;
		}

		/// <summary>
		/// Same as ResetUnsupportedA.
		/// </summary>
		public void ResetUnsupportedG()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same as ReadCurrentA2.
		/// </summary>
		private object ReadCurrentP()
		{
			return Current;
		}
	}
}
