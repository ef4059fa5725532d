/*
 * Prepares the download screen as a coroutine: stores the callbacks and request, waits for the tip
 * table, resets the gauge and tips, shows a random tip, then calls finished after half a second.
 */
using UnityEngine;
using System.Collections;

public partial class DownloadMenu : MonoBehaviour {

	private IEnumerator DownloadSequence(System.Action completedCallback, ScreenData request, DownloadCategory tipsCategory, System.Action finished) {
		onDownloadDone = completedCallback;
		pendingRequest = request;
		if (!MasterTable<CharacterTip>.IsLoaded()) {
			MasterTable<CharacterTip>.Load(MasterLoadManager.MasterTableKind.eDlTxt, "mst_dl_txt", false, null);
		}
		// The tip lookups below need this table, so the coroutine waits until it is loaded.
		yield return new WaitUntil(MasterTable<CharacterTip>.IsLoaded);
		downloader = new ContentDownloader();
		m_DLGauge.Progress = 1f;
		CommonUI.Hide();

		// Integer Random.Range excludes its upper bound, so Random yields category value 1 or 2.
		category = (DownloadCategory)(tipsCategory == DownloadCategory.Random ? UnityEngine.Random.Range(1, 3) : (int)tipsCategory);
		tipsItems = CharacterTip.FindActiveByCategory((int)category, true);
		yield return StartCoroutine(CreateResetRoutineE());
		CreateTipsPool();
		SetPage(Random.Range(0, tipsItems.Count));
		m_TipsPage.OnShown += PlayShowSequence;

		UpdateDownloadPercentageSimple(0f);
		ResetAutoScroll();
		yield return new WaitForSeconds(0.5f);
		if (finished != null) {
			finished();
		}
	}
}
