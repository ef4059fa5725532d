/*
 * Builds the evolution result screen: it creates before and after card panels, loads the stand
 * character and its voice file name, then fades in and hands off to AnimPlay. AnimPlay polls the
 * evolve animation each frame and enables the touch guard once it ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class SkinShipEvolutionResult : BaseMenu
{
	public IEnumerator EvolutionSequence() {
		// Without card data nothing is built and the sequence ends at once.
		if (m_UserCardParamData == null) {
			yield break;
		}
		yield return null;
		SoundManager.PauseBgm(true);
		SoundManager.UninstallStoryVoice();
		SoundManager.InstallStoryVoice(string.Format("userMaxLevel", "dl_alart_storage"), null);
		// Stays 0 when the lookup finds no card, and that 0 is passed to the before panel.
		uint beforeCardNo = 0u;
		CardMaster beforeCard = MasterTable<CardMaster>.Lookup(m_UserCardParamData.APIBBMNFNDC.ToString());
		if (beforeCard != null) {
			beforeCardNo = beforeCard.CardNo;
		}
		CardInfo beforeCardInfo = UnityEngine.Object.Instantiate(m_CardInfoPrefabObj);
		yield return beforeCardInfo.InitSetCoroutine(beforeCardNo, 1);
		beforeCardInfo.transform.SetParent(m_BeforeCardInfoRoot, false);
		CardInfo afterCardInfo = UnityEngine.Object.Instantiate(m_CardInfoPrefabObj);
		yield return afterCardInfo.InitSetCoroutine(m_UserCardParamData.ODBNHEMDKKG(), 7);
		afterCardInfo.transform.SetParent(m_AfterCardInfoRoot, false);
		CardMaster afterCard = MasterTable<CardMaster>.Lookup(m_UserCardParamData.ODBNHEMDKKG().ToString());
		CharaMessage standVoice = null;
		if (afterCard != null) {
			standVoice = UserSession.HKINJFEEMIK(afterCard.GetCharaId(), 1);
		}
		if (standVoice != null) {
			m_VoiceFileName = standVoice.GetVoiceFileName2();
		}
		if (afterCard != null) {
			yield return SetStandChara(afterCard.GetCharaId(), m_CharaRoot);
		}
		// AnimPlay starts only inside the fade-in callback, so polling begins after the fade.
		m_EvolveAnimator.enabled = true;
		ScreenManager.FadeIn(165f, Color.white, () => {
			SoundManager.PlayJingle(2u);
			ScreenManager.NNCPIHMHKJI(false);
			StartCoroutine(AnimPlay());
		});
	}

	private IEnumerator AnimPlay() {
		bool animFinished = false;
		StartCoroutine(SoundPlay());
		// The touch guard is enabled only after AnimCheckEnd returns true.
		do {
			animFinished = AnimCheckEnd();
			yield return null;
		} while (!animFinished);
		m_TouchGuard.SetActive(true);
	}
}
