/*
 * Drives a result screen's loading as a hand-written iterator that the owning menu runs as a
 * coroutine. It reads optional inputs from Arguments into the owner, sizes per-card arrays, then
 * walks the card list. For each card found in the master table it loads two sprites in turn. Next
 * it renders one texture per loaded sprite, then swaps the story voice and starts the result
 * sequence. State records where MoveNext resumes, and the callback contexts' Index fields pick
 * which array slot each callback fills.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;
using System;

public partial class GachaResultAnimation : BaseMenu
{
	private sealed partial class AnimationSequenceEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		public bool MoveNext()
		{
			// Casting to uint sends -1 (finished or running) to the default branch, which returns
			// false.
			uint phase = (uint)this.State;
			// Cleared before dispatch, so a path that sets no resume point ends the iteration on
			// the next call.
			this.State = -1;
			switch (phase)
			{
			case 0u:
				if (this.Arguments.ContainsKey("gachaResultList"))
				{
					this.Owner.gachaResults = (PopupDataModel)this.Arguments["gachaResultList"];
				}
				if (this.Arguments.ContainsKey("gachaListParam"))
				{
					this.Owner.gachaListParam = (GachaInfo)this.Arguments["gachaListParam"];
				}
				if (this.Arguments.ContainsKey("unionSelectIndex"))
				{
					this.Owner.unionSelectIndex = (int)this.Arguments["unionSelectIndex"];
				}
				// One slot per card in each of the three parallel arrays.
				this.ItemCount = this.Owner.gachaResults.CardList.Count;
				this.Owner.kamonSprites = new Sprite[this.ItemCount];
				this.Owner.kamonBlurSprites = new Sprite[this.ItemCount];
				this.Owner.blurTextures = new RenderTexture[this.ItemCount];
				this.CharacterCallbackContext = new IconLoadContext();
				this.CharacterCallbackContext.Owner = this;
				this.CharacterCallbackContext.Index = 0;
				break;
			case 1u:
				// The second load for the same card goes into kamonBlurSprites at the same Index.
				this.CoroutineHandle = this.Owner.StartCoroutine(SpriteLoader.LoadSpriteSlot46(this.CurrentAsset.CharaId, new Action<ulong, ResourceHandle, Sprite>(this.CharacterCallbackContext.SetCharacterSprite23)));
				if (!this.CompletedSynchronously)
				{
					this.State = 2;
				}
				return true;
			case 2u:
				// Index advances only after both loads for a card have resumed, because the
				// callbacks write to the slot at the current Index.
				this.CharacterCallbackContext.Index++;
				break;
			case 3u:
				this.CoroutineHandle = null;
				if (!this.CompletedSynchronously)
				{
					this.State = 4;
				}
				return true;
			case 4u:
				this.BackgroundCallbackContext.Index++;
				return this.StepBlurTextures();
			default:
				return false;
			}
			// Cards with no master entry are skipped without loading, so their sprite slots stay
			// null.
			while (this.CharacterCallbackContext.Index < this.Owner.gachaResults.CardList.Count)
			{
				// The id is recorded for every card, whether or not it has a master entry.
				this.Owner.gachaIds.Add(this.Owner.gachaResults.CardList[this.CharacterCallbackContext.Index].Id);
				this.CurrentAsset = MasterTable<CardMaster>.Lookup(this.Owner.gachaResults.CardList[this.CharacterCallbackContext.Index].Id.ToString());
				if (this.CurrentAsset != null)
				{
					this.CoroutineHandle = this.Owner.StartCoroutine(SpriteLoader.LoadCardSprite(this.Owner.gachaResults.CardList[this.CharacterCallbackContext.Index].Id, new Action<ulong, ResourceHandle, Sprite>(this.CharacterCallbackContext.SetBackgroundSprite5)));
					if (!this.CompletedSynchronously)
					{
						this.State = 1;
					}
					return true;
				}
				this.CharacterCallbackContext.Index++;
			}
			this.BackgroundCallbackContext = new BlurLoadContext();
			this.BackgroundCallbackContext.Sequence = this;
			this.BackgroundCallbackContext.Index = 0;
			return this.StepBlurTextures();
		}

		private bool StepBlurTextures()
		{
			// Walks kamonSprites, including null slots, rendering one texture per entry.
			if (this.BackgroundCallbackContext.Index < this.Owner.kamonSprites.Length)
			{
				ImageHelper.SetAtlasSprite(this.Owner.m_BushoStandBlurBaseImg, this.Owner.kamonSprites[this.BackgroundCallbackContext.Index], false);
				this.CoroutineHandle = RenderTextureCreate.CreateRenderTextureCoroutine(this.Owner.m_BushoStandBlurBaseImg.gameObject, new Action<RenderTexture, GameObject, Vector2>(this.BackgroundCallbackContext.StoreTexture01), true, null, true, 1, 667, 375);
				if (!this.CompletedSynchronously)
				{
					this.State = 3;
				}
				return true;
			}
			// Runs only once every texture has been requested.
			SoundManager.UninstallStoryVoice();
			SoundManager.InstallStoryVoice(string.Format(ElnotecVideoFormat, DefaultSuffix), null);
			this.Owner.StartResultSequence();
			this.State = -1;
			return false;
		}

		private sealed partial class IconLoadContext
		{
			/// <summary>
			/// Slot that incoming callbacks write into, advanced by the enumerator between loads.
			/// </summary>
			internal int Index;

			internal AnimationSequenceEnumerator Owner;

			internal void SetBackgroundSprite5(ulong uuid, ResourceHandle handle, Sprite sprite)
			{
				this.Owner.Owner.kamonSprites[this.Index] = sprite;
				// Both callbacks add the loaded uuid to pendingItemIds, so each found card adds
				// two entries.
				this.Owner.Owner.pendingItemIds.Add(uuid);
			}

			internal void SetCharacterSprite23(ulong uuid, ResourceHandle handle, Sprite sprite)
			{
				this.Owner.Owner.kamonBlurSprites[this.Index] = sprite;
				this.Owner.Owner.pendingItemIds.Add(uuid);
			}
		}
	}
}
