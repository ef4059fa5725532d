/*
 * Plays the ship evolution result screen: stops background music, loads a story voice set, builds
 * before and after card panels from one prefab, reads the new character's voice file name, loads
 * its standing image, then starts the evolve animator and a white fade-in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class SkinShipEvolutionResult : BaseMenu
{
    private IEnumerator AnimPlay()
    {
        // Without card data, the coroutine ends before touching sound or UI.
        if (m_UserCardParamData == null)
        {
            yield break;
        }
        yield return null;
        SoundManager.StopBGM(false);
        SoundManager.UninstallStoryVoice();
        SoundManager.InstallStoryVoice(string.Format(EVOLUTION_VOICE_FORMAT, "00"), null);
        // Stays 0 when the master lookup fails, and the before card is still built with it.
        uint effectVoiceNameId = 0;
        CardMaster shipMaster = MasterTable<CardMaster>.Lookup(
            m_UserCardParamData.APIBBMNFNDC.ToString());
        if (shipMaster != null)
        {
            effectVoiceNameId = shipMaster.CardNo;
        }
        CardInfo before = Instantiate(m_CardInfoPrefabObj);
        // 進化後の効果音用
        yield return before.InitSetCoroutine(effectVoiceNameId, 0);
        before.transform.SetParent(m_BeforeCardInfoRoot, false);
        CardInfo after = Instantiate(m_CardInfoPrefabObj);
        yield return
            after.InitSetCoroutine(m_UserCardParamData.APIBBMNFNDC, 2);
        after.transform.SetParent(m_AfterCardInfoRoot, false);
        CardMaster newShipMaster = MasterTable<CardMaster>.Lookup(
            m_UserCardParamData.APIBBMNFNDC.ToString());
        CharaMessage newVoiceData = newShipMaster != null
            ? UserSession.HKINJFEEMIK(newShipMaster.CharaId, 2)
            : null;
        if (newVoiceData != null)
        {
            m_VoiceFileName = newVoiceData.VoiceFileName;
        }
        if (newShipMaster != null)
        {
            yield return
                SetStandChara(newShipMaster.CharaId, m_CharaRoot);
        }
        // The animator and fade start only after all awaited setup, so the animation plays over
        // finished content.
        m_EvolveAnimator.enabled = true;
        ScreenManager.FadeIn(1f, Color.white, PlayJingleHideFlash);
    }
}
