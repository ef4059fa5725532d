/*
 * Coroutine that shows one card in the event announcement. It clears old rarity stars and plays
 * either the intro or the loop animation. If m_DataAnnounce.MBKMDEEOIGM has entries, it waits for
 * the target animator state, shows the card's images and one star per rarity, then waits for the
 * voice or a fixed delay. Otherwise it waits for the text state to nearly finish, stops the
 * animator and fades the screen out.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;
using UnityEngine.Experimental.Director;

/// <summary>
/// イベントお知らせ
/// </summary>
public partial class EventAnnounce : BaseMenu
{
	/// <summary>
	/// 武将アナウンス
	/// </summary>
	/// <param name="cardIndex">表示するカードの番号</param>
	/// <returns></returns>
	private IEnumerator AnnounceCard(int cardIndex)
	{
		//既存破棄
		if (m_RareIconRoot.childCount != 0)
		{
			// Destroy is deferred to the end of the frame, so childCount stays fixed while this
			// loop runs.
			for (int i = 0; i < m_RareIconRoot.childCount; i++)
			{
				GameObject.Destroy(m_RareIconRoot.GetChild(i).gameObject);
			}
		}

		// Only index 0 plays the intro and waits for HASH_BUSHOU; later indices jump to loop A and
		// wait for loop B.
		if (cardIndex == 0)
		{
			//スタート
			m_CharaAnimator.Play(EventAnnounce.HASH_START);
			m_CharaAnimator.SetBool(EventAnnounce.ANIM_START_BOOL_NAME, true);
			StartCoroutine(PlaySE(1024u, 0.5f));
			m_AnimHash = HASH_BUSHOU;
			StartCoroutine(PlaySE(1015u, 4.4f));
		}
		else
		{
			//ここからループ
			m_CharaAnimator.Play(EventAnnounce.HASH_BUSHOU_ROOP_A);
			SoundManager.PlaySE(1015u, false);
			m_AnimHash = HASH_BUSHOU_ROOP_B;
			// Play takes effect on the animator's next update, so one frame passes before the
			// state is checked.
			yield return null;
		}

		if (m_DataAnnounce.MBKMDEEOIGM.Count > 0)
		{
			//アニメーション切り替わり待機
			m_AnimEndFlg = false;
			while (!m_AnimEndFlg)
			{
				if (m_CharaAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash == m_AnimHash)
				{
					m_AnimEndFlg = true;
				}
				else
				{
					yield return null;
				}
			}

			CardVoice entry = m_DataAnnounce.MBKMDEEOIGM[cardIndex];
			// The sound delay is 1.5s for the first card and 0.5s for later ones.
			StartCoroutine(PlaySE(1017u, cardIndex == 0 ? 1.5f : 0.5f));
			StartCoroutine(PlaySE(1018u, cardIndex == 0 ? 1.5f : 0.5f));

			//立ち絵画像セット
			m_BushoStandImg.sprite = m_CardList[cardIndex];
			m_BushoStandBlurImg.texture = m_BushoBlurRenderTextures[cardIndex];
			m_BushoNameImg.sprite = m_CardNameList[cardIndex];

			//レアリティ生成
			CardMaster rareData = MasterTable<CardMaster>.Lookup(entry.CardId.ToString());
			// For example, Rarity 3 spawns three stars, which the next call destroys.
			for (int i = 0; i < rareData.Rarity; i++)
			{
				GameObject star = UnityEngine.Object.Instantiate<GameObject>(m_RareIcon);
				star.transform.SetParent(m_RareIconRoot, false);
			}

			yield return new WaitForSeconds(1f);

			//音楽
			m_AnimEndFlg = false;
			// With a known cue, the voice's end callback sets the flag; otherwise the flag is set
			// after a fixed 3s.
			if (!string.IsNullOrEmpty(entry.VoiceName) && SoundManager.IsCueExists(entry.VoiceName))
			{
				SoundManager.PlayStoryVoice(entry.VoiceName, () => m_AnimEndFlg = true);
			}
			else
			{
				yield return new WaitForSeconds(3f);
				m_AnimEndFlg = true;
			}

			// 音声再生終了待機
			yield return new WaitUntil(() => m_AnimEndFlg);
			yield return new WaitForSeconds(1f);
		}
		else
		{
			m_AnimHash = HASH_TEXT;

			//アニメーション終了待機
			yield return null;
			// Waits until layer 0 is in the text state and at least 90% through it.
			while (m_CharaAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash != m_AnimHash
				|| m_CharaAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.9f)
			{
				yield return null;
			}

			m_CharaAnimator.Stop();

			//画面フェードアウト
			yield return ScreenManager.FadeOut(null);
		}
	}
}
