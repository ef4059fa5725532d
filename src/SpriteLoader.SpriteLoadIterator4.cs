/*
 * Loads a sprite for a numeric source id through Unity coroutines. It tries a primary asset first
 * and falls back to a second asset when the first gives no sprite. Each loader method in the
 * iterator class is a hand-driven state machine. State 0 builds a fresh SpriteLoadClosure, packs
 * an asset key from SourceId, builds a path and starts LoadSpriteRoutine on CoroutineHost. State 1
 * checks the closure's LoadedSprite and, if it is null, starts the fallback load, which reports
 * straight to OnLoaded. The started coroutine is stored in CurrentRoutine, which both Current
 * getters return, so an enclosing coroutine yields on it between steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
#region DLL_REFERENCE
using UnityEngine;
#endregion

public static partial class SpriteLoader
{
	private sealed partial class AssetLoadEnumerator4 : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class SpriteCallbackForwarder
		{
			/// <summary>
			/// Only a non-null sprite reaches Callback, but LoadedSprite is assigned either way. A
			/// failed load therefore overwrites any earlier sprite with null, and a later null
			/// check sees that failure.
			/// </summary>
			internal void ForwardSpriteLoaded1(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			/// <summary>
			/// ForwardSpriteLoaded2 through ForwardSpriteLoaded22 have the same body as
			/// ForwardSpriteLoaded1. A change to the null rule or to the order of the callback and
			/// the store has to be made in each of them.
			/// </summary>
			internal void ForwardSpriteLoaded2(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded3(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded4(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded5(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded6(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded7(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded8(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded9(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded10(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded11(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded12(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded13(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded14(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded15(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded16(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded17(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded18(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded19(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded20(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded21(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded22(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
		}
	}

	private sealed partial class SpriteLoadIterator4 : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Key for the load being started. A step overwrites it with the packed primary key in
		/// state 0 and with the fallback key in state 1, then passes it to LoadSpriteRoutine
		/// together with AssetPath.
		/// </summary>
		internal ulong AssetKey;

		/// <summary>
		/// Input that must be set before the first step. It feeds every packed key and each primary
		/// path.
		/// </summary>
		internal uint SourceId;

		internal string AssetPath;

		/// <summary>
		/// The caller's callback. State 0 copies it into the closure, and the fallback load
		/// receives that copy directly.
		/// </summary>
		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

		/// <summary>
		/// The coroutine started by the latest step that started one. Both Current getters and
		/// every GetCurrentRoutine helper return it.
		/// </summary>
		internal object CurrentRoutine;

		/// <summary>
		/// When true, a step that starts a load leaves State at -1 instead of advancing it, so the
		/// following step returns false from the default branch.
		/// </summary>
		internal bool SkipYield;

		/// <summary>
		/// In the shown steps, 0 starts the primary load, 1 checks its result and 2 finishes after
		/// the fallback. -1 or any value with no case returns false.
		/// </summary>
		internal int State;

		/// <summary>
		/// Replaced on every run from state 0. It carries the sprite reported by the primary load
		/// so that state 1 can test it.
		/// </summary>
		private SpriteLoadClosure loadClosure;

		/// <summary>
		/// Throws instead of rewinding, so this method never sets State back to 0.
		/// </summary>
		public void Reset50()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Sets State to -1, so the next step returns false. It also sets SkipYield, which keeps
		/// any step that starts a load from advancing State.
		/// </summary>
		public void Dispose50()
		{
			SkipYield = true;
			State = -1;
		}

		public bool MoveNext53()
		{
			// State is cleared to -1 before dispatch. If a step throws or takes a branch that does
			// not set it, the iterator ends on the next call.
			int previousState = State;
			State = -1;
			switch (previousState)
			{
			case 0:
				loadClosure = new SpriteLoadClosure();
				loadClosure.owner = this;
				loadClosure.OnSpriteLoaded = OnLoaded;
				AssetKey = 0uL;
				AssetKey = ResourceHandle.PackHandleWide(35u, 6u, SourceId, 3u, 3u);
				// The primary path is a fixed prefix followed by SourceId formatted with the given
				// format string.
				AssetPath = "userID" + SourceId.ToString("chara_birthday");
				// Cleared so that state 1 sees null unless the primary load reports a sprite.
				loadClosure.LoadedSprite = null;
				// The coroutine handle becomes Current, so a driving coroutine waits for the
				// primary load to finish before it calls the next step.
				CurrentRoutine = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, loadClosure.HandleSpriteLoaded13));
				if (!SkipYield)
				{
					State = 1;
				}
				return true;
			case 1:
				// Falls back only when the primary load left no sprite. The fallback passes the
				// closure's OnSpriteLoaded, the caller's callback, rather than a closure hook.
				if (loadClosure.LoadedSprite == null)
				{
					AssetPath = "event_status";
					AssetKey = ResourceHandle.PackHandleAlt(24u, 1u, SourceId, 4u, 0u);
					CurrentRoutine = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, loadClosure.OnSpriteLoaded));
					if (!SkipYield)
					{
						State = 2;
					}
					return true;
				}
				break;
			case 2:
				break;
			default:
				return false;
			}
			// Reached after a found primary sprite or after the fallback. State stays -1, so the
			// trace is: state 0 returns true, state 1 returns true, state 2 returns true, and the
			// next call returns false.
			State = -1;
			return true;
		}

		public void ThrowOnSeek()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentRoutine()
		{
			return CurrentRoutine;
		}

		public void ThrowOnClone()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentRoutine2()
		{
			return CurrentRoutine;
		}

		private object GetCurrentRoutine3()
		{
			return CurrentRoutine;
		}

		public void ThrowOnPause()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same two-step shape as MoveNext53 with different keys and paths. The primary load
		/// reports through OnSpriteForwardedF, and every exit from cases 0 to 2 returns true.
		/// </summary>
		public bool LoadMstInfoSprites()
		{
			int previousState = State;
			State = -1;
			switch (previousState)
			{
			case 0:
				loadClosure = new SpriteLoadClosure();
				loadClosure.owner = this;
				loadClosure.OnSpriteLoaded = OnLoaded;
				AssetKey = 1uL;
				AssetKey = ResourceHandle.PackHandleAlt(29u, 8u, SourceId, 7u, 5u);
				AssetPath = "#,0" + SourceId.ToString("charaID");
				loadClosure.LoadedSprite = null;
				// The primary result arrives through a closure method, not OnLoaded directly. That
				// method is what gives state 1 a value to test.
				CurrentRoutine = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, loadClosure.OnSpriteForwardedF));
				if (!SkipYield)
				{
					State = 1;
				}
				return true;
			case 1:
				if (loadClosure.LoadedSprite == null)
				{
					AssetPath = "mstInfoID";
					AssetKey = ResourceHandle.PackHandleAlt(4294967184u, 6u, SourceId, 1u, 2u);
					CurrentRoutine = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, loadClosure.OnSpriteLoaded));
					if (!SkipYield)
					{
						State = 2;
					}
					return true;
				}
				break;
			case 2:
				break;
			default:
				return false;
			}
			State = -1;
			return true;
		}

		[DebuggerHidden]
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentRoutine;
			}
		}

		private object GetCurrentRoutine4()
		{
			return CurrentRoutine;
		}

		private object GetCurrentRoutine5()
		{
			return CurrentRoutine;
		}

		private object GetCurrentRoutine6()
		{
			return CurrentRoutine;
		}

		private object GetCurrentRoutine7()
		{
			return CurrentRoutine;
		}

		private object GetCurrentRoutine8()
		{
			return CurrentRoutine;
		}

		[DebuggerHidden]
		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentRoutine;
			}
		}

		private object GetCurrentRoutine9()
		{
			return CurrentRoutine;
		}

		private object GetCurrentRoutine10()
		{
			return CurrentRoutine;
		}

		private object GetCurrentRoutine11()
		{
			return CurrentRoutine;
		}

		public void ThrowOnFlush()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentRoutine12()
		{
			return CurrentRoutine;
		}

		private object GetCurrentRoutine13()
		{
			return CurrentRoutine;
		}

		/// <summary>
		/// Unlike CancelLoad, this clears SkipYield, so a step run from state 0 or 1 would again
		/// advance State after starting a load. State still ends at -1.
		/// </summary>
		public void ResetState()
		{
			SkipYield = false;
			State = -1;
		}

		/// <summary>
		/// Same primary-then-fallback pattern. The first step sets State to 1, so the next call
		/// goes straight to the fallback check. The first step returns true; every other branch returns false.
		/// </summary>
		public bool LoadCommonDecisionSprites()
		{
			int previousState = State;
			State = -1;
			switch (previousState)
			{
			case 0:
				loadClosure = new SpriteLoadClosure();
				loadClosure.owner = this;
				loadClosure.OnSpriteLoaded = OnLoaded;
				AssetKey = 0uL;
				AssetKey = ResourceHandle.PackHandleAlt(90u, 0u, SourceId, 2u, 3u);
				AssetPath = "common_decision" + SourceId.ToString("name");
				loadClosure.LoadedSprite = null;
				// Like MoveNext53, the primary load reports through HandleSpriteLoaded13 before
				// state 1 checks LoadedSprite.
				CurrentRoutine = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, loadClosure.HandleSpriteLoaded13));
				if (!SkipYield)
				{
					State = 1;
				}
				return true;
			case 1:
				if (loadClosure.LoadedSprite == null)
				{
					AssetPath = "charaIcon";
					AssetKey = ResourceHandle.PackHandleWide(4294967181u, 3u, SourceId, 6u, 5u);
					CurrentRoutine = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, loadClosure.OnSpriteLoaded));
					if (!SkipYield)
					{
						State = 2;
					}
					return false;
				}
				break;
			case 2:
				break;
			default:
				return false;
			}
			State = -1;
			return false;
		}

		private object GetCurrentRoutine14()
		{
			return CurrentRoutine;
		}

		/// <summary>
		/// The primary result arrives through HandleSpriteLoaded16. Trace: state 0 returns true,
		/// state 1 without a sprite starts the fallback and returns true, and state 2 or state 1
		/// with a sprite returns false.
		/// </summary>
		public bool LoadCardFlameSprites()
		{
			int previousState = State;
			State = -1;
			switch (previousState)
			{
			case 0:
				loadClosure = new SpriteLoadClosure();
				loadClosure.owner = this;
				loadClosure.OnSpriteLoaded = OnLoaded;
				AssetKey = 1uL;
				AssetKey = ResourceHandle.PackHandle(43u, 0u, SourceId, 7u, 4u);
				AssetPath = "busho_status_card_flame/img_cardflame_" + SourceId.ToString("=");
				loadClosure.LoadedSprite = null;
				CurrentRoutine = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, loadClosure.HandleSpriteLoaded16));
				if (!SkipYield)
				{
					State = 1;
				}
				return true;
			case 1:
				if (loadClosure.LoadedSprite == null)
				{
					AssetPath = "evolution_type";
					AssetKey = ResourceHandle.PackHandleWide(4294967186u, 3u, SourceId, 4u, 0u);
					CurrentRoutine = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, loadClosure.OnSpriteLoaded));
					if (!SkipYield)
					{
						State = 2;
					}
					return true;
				}
				break;
			case 2:
				break;
			default:
				return false;
			}
			State = -1;
			return false;
		}

		public void ThrowOnRestart()
		{
			throw new NotSupportedException();
		}

		public void ThrowOnAbort()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentRoutine15()
		{
			return CurrentRoutine;
		}

		private object GetCurrentRoutine16()
		{
			return CurrentRoutine;
		}

		private object GetCurrentRoutine17()
		{
			return CurrentRoutine;
		}

		/// <summary>
		/// The primary result arrives through OnSpriteForwardedE. After the fallback starts, State
		/// becomes 7, which no case matches, so the next call returns false at the default branch
		/// without passing the case 2 exit.
		/// </summary>
		public bool LoadWebviewPrefab()
		{
			int previousState = State;
			State = -1;
			switch (previousState)
			{
			case 0:
				loadClosure = new SpriteLoadClosure();
				loadClosure.owner = this;
				loadClosure.OnSpriteLoaded = OnLoaded;
				AssetKey = 0uL;
				AssetKey = ResourceHandle.PackHandle(44u, 6u, SourceId, 2u, 4u);
				AssetPath = "y" + SourceId.ToString("未決済のアイテムがあるので処理を行います。");
				loadClosure.LoadedSprite = null;
				CurrentRoutine = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, loadClosure.OnSpriteForwardedE));
				if (!SkipYield)
				{
					State = 1;
				}
				return true;
			case 1:
				if (loadClosure.LoadedSprite == null)
				{
					AssetPath = "MenuPrefabs/Webview";
					AssetKey = ResourceHandle.PackHandleWide(4294967204u, 5u, SourceId, 8u, 4u);
					CurrentRoutine = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, loadClosure.OnSpriteLoaded));
					if (!SkipYield)
					{
						// With SkipYield false this is the only value set here; with SkipYield
						// true State stays -1, and the next call returns false in both cases.
						State = 7;
					}
					return true;
				}
				break;
			case 2:
				break;
			default:
				return false;
			}
			State = -1;
			return false;
		}

		public void ThrowOnSkip()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentRoutine18()
		{
			return CurrentRoutine;
		}

		public void ThrowOnRewind()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// The primary result arrives through HandleSpriteLoaded17. The fallback step sets State
		/// back to 1 and returns false. If the caller steps again, state 1 re-checks LoadedSprite
		/// and, while it is still null, starts the fallback again.
		/// </summary>
		public bool LoadPopupPrefabs()
		{
			int previousState = State;
			State = -1;
			switch (previousState)
			{
			case 0:
				loadClosure = new SpriteLoadClosure();
				loadClosure.owner = this;
				loadClosure.OnSpriteLoaded = OnLoaded;
				AssetKey = 1uL;
				AssetKey = ResourceHandle.PackHandle(51u, 7u, SourceId, 3u, 1u);
				AssetPath = "PopupPrefabs/{0}" + SourceId.ToString("mst_chara_id");
				loadClosure.LoadedSprite = null;
				CurrentRoutine = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, loadClosure.HandleSpriteLoaded17));
				if (!SkipYield)
				{
					State = 1;
				}
				return true;
			case 1:
				if (loadClosure.LoadedSprite == null)
				{
					AssetPath = "type";
					AssetKey = ResourceHandle.PackHandle(92u, 3u, SourceId, 7u, 3u);
					CurrentRoutine = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetKey, loadClosure.OnSpriteLoaded));
					if (!SkipYield)
					{
						State = 1;
					}
					return false;
				}
				break;
			case 2:
				break;
			default:
				return false;
			}
			State = -1;
			// Reached when state 1 finds a sprite or from state 2; this exit returns true, while
			// the fallback step itself returned false.
			return true;
		}

		/// <summary>
		/// Same effect as Dispose50. The next step returns false, and SkipYield stays set until
		/// ResetState clears it.
		/// </summary>
		public void CancelLoad()
		{
			SkipYield = true;
			State = -1;
		}

		/// <summary>
		/// Like the other ThrowOn methods, this throws without touching State, SkipYield or
		/// CurrentRoutine.
		/// </summary>
		public void ThrowOnResume()
		{
			throw new NotSupportedException();
		}

		public void ThrowOnSuspend()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// The numbered GetCurrentRoutine helpers all return CurrentRoutine, the same value as
		/// Current.
		/// </summary>
		private object GetCurrentRoutine19()
		{
			return CurrentRoutine;
		}

		private object GetCurrentRoutine20()
		{
			return CurrentRoutine;
		}

		private object GetCurrentRoutine21()
		{
			return CurrentRoutine;
		}

		private object GetCurrentRoutine22()
		{
			return CurrentRoutine;
		}
	}

}
