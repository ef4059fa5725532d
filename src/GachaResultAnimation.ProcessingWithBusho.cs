/*
 * Plays a timed series of gacha result sound effects and then starts the end coroutine, and sets
 * the images shown for one reward. When phase is 5, an extra effect plays and the wipe animation
 * and end coroutine start inside the PlayVoiceName callback; otherwise they start after a fixed
 * wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class GachaResultAnimation : BaseMenu
{
    private IEnumerator Coroutine_ProcessingWithBusho1000_1(int phase)
    {
        // 0s
        yield return new WaitForSeconds(1.2f);
        SoundManager.PlaySE(1010);

        // 1.2s
        yield return new WaitForSeconds(1.6f);
        SoundManager.PlaySE(1011);
        SoundManager.PlaySE(1012);

        // Phase 5 waits 1.5s here instead of 1.0s, so effect 1014 plays at 6.1s rather than 5.6s.
        if (phase == 5)
        {
            yield return new WaitForSeconds(0.5f);
            SoundManager.PlaySE(1013);

            yield return new WaitForSeconds(1.0f);
        }
        else
        {
            yield return new WaitForSeconds(1.0f);
        }

        yield return new WaitForSeconds(1.8f);
        SoundManager.PlaySE(1014);

        if (phase == 5)
        {
            // Nothing is scheduled after this call, so the ending depends entirely on the callback
            // running.
            SoundManager.PlayVoiceName(currentVoiceId, () =>
            {
                m_GachaResultAnimator.SetBool(UltraWipeStartTrigger, true);
                skipCoroutine = CreateEndCoroutine();
                StartCoroutine(skipCoroutine);
            });
        }
        else
        {
            yield return new WaitForSeconds(1.9f);
            skipCoroutine = CreateEndCoroutine();
            StartCoroutine(skipCoroutine);
        }
    }

    private IEnumerator InitTextures(int index)
    {
        ImageHelper.SetAtlasSprite(m_BushoStandImge, kamonSprites[index], false);
        m_BushoStandBlurRawImg2.texture = blurTextures[index];
        ImageHelper.SetAtlasSprite(m_BushoNameImg, kamonBlurSprites[index], false);

        // Both crest lookups format the same reward id, so index must be valid for rewardIds and
        // all three image arrays.
        ImageHelper.SetAtlasSprite(m_BushoCrestImg, m_GachaCrestAtlas.GetSprite(string.Format(KamonImageFormat, rewardIds[index].ToString(DefaultSuffix))), false);
        ImageHelper.SetAtlasSprite(m_BushoCrestBlurImg, m_GachaCrestAtlas.GetSprite(string.Format(KamonBlurImageFormat, rewardIds[index].ToString(DefaultSuffix))), false);
        yield break;
    }
}
