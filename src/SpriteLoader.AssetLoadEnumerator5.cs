/*
 * Runs a two-step sprite load for one asset name as a small state machine kept in State. Case 0 of
 * each MoveNext variant parses a number from AssetName, packs it with constants into AssetKey, and
 * starts SpriteLoader.LoadSpriteRoutine on CoroutineHost for a prefixed path. It routes the result
 * through a new BackMenuSpriteHolder and stores the returned handle as Current. Case 1 checks the
 * holder's LoadedSprite and, if it is still null, starts one fallback load with a fixed path and
 * the caller's OnLoaded. The stop, resume and Dispose methods change the same IsStopped and State
 * fields that these steps read and write.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public static partial class SpriteLoader {
	private sealed partial class AssetLoadEnumerator5 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
		/// <summary>
		/// Packed key handed to LoadSpriteRoutine. Case 0 and case 1 each rebuild it from AssetId
		/// with a different ResourceHandle packer and different constants, so the fallback load
		/// never reuses the first key.
		/// </summary>
		internal ulong AssetKey;
		/// <summary>
		/// Numeric part of AssetName, parsed in case 0 and reused by the fallback packing in case
		/// 1. Case 1 therefore relies on case 0 having run on this instance.
		/// </summary>
		internal uint AssetId;
		/// <summary>
		/// Input name that must be assigned before the first MoveNext, because case 0 both searches
		/// it and appends it to the path prefix. A null name makes LastIndexOf throw
		/// NullReferenceException.
		/// </summary>
		internal string AssetName;
		/// <summary>
		/// For the first load this is a fixed prefix followed by AssetName. The fallback overwrites
		/// it with a fixed string that does not contain AssetName.
		/// </summary>
		internal string AssetPath;
		/// <summary>
		/// Caller's callback. Case 0 copies it into CallbackScope.Callback, and case 1 passes that
		/// copy unchanged to the fallback load, while the first load goes through a holder method
		/// instead.
		/// </summary>
		internal System.Action<ulong, ResourceHandle, UnityEngine.Sprite> OnLoaded;
		/// <summary>
		/// Result of the latest StartCoroutine call from any step. Both Current properties and
		/// every private getter below return it.
		/// </summary>
		internal object CoroutineHandle;
		/// <summary>
		/// Set by the stop methods and Dispose, and cleared by the resume methods. While it is
		/// true, a step leaves State at -1 instead of advancing it.
		/// </summary>
		internal bool IsStopped;
		/// <summary>
		/// Step index read at the top of each MoveNext variant. A value of 0 enters the first load
		/// and 1 the check-and-fallback. Any other value, including -1 (4294967295 after the uint
		/// cast), matches no case.
		/// </summary>
		internal int State;
		/// <summary>
		/// Created fresh by case 0 on each run. Case 1 reads LoadedSprite from it to decide whether
		/// the fallback is needed.
		/// </summary>
		private BackMenuSpriteHolder CallbackScope;
		/// <summary>
		/// Current yields the handle of the load just started, so a driver that waits on it sees
		/// that load first, before the next step checks LoadedSprite.
		/// </summary>
		object System.Collections.IEnumerator.Current => CoroutineHandle;
		object System.Collections.Generic.IEnumerator<object>.Current => CoroutineHandle;
		/// <summary>
		/// Rewinding through IEnumerator.Reset is not supported. A new run only happens when State
		/// holds 0 again.
		/// </summary>
		public void Reset() => throw new System.NotSupportedException();
		public bool MoveNext() => MoveNext56();

		/// <summary>
		/// Returns true after each load it starts. After the fallback, case 1 sets State back to 1,
		/// so every further call re-checks LoadedSprite and may start the fallback again until a
		/// sprite is present.
		/// </summary>
		public bool MoveNextCardData() {
			// The uint cast folds every negative State into a large value that matches no case.
			uint a = (uint)State;
			// State is cleared before the switch, so if a step throws (for example in uint.Parse)
			// the enumerator stays at -1 and later calls to this method return false.
			State = -1;
			switch (a) {
			case 0:
				CallbackScope = new SpriteLoader.AssetLoadEnumerator5.BackMenuSpriteHolder();
				CallbackScope.Callback = OnLoaded;
				AssetKey = 0ul;
				// Example: AssetName "42" has no marker, so LastIndexOf gives -1, the start index
				// is 0, and AssetId is 42. uint.Parse throws FormatException on text that is not
				// an unsigned integer, and OverflowException above 4294967295.
				AssetId = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("cardData") + 1));
				AssetKey = ResourceHandle.PackHandleWide(4294967270u, 4294967261u, AssetId, 0u, 6u);
				AssetPath = "story_title" + AssetName;
				CallbackScope.LoadedSprite = null;
				// The holder's OnSpriteLoaded receives this first load rather than OnLoaded
				// directly; the holder keeps OnLoaded in its Callback field.
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(CallbackScope.OnSpriteLoaded)));
				// State advances only while IsStopped is false. If a stop method ran during this
				// step, State stays at -1 and the next call matches no case.
				if (!IsStopped) {
					State = 1;
				}
				return true;
			case 1:
				// A non-null sprite ends the run: the break falls through to return false without
				// starting the fallback.
				if (CallbackScope.LoadedSprite != null) {
					break;
				}
				AssetPath = "{0} / {1}";
				AssetKey = ResourceHandle.PackHandleAlt(4294967278u, 97u, AssetId, 3u, 2u);
				// The fallback passes the caller's callback straight through, so this load is not
				// routed through the holder.
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, CallbackScope.Callback));
				if (!IsStopped) {
					State = 1;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Each private handle getter in this class returns CoroutineHandle, the same value exposed
		/// through Current.
		/// </summary>
		private object GetHandle() {
			return CoroutineHandle;
		}
		private object ReadHandle() {
			return CoroutineHandle;
		}
		private object FetchHandle() {
			return CoroutineHandle;
		}

		/// <summary>
		/// Case 1 sets State to 2, which no case handles, and returns false after starting the
		/// fallback. The fallback therefore runs at most once per run.
		/// </summary>
		public bool MoveNextStoryName() {
			uint a = (uint)State;
			State = -1;
			switch (a) {
			case 0:
				CallbackScope = new SpriteLoader.AssetLoadEnumerator5.BackMenuSpriteHolder();
				CallbackScope.Callback = OnLoaded;
				AssetKey = 0ul;
				// With +1, as in the other steps, a missing marker gives start 0 and the whole name
				// goes to uint.Parse.
				AssetId = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("def") + 1));
				AssetKey = ResourceHandle.PackHandleAlt(4294967290u, 4294967177u, AssetId, 6u, 3u);
				AssetPath = "story_name" + AssetName;
				CallbackScope.LoadedSprite = null;
				// Same shape as the first step of the other variants, but here the holder's
				// OnSpriteFetched receives the first load.
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(CallbackScope.OnSpriteFetched)));
				if (!IsStopped) {
					State = 1;
				}
				return true;
			case 1:
				if (CallbackScope.LoadedSprite != null) {
					break;
				}
				AssetPath = "APIHeal";
				AssetKey = ResourceHandle.PackHandle(4294967269u, 85u, AssetId, 5u, 0u);
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, CallbackScope.Callback));
				if (!IsStopped) {
					State = 2;
				}
				// The false return tells the driver to stop iterating, so it does not wait on the
				// fallback handle now held in Current.
				return false;
			}
			return false;
		}

		private object PeekHandle() {
			return CoroutineHandle;
		}


		/// <summary>
		/// Clears IsStopped but also sets State to -1, so the MoveNext variants still match no
		/// case. No load starts again until State holds 0 or 1.
		/// </summary>
		public void ResumeLoad() {
			IsStopped = false;
			State = -1;
		}

		/// <summary>
		/// Has the same effect as ResumeLoad: State is left at -1, not 0, so no step re-runs.
		/// </summary>
		public void RestartLoad() {
			IsStopped = false;
			State = -1;
		}

		/// <summary>
		/// Throws NotSupportedException unconditionally, in the same way as Reset.
		/// </summary>
		public void SkipReset() {
			throw new System.NotSupportedException();
		}

		public void DenyReset() {
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// After the fallback, State becomes 6, which no case handles, while the method still
		/// returns true. The driver waits on that load once, and the next call returns false.
		/// </summary>
		public bool MoveNextLinkUrl() {
			uint a = (uint)State;
			State = -1;
			switch (a) {
			case 0:
				CallbackScope = new SpriteLoader.AssetLoadEnumerator5.BackMenuSpriteHolder();
				CallbackScope.Callback = OnLoaded;
				AssetKey = 1ul;
				AssetId = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("mst_unit_skill_id") + 1));
				AssetKey = ResourceHandle.PackHandle(4294967202u, 4294967215u, AssetId, 3u, 6u);
				AssetPath = "link_url" + AssetName;
				CallbackScope.LoadedSprite = null;
				// In this variant the holder's OnSpriteReceived handles the first load.
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(CallbackScope.OnSpriteReceived)));
				if (!IsStopped) {
					State = 1;
				}
				return true;
			case 1:
				if (CallbackScope.LoadedSprite != null) {
					break;
				}
				AssetPath = "not applicable";
				AssetKey = ResourceHandle.PackHandleAlt(60u, 24u, AssetId, 8u, 6u);
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, CallbackScope.Callback));
				if (!IsStopped) {
					State = 6;
				}
				return true;
			}
			return false;
		}

		private object QueryHandle() {
			return CoroutineHandle;
		}

		/// <summary>
		/// Marks the run stopped and moves State to -1, so the next call to any MoveNext variant
		/// matches no case. StopLoad, HaltLoad, CancelLoad, AbortLoad, CloseLoad, EndLoad and
		/// Dispose all do exactly this, and none of them touches the coroutine already held in
		/// CoroutineHandle.
		/// </summary>
		public void StopLoad() {
			IsStopped = true;
			State = -1;
		}

		public void HaltLoad() {
			IsStopped = true;
			State = -1;
		}

		/// <summary>
		/// Case 1 sets State to 3 and returns false, so the fallback is started once and never
		/// waited on by the driver.
		/// </summary>
		public bool MoveNextItemListDateLimit() {
			uint a = (uint)State;
			State = -1;
			switch (a) {
			case 0:
				CallbackScope = new SpriteLoader.AssetLoadEnumerator5.BackMenuSpriteHolder();
				CallbackScope.Callback = OnLoaded;
				AssetKey = 0ul;
				// Here the substring starts at the marker itself (+0), not after it. If the marker
				// is absent, LastIndexOf returns -1 and Substring(-1) throws
				// ArgumentOutOfRangeException, with State already at -1.
				AssetId = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("unitSkillDataList") + 0));
				AssetKey = ResourceHandle.PackHandleAlt(116u, 4294967267u, AssetId, 4u, 0u);
				AssetPath = "option_itemlist_date_limit" + AssetName;
				CallbackScope.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(CallbackScope.OnSpriteCompleted)));
				if (!IsStopped) {
					State = 1;
				}
				return true;
			case 1:
				if (CallbackScope.LoadedSprite != null) {
					break;
				}
				AssetPath = ":ss";
				AssetKey = ResourceHandle.PackHandleWide(0u, 4294967284u, AssetId, 5u, 6u);
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, CallbackScope.Callback));
				if (!IsStopped) {
					State = 3;
				}
				return false;
			}
			return false;
		}

		public void CancelLoad() {
			IsStopped = true;
			State = -1;
		}

		public void AbortLoad() {
			IsStopped = true;
			State = -1;
		}

		public void BlockReset() {
			throw new System.NotSupportedException();
		}

		private object ObtainHandle() {
			return CoroutineHandle;
		}
		private object ResolveHandle() {
			return CoroutineHandle;
		}

		public void RefuseReset() {
			throw new System.NotSupportedException();
		}

		public void ReopenLoad() {
			IsStopped = false;
			State = -1;
		}

		/// <summary>
		/// The fallback sets State to 4, which no case handles, and returns true. The driver waits
		/// on that load once, and the next call returns false.
		/// </summary>
		public bool MoveNextBattleData() {
			uint a = (uint)State;
			State = -1;
			switch (a) {
			case 0:
				CallbackScope = new SpriteLoader.AssetLoadEnumerator5.BackMenuSpriteHolder();
				CallbackScope.Callback = OnLoaded;
				AssetKey = 0ul;
				AssetId = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("common_symbol_colon_half") + 1));
				AssetKey = ResourceHandle.PackHandleAlt(10u, 27u, AssetId, 8u, 3u);
				AssetPath = "battleData" + AssetName;
				CallbackScope.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(CallbackScope.OnSpriteDelivered)));
				if (!IsStopped) {
					State = 1;
				}
				return true;
			case 1:
				if (CallbackScope.LoadedSprite != null) {
					break;
				}
				AssetPath = "battle_enemyappear_wave_";
				AssetKey = ResourceHandle.PackHandleWide(4294967263u, 4294967203u, AssetId, 8u, 2u);
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, CallbackScope.Callback));
				if (!IsStopped) {
					State = 4;
				}
				return true;
			}
			return false;
		}

		private object LookupHandle() {
			return CoroutineHandle;
		}

		public void CloseLoad() {
			IsStopped = true;
			State = -1;
		}

		/// <summary>
		/// Case 1 sets State to 3 and returns false, so the fallback is started but not waited on.
		/// </summary>
		public bool MoveNextUserRewardList() {
			uint a = (uint)State;
			State = -1;
			switch (a) {
			case 0:
				CallbackScope = new SpriteLoader.AssetLoadEnumerator5.BackMenuSpriteHolder();
				CallbackScope.Callback = OnLoaded;
				AssetKey = 0ul;
				// The +0 start means the substring begins at the marker rather than after it.
				AssetId = uint.Parse(AssetName.Substring(AssetName.LastIndexOf(".json") + 0));
				AssetKey = ResourceHandle.PackHandleWide(58u, 4294967276u, AssetId, 3u, 8u);
				AssetPath = "userRewardList" + AssetName;
				CallbackScope.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(CallbackScope.OnSpriteSupplied)));
				if (!IsStopped) {
					State = 1;
				}
				return true;
			case 1:
				if (CallbackScope.LoadedSprite != null) {
					break;
				}
				AssetPath = "user_nickname";
				AssetKey = ResourceHandle.PackHandleAlt(4294967262u, 28u, AssetId, 0u, 4u);
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, CallbackScope.Callback));
				if (!IsStopped) {
					State = 3;
				}
				return false;
			}
			return false;
		}

		private object SelectHandle() {
			return CoroutineHandle;
		}

		public void ForbidReset() {
			throw new System.NotSupportedException();
		}

		private object TakeHandle() {
			return CoroutineHandle;
		}

		public void AbortReset() {
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// The fallback sets State to 5 and returns true, so one wait on that load precedes a final
		/// false.
		/// </summary>
		public bool MoveNextWinFlag() {
			uint a = (uint)State;
			State = -1;
			switch (a) {
			case 0:
				CallbackScope = new SpriteLoader.AssetLoadEnumerator5.BackMenuSpriteHolder();
				CallbackScope.Callback = OnLoaded;
				AssetKey = 1ul;
				AssetId = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("rare_rate") + 1));
				AssetKey = ResourceHandle.PackHandle(4294967225u, 4294967264u, AssetId, 0u, 3u);
				AssetPath = "winFlg" + AssetName;
				CallbackScope.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(CallbackScope.OnSpriteLoaded)));
				if (!IsStopped) {
					State = 1;
				}
				return true;
			case 1:
				if (CallbackScope.LoadedSprite != null) {
					break;
				}
				AssetPath = "userID";
				AssetKey = ResourceHandle.PackHandleWide(4294967186u, 125u, AssetId, 5u, 6u);
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, CallbackScope.Callback));
				if (!IsStopped) {
					State = 5;
				}
				return true;
			}
			return false;
		}

		public void NoReset() {
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// The fallback sets State to 2 and returns true. The next call matches no case and returns
		/// false.
		/// </summary>
		public bool MoveNextGameOptionButton() {
			uint a = (uint)State;
			State = -1;
			switch (a) {
			case 0:
				CallbackScope = new SpriteLoader.AssetLoadEnumerator5.BackMenuSpriteHolder();
				CallbackScope.Callback = OnLoaded;
				AssetKey = 1ul;
				AssetId = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("cad_ribbon_{0}") + 0));
				AssetKey = ResourceHandle.PackHandleAlt(97u, 38u, AssetId, 7u, 4u);
				AssetPath = "option_gameoption_button_low" + AssetName;
				CallbackScope.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(CallbackScope.OnSpriteFetched)));
				if (!IsStopped) {
					State = 1;
				}
				return true;
			case 1:
				if (CallbackScope.LoadedSprite != null) {
					break;
				}
				AssetPath = "id";
				AssetKey = ResourceHandle.PackHandle(4294967206u, 26u, AssetId, 8u, 6u);
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, CallbackScope.Callback));
				if (!IsStopped) {
					State = 2;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// The constructor leaves State at its default of 0, so the first MoveNext call enters case
		/// 0. AssetName and OnLoaded must be assigned before that call.
		/// </summary>
		[System.Diagnostics.DebuggerHiddenAttribute]
		public AssetLoadEnumerator5() {}

		/// <summary>
		/// The fallback sets State to 6 and returns true, so the run ends on the following call.
		/// </summary>
		public bool MoveNextCharaForm() {
			uint a = (uint)State;
			State = -1;
			switch (a) {
			case 0:
				CallbackScope = new SpriteLoader.AssetLoadEnumerator5.BackMenuSpriteHolder();
				CallbackScope.Callback = OnLoaded;
				AssetKey = 0ul;
				AssetId = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("story_name") + 0));
				AssetKey = ResourceHandle.PackHandleAlt(58u, 4294967264u, AssetId, 8u, 2u);
				AssetPath = "chara_form" + AssetName;
				CallbackScope.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(CallbackScope.OnSpriteSupplied)));
				if (!IsStopped) {
					State = 1;
				}
				return true;
			case 1:
				if (CallbackScope.LoadedSprite != null) {
					break;
				}
				AssetPath = "push_text";
				AssetKey = ResourceHandle.PackHandle(33u, 4294967200u, AssetId, 0u, 3u);
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, CallbackScope.Callback));
				if (!IsStopped) {
					State = 6;
				}
				return true;
			}
			return false;
		}

		public void EndLoad() {
			IsStopped = true;
			State = -1;
		}

		private object PickHandle() {
			return CoroutineHandle;
		}
		private object CurrentHandle() {
			return CoroutineHandle;
		}

		public bool MoveNextEndTime() {
			uint a = (uint)State;
			State = -1;
			switch (a) {
			case 0:
				CallbackScope = new SpriteLoader.AssetLoadEnumerator5.BackMenuSpriteHolder();
				CallbackScope.Callback = OnLoaded;
				AssetKey = 1ul;
				// Uses the same +0 start as the other +0 variants: the substring begins at the
				// marker string as written.
				AssetId = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("エリアマスタは読み込まれていない") + 0));
				AssetKey = ResourceHandle.PackHandleWide(22u, 4294967170u, AssetId, 6u, 0u);
				AssetPath = "end_time" + AssetName;
				CallbackScope.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(CallbackScope.OnSpriteResolved)));
				if (!IsStopped) {
					State = 1;
				}
				return true;
			case 1:
				if (CallbackScope.LoadedSprite != null) {
					break;
				}
				AssetPath = "befPoint";
				AssetKey = ResourceHandle.PackHandleWide(11u, 4294967254u, AssetId, 1u, 0u);
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, CallbackScope.Callback));
				if (!IsStopped) {
					State = 4;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// This variant returns true after the switch, so both the sprite-found break and any
		/// unmatched State, including -1 after a stop, report true. The fallback step instead
		/// returns false and sets State to 0, so a later call starts the first load again with a
		/// new holder.
		/// </summary>
		public bool MoveNextEventStoryId() {
			uint a = (uint)State;
			State = -1;
			switch (a) {
			case 0:
				CallbackScope = new SpriteLoader.AssetLoadEnumerator5.BackMenuSpriteHolder();
				CallbackScope.Callback = OnLoaded;
				AssetKey = 0ul;
				AssetId = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("selected_card_param") + 0));
				AssetKey = ResourceHandle.PackHandleWide(4294967277u, 4294967219u, AssetId, 5u, 4u);
				AssetPath = "mstEventStoryID" + AssetName;
				CallbackScope.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(CallbackScope.OnSpriteSupplied)));
				if (!IsStopped) {
					State = 1;
				}
				return true;
			case 1:
				if (CallbackScope.LoadedSprite != null) {
					break;
				}
				AssetPath = "com_icon_areadisplay_gacha";
				AssetKey = ResourceHandle.PackHandleWide(96u, 4294967240u, AssetId, 6u, 4u);
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, CallbackScope.Callback));
				if (!IsStopped) {
					State = 0;
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Case 0 sets State to 0 and returns false. A repeated call therefore re-enters case 0
		/// with a new holder, and case 1 runs only if State is set to 1 directly.
		/// </summary>
		public bool MoveNextGachaDisplayId() {
			uint a = (uint)State;
			State = -1;
			switch (a) {
			case 0:
				CallbackScope = new SpriteLoader.AssetLoadEnumerator5.BackMenuSpriteHolder();
				CallbackScope.Callback = OnLoaded;
				AssetKey = 1ul;
				AssetId = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("PopupDataConfirm") + 1));
				AssetKey = ResourceHandle.PackHandleWide(4294967227u, 26u, AssetId, 0u, 4u);
				AssetPath = "gachaDisplayId" + AssetName;
				CallbackScope.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(CallbackScope.OnSpriteFetched)));
				if (!IsStopped) {
					State = 0;
				}
				return false;
			case 1:
				if (CallbackScope.LoadedSprite != null) {
					break;
				}
				AssetPath = "deckData";
				AssetKey = ResourceHandle.PackHandleAlt(4294967294u, 4294967176u, AssetId, 2u, 4u);
				CoroutineHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadSpriteRoutine(AssetPath, AssetKey, CallbackScope.Callback));
				if (!IsStopped) {
					State = 8;
				}
				return false;
			}
			return false;
		}

		private object ActiveHandle() {
			return CoroutineHandle;
		}
		private object PendingHandle() {
			return CoroutineHandle;
		}

		/// <summary>
		/// IDisposable.Dispose only flags the run stopped and sets State to -1. It does not stop
		/// the coroutine held in CoroutineHandle.
		/// </summary>
		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Dispose() {
			IsStopped = true;
			State = -1;
		}

		/// <summary>
		/// Like Reset, this method and the similar ones below throw NotSupportedException
		/// unconditionally.
		/// </summary>
		public void UnsupportedReset() {
			throw new System.NotSupportedException();
		}

		public void RejectRestart() {
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Returns the handle of the most recent load started by any step.
		/// </summary>
		private object StoredHandle() {
			return CoroutineHandle;
		}
		private object HeldHandle() {
			return CoroutineHandle;
		}

		/// <summary>
		/// Throws NotSupportedException, so the enumerator offers no way to restart from inside
		/// this method.
		/// </summary>
		public void CancelRestart() {
			throw new System.NotSupportedException();
		}
	}
}
