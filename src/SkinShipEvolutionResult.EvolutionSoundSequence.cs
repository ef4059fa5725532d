/*
 * Plays sound effects two, three and seven seconds after the coroutine starts, then the stored
 * voice at eight seconds, since each wait counts from the previous call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class SkinShipEvolutionResult : BaseMenu
{
    /// <summary>
    /// 進化演出の効果音とボイスを順に再生
    /// </summary>
    private IEnumerator PlayEvolutionSoundSequence()
    {
        yield return new WaitForSeconds(2f);
        SoundManager.PlaySE(1004, false);

        yield return new WaitForSeconds(1f);
        SoundManager.PlaySE(1005, false);

        yield return new WaitForSeconds(4f);
        SoundManager.PlaySE(1006, false);

        yield return new WaitForSeconds(1f);
        SoundManager.PlayVoiceName(m_VoiceFileName, null);
    }
}
