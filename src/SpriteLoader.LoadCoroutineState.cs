/*
 * Two nested helpers of a static sprite loader work together here. The first is a callback
 * context. It receives a ResourceHandle, keeps it, reads the object in slot 0 or 1 through one of
 * three handle accessors, casts it to Sprite and passes it on with the load id. The second is a
 * coroutine state object. As an IEnumerator it drives an inner enumerator built by
 * LoadDownloadObject. Its Load* methods each build a resource path from a fixed prefix plus
 * KeySuffix, start ResourceManager.LoadFormResources on the shared coroutine host with a fresh
 * LoadCallbackContext, and store the started coroutine in Coroutine. All of these share State and
 * StopRequested: each Load* method reads and clears State, and every stop method sets
 * StopRequested and State to -1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;

public static partial class SpriteLoader
{
	private sealed partial class SpriteLoadEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class SpriteCallbackContext
		{
			/// <summary>
			/// Stores the handle and forwards the sprite in slot 1, read with GetCachedObject;
			/// ForwardPrimarySprite1Variant6 has the same body.
			/// </summary>
			internal void ForwardPrimarySprite1Variant1(ResourceHandle handle)
			{
				// Bundle is assigned before the lookup, so the sprite always comes from the handle
				// just received, and OnLoaded gets that same stored handle.
				Bundle = handle;
				// The as cast yields null when the slot holds something that is not a Sprite;
				// OnLoaded is still invoked, with a null sprite.
				Sprite sprite = Bundle.GetCachedObject(1) as Sprite;
				// With no listener the handle is still kept in Bundle; only the notification is
				// skipped.
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			/// <summary>
			/// Same pattern, but the slot is read through GetObject rather than GetCachedObject.
			/// Variants 8, 12, 16, 17, 26, 30, 31, 32 and 37 repeat this body exactly.
			/// </summary>
			internal void ForwardSecondarySprite1Variant2(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetObject(1) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			/// <summary>
			/// Same pattern through FetchObject at slot 0. Variants 18 to 21, 23, 24, 29 and 33
			/// repeat it.
			/// </summary>
			internal void ForwardTertiarySprite0Variant3(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.FetchObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			/// <summary>
			/// GetObject at slot 0. Variants 5, 11, 15, 22, 25, 27 and 36 share this body.
			/// </summary>
			internal void ForwardSecondarySprite0Variant4(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardSecondarySprite0Variant5(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardPrimarySprite1Variant6(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetCachedObject(1) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			/// <summary>
			/// FetchObject at slot 1. Variants 9, 13, 14 and 28 share this body.
			/// </summary>
			internal void ForwardTertiarySprite1Variant7(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.FetchObject(1) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardSecondarySprite1Variant8(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetObject(1) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardTertiarySprite1Variant9(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.FetchObject(1) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			/// <summary>
			/// GetCachedObject at slot 0. Variants 34 and 35 share this body.
			/// </summary>
			internal void ForwardPrimarySprite0Variant10(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetCachedObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardSecondarySprite0Variant11(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardSecondarySprite1Variant12(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetObject(1) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardTertiarySprite1Variant13(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.FetchObject(1) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardTertiarySprite1Variant14(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.FetchObject(1) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardSecondarySprite0Variant15(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardSecondarySprite1Variant16(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetObject(1) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardSecondarySprite1Variant17(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetObject(1) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardTertiarySprite0Variant18(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.FetchObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardTertiarySprite0Variant19(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.FetchObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardTertiarySprite0Variant20(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.FetchObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardTertiarySprite0Variant21(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.FetchObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardSecondarySprite0Variant22(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardTertiarySprite0Variant23(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.FetchObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardTertiarySprite0Variant24(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.FetchObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardSecondarySprite0Variant25(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardSecondarySprite1Variant26(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetObject(1) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardSecondarySprite0Variant27(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardTertiarySprite1Variant28(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.FetchObject(1) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardTertiarySprite0Variant29(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.FetchObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardSecondarySprite1Variant30(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetObject(1) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardSecondarySprite1Variant31(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetObject(1) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardSecondarySprite1Variant32(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetObject(1) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardTertiarySprite0Variant33(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.FetchObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardPrimarySprite0Variant34(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetCachedObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardPrimarySprite0Variant35(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetCachedObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardSecondarySprite0Variant36(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetObject(0) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}

			internal void ForwardSecondarySprite1Variant37(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetObject(1) as Sprite;
				if (OnLoaded != null)
				{
					OnLoaded(LoadId, Bundle, sprite);
				}
			}
		}
	}

	private sealed partial class LoadCoroutineState : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Inner enumerator that MoveNext creates on its first call and then advances.
		/// </summary>
		private IEnumerator downloadObject;
		/// <summary>
		/// Both Current properties return Coroutine, so callers see whatever MoveNext or a Load*
		/// method stored there last.
		/// </summary>
		object IEnumerator<object>.Current => Coroutine;
		/// <summary>
		/// Rewinding is not supported; ResetState clears the flags but leaves downloadObject as it
		/// is.
		/// </summary>
		public void Reset() => throw new NotSupportedException();
		/// <summary>
		/// After this call, MoveNext returns false at once without advancing the inner enumerator.
		/// State -1 sends every Load* method to its default branch.
		/// </summary>
		public void Dispose()
		{
			StopRequested = true;
			State = -1;
		}
		/// <summary>
		/// Runs the downloaded-object load (LoadDownloadObject) and yields what it yields.
		/// </summary>
		public bool MoveNext()
		{
			// The inner enumerator is built only once, from the KeySuffix, LoadId and OnComplete
			// values at that moment; later changes to those fields do not reach it. It is built
			// even when a stop was already requested.
			downloadObject = downloadObject ?? LoadDownloadObject(KeySuffix, LoadId, OnComplete);
			// The stop flag is checked first, so a stopped instance never advances the inner
			// enumerator.
			if (StopRequested || !downloadObject.MoveNext())
			{
				return false;
			}
			// The inner enumerator's current value replaces Coroutine, which the Load* methods
			// also write.
			Coroutine = downloadObject.Current;
			return true;
		}
		/// <summary>
		/// Appended after each Load* method's fixed prefix and passed to LoadDownloadObject.
		/// </summary>
		internal string KeySuffix;

		/// <summary>
		/// Holds the path built by the most recent Load* call; each call overwrites it.
		/// </summary>
		internal string ResourcePath;

		/// <summary>
		/// Copied into each new LoadCallbackContext as its requestId and passed to
		/// LoadFormResources.
		/// </summary>
		internal ulong LoadId;

		/// <summary>
		/// Passed to LoadDownloadObject and copied into each new context's onLoaded.
		/// </summary>
		internal Action<ulong, UnityEngine.Object> OnComplete;

		/// <summary>
		/// Shared by MoveNext, the Load* methods and every Current accessor.
		/// </summary>
		internal object Coroutine;

		/// <summary>
		/// Set by Dispose and the four stop methods; cleared only by ResetState.
		/// </summary>
		internal bool StopRequested;

		/// <summary>
		/// Starts at 0 by default, so a new instance takes case 0 on its first Load* call.
		/// </summary>
		internal int State;

		/// <summary>
		/// Replaced on every case-0 call, so each started load gets its own callback context.
		/// </summary>
		private LoadCallbackContext Context;

		/// <summary>
		/// The UnsupportedStub methods all throw NotSupportedException and touch no state.
		/// </summary>
		public void UnsupportedStub1()
		{
			throw new NotSupportedException();
		}

		public void UnsupportedStub2()
		{
			throw new NotSupportedException();
		}

		public void UnsupportedStub3()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// State 0 starts the load and returns true; state 1 and any other value return false.
		/// </summary>
		public bool LoadMstQuestId()
		{
			// State is read, then set to -1, so any branch that does not set it again leaves the
			// instance at -1.
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				Context = new LoadCallbackContext();
				Context.onLoaded = OnComplete;
				Context.requestId = LoadId;
				// For example, KeySuffix "_7" gives "mst_quest_id_7".
				ResourcePath = "mst_quest_id" + KeySuffix;
				// The load runs on SpriteLoader.CoroutineHost, and the context's
				// InvokeSecondAssetC receives the handle.
				Coroutine = SpriteLoader.CoroutineHost.StartCoroutine(ResourceManager.LoadFormResources(ResourcePath, Context.requestId, new Action<ResourceHandle>(Context.InvokeSecondAssetC)));
				// When a stop was requested, State stays at -1 and later calls take the default
				// branch.
				if (!StopRequested)
				{
					// State goes back to 0, so the next call starts a second load with a new
					// context.
					State = 0;
				}
				return true;
			case 1:
				State = -1;
				break;
			}
			return false;
		}

		public void UnsupportedStub4()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// The private CurrentValue methods all return Coroutine, like the Current properties.
		/// </summary>
		private object CurrentValue1()
		{
			return Coroutine;
		}

		private object CurrentValue2()
		{
			return Coroutine;
		}

		/// <summary>
		/// Clears the stop flag but leaves State at -1. The Load* methods then take their default
		/// branch until State is set to 0 again.
		/// </summary>
		public void ResetState()
		{
			StopRequested = false;
			State = -1;
		}

		[DebuggerHidden]
		public LoadCoroutineState()
		{
		}

		private object CurrentValue3()
		{
			return Coroutine;
		}

		private object CurrentValue4()
		{
			return Coroutine;
		}

		/// <summary>
		/// The returns are inverted here: case 0 starts a load from "quest/" plus KeySuffix and
		/// returns false, while state 1 and other values return true. State stays at 0 after
		/// starting.
		/// </summary>
		public bool LoadQuestFile()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				Context = new LoadCallbackContext();
				Context.onLoaded = OnComplete;
				Context.requestId = LoadId;
				ResourcePath = "quest/" + KeySuffix;
				Coroutine = SpriteLoader.CoroutineHost.StartCoroutine(ResourceManager.LoadFormResources(ResourcePath, Context.requestId, new Action<ResourceHandle>(Context.InvokeFirstAssetC)));
				if (!StopRequested)
				{
					State = 0;
				}
				return false;
			case 1:
				State = -1;
				break;
			}
			return true;
		}

		public void UnsupportedStub5()
		{
			throw new NotSupportedException();
		}

		private object CurrentValue5()
		{
			return Coroutine;
		}

		/// <summary>
		/// Builds ".wav" followed by KeySuffix; for KeySuffix "abc" the path is ".wavabc". After
		/// starting it moves State to 1, so the next call resets it to -1 and returns false.
		/// </summary>
		public bool LoadWavSound()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				Context = new LoadCallbackContext();
				Context.onLoaded = OnComplete;
				Context.requestId = LoadId;
				ResourcePath = ".wav" + KeySuffix;
				Coroutine = SpriteLoader.CoroutineHost.StartCoroutine(ResourceManager.LoadFormResources(ResourcePath, Context.requestId, new Action<ResourceHandle>(Context.InvokeSecondAssetD)));
				if (!StopRequested)
				{
					State = 1;
				}
				return true;
			case 1:
				State = -1;
				break;
			}
			return false;
		}

		private object CurrentValue6()
		{
			return Coroutine;
		}

		private object CurrentValue7()
		{
			return Coroutine;
		}

		private object CurrentValue8()
		{
			return Coroutine;
		}

		/// <summary>
		/// Starts "form" plus KeySuffix with InvokeFirstAssetB, returns true and moves to state 1.
		/// The following call finishes by returning false.
		/// </summary>
		public bool LoadForm()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				Context = new LoadCallbackContext();
				Context.onLoaded = OnComplete;
				Context.requestId = LoadId;
				ResourcePath = "form" + KeySuffix;
				Coroutine = SpriteLoader.CoroutineHost.StartCoroutine(ResourceManager.LoadFormResources(ResourcePath, Context.requestId, new Action<ResourceHandle>(Context.InvokeFirstAssetB)));
				if (!StopRequested)
				{
					State = 1;
				}
				return true;
			case 1:
				State = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// Same effect as Dispose; CancelLoad, AbortLoad and MarkStopped are identical as well.
		/// </summary>
		public void RequestStop()
		{
			StopRequested = true;
			State = -1;
		}

		private object CurrentValue9()
		{
			return Coroutine;
		}

		/// <summary>
		/// Every path returns false, so the result cannot tell whether a load was started. State
		/// stays at 0 after starting.
		/// </summary>
		public bool LoadUkey()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				Context = new LoadCallbackContext();
				Context.onLoaded = OnComplete;
				Context.requestId = LoadId;
				ResourcePath = "ukey : " + KeySuffix;
				Coroutine = SpriteLoader.CoroutineHost.StartCoroutine(ResourceManager.LoadFormResources(ResourcePath, Context.requestId, new Action<ResourceHandle>(Context.InvokeFirstAssetA)));
				if (!StopRequested)
				{
					State = 0;
				}
				return false;
			case 1:
				State = -1;
				break;
			}
			return false;
		}

		public void UnsupportedStub6()
		{
			throw new NotSupportedException();
		}

		public void UnsupportedStub7()
		{
			throw new NotSupportedException();
		}

		private object CurrentValue10()
		{
			return Coroutine;
		}

		public void CancelLoad()
		{
			StopRequested = true;
			State = -1;
		}

		/// <summary>
		/// Starts "story/" plus KeySuffix with InvokeSecondAssetA and moves to state 1. Every path
		/// returns false.
		/// </summary>
		public bool LoadStory()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				Context = new LoadCallbackContext();
				Context.onLoaded = OnComplete;
				Context.requestId = LoadId;
				ResourcePath = "story/" + KeySuffix;
				Coroutine = SpriteLoader.CoroutineHost.StartCoroutine(ResourceManager.LoadFormResources(ResourcePath, Context.requestId, new Action<ResourceHandle>(Context.InvokeSecondAssetA)));
				if (!StopRequested)
				{
					State = 1;
				}
				return false;
			case 1:
				State = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// Starts "mstCardId" plus KeySuffix, returns true and stays at state 0, so each call
		/// starts another load.
		/// </summary>
		public bool LoadMstCardId()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				Context = new LoadCallbackContext();
				Context.onLoaded = OnComplete;
				Context.requestId = LoadId;
				ResourcePath = "mstCardId" + KeySuffix;
				Coroutine = SpriteLoader.CoroutineHost.StartCoroutine(ResourceManager.LoadFormResources(ResourcePath, Context.requestId, new Action<ResourceHandle>(Context.InvokeSecondAssetB)));
				if (!StopRequested)
				{
					State = 0;
				}
				return true;
			case 1:
				State = -1;
				break;
			}
			return false;
		}

		public void UnsupportedStub8()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Starts "rewardDataList" plus KeySuffix and returns false, moving to state 1. The next
		/// call resets State to -1 and returns true.
		/// </summary>
		public bool LoadRewardDataList()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				Context = new LoadCallbackContext();
				Context.onLoaded = OnComplete;
				Context.requestId = LoadId;
				ResourcePath = "rewardDataList" + KeySuffix;
				Coroutine = SpriteLoader.CoroutineHost.StartCoroutine(ResourceManager.LoadFormResources(ResourcePath, Context.requestId, new Action<ResourceHandle>(Context.InvokeSecondAssetB)));
				if (!StopRequested)
				{
					State = 1;
				}
				return false;
			case 1:
				State = -1;
				break;
			}
			return true;
		}

		private object CurrentValue11()
		{
			return Coroutine;
		}

		public void AbortLoad()
		{
			StopRequested = true;
			State = -1;
		}

		/// <summary>
		/// Non-generic counterpart of the generic Current; it returns the same field.
		/// </summary>
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return Coroutine;
			}
		}

		/// <summary>
		/// Prefixes KeySuffix with "0000"; KeySuffix "12" gives "000012". State stays at 0, and
		/// every path returns false.
		/// </summary>
		public bool LoadPaddedId()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				Context = new LoadCallbackContext();
				Context.onLoaded = OnComplete;
				Context.requestId = LoadId;
				ResourcePath = "0000" + KeySuffix;
				// LoadMstCardId, LoadRewardDataList and this method all route the handle to
				// InvokeSecondAssetB.
				Coroutine = SpriteLoader.CoroutineHost.StartCoroutine(ResourceManager.LoadFormResources(ResourcePath, Context.requestId, new Action<ResourceHandle>(Context.InvokeSecondAssetB)));
				if (!StopRequested)
				{
					State = 0;
				}
				return false;
			case 1:
				State = -1;
				break;
			}
			return false;
		}

		public void MarkStopped()
		{
			StopRequested = true;
			State = -1;
		}

		private object CurrentValue12()
		{
			return Coroutine;
		}
	}
}
