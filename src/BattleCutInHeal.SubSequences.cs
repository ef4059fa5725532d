using UnityEngine;
using System.Collections;

/// <summary>
/// 回復技術カットイン
/// </summary>
public partial class BattleCutInHeal : BattleCutInBase {
	/// <summary>
	/// ボイス再生中が終わるのを待ってからボイス再生
	/// </summary>
	/// <returns></returns>
	IEnumerator PlayVoiceSubSequence(BattleConfig.VoiceCue voiceId, uint charaId) {
		// Always waits at least one frame, even when no voice is playing.
		do {
			yield return null;
		} while (m_IsPlayVoice);
		UtilBattle.PlayVoice(voiceId, charaId, null);
	}

	/// <summary>
	/// キャラバック＋非表示まで
	/// </summary>
	/// <returns></returns>
	IEnumerator CharaBackHideSubSequence() {
		// 回復カットインの停止
		RejectHeal();
		// End runs only after the back-and-hide coroutine has finished.
		yield return StartCoroutine(CharaBackHide());
		End();
	}
}
