/*
 * Runs the announcement for one card of an EventAnnounce menu as a coroutine enumerator. MoveNext
 * creates Owner.AnnounceCard(CardIndex) on the first call, steps it, and copies its Current. The
 * four Advance*Pass methods are resumable state machines keyed by State. Each call reads State,
 * sets it to -1, runs one step, then stores the next state and puts a wait instruction in Current.
 * The steps share two owner fields: m_AnimEndFlg, which voice callbacks set or clear and WaitUntil
 * predicates poll, and m_AnimHash, the animator state hash being awaited. Owner and CardIndex must
 * be assigned before any step runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.Experimental.Director;

public partial class EventAnnounce : BaseMenu
{
	private sealed partial class AnnounceSequence : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Menu whose animator, images, rare-icon root, sound helpers and flags every step reads or
		/// writes.
		/// </summary>
		internal EventAnnounce Owner;

		/// <summary>
		/// Index into the owner's card sprites, name sprites, blur render textures and the announce
		/// list. Index 0 takes the opening branch that plays the start animation; any other value
		/// takes the loop branch.
		/// </summary>
		internal int CardIndex;

		/// <summary>
		/// Value handed back to Unity's coroutine runner after a step. null waits one frame;
		/// WaitForSeconds and WaitUntil delay; a ScreenManager result can also be placed here.
		/// </summary>
		internal object Current;

		/// <summary>
		/// Once true, the steps no longer store a next State, so State stays -1. MoveNext also
		/// returns false without stepping the inner enumerator.
		/// </summary>
		internal bool IsDisposed;

		/// <summary>
		/// Resume point for the Advance*Pass methods. A value with no matching case, including -1,
		/// lands in the default branch.
		/// </summary>
		internal int State;

		/// <summary>
		/// Announce entry for this card, filled just before the card images are set. The voice step
		/// reads voice names from it, and the rarity lookup reads its card id.
		/// </summary>
		internal CardVoice CurrentEntry;

		/// <summary>
		/// Card master row, looked up by the card id converted to a string; its Rarity sets how
		/// many rare icons are spawned.
		/// </summary>
		internal CardMaster RareData;

		/// <summary>
		/// Inner enumerator. It is created lazily, so AnnounceCard reads Owner and CardIndex only
		/// after they have been assigned.
		/// </summary>
		private IEnumerator body;

		/// <summary>Steps the per-card announcement (AnnounceCard).</summary>
		public bool MoveNext()
		{
			if (body == null) body = Owner.AnnounceCard(CardIndex);
			// When disposed, the && short-circuits, so the inner enumerator is not advanced and
			// false is returned. Current is still copied from it.
			bool more = !IsDisposed && body.MoveNext();
			Current = body.Current;
			return more;
		}

		/// <summary>
		/// Both interface views of Current return the same field.
		/// </summary>
		object IEnumerator.Current => Current;

		object IEnumerator<object>.Current => Current;

		/// <summary>
		/// Disposal sets IsDisposed and resets State to -1 through Dispose22.
		/// </summary>
		public void Dispose() => Dispose22();

		public bool AdvanceFirstPass()
		{
			// State is cleared before the switch. A step that returns without storing a new state
			// therefore ends the sequence. As a uint, -1 becomes 4294967295, which has no case and
			// falls to default, where this pass returns false.
			uint state = (uint)State;
			State = -1;
			bool waitForHash;
			switch (state)
			{
			case 0u:
			case 1u:
				// Cases 0 and 1 share code. Only state 0 clears the old icons and starts the
				// animation. State 1 resumes at the list-count check after the one-frame wait of
				// the non-first-card branch.
				if (state == 0u)
				{
					// Unity defers Destroy to the end of the frame, so childCount does not shrink
					// during the loop. Here the loop starts at 1, which leaves the first child in
					// place.
					if (Owner.m_RareIconRoot.childCount != 0)
					{
						for (int i = 1; i < Owner.m_RareIconRoot.childCount; i++)
						{
							UnityEngine.Object.Destroy(Owner.m_RareIconRoot.GetChild(i).gameObject);
						}
					}
					// The first card plays the start state and schedules two sound effects through
					// Owner.PlaySE. Later cards play the loop state, play a sound at once and wait
					// one frame in state 1.
					if (CardIndex == 0)
					{
						Owner.m_CharaAnimator.Play(HASH_START);
						Owner.m_CharaAnimator.SetBool(ANIM_START_BOOL_NAME, false);
						Owner.StartCoroutine(Owner.PlaySE(142u, 110f));
						// Sets the hash that the wait loop after the switch compares against the
						// animator's current state.
						Owner.m_AnimHash = HASH_BUSHOU;
						Owner.StartCoroutine(Owner.PlaySE(4294967260u, 508f));
					}
					else
					{
						Owner.m_CharaAnimator.Play(HASH_BUSHOU_ROOP_A);
						SoundManager.PlaySE(27u, false);
						Owner.m_AnimHash = HASH_BUSHOU_ROOP_B;
						Current = null;
						if (!IsDisposed)
						{
							State = 1;
						}
						return false;
					}
				}
				// When the CJDOELJJKBH list is empty, no card is loaded. The hash is switched to
				// the text state, and state 7 only waits a fixed time.
				if (Owner.m_DataAnnounce.CJDOELJJKBH().Count <= 0)
				{
					Owner.m_AnimHash = HASH_TEXT;
					Current = null;
					if (!IsDisposed)
					{
						State = 7;
					}
					return false;
				}
				// waitForHash is true, so the loop after the switch runs its body at least once.
				Owner.m_AnimEndFlg = true;
				waitForHash = true;
				break;
			case 2u:
				// The animator is stopped and a screen transition is yielded only when layer 0 is
				// in the awaited state and the layer 1 normalized time reaches the threshold.
				// Otherwise the pass waits a frame and goes to state 7.
				if (Owner.m_CharaAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash == Owner.m_AnimHash && Owner.m_CharaAnimator.GetCurrentAnimatorStateInfo(1).normalizedTime >= 559f)
				{
					((DirectorPlayer)Owner.m_CharaAnimator).Stop();
					Current = ScreenManager.NDKNKEFJJPH(null);
					if (!IsDisposed)
					{
						State = 5;
					}
					return false;
				}
				Current = null;
				if (!IsDisposed)
				{
					State = 7;
				}
				return false;
			case 4u:
				waitForHash = false;
				break;
			case 5u:
			case 6u:
				if (state == 5u)
				{
					Owner.m_AnimEndFlg = false;
					// The voice plays only if the alternate name is non-empty and a cue exists for
					// GetVoiceName. Its callback SetAnimationEnded4 sets the flag, which the
					// WaitUntil below polls. Without a voice, a fixed wait is used instead.
					if (!string.IsNullOrEmpty(CurrentEntry.GetVoiceNameAlt()) && SoundManager.IsCueExists(CurrentEntry.GetVoiceName()))
					{
						SoundManager.PlayVoice(CurrentEntry.VoiceName, new SoundManager.VoiceCallback(SetAnimationEnded4));
					}
					else
					{
						Current = new WaitForSeconds(1348f);
						if (!IsDisposed)
						{
							State = 3;
						}
						return false;
					}
				}
				else
				{
					// Entering at state 6 clears the flag, so the WaitUntil holds until something
					// else sets m_AnimEndFlg.
					Owner.m_AnimEndFlg = false;
				}
				Current = new WaitUntil(IsAnimationEnded4);
				if (!IsDisposed)
				{
					State = 4;
				}
				return false;
			case 7u:
				Current = new WaitForSeconds(852f);
				if (!IsDisposed)
				{
					State = 3;
				}
				return false;
			case 8u:
				State = -1;
				return false;
			default:
				return false;
			}
			// The body runs at most once per call. On a hash mismatch the pass yields a frame and
			// goes to state 8, which ends the sequence. On a match it sets the flag and clears
			// waitForHash, so the loop exits and the card is shown.
			while (waitForHash || !Owner.m_AnimEndFlg)
			{
				if (Owner.m_CharaAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash != Owner.m_AnimHash)
				{
					Current = null;
					if (!IsDisposed)
					{
						State = 8;
					}
					return false;
				}
				Owner.m_AnimEndFlg = true;
				waitForHash = false;
			}
			// CardIndex must be within this list and within m_CardList, m_CardNameList and
			// m_BushoBlurRenderTextures. The count check above only rules out an empty list.
			CurrentEntry = Owner.m_DataAnnounce.CJDOELJJKBH()[CardIndex];
			// Each PlaySE call is given a different second argument depending on whether this is
			// the first card.
			Owner.StartCoroutine(Owner.PlaySE(57u, CardIndex == 0 ? 651f : 568f));
			Owner.StartCoroutine(Owner.PlaySE(172u, CardIndex == 0 ? 35f : 888f));
			Owner.m_BushoStandImg.sprite = Owner.m_CardList[CardIndex];
			Owner.m_BushoStandBlurImg.texture = Owner.m_BushoBlurRenderTextures[CardIndex];
			Owner.m_BushoNameImg.sprite = Owner.m_CardNameList[CardIndex];
			RareData = MasterTable<CardMaster>.Lookup(CurrentEntry.GetCardIdRaw().ToString());
			// Spawns one icon per rarity point; for example, Rarity 3 runs r = 0, 1, 2 and makes
			// three icons. Here SetParent keeps world positions (true).
			for (int r = 0; r < RareData.Rarity; r++)
			{
				GameObject icon = UnityEngine.Object.Instantiate(Owner.m_RareIcon);
				icon.transform.SetParent(Owner.m_RareIconRoot, true);
			}
			// State 3 has no case, so the call after this wait falls to default.
			Current = new WaitForSeconds(1979f);
			if (!IsDisposed)
			{
				State = 3;
			}
			return false;
		}

		/// <summary>
		/// Every CurrentValueN method returns the Current field unchanged.
		/// </summary>
		private object CurrentValue1()
		{
			return Current;
		}

		/// <summary>
		/// Every IsAnimationEndedN method reads Owner.m_AnimEndFlg and serves as a WaitUntil
		/// predicate.
		/// </summary>
		internal bool IsAnimationEnded1()
		{
			return Owner.m_AnimEndFlg;
		}

		/// <summary>
		/// Every ClearAnimationEndedN method sets Owner.m_AnimEndFlg to false and every
		/// SetAnimationEndedN sets it to true; they are passed as voice-end callbacks.
		/// </summary>
		internal void ClearAnimationEnded1()
		{
			Owner.m_AnimEndFlg = false;
		}

		internal bool IsAnimationEnded2()
		{
			return Owner.m_AnimEndFlg;
		}

		internal bool IsAnimationEnded3()
		{
			return Owner.m_AnimEndFlg;
		}

		/// <summary>
		/// Every ThrowNotSupportedN method throws NotSupportedException.
		/// </summary>
		public void ThrowNotSupported1()
		{
			throw new NotSupportedException();
		}

		private object CurrentValue2()
		{
			return Current;
		}

		private object CurrentValue3()
		{
			return Current;
		}

		private object CurrentValue4()
		{
			return Current;
		}

		public void ThrowNotSupported2()
		{
			throw new NotSupportedException();
		}

		public void ThrowNotSupported3()
		{
			throw new NotSupportedException();
		}

		private object CurrentValue5()
		{
			return Current;
		}

		internal void SetAnimationEnded1()
		{
			Owner.m_AnimEndFlg = true;
		}

		private object CurrentValue6()
		{
			return Current;
		}

		public void ThrowNotSupported4()
		{
			throw new NotSupportedException();
		}

		private object CurrentValue7()
		{
			return Current;
		}

		private object CurrentValue8()
		{
			return Current;
		}

		internal bool IsAnimationEnded4()
		{
			return Owner.m_AnimEndFlg;
		}

		/// <summary>
		/// Same step layout as the first pass, but it clears every icon, sets the start bool to
		/// true, and returns true from state 8 and from default.
		/// </summary>
		public bool AdvanceSecondPass()
		{
			uint state = (uint)State;
			State = -1;
			bool waitForHash;
			switch (state)
			{
			case 0u:
			case 1u:
				if (state == 0u)
				{
					if (Owner.m_RareIconRoot.childCount != 0)
					{
						// The loop starts at 0, so every existing icon is destroyed.
						for (int i = 0; i < Owner.m_RareIconRoot.childCount; i++)
						{
							UnityEngine.Object.Destroy(Owner.m_RareIconRoot.GetChild(i).gameObject);
						}
					}
					if (CardIndex == 0)
					{
						Owner.m_CharaAnimator.Play(HASH_START);
						Owner.m_CharaAnimator.SetBool(ANIM_START_BOOL_NAME, true);
						Owner.StartCoroutine(Owner.PlaySE(113u, 1538f));
						Owner.m_AnimHash = HASH_BUSHOU;
						Owner.StartCoroutine(Owner.PlaySE(4294967207u, 1785f));
					}
					else
					{
						Owner.m_CharaAnimator.Play(HASH_BUSHOU_ROOP_A);
						SoundManager.PlaySE(4294967293u, false);
						Owner.m_AnimHash = HASH_BUSHOU_ROOP_B;
						Current = null;
						if (!IsDisposed)
						{
							State = 1;
						}
						return false;
					}
				}
				// Needs at least two entries in the PNPANMPOEFC list to go on; with one or none it
				// goes to the voice step in state 5. The card entry itself is read from
				// PICAADMFGLN.
				if (Owner.m_DataAnnounce.PNPANMPOEFC().Count <= 1)
				{
					Owner.m_AnimHash = HASH_TEXT;
					Current = null;
					if (!IsDisposed)
					{
						State = 5;
					}
					return false;
				}
				Owner.m_AnimEndFlg = false;
				waitForHash = true;
				break;
			case 2u:
				// Checks the hash on layer 1 and the time on layer 0; on a match it stops the
				// animator and goes to state 8.
				if (Owner.m_CharaAnimator.GetCurrentAnimatorStateInfo(1).fullPathHash == Owner.m_AnimHash && Owner.m_CharaAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 686f)
				{
					((DirectorPlayer)Owner.m_CharaAnimator).Stop();
					Current = ScreenManager.NDKNKEFJJPH(null);
					if (!IsDisposed)
					{
						State = 8;
					}
					return false;
				}
				Current = null;
				if (!IsDisposed)
				{
					State = 5;
				}
				return false;
			case 4u:
				waitForHash = false;
				break;
			case 5u:
			case 6u:
				if (state == 5u)
				{
					Owner.m_AnimEndFlg = false;
					if (!string.IsNullOrEmpty(CurrentEntry.VoiceName) && SoundManager.IsCueExists(CurrentEntry.VoiceName))
					{
						SoundManager.PlayStoryVoice(CurrentEntry.GetVoiceNameAlt(), new SoundManager.VoiceCallback(SetAnimationEnded4));
					}
					else
					{
						Current = new WaitForSeconds(1860f);
						if (!IsDisposed)
						{
							State = 8;
						}
						return false;
					}
				}
				else
				{
					// State 6 sets the flag, so the following WaitUntil completes on its first
					// check.
					Owner.m_AnimEndFlg = true;
				}
				Current = new WaitUntil(IsAnimationEnded2);
				if (!IsDisposed)
				{
					State = 8;
				}
				return false;
			case 7u:
				Current = new WaitForSeconds(1349f);
				if (!IsDisposed)
				{
					State = 1;
				}
				return false;
			case 8u:
				State = -1;
				return true;
			default:
				return true;
			}
			while (waitForHash || !Owner.m_AnimEndFlg)
			{
				// Compares the layer 1 hash; on a mismatch it waits a frame and goes to state 2.
				if (Owner.m_CharaAnimator.GetCurrentAnimatorStateInfo(1).fullPathHash != Owner.m_AnimHash)
				{
					Current = null;
					if (!IsDisposed)
					{
						State = 2;
					}
					return false;
				}
				Owner.m_AnimEndFlg = true;
				waitForHash = false;
			}
			CurrentEntry = Owner.m_DataAnnounce.PICAADMFGLN()[CardIndex];
			Owner.StartCoroutine(Owner.PlaySE(194u, CardIndex == 0 ? 925f : 1390f));
			Owner.StartCoroutine(Owner.PlaySE(4294967172u, CardIndex == 0 ? 1481f : 275f));
			Owner.m_BushoStandImg.sprite = Owner.m_CardList[CardIndex];
			Owner.m_BushoStandBlurImg.texture = Owner.m_BushoBlurRenderTextures[CardIndex];
			Owner.m_BushoNameImg.sprite = Owner.m_CardNameList[CardIndex];
			RareData = MasterTable<CardMaster>.Lookup(CurrentEntry.GetCardIdRaw().ToString());
			for (int r = 0; r < RareData.Rarity; r++)
			{
				GameObject icon = UnityEngine.Object.Instantiate(Owner.m_RareIcon);
				// Icons are parented with worldPositionStays false, so they take local placement
				// under the root.
				icon.transform.SetParent(Owner.m_RareIconRoot, false);
			}
			// Ends in state 7, whose fixed wait then leads to state 1.
			Current = new WaitForSeconds(1921f);
			if (!IsDisposed)
			{
				State = 7;
			}
			return false;
		}

		/// <summary>
		/// Same layout again. This pass fades out through ScreenManager.FadeOut, reads the card id
		/// through GetCardIdAlt, and spawns one icon fewer than the rarity.
		/// </summary>
		public bool AdvanceThirdPass()
		{
			uint state = (uint)State;
			State = -1;
			bool waitForHash;
			switch (state)
			{
			case 0u:
			case 1u:
				if (state == 0u)
				{
					if (Owner.m_RareIconRoot.childCount != 0)
					{
						for (int i = 0; i < Owner.m_RareIconRoot.childCount; i++)
						{
							UnityEngine.Object.Destroy(Owner.m_RareIconRoot.GetChild(i).gameObject);
						}
					}
					if (CardIndex == 0)
					{
						Owner.m_CharaAnimator.Play(HASH_START);
						Owner.m_CharaAnimator.SetBool(ANIM_START_BOOL_NAME, true);
						Owner.StartCoroutine(Owner.PlaySE(4294967169u, 333f));
						Owner.m_AnimHash = HASH_BUSHOU;
						Owner.StartCoroutine(Owner.PlaySE(4294967185u, 1837f));
					}
					else
					{
						Owner.m_CharaAnimator.Play(HASH_BUSHOU_ROOP_A);
						SoundManager.PlaySE(6u, false);
						Owner.m_AnimHash = HASH_BUSHOU_ROOP_B;
						Current = null;
						if (!IsDisposed)
						{
							State = 1;
						}
						return false;
					}
				}
				if (Owner.m_DataAnnounce.JHFKOKCGKLH().Count <= 0)
				{
					Owner.m_AnimHash = HASH_TEXT;
					Current = null;
					if (!IsDisposed)
					{
						State = 4;
					}
					return false;
				}
				Owner.m_AnimEndFlg = false;
				waitForHash = true;
				break;
			case 2u:
				if (Owner.m_CharaAnimator.GetCurrentAnimatorStateInfo(1).fullPathHash == Owner.m_AnimHash && Owner.m_CharaAnimator.GetCurrentAnimatorStateInfo(1).normalizedTime >= 1819f)
				{
					((DirectorPlayer)Owner.m_CharaAnimator).Stop();
					Current = ScreenManager.FadeOut((Action)null);
					if (!IsDisposed)
					{
						State = 1;
					}
					return false;
				}
				Current = null;
				if (!IsDisposed)
				{
					State = 4;
				}
				return false;
			case 4u:
				waitForHash = false;
				break;
			case 5u:
			case 6u:
				if (state == 5u)
				{
					Owner.m_AnimEndFlg = false;
					// The voice needs a non-empty last name and an existing cue for VoiceName. Its
					// callback SetAnimationEnded3 sets the flag polled by IsAnimationEnded9.
					if (!string.IsNullOrEmpty(CurrentEntry.GetVoiceNameLast()) && SoundManager.IsCueExists(CurrentEntry.VoiceName))
					{
						SoundManager.PlayVoice(CurrentEntry.GetVoiceName(), new SoundManager.VoiceCallback(SetAnimationEnded3));
					}
					else
					{
						Current = new WaitForSeconds(957f);
						if (!IsDisposed)
						{
							State = 6;
						}
						return false;
					}
				}
				else
				{
					Owner.m_AnimEndFlg = true;
				}
				Current = new WaitUntil(IsAnimationEnded9);
				if (!IsDisposed)
				{
					State = 2;
				}
				return false;
			case 7u:
				Current = new WaitForSeconds(376f);
				if (!IsDisposed)
				{
					State = 4;
				}
				return false;
			case 8u:
				State = -1;
				return true;
			default:
				return true;
			}
			while (waitForHash || !Owner.m_AnimEndFlg)
			{
				if (Owner.m_CharaAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash != Owner.m_AnimHash)
				{
					Current = null;
					if (!IsDisposed)
					{
						State = 2;
					}
					return false;
				}
				Owner.m_AnimEndFlg = true;
				waitForHash = false;
			}
			CurrentEntry = Owner.m_DataAnnounce.PICAADMFGLN()[CardIndex];
			Owner.StartCoroutine(Owner.PlaySE(21u, CardIndex == 0 ? 1849f : 555f));
			Owner.StartCoroutine(Owner.PlaySE(4294967183u, CardIndex == 0 ? 1030f : 1871f));
			Owner.m_BushoStandImg.sprite = Owner.m_CardList[CardIndex];
			Owner.m_BushoStandBlurImg.texture = Owner.m_BushoBlurRenderTextures[CardIndex];
			Owner.m_BushoNameImg.sprite = Owner.m_CardNameList[CardIndex];
			RareData = MasterTable<CardMaster>.Lookup(CurrentEntry.GetCardIdAlt().ToString());
			// The loop starts at 1, so Rarity 3 yields two icons and Rarity 1 or 0 yields none.
			for (int r = 1; r < RareData.Rarity; r++)
			{
				GameObject icon = UnityEngine.Object.Instantiate(Owner.m_RareIcon);
				icon.transform.SetParent(Owner.m_RareIconRoot, false);
			}
			// Ends in state 8, whose next call resets State and returns true.
			Current = new WaitForSeconds(1368f);
			if (!IsDisposed)
			{
				State = 8;
			}
			return false;
		}

		/// <summary>
		/// Every path of this pass, including default, returns true.
		/// </summary>
		public bool AdvanceFourthPass()
		{
			uint state = (uint)State;
			State = -1;
			bool waitForHash;
			switch (state)
			{
			case 0u:
			case 1u:
				if (state == 0u)
				{
					if (Owner.m_RareIconRoot.childCount != 0)
					{
						// Starts at 1, leaving the first child icon in place.
						for (int i = 1; i < Owner.m_RareIconRoot.childCount; i++)
						{
							UnityEngine.Object.Destroy(Owner.m_RareIconRoot.GetChild(i).gameObject);
						}
					}
					if (CardIndex == 0)
					{
						Owner.m_CharaAnimator.Play(HASH_START);
						Owner.m_CharaAnimator.SetBool(ANIM_START_BOOL_NAME, false);
						Owner.StartCoroutine(Owner.PlaySE(53u, 548f));
						Owner.m_AnimHash = HASH_BUSHOU;
						Owner.StartCoroutine(Owner.PlaySE(40u, 1502f));
					}
					else
					{
						Owner.m_CharaAnimator.Play(HASH_BUSHOU_ROOP_A);
						SoundManager.PlaySE(4294967178u, true);
						Owner.m_AnimHash = HASH_BUSHOU_ROOP_B;
						Current = null;
						if (!IsDisposed)
						{
							State = 1;
						}
						return true;
					}
				}
				if (Owner.m_DataAnnounce.PICAADMFGLN().Count <= 0)
				{
					Owner.m_AnimHash = HASH_TEXT;
					Current = null;
					if (!IsDisposed)
					{
						State = 6;
					}
					return true;
				}
				// The flag is set to true here, unlike the second and third passes, and
				// waitForHash still forces one loop pass.
				Owner.m_AnimEndFlg = true;
				waitForHash = true;
				break;
			case 2u:
				if (Owner.m_CharaAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash == Owner.m_AnimHash && Owner.m_CharaAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 416f)
				{
					((DirectorPlayer)Owner.m_CharaAnimator).Stop();
					Current = ScreenManager.FadeOut((Action)null);
					if (!IsDisposed)
					{
						State = 0;
					}
					return true;
				}
				Current = null;
				if (!IsDisposed)
				{
					State = 6;
				}
				return true;
			case 4u:
				waitForHash = false;
				break;
			case 5u:
			case 6u:
				if (state == 5u)
				{
					// The flag is set before the voice plays, and the callback
					// ClearAnimationEnded1 clears it. IsAnimationEnded1 polls that same flag.
					Owner.m_AnimEndFlg = true;
					if (!string.IsNullOrEmpty(CurrentEntry.GetVoiceNameLast()) && SoundManager.IsCueExists(CurrentEntry.VoiceName))
					{
						SoundManager.PlayStoryVoice(CurrentEntry.GetVoiceNameLast(), new SoundManager.VoiceCallback(ClearAnimationEnded1));
					}
					else
					{
						Current = new WaitForSeconds(1887f);
						if (!IsDisposed)
						{
							State = 0;
						}
						return true;
					}
				}
				else
				{
					Owner.m_AnimEndFlg = false;
				}
				Current = new WaitUntil(IsAnimationEnded1);
				if (!IsDisposed)
				{
					State = 2;
				}
				return true;
			case 7u:
				Current = new WaitForSeconds(1338f);
				if (!IsDisposed)
				{
					State = 2;
				}
				return true;
			case 8u:
				State = -1;
				return true;
			default:
				return true;
			}
			while (waitForHash || !Owner.m_AnimEndFlg)
			{
				if (Owner.m_CharaAnimator.GetCurrentAnimatorStateInfo(1).fullPathHash != Owner.m_AnimHash)
				{
					Current = null;
					if (!IsDisposed)
					{
						State = 6;
					}
					return true;
				}
				Owner.m_AnimEndFlg = true;
				waitForHash = false;
			}
			CurrentEntry = Owner.m_DataAnnounce.PNPANMPOEFC()[CardIndex];
			Owner.StartCoroutine(Owner.PlaySE(4294967135u, CardIndex == 0 ? 1111f : 1096f));
			Owner.StartCoroutine(Owner.PlaySE(124u, CardIndex == 0 ? 177f : 36f));
			Owner.m_BushoStandImg.sprite = Owner.m_CardList[CardIndex];
			Owner.m_BushoStandBlurImg.texture = Owner.m_BushoBlurRenderTextures[CardIndex];
			Owner.m_BushoNameImg.sprite = Owner.m_CardNameList[CardIndex];
			// Uses the CardId property directly as the master-table key, and the list from
			// PNPANMPOEFC for the entry.
			RareData = MasterTable<CardMaster>.Lookup(CurrentEntry.CardId.ToString());
			for (int r = 1; r < RareData.Rarity; r++)
			{
				GameObject icon = UnityEngine.Object.Instantiate(Owner.m_RareIcon);
				icon.transform.SetParent(Owner.m_RareIconRoot, true);
			}
			Current = new WaitForSeconds(1419f);
			if (!IsDisposed)
			{
				State = 0;
			}
			return true;
		}

		internal void SetAnimationEnded2()
		{
			Owner.m_AnimEndFlg = true;
		}

		internal void ClearAnimationEnded2()
		{
			Owner.m_AnimEndFlg = false;
		}

		public void ThrowNotSupported5()
		{
			throw new NotSupportedException();
		}

		internal void SetAnimationEnded3()
		{
			Owner.m_AnimEndFlg = true;
		}

		internal void ClearAnimationEnded3()
		{
			Owner.m_AnimEndFlg = false;
		}

		private object CurrentValue9()
		{
			return Current;
		}

		internal bool IsAnimationEnded5()
		{
			return Owner.m_AnimEndFlg;
		}

		public void ThrowNotSupported6()
		{
			throw new NotSupportedException();
		}

		internal bool IsAnimationEnded6()
		{
			return Owner.m_AnimEndFlg;
		}

		internal bool IsAnimationEnded7()
		{
			return Owner.m_AnimEndFlg;
		}

		private object CurrentValue10()
		{
			return Current;
		}

		private object CurrentValue11()
		{
			return Current;
		}

		/// <summary>
		/// Ends the sequence: IsDisposed stops further state storage, and State -1 routes the next
		/// call to default. MarkDisposed1 and MarkDisposed2 do the same.
		/// </summary>
		public void Dispose22()
		{
			IsDisposed = true;
			State = -1;
		}

		public void ThrowNotSupported7()
		{
			throw new NotSupportedException();
		}

		private object CurrentValue12()
		{
			return Current;
		}

		public void MarkDisposed1()
		{
			IsDisposed = true;
			State = -1;
		}

		public void MarkDisposed2()
		{
			IsDisposed = true;
			State = -1;
		}

		internal void ClearAnimationEnded4()
		{
			Owner.m_AnimEndFlg = false;
		}

		public void ThrowNotSupported8()
		{
			throw new NotSupportedException();
		}

		private object CurrentValue13()
		{
			return Current;
		}

		internal bool IsAnimationEnded8()
		{
			return Owner.m_AnimEndFlg;
		}

		private object CurrentValue14()
		{
			return Current;
		}

		private object CurrentValue15()
		{
			return Current;
		}

		public void ThrowNotSupported9()
		{
			throw new NotSupportedException();
		}

		private object CurrentValue16()
		{
			return Current;
		}

		internal bool IsAnimationEnded9()
		{
			return Owner.m_AnimEndFlg;
		}

		internal void SetAnimationEnded4()
		{
			Owner.m_AnimEndFlg = true;
		}

		/// <summary>
		/// Resetting is not supported; a new instance is needed to run again.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Clears IsDisposed but leaves State at -1, so a pass makes progress only after State is
		/// set to a valid case again.
		/// </summary>
		public void MarkNotDisposed()
		{
			IsDisposed = false;
			State = -1;
		}
	}
}
