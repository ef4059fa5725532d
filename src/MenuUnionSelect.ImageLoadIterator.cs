/*
 * Loads one sprite per entry of MenuUnionSelect.ARMY_ID and tracks story characters for the menu.
 * ImageLoadIterator is a hand-written IEnumerator driven by State (0 starts, 1 resumes, -1 ends).
 * Each step starts a SpriteLoader.IGMMJGMHPKB coroutine on Menu, stores the returned Coroutine in
 * Current, and passes a callback that appends the sprite to m_TextImageList and the key to
 * m_uKeys. ArmyIconLoader's ArmyLoadContext reaches the menu through Owner.Owner. Its helpers hide
 * a StoryChara, add it to m_StoryChara and record the result in IsCharaAdded; others forward to
 * FadeInEnd.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class MenuUnionSelect : BaseMenu
{
	private sealed partial class ArmyIconLoader : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
		/// <summary>
		/// The menu reached by ArmyLoadContext through Owner.Owner; its m_StoryChara list and
		/// FadeInEnd method are what the context helpers act on.
		/// </summary>
		internal MenuUnionSelect Owner;
		internal object Current;
		internal bool IsDisposed;
		internal int State;
		internal int ArmyIndex;
		internal ArmyIcon CurrentIcon;
		private ArmyLoadContext context;
		/// <summary>
		/// Explicit non-generic IEnumerator.Current that returns the Current field, so callers
		/// typed as IEnumerator see the same value.
		/// </summary>
		object System.Collections.IEnumerator.Current => Current;
		/// <summary>
		/// An ArmyIconLoader cannot be rewound; a fresh instance is needed to run again.
		/// </summary>
		public void Reset() { throw new System.NotSupportedException(); }
		private sealed partial class ArmyLoadContext {
			/// <summary>
			/// Back-reference to the loader; the menu is one more hop away, which is why every
			/// helper writes Owner.Owner.
			/// </summary>
			internal ArmyIconLoader Owner;
			/// <summary>
			/// Starts false and is changed only by the HideAndAddChara helpers: the Set variants
			/// write true, the Unset variants write false, and the last call wins.
			/// </summary>
			internal bool IsCharaAdded;
			/// <summary>
			/// Indirection to FadeInEndStep1, so calling this ends in the menu's FadeInEnd.
			/// </summary>
			internal void OnFadeInEnd23() => FadeInEndStep1();
			/// <summary>
			/// True while IsCharaAdded is false, including before any HideAndAddChara helper has
			/// run.
			/// </summary>
			internal bool IsInactive2() => IsNotAdded1();

			/// <summary>
			/// Hides the character before adding it to the menu's list, so it is registered hidden.
			/// The flag is then cleared even though the add happened. Example: after
			/// HideAndAddCharaSet1 then this call, m_StoryChara gains two entries and IsCharaAdded
			/// is false.
			/// </summary>
			internal void HideAndAddCharaUnset1(StoryChara chara)
			{
				chara.Hide(null, null);
				this.Owner.Owner.m_StoryChara.Add(chara);
				this.IsCharaAdded = false;
			}

			internal void FadeInEndStep1()
			{
				this.Owner.Owner.FadeInEnd();
			}

			internal bool IsNotAdded1()
			{
				return !this.IsCharaAdded;
			}

			/// <summary>
			/// Comparing against a local true gives the same answer as reading IsCharaAdded
			/// directly.
			/// </summary>
			internal bool IsAdded1()
			{
				bool expected = true;
				return this.IsCharaAdded == expected;
			}

			internal void FadeInEndStep2()
			{
				this.Owner.Owner.FadeInEnd();
			}

			internal void FadeInEndStep3()
			{
				this.Owner.Owner.FadeInEnd();
			}

			internal bool IsAdded2()
			{
				bool expected = true;
				return this.IsCharaAdded == expected;
			}

			/// <summary>
			/// Same hide-then-add sequence as the Unset helpers, but leaves IsCharaAdded true, so
			/// the IsAdded checks pass afterwards and the IsNotAdded checks fail.
			/// </summary>
			internal void HideAndAddCharaSet1(StoryChara chara)
			{
				chara.Hide(null, null);
				this.Owner.Owner.m_StoryChara.Add(chara);
				this.IsCharaAdded = true;
			}

			internal void HideAndAddCharaSet2(StoryChara chara)
			{
				chara.Hide(null, null);
				this.Owner.Owner.m_StoryChara.Add(chara);
				this.IsCharaAdded = true;
			}

			internal bool IsNotAdded2()
			{
				return !this.IsCharaAdded;
			}

			internal void FadeInEndStep4()
			{
				this.Owner.Owner.FadeInEnd();
			}

			internal void FadeInEndStep5()
			{
				this.Owner.Owner.FadeInEnd();
			}

			internal bool IsNotAdded3()
			{
				return !this.IsCharaAdded;
			}

			/// <summary>
			/// Same behaviour as HideAndAddCharaUnset1: hide, append, clear the flag.
			/// </summary>
			internal void HideAndAddCharaUnset2(StoryChara chara)
			{
				chara.Hide(null, null);
				this.Owner.Owner.m_StoryChara.Add(chara);
				this.IsCharaAdded = false;
			}

			internal void FadeInEndStep6()
			{
				this.Owner.Owner.FadeInEnd();
			}

			internal void FadeInEndStep7()
			{
				this.Owner.Owner.FadeInEnd();
			}

			internal void HideAndAddCharaSet3(StoryChara chara)
			{
				chara.Hide(null, null);
				this.Owner.Owner.m_StoryChara.Add(chara);
				this.IsCharaAdded = true;
			}

			internal bool IsNotAdded4()
			{
				return !this.IsCharaAdded;
			}

			internal bool IsAdded3()
			{
				bool expected = true;
				return this.IsCharaAdded == expected;
			}

			internal bool IsNotAdded5()
			{
				return !this.IsCharaAdded;
			}

			internal bool IsNotAdded6()
			{
				return !this.IsCharaAdded;
			}

			internal bool IsAdded4()
			{
				bool expected = true;
				return this.IsCharaAdded == expected;
			}

			/// <summary>
			/// Same behaviour as HideAndAddCharaSet1: hide, append, set the flag.
			/// </summary>
			internal void HideAndAddCharaSet4(StoryChara chara)
			{
				chara.Hide(null, null);
				this.Owner.Owner.m_StoryChara.Add(chara);
				this.IsCharaAdded = true;
			}

			internal void FadeInEndStep8()
			{
				this.Owner.Owner.FadeInEnd();
			}

			internal void HideAndAddCharaSet5(StoryChara chara)
			{
				chara.Hide(null, null);
				this.Owner.Owner.m_StoryChara.Add(chara);
				this.IsCharaAdded = true;
			}

			internal bool IsNotAdded7()
			{
				return !this.IsCharaAdded;
			}

			internal bool IsAdded5()
			{
				bool expected = true;
				return this.IsCharaAdded == expected;
			}

			internal bool IsNotAdded8()
			{
				return !this.IsCharaAdded;
			}

			internal bool IsNotAdded9()
			{
				return !this.IsCharaAdded;
			}

			/// <summary>
			/// Clears the flag after appending, so a later IsNotAdded check returns true.
			/// </summary>
			internal void HideAndAddCharaUnset3(StoryChara chara)
			{
				chara.Hide(null, null);
				this.Owner.Owner.m_StoryChara.Add(chara);
				this.IsCharaAdded = false;
			}

			internal void FadeInEndStep9()
			{
				this.Owner.Owner.FadeInEnd();
			}

			internal void FadeInEndStep10()
			{
				this.Owner.Owner.FadeInEnd();
			}

			internal void HideAndAddCharaSet7(StoryChara chara)
			{
				chara.Hide(null, null);
				this.Owner.Owner.m_StoryChara.Add(chara);
				this.IsCharaAdded = true;
			}

			internal void FadeInEndStep11()
			{
				this.Owner.Owner.FadeInEnd();
			}

			internal bool IsNotAdded10()
			{
				return !this.IsCharaAdded;
			}

			internal bool IsAdded6()
			{
				bool expected = true;
				return this.IsCharaAdded == expected;
			}

			internal void HideAndAddCharaSet6(StoryChara chara)
			{
				chara.Hide(null, null);
				this.Owner.Owner.m_StoryChara.Add(chara);
				this.IsCharaAdded = true;
			}

			internal void FadeInEndStep12()
			{
				this.Owner.Owner.FadeInEnd();
			}

			/// <summary>
			/// Same behaviour as the other Unset helpers: hide, append, then IsCharaAdded becomes
			/// false.
			/// </summary>
			internal void HideAndAddCharaUnset4(StoryChara chara)
			{
				chara.Hide(null, null);
				this.Owner.Owner.m_StoryChara.Add(chara);
				this.IsCharaAdded = false;
			}

			internal void FadeInEndStep13()
			{
				this.Owner.Owner.FadeInEnd();
			}

			internal void FadeInEndStep14()
			{
				this.Owner.Owner.FadeInEnd();
			}

			/// <summary>
			/// Matches the other IsAdded helpers: true only after a Set helper was the most recent
			/// HideAndAddChara call.
			/// </summary>
			internal bool IsAdded7()
			{
				bool expected = true;
				return this.IsCharaAdded == expected;
			}
		}
	}

	private sealed partial class ImageLoadIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
		/// <summary>
		/// Index into ARMY_ID of the entry being loaded. Case 0 sets it, case 1 changes it, and it
		/// is compared against ARMY_ID.Length before use.
		/// </summary>
		internal int ArmyIndex;

		/// <summary>
		/// Supplies StartCoroutine for each sprite load and owns m_TextImageList and m_uKeys, which
		/// the callbacks fill.
		/// </summary>
		internal MenuUnionSelect Menu;

		/// <summary>
		/// Holds the Coroutine from the most recent StartCoroutine call; it stays null until a step
		/// starts a load.
		/// </summary>
		internal object Current;

		/// <summary>
		/// Read after each StartCoroutine call; when true, State is left at -1 so the iterator is
		/// not re-armed.
		/// </summary>
		internal bool IsDisposed;

		/// <summary>
		/// 0 means not started, 1 means resume after the previous load, -1 means finished or
		/// mid-step. Any other value sends the advance methods to their default branch.
		/// </summary>
		internal int State;

		object System.Collections.Generic.IEnumerator<object>.Current => Current;

		/// <summary>
		/// Resetting is not supported; ThrowNotSupported1 throws.
		/// </summary>
		public void Reset() => ThrowNotSupported1();

		public void ThrowNotSupported1()
		{
			throw new System.NotSupportedException();
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue1()
		{
			return this.Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue2()
		{
			return this.Current;
		}

		/// <summary>
		/// Same effect as Dispose: flags the iterator as disposed and parks State at -1, so
		/// MoveNext returns false from then on.
		/// </summary>
		public void MarkFinished1()
		{
			this.IsDisposed = true;
			this.State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue3()
		{
			return this.Current;
		}

		public void MarkFinished2()
		{
			this.IsDisposed = true;
			this.State = -1;
		}

		public void ThrowNotSupported2()
		{
			throw new System.NotSupportedException();
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue4()
		{
			return this.Current;
		}

		public void ThrowNotSupported3()
		{
			throw new System.NotSupportedException();
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue5()
		{
			return this.Current;
		}

		/// <summary>
		/// Leaves every field at its default. State is therefore 0, so the first MoveNext takes
		/// case 0 without any setup, but Menu must be assigned before that call.
		/// </summary>
		[System.Diagnostics.DebuggerHiddenAttribute]
		public ImageLoadIterator()
		{
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue6()
		{
			return this.Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue7()
		{
			return this.Current;
		}

		/// <summary>
		/// Starts at index 1, so ARMY_ID[0] is never requested, and case 1 advances by one. After
		/// starting a load it sets State to 0, not 1, and returns false on every path.
		/// </summary>
		public bool AdvanceLoad1()
		{
			int step = this.State;
			// State is parked at -1 while the step runs. A re-entrant call made before the step
			// re-arms it falls into the default branch.
			this.State = -1;
			switch (step)
			{
			case 0:
				this.ArmyIndex = 1;
				break;
			case 1:
				this.ArmyIndex++;
				break;
			default:
				return false;
			}
			if (this.ArmyIndex < MenuUnionSelect.ARMY_ID.Length)
			{
				this.Current = this.Menu.StartCoroutine(SpriteLoader.IGMMJGMHPKB(MenuUnionSelect.ARMY_ID[this.ArmyIndex], new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(this.AddLoadedSprite3)));
				if (!this.IsDisposed)
				{
					this.State = 0;
				}
				return false;
			}
			this.State = -1;
			return false;
		}

		public void ThrowNotSupported4()
		{
			throw new System.NotSupportedException();
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue8()
		{
			return this.Current;
		}

		public void MarkFinished3()
		{
			this.IsDisposed = true;
			this.State = -1;
		}

		/// <summary>
		/// Starts at index 0 and case 1 adds zero, so a resumed step requests the same entry again.
		/// Returns true on every path, including the default branch.
		/// </summary>
		public bool AdvanceLoad2()
		{
			int step = this.State;
			this.State = -1;
			switch (step)
			{
			case 0:
				this.ArmyIndex = 0;
				break;
			case 1:
				this.ArmyIndex += 0;
				break;
			default:
				return true;
			}
			if (this.ArmyIndex < MenuUnionSelect.ARMY_ID.Length)
			{
				this.Current = this.Menu.StartCoroutine(SpriteLoader.IGMMJGMHPKB(MenuUnionSelect.ARMY_ID[this.ArmyIndex], new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(this.AddImageAndKeyD)));
				if (!this.IsDisposed)
				{
					this.State = 1;
				}
				return true;
			}
			this.State = -1;
			return true;
		}

		/// <summary>
		/// Starts at index 0 and case 1 adds zero. Returns true after starting a load and false
		/// when the index is out of range or State is not 0 or 1.
		/// </summary>
		public bool AdvanceLoad3()
		{
			int step = this.State;
			this.State = -1;
			switch (step)
			{
			case 0:
				this.ArmyIndex = 0;
				break;
			case 1:
				this.ArmyIndex += 0;
				break;
			default:
				return false;
			}
			if (this.ArmyIndex < MenuUnionSelect.ARMY_ID.Length)
			{
				this.Current = this.Menu.StartCoroutine(SpriteLoader.IGMMJGMHPKB(MenuUnionSelect.ARMY_ID[this.ArmyIndex], new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(this.AddImageAndKeyG)));
				if (!this.IsDisposed)
				{
					this.State = 1;
				}
				return true;
			}
			this.State = -1;
			return false;
		}

		/// <summary>
		/// Clears IsDisposed but leaves State at -1, so the advance methods still hit their default
		/// branch until State is set to 0 or 1.
		/// </summary>
		public void MarkUnfinished1()
		{
			this.IsDisposed = false;
			this.State = -1;
		}

		/// <summary>
		/// Starts at index 1 and case 1 adds zero. It re-arms State to 1 after a load yet returns
		/// false on every path.
		/// </summary>
		public bool AdvanceLoad4()
		{
			int step = this.State;
			this.State = -1;
			switch (step)
			{
			case 0:
				this.ArmyIndex = 1;
				break;
			case 1:
				this.ArmyIndex += 0;
				break;
			default:
				return false;
			}
			if (this.ArmyIndex < MenuUnionSelect.ARMY_ID.Length)
			{
				this.Current = this.Menu.StartCoroutine(SpriteLoader.IGMMJGMHPKB(MenuUnionSelect.ARMY_ID[this.ArmyIndex], new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(this.AddLoadedSprite6)));
				if (!this.IsDisposed)
				{
					this.State = 1;
				}
				return false;
			}
			this.State = -1;
			return false;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue9()
		{
			return this.Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue10()
		{
			return this.Current;
		}

		/// <summary>
		/// Starts at index 0 and case 1 adds zero. After starting a load it sets State to 0, so the
		/// next call starts again from index 0.
		/// </summary>
		public bool AdvanceLoad5()
		{
			int step = this.State;
			this.State = -1;
			switch (step)
			{
			case 0:
				this.ArmyIndex = 0;
				break;
			case 1:
				this.ArmyIndex += 0;
				break;
			default:
				return false;
			}
			if (this.ArmyIndex < MenuUnionSelect.ARMY_ID.Length)
			{
				this.Current = this.Menu.StartCoroutine(SpriteLoader.IGMMJGMHPKB(MenuUnionSelect.ARMY_ID[this.ArmyIndex], new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(this.AddImageAndKeyC)));
				if (!this.IsDisposed)
				{
					this.State = 0;
				}
				return true;
			}
			this.State = -1;
			return false;
		}

		public void MarkFinished4()
		{
			this.IsDisposed = true;
			this.State = -1;
		}

		public void MarkUnfinished2()
		{
			this.IsDisposed = false;
			this.State = -1;
		}

		public void MarkUnfinished3()
		{
			this.IsDisposed = false;
			this.State = -1;
		}

		/// <summary>
		/// Adds the sprite and its key in one call, so for each invocation the entries at matching
		/// positions in m_TextImageList and m_uKeys belong together. The ResourceHandle argument is
		/// not stored.
		/// </summary>
		internal void AddLoadedSprite1(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
		{
			this.Menu.m_TextImageList.Add(sprite);
			this.Menu.m_uKeys.Add(key);
		}
		/// <summary>
		/// These AddImageAndKey variants all forward to AddLoadedSprite1 and differ only in which
		/// advance method passes them.
		/// </summary>
		internal void AddImageAndKeyA(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) => AddLoadedSprite1(key, handle, sprite);
		internal void AddImageAndKeyC(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) => AddLoadedSprite1(key, handle, sprite);
		internal void AddImageAndKeyD(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) => AddLoadedSprite1(key, handle, sprite);
		internal void AddImageAndKeyE(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) => AddLoadedSprite1(key, handle, sprite);
		internal void AddImageAndKeyF(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) => AddLoadedSprite1(key, handle, sprite);
		internal void AddImageAndKeyG(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) => AddLoadedSprite1(key, handle, sprite);

		/// <summary>
		/// Starts at index 0 and case 1 adds zero. Returns true on every path, including the
		/// default branch.
		/// </summary>
		public bool AdvanceLoad6()
		{
			int step = this.State;
			this.State = -1;
			switch (step)
			{
			case 0:
				this.ArmyIndex = 0;
				break;
			case 1:
				this.ArmyIndex += 0;
				break;
			default:
				return true;
			}
			if (this.ArmyIndex < MenuUnionSelect.ARMY_ID.Length)
			{
				this.Current = this.Menu.StartCoroutine(SpriteLoader.IGMMJGMHPKB(MenuUnionSelect.ARMY_ID[this.ArmyIndex], new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(this.AddImageAndKeyF)));
				if (!this.IsDisposed)
				{
					this.State = 1;
				}
				return true;
			}
			this.State = -1;
			return true;
		}

		public void MarkFinished8()
		{
			this.IsDisposed = true;
			this.State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue11()
		{
			return this.Current;
		}

		/// <summary>
		/// Same body as AddLoadedSprite1: appends the sprite, then the key.
		/// </summary>
		internal void AddLoadedSprite2(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
		{
			this.Menu.m_TextImageList.Add(sprite);
			this.Menu.m_uKeys.Add(key);
		}

		internal void AddLoadedSprite3(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
		{
			this.Menu.m_TextImageList.Add(sprite);
			this.Menu.m_uKeys.Add(key);
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue12()
		{
			return this.Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue13()
		{
			return this.Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue14()
		{
			return this.Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue15()
		{
			return this.Current;
		}

		/// <summary>
		/// Starts at index 1, skipping ARMY_ID[0]. Case 1 adds zero, and the method returns true on
		/// every path.
		/// </summary>
		public bool AdvanceLoad7()
		{
			int step = this.State;
			this.State = -1;
			switch (step)
			{
			case 0:
				this.ArmyIndex = 1;
				break;
			case 1:
				this.ArmyIndex += 0;
				break;
			default:
				return true;
			}
			if (this.ArmyIndex < MenuUnionSelect.ARMY_ID.Length)
			{
				this.Current = this.Menu.StartCoroutine(SpriteLoader.IGMMJGMHPKB(MenuUnionSelect.ARMY_ID[this.ArmyIndex], new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(this.AddLoadedSprite4)));
				if (!this.IsDisposed)
				{
					this.State = 1;
				}
				return true;
			}
			this.State = -1;
			return true;
		}

		public void MarkUnfinished6()
		{
			this.IsDisposed = false;
			this.State = -1;
		}

		/// <summary>
		/// Marks the iterator disposed and sets State to -1. Any later MoveNext then returns false
		/// through the default branch, and no further load is started.
		/// </summary>
		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Dispose()
		{
			this.IsDisposed = true;
			this.State = -1;
		}

		/// <summary>
		/// Starts at index 0 and case 1 adds zero. Returns true only when a load was started.
		/// </summary>
		public bool AdvanceLoad8()
		{
			int step = this.State;
			this.State = -1;
			switch (step)
			{
			case 0:
				this.ArmyIndex = 0;
				break;
			case 1:
				this.ArmyIndex += 0;
				break;
			default:
				return false;
			}
			if (this.ArmyIndex < MenuUnionSelect.ARMY_ID.Length)
			{
				this.Current = this.Menu.StartCoroutine(SpriteLoader.IGMMJGMHPKB(MenuUnionSelect.ARMY_ID[this.ArmyIndex], new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(this.AddImageAndKeyE)));
				if (!this.IsDisposed)
				{
					this.State = 1;
				}
				return true;
			}
			this.State = -1;
			return false;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue16()
		{
			return this.Current;
		}

		public void MarkFinished5()
		{
			this.IsDisposed = true;
			this.State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue17()
		{
			return this.Current;
		}

		public void ThrowNotSupported5()
		{
			throw new System.NotSupportedException();
		}

		internal void AddLoadedSprite4(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
		{
			this.Menu.m_TextImageList.Add(sprite);
			this.Menu.m_uKeys.Add(key);
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue18()
		{
			return this.Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue19()
		{
			return this.Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue20()
		{
			return this.Current;
		}

		public void ThrowNotSupported6()
		{
			throw new System.NotSupportedException();
		}

		public void MarkFinished9()
		{
			this.IsDisposed = true;
			this.State = -1;
		}

		internal void AddLoadedSprite5(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
		{
			this.Menu.m_TextImageList.Add(sprite);
			this.Menu.m_uKeys.Add(key);
		}

		public void MarkUnfinished4()
		{
			this.IsDisposed = false;
			this.State = -1;
		}

		internal void AddLoadedSprite6(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
		{
			this.Menu.m_TextImageList.Add(sprite);
			this.Menu.m_uKeys.Add(key);
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue21()
		{
			return this.Current;
		}

		/// <summary>
		/// Starts at index 0 and case 1 adds zero. It returns false right after starting a load and
		/// true once finished or when State is not 0 or 1.
		/// </summary>
		public bool AdvanceLoad9()
		{
			int step = this.State;
			this.State = -1;
			switch (step)
			{
			case 0:
				this.ArmyIndex = 0;
				break;
			case 1:
				this.ArmyIndex += 0;
				break;
			default:
				return true;
			}
			if (this.ArmyIndex < MenuUnionSelect.ARMY_ID.Length)
			{
				this.Current = this.Menu.StartCoroutine(SpriteLoader.IGMMJGMHPKB(MenuUnionSelect.ARMY_ID[this.ArmyIndex], new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(this.AddLoadedSprite6)));
				if (!this.IsDisposed)
				{
					this.State = 0;
				}
				return false;
			}
			this.State = -1;
			return true;
		}

		public void MarkUnfinished5()
		{
			this.IsDisposed = false;
			this.State = -1;
		}

		/// <summary>
		/// Same index walk as MoveNext, from 0 upward by one, but returns false even after starting
		/// a load.
		/// </summary>
		public bool AdvanceLoad10()
		{
			int step = this.State;
			this.State = -1;
			switch (step)
			{
			case 0:
				this.ArmyIndex = 0;
				break;
			case 1:
				this.ArmyIndex++;
				break;
			default:
				return false;
			}
			if (this.ArmyIndex < MenuUnionSelect.ARMY_ID.Length)
			{
				this.Current = this.Menu.StartCoroutine(SpriteLoader.IGMMJGMHPKB(MenuUnionSelect.ARMY_ID[this.ArmyIndex], new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(this.AddImageAndKeyA)));
				if (!this.IsDisposed)
				{
					this.State = 1;
				}
				return false;
			}
			this.State = -1;
			return false;
		}

		public void ThrowNotSupported7()
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Starts at index 1 and steps by one. It sets State to 0 after a load, so the next call
		/// restarts at index 1.
		/// </summary>
		public bool AdvanceLoad11()
		{
			int step = this.State;
			this.State = -1;
			switch (step)
			{
			case 0:
				this.ArmyIndex = 1;
				break;
			case 1:
				this.ArmyIndex++;
				break;
			default:
				return true;
			}
			if (this.ArmyIndex < MenuUnionSelect.ARMY_ID.Length)
			{
				this.Current = this.Menu.StartCoroutine(SpriteLoader.IGMMJGMHPKB(MenuUnionSelect.ARMY_ID[this.ArmyIndex], new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(this.AddLoadedSprite4)));
				if (!this.IsDisposed)
				{
					this.State = 0;
				}
				return false;
			}
			this.State = -1;
			return true;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue22()
		{
			return this.Current;
		}

		public void MarkFinished7()
		{
			this.IsDisposed = true;
			this.State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue23()
		{
			return this.Current;
		}

		public void ThrowNotSupported8()
		{
			throw new System.NotSupportedException();
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue24()
		{
			return this.Current;
		}

		/// <summary>
		/// Starts at index 1 and steps by one. It sets State to 0 after a load and returns true
		/// only when a load was started.
		/// </summary>
		public bool AdvanceLoad12()
		{
			int step = this.State;
			this.State = -1;
			switch (step)
			{
			case 0:
				this.ArmyIndex = 1;
				break;
			case 1:
				this.ArmyIndex++;
				break;
			default:
				return false;
			}
			if (this.ArmyIndex < MenuUnionSelect.ARMY_ID.Length)
			{
				this.Current = this.Menu.StartCoroutine(SpriteLoader.IGMMJGMHPKB(MenuUnionSelect.ARMY_ID[this.ArmyIndex], new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(this.AddImageAndKeyG)));
				if (!this.IsDisposed)
				{
					this.State = 0;
				}
				return true;
			}
			this.State = -1;
			return false;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue25()
		{
			return this.Current;
		}

		public void MarkFinished6()
		{
			this.IsDisposed = true;
			this.State = -1;
		}

		internal void AddLoadedSprite7(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
		{
			this.Menu.m_TextImageList.Add(sprite);
			this.Menu.m_uKeys.Add(key);
		}

		/// <summary>
		/// Non-generic IEnumerator.Current; returns the same Coroutine stored by the last step.
		/// </summary>
		object System.Collections.IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHiddenAttribute]
			get
			{
				return this.Current;
			}
		}

		public void ThrowNotSupported9()
		{
			throw new System.NotSupportedException();
		}

		internal void AddLoadedSprite8(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
		{
			this.Menu.m_TextImageList.Add(sprite);
			this.Menu.m_uKeys.Add(key);
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue26()
		{
			return this.Current;
		}

		/// <summary>
		/// The IEnumerator step. With ARMY_ID of length 3, successive calls start loads for indices
		/// 0, 1 and 2, each returning true with State 1. The fourth call finds 3 is not less than
		/// 3, sets State to -1 and returns false, and later calls also return false.
		/// </summary>
		public bool MoveNext()
		{
			int step = this.State;
			this.State = -1;
			switch (step)
			{
			case 0:
				this.ArmyIndex = 0;
				break;
			case 1:
				this.ArmyIndex++;
				break;
			default:
				return false;
			}
			// With an empty ARMY_ID the first call returns false at once. No coroutine is started
			// and the menu lists stay untouched.
			if (this.ArmyIndex < MenuUnionSelect.ARMY_ID.Length)
			{
				// When this iterator is itself run by StartCoroutine, Unity waits for the yielded
				// Coroutine to finish before calling MoveNext again, so the loads run one after
				// another in index order.
				this.Current = this.Menu.StartCoroutine(SpriteLoader.IGMMJGMHPKB(MenuUnionSelect.ARMY_ID[this.ArmyIndex], new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(this.AddLoadedSprite7)));
				// If Dispose ran during the StartCoroutine call, State stays -1 and the iterator
				// ends instead of resuming.
				if (!this.IsDisposed)
				{
					this.State = 1;
				}
				return true;
			}
			this.State = -1;
			return false;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue27()
		{
			return this.Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue28()
		{
			return this.Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentValue29()
		{
			return this.Current;
		}

		/// <summary>
		/// Like the other MarkUnfinished methods: IsDisposed becomes false, but State -1 still
		/// makes MoveNext return false.
		/// </summary>
		public void MarkUnfinished7()
		{
			this.IsDisposed = false;
			this.State = -1;
		}

		/// <summary>
		/// Always throws NotSupportedException; like the other ThrowNotSupported methods, it has no
		/// other effect.
		/// </summary>
		public void ThrowNotSupported10()
		{
			throw new System.NotSupportedException();
		}
	}
}
