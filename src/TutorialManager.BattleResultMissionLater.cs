/*
 * After a delay, shows a step popup whose callback records battle-result mission progress and
 * hides the touch guard.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager> {

	#region チュートリアルバトル

	private IEnumerator ShowBattleResultMissionLater() {
		// Scaled-time wait, so it stalls while Time.timeScale is zero.
		yield return new WaitForSeconds(1.5f);

		ShowStepPopup(() => {
			SetFirstProgress(TutorialProgress.BattleResultMission, null, true);
			HideTouchGuard();
		});
	}

	#endregion

}
