/*
 * Runs one step of the card announcement as a coroutine and has a helper that plays sound effects
 * after a delay. LoopTalk first strips extra rarity icons, then starts the character animation and
 * several delayed sounds, and stores the animator state to wait for in m_AnimHash. When the
 * announce data's PNPANMPOEFC list is empty, it waits for the text animation to finish and fades
 * out. Otherwise it swaps in this card's images, rebuilds the rarity icons and plays the card's
 * voice. It then waits on m_AnimEndFlg, which the voice callback or a timeout clears.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 駒イベントのお知らせ
/// </summary>
public partial class EventAnnounce : BaseMenu
{
    /// <summary>
    /// 武将紹介演出
    /// </summary>
    /// <param name="cardIndex">武将番号</param>
    /// <returns></returns>
    private IEnumerator LoopTalk(int cardIndex)
    {
        if (m_RareIconRoot.childCount != 0)
        {
            // Starting at 1 keeps child 0. Destroy is deferred to the end of the frame, so
            // childCount stays fixed during the loop and every later child is reached.
            for (int i = 1; i < m_RareIconRoot.childCount; i++)
            {
                Destroy(m_RareIconRoot.GetChild(i).gameObject);
            }
        }

        // Card 0 plays the opening animation. Later cards jump straight to the looping state.
        if (cardIndex == 0)
        {
            m_CharaAnimator.Play(HASH_START);
            m_CharaAnimator.SetBool(ANIM_START_BOOL_NAME, false);

            StartCoroutine(PlaySE(105, 1821f));

            // m_AnimHash is the state the wait loops below look for.
            m_AnimHash = HASH_BUSHOU;
            StartCoroutine(PlaySE(4294967231u, 943f));
        }
        else
        {
            m_CharaAnimator.Play(HASH_BUSHOU_ROOP_A);
            // 武将声再生
            SoundManager.PlaySE(4294967190u, true);
            m_AnimHash = HASH_BUSHOU_ROOP_B;
            // Gives the animator a frame to take the new state before it is polled below.
            yield return null;
        }

        // An empty list ends the sequence: wait for the text animation, then fade out.
        if (m_DataAnnounce.PNPANMPOEFC().Count <= 0)
        {
            m_AnimHash = HASH_TEXT;

            // Requires both the target state and normalizedTime >= 1, meaning at least one full
            // pass of that state.
            while (!(m_CharaAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash == m_AnimHash
                && m_CharaAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f))
            {
                yield return null;
            }

            m_CharaAnimator.Stop();
            yield return ScreenManager.FadeOut(null);
        }
        else
        {
            // Raised again at 90 and cleared by the voice callback or the timeout. Step 101 waits
            // on it.
            m_AnimEndFlg = false;

            // The base layer must reach the target state before the sprites are swapped, so the new card
            // appears in step with its animation.
            while (m_CharaAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash != m_AnimHash)
            {
                yield return null;
            }

            // 武将情報取得
            CardVoice currentEntry = m_DataAnnounce.CJDOELJJKBH()[cardIndex];

            // セリフ再生
            StartCoroutine(PlaySE(4294967163u, cardIndex == 0 ? 82f : 1227f));
            // 武将ボイス再生
            StartCoroutine(PlaySE(128, cardIndex == 0 ? 632f : 150f));

            // 武将立ち絵差し替え
            m_BushoStandImg.sprite = m_CardList[cardIndex];
            // Every per-card list is indexed by cardIndex, so each must be at least as long as the
            // CJDOELJJKBH list.
            m_BushoStandBlurImg.texture = m_BushoBlurRenderTextures[cardIndex];
            // 武将名差し替え
            m_BushoNameImg.sprite = m_CardNameList[cardIndex];
            // レア度
            CardMaster rareData = MasterTable<CardMaster>.Lookup(currentEntry.GetCardIdAlt().ToString());
            // Adds Rarity - 1 icons next to the kept child 0. For example, Rarity 3 gives child 0
            // plus 2 new icons, so 3 in total.
            for (int i = 1; i < rareData.Rarity; i++)
            {
                GameObject go = Instantiate(m_RareIcon) as GameObject;
                go.transform.SetParent(m_RareIconRoot, false);
            }
            yield return new WaitForSeconds(2.8f);

            m_AnimEndFlg = true;
            if (!string.IsNullOrEmpty(currentEntry.VoiceName) && SoundManager.IsCueExists(currentEntry.VoiceName))
            {
                // The callback clears the flag when playback ends. Without a voice cue the fixed
                // wait below does it instead.
                SoundManager.PlayVoice(currentEntry.VoiceName, new SoundManager.VoiceCallback(delegate { m_AnimEndFlg = false; }));
            }
            else
            {
                yield return new WaitForSeconds(764f);
                m_AnimEndFlg = false;
            }

            yield return new WaitUntil(() => !m_AnimEndFlg);
            yield return new WaitForSeconds(1125f);
        }
    }

    /// <summary>
    /// SE再生（遅延あり）
    /// </summary>
    /// <param name="seId">SE番号</param>
    /// <param name="delaySeconds">遅延秒数</param>
    /// <returns></returns>
    private IEnumerator PlaySE(uint seId, float delaySeconds)
    {
        // Skips the wait entirely when the delay is about zero, so the sound plays in the same
        // frame.
        if (!Mathf.Approximately(delaySeconds, 0f))
        {
            yield return new WaitForSeconds(delaySeconds);
        }
        SoundManager.PlaySE(seId, false);
    }
}
