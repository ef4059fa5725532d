/*
 * Holds load callbacks and step-by-step reveal enumerators for the gacha result screen. The
 * IconLoadContext and BlurLoadContext methods take the result of a sprite or render-texture load
 * and store it in the owner's arrays at the slot given by the context's Index. The sprite
 * callbacks also add the loaded id to pendingItemIds. NextState is a hand-written enumerator: each
 * step call reads state, sets it to -1, runs one step and stores the next step number, so a
 * coroutine runner sees whatever is left in current between steps. Its three reveal methods share
 * one step layout but differ in the rarity that plays the standing voice, the stand slot, the fade
 * call and callback, and how the result animator state is detected.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public partial class GachaResultAnimation : BaseMenu
{
	private sealed partial class AnimationSequenceEnumerator : System.Collections.IEnumerator, IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		private sealed partial class IconLoadContext
		{
			/// <summary>
			/// Puts the sprite into kamonBlurSprites at this context's Index and adds the id to
			/// pendingItemIds. It is the only one of the four store methods that writes the blur
			/// array.
			/// </summary>
			internal void StoreSprite01(ulong id, ResourceHandle handle, Sprite sprite)
			{
				this.Owner.Owner.kamonBlurSprites[this.Index] = sprite;
				this.Owner.Owner.pendingItemIds.Add(id);
			}

			/// <summary>
			/// Same as StoreSprite01 but fills kamonSprites; StoreSprite03 and StoreSprite04 have
			/// the same body, so any of the three can serve as the callback.
			/// </summary>
			internal void StoreSprite02(ulong id, ResourceHandle handle, Sprite sprite)
			{
				this.Owner.Owner.kamonSprites[this.Index] = sprite;
				this.Owner.Owner.pendingItemIds.Add(id);
			}

			internal void StoreSprite03(ulong id, ResourceHandle handle, Sprite sprite)
			{
				this.Owner.Owner.kamonSprites[this.Index] = sprite;
				this.Owner.Owner.pendingItemIds.Add(id);
			}

			internal void StoreSprite04(ulong id, ResourceHandle handle, Sprite sprite)
			{
				this.Owner.Owner.kamonSprites[this.Index] = sprite;
				this.Owner.Owner.pendingItemIds.Add(id);
			}
		}

		/// <summary>
		/// Carries a slot Index and the owning sequence, so a render-texture load callback can
		/// write its result into blurTextures at that slot. Every StoreTexture method has the same
		/// body and stores only the texture argument.
		/// </summary>
		private sealed class BlurLoadContext
		{
			/// <summary>
			/// Slot that this context writes. It must be inside blurTextures' bounds when a
			/// callback runs, or the indexed store throws.
			/// </summary>
			internal int Index;

			internal GachaResultAnimation.AnimationSequenceEnumerator Sequence;

			internal void StoreTexture01(RenderTexture texture, GameObject obj, Vector2 size)
			{
				// A second callback on the same context overwrites the texture already in this
				// slot rather than adding another.
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture02(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture03(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture04(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture05(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture06(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture07(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture08(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture09(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture10(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture11(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture12(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture13(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture14(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture15(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture16(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture17(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture18(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture19(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture20(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture21(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture22(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture23(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture24(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture25(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture26(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture27(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture28(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture29(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture30(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture31(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture32(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}

			internal void StoreTexture33(RenderTexture texture, GameObject obj, Vector2 size)
			{
				this.Sequence.Owner.blurTextures[this.Index] = texture;
			}
		}
	}

	private sealed partial class NextState : System.Collections.IEnumerator, IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		/// <summary>
		/// Animator bool parameter name from GetBgmType. It is kept in a field because values must
		/// survive between separate step calls.
		/// </summary>
		internal string animationStateName;

		/// <summary>
		/// Character row for the drawn card's CharaId. When it is null, step 1 skips the stand load
		/// and goes straight to the fade.
		/// </summary>
		internal CharaMaster effectEntry;

		/// <summary>
		/// Screen whose animator, icon objects and result flags the steps drive.
		/// </summary>
		internal GachaResultAnimation owner;

		/// <summary>
		/// Value left for the runner after each step: null when the step has nothing to wait on, or
		/// the object returned by LoadBushoStand or the fade call.
		/// </summary>
		internal object current;

		/// <summary>
		/// Set by Dispose and the stop methods. Each step checks it before storing the next state,
		/// so disposing during a step leaves state at -1 and the next call returns false.
		/// </summary>
		internal bool isDisposed;

		/// <summary>
		/// Next step to run: 0 at start, 1 to 4 for the reveal steps, -1 when finished or disposed.
		/// </summary>
		internal int state;

		/// <summary>
		/// Per-run context created in step 0 that holds the looked-up card and a link back to this
		/// enumerator; its methods are passed as fade callbacks.
		/// </summary>
		private GachaResultAnimation.NextState.ResultStepContext closure;

		object System.Collections.IEnumerator.Current => current;
		object System.Collections.Generic.IEnumerator<object>.Current => current;
		public void Dispose() => Dispose2();

		/// <summary>
		/// Marks the enumerator finished; any later step call reads -1 and returns false without
		/// touching the screen.
		/// </summary>
		public void Dispose2()
		{
			this.isDisposed = true;
			this.state = -1;
		}

		/// <summary>
		/// Uses the same step layout as MoveNext. Here only Rarity == 6 calls
		/// SetStandingVoice, the stand loads into slot 0, the fade uses
		/// FadeInImmediate, the result state is polled with IsStateWaiting, and the finish phase is
		/// END.
		/// </summary>
		public bool RunRareReveal()
		{
			int phase = this.state;
			this.state = -1;
			if (phase == 0)
			{
				if (this.owner.gachaIds.Count > 0)
				{
					this.closure = new GachaResultAnimation.NextState.ResultStepContext();
					this.closure.parent = this;
					this.owner.currentAnimState = 0;
					this.closure.card = MasterTable<CardMaster>.Lookup(this.owner.gachaIds[0].ToString());
					if (this.closure.card != null)
					{
						if (this.closure.card.Rarity == 6)
						{
							this.owner.SetStandingVoice(this.closure.card);
						}
						this.current = null;
						if (!this.isDisposed)
						{
							this.state = 1;
						}
						return true;
					}
				}
				return false;
			}
			if (phase == 1)
			{
				this.animationStateName = this.owner.GetBgmType(this.closure.card.Rarity);
				this.owner.m_GachaResultAnimator.SetBool(this.animationStateName, true);
				for (int i = 0; i < this.owner.m_RareIcons.Length; i++)
				{
					this.owner.m_RareIcons[i].SetActive(this.closure.card.Rarity - 1 >= i);
				}
				this.effectEntry = MasterTable<CharaMaster>.Lookup(this.closure.card.CharaId.ToString());
				if (this.effectEntry != null)
				{
					this.current = this.owner.LoadBushoStand(0, this.effectEntry.JLHDKGIMEGA);
					if (!this.isDisposed)
					{
						this.state = 2;
					}
					return true;
				}
				phase = 2;
			}
			if (phase == 2)
			{
				this.owner.m_GachaResultAnimator.enabled = true;
				this.current = ScreenManager.FadeInImmediate(new Action(this.closure.ShowFadeInResult));
				if (!this.isDisposed)
				{
					this.state = 3;
				}
				return true;
			}
			if (phase == 3)
			{
				// Here the flag starts false and is set once IsStateWaiting reports true, so step
				// 4 ends on the call after that poll.
				this.owner.isInitialized = false;
				this.owner.currentAnimState = GachaResultAnimation.ResultStateHash;
			}
			else if (phase == 4)
			{
				if (this.owner.isInitialized)
				{
					this.owner.resultState = GachaResultAnimation.AnimationPhase.END;
					return false;
				}
			}
			else
			{
				return false;
			}
			if (this.owner.IsStateWaiting(this.owner.currentAnimState, 0))
			{
				this.owner.isInitialized = true;
			}
			this.current = null;
			if (!this.isDisposed)
			{
				this.state = 4;
			}
			return true;
		}

		/// <summary>
		/// Stop, Cancel, Abort and Terminate all do exactly what Dispose2 does.
		/// </summary>
		public void Stop()
		{
			this.isDisposed = true;
			this.state = -1;
		}

		public void Cancel()
		{
			this.isDisposed = true;
			this.state = -1;
		}

		/// <summary>
		/// Each ThrowNotSupported method throws NotSupportedException without changing state.
		/// </summary>
		public void ThrowNotSupported01()
		{
			throw new NotSupportedException();
		}

		public void ThrowNotSupported02()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Uses the same step layout as MoveNext. Rarity 4 calls SetStandingVoice, the stand
		/// loads into slot 1, and ShowPanelSilentResult is the fade callback. isInitialized is set
		/// in step 3 and cleared while the state is waiting, and the finish phase is
		/// END.
		/// </summary>
		public bool RunNormalReveal()
		{
			int phase = this.state;
			this.state = -1;
			if (phase == 0)
			{
				if (this.owner.gachaIds.Count > 0)
				{
					this.closure = new GachaResultAnimation.NextState.ResultStepContext();
					this.closure.parent = this;
					// currentAnimState starts at 1 here, against 0 in the other two reveal
					// methods; step 3 replaces it with ResultStateHash before it is first polled.
					this.owner.currentAnimState = 1;
					this.closure.card = MasterTable<CardMaster>.Lookup(this.owner.gachaIds[0].ToString());
					if (this.closure.card != null)
					{
						if (this.closure.card.Rarity == 4)
						{
							this.owner.SetStandingVoice(this.closure.card);
						}
						this.current = null;
						if (!this.isDisposed)
						{
							this.state = 1;
						}
						return true;
					}
				}
				return false;
			}
			if (phase == 1)
			{
				this.animationStateName = this.owner.GetBgmType(this.closure.card.Rarity);
				this.owner.m_GachaResultAnimator.SetBool(this.animationStateName, true);
				for (int i = 0; i < this.owner.m_RareIcons.Length; i++)
				{
					this.owner.m_RareIcons[i].SetActive(this.closure.card.Rarity - 1 >= i);
				}
				this.effectEntry = MasterTable<CharaMaster>.Lookup(this.closure.card.CharaId.ToString());
				if (this.effectEntry != null)
				{
					this.current = this.owner.LoadBushoStand(1, this.effectEntry.JLHDKGIMEGA);
					if (!this.isDisposed)
					{
						this.state = 2;
					}
					return true;
				}
				phase = 2;
			}
			if (phase == 2)
			{
				this.owner.m_GachaResultAnimator.enabled = true;
				this.current = ScreenManager.FadeIn(new Action(this.closure.ShowPanelSilentResult));
				if (!this.isDisposed)
				{
					this.state = 3;
				}
				return true;
			}
			if (phase == 3)
			{
				// The flag starts true and is cleared by every poll where IsStateWaiting returns
				// true. If the first poll returns false, the flag stays true and the next call
				// ends with END.
				this.owner.isInitialized = true;
				this.owner.currentAnimState = GachaResultAnimation.ResultStateHash;
			}
			else if (phase == 4)
			{
				if (this.owner.isInitialized)
				{
					this.owner.resultState = GachaResultAnimation.AnimationPhase.END;
					return false;
				}
			}
			else
			{
				return false;
			}
			if (this.owner.IsStateWaiting(this.owner.currentAnimState, 0))
			{
				this.owner.isInitialized = false;
			}
			this.current = null;
			if (!this.isDisposed)
			{
				this.state = 4;
			}
			return true;
		}

		/// <summary>
		/// Each GetCurrent method returns current, the same value the Current properties expose.
		/// </summary>
		private object GetCurrent01()
		{
			return this.current;
		}

		private object GetCurrent02()
		{
			return this.current;
		}

		/// <summary>
		/// Advances the reveal by one step per call. Step 0 returns false, ending the sequence,
		/// when gachaIds is empty or the first id has no CardMaster row. It plays the standing
		/// voice only for rarity 5. Steps 1 and 2 can run in one call when there is no CharaMaster
		/// row.
		/// </summary>
		public bool MoveNext()
		{
			int phase = this.state;
			// Clearing state before the step means any path that returns without storing a new
			// value leaves the enumerator finished.
			this.state = -1;
			if (phase == 0)
			{
				if (this.owner.gachaIds.Count > 0)
				{
					this.closure = new GachaResultAnimation.NextState.ResultStepContext();
					this.closure.parent = this;
					this.owner.currentAnimState = 0;
					// Only the first gacha id is used, and it is looked up by its string form.
					this.closure.card = MasterTable<CardMaster>.Lookup(this.owner.gachaIds[0].ToString());
					if (this.closure.card != null)
					{
						if (this.closure.card.Rarity == 5)
						{
							this.owner.SetStandingVoice(this.closure.card);
						}
						this.current = null;
						if (!this.isDisposed)
						{
							this.state = 1;
						}
						return true;
					}
				}
				return false;
			}
			if (phase == 1)
			{
				this.animationStateName = this.owner.GetBgmType(this.closure.card.Rarity);
				this.owner.m_GachaResultAnimator.SetBool(this.animationStateName, true);
				// Shows the first Rarity icons. With Rarity 3 and five icons, i = 0, 1 and 2 pass
				// 2 >= i and are shown, while i = 3 and 4 are hidden. Rarity 0 or below hides all
				// icons.
				for (int i = 0; i < this.owner.m_RareIcons.Length; i++)
				{
					this.owner.m_RareIcons[i].SetActive(this.closure.card.Rarity - 1 >= i);
				}
				this.effectEntry = MasterTable<CharaMaster>.Lookup(this.closure.card.CharaId.ToString());
				if (this.effectEntry != null)
				{
					// Hands the stand load for slot 0 to the runner; the fade in step 2 starts on
					// the next call.
					this.current = this.owner.LoadBushoStand(0, this.effectEntry.JLHDKGIMEGA);
					if (!this.isDisposed)
					{
						this.state = 2;
					}
					return true;
				}
				// With no character row, control falls through so the fade starts in this same
				// call.
				phase = 2;
			}
			if (phase == 2)
			{
				this.owner.m_GachaResultAnimator.enabled = true;
				// Hands the fade to the runner, with the context's PlayRarityOneJingle as its
				// callback.
				this.current = ScreenManager.FadeIn(new Action(this.closure.PlayRarityOneJingle));
				if (!this.isDisposed)
				{
					this.state = 3;
				}
				return true;
			}
			// Step 3 clears the flag, switches the polled state to ResultStateHash, then shares
			// the poll below with step 4.
			if (phase == 3)
			{
				this.owner.isInitialized = false;
				this.owner.currentAnimState = GachaResultAnimation.ResultStateHash;
			}
			else if (phase == 4)
			{
				// Step 4 sets resultState to END and finishes only once an earlier poll has set
				// the flag; otherwise it polls again and stays at step 4.
				if (this.owner.isInitialized)
				{
					this.owner.resultState = GachaResultAnimation.AnimationPhase.END;
					return false;
				}
			}
			else
			{
				return false;
			}
			// The flag set here is read only on the next call, so END is reached one call after
			// CheckCurrentAnim first returns true.
			if (this.owner.CheckCurrentAnim(this.owner.currentAnimState, 0))
			{
				this.owner.isInitialized = true;
			}
			this.current = null;
			if (!this.isDisposed)
			{
				this.state = 4;
			}
			return true;
		}

		public void ThrowNotSupported03()
		{
			throw new NotSupportedException();
		}

		public void ThrowNotSupported04()
		{
			throw new NotSupportedException();
		}

		private object GetCurrent03()
		{
			return this.current;
		}

		public void ThrowNotSupported05()
		{
			throw new NotSupportedException();
		}

		private object GetCurrent04()
		{
			return this.current;
		}

		public void ThrowNotSupported06()
		{
			throw new NotSupportedException();
		}

		private object GetCurrent05()
		{
			return this.current;
		}

		private object GetCurrent06()
		{
			return this.current;
		}

		public void ThrowNotSupported07()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// No shown method sets state back to 0, so replaying the reveal needs a new NextState.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		private object GetCurrent07()
		{
			return this.current;
		}

		public void ThrowNotSupported08()
		{
			throw new NotSupportedException();
		}

		public void Abort()
		{
			this.isDisposed = true;
			this.state = -1;
		}

		public void ThrowNotSupported09()
		{
			throw new NotSupportedException();
		}

		public void ThrowNotSupported10()
		{
			throw new NotSupportedException();
		}

		private object GetCurrent08()
		{
			return this.current;
		}

		private object GetCurrent09()
		{
			return this.current;
		}

		public void Terminate()
		{
			this.isDisposed = true;
			this.state = -1;
		}
	}
}
