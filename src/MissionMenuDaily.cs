/*
 * Init sets up the shared header and starts a coroutine that waits for the daily mission list,
 * fills the rows and only then fades the screen in. Rows are kept in m_MissionItems and reused. A
 * claim sends the row's entry id, reads the reply as the new list, re-fills the rows and shows the
 * reply's message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Daily mission screen: loads the mission list, makes a row per mission and claims a cleared
/// mission's reward.
/// </summary>
public class MissionMenuDaily : MissionMenuBase {
	[SerializeField, Header("--ミッション項目ルートオブジェ")] private RectTransform m_ItemRoot;
	[SerializeField, Header("--ミッション項目")] private MissionItemDaily m_ItemPrefab;
	private List<MissionItemDaily> m_MissionItems = new List<MissionItemDaily>();

	private ScreenModel2 missionList { get; set; }

	public override void Init(Dictionary<string, object> hash) {
		base.Init(hash);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(HelpTextKind.Menu, "mission_daily_menu_title", "Mission"));
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
		CommonUI.HideHome();
		StartCoroutine(InitCoroutine());
	}

	private IEnumerator InitCoroutine() {
		yield return ReqMissionList();
		SetItems();
		ScreenManager.FadeIn();
	}

	private void SetItems() {
		for (var i = 0; i < missionList.Items.Count; i++) {
			// Rows are only added, never removed. With 3 rows and 5 entries, copies are made for i
			// = 3 and 4, and all 5 rows are then re-initialised.
			if (i >= m_MissionItems.Count) {
				MissionItemDaily item = Instantiate(m_ItemPrefab);
				item.transform.SetParent(m_ItemRoot, false);
				item.gameObject.SetActive(true);
				m_MissionItems.Add(item);
			}
			m_MissionItems[i].Init(missionList.Items[i], OnClickGetReward);
		}
	}

	private CustomYieldInstruction ReqMissionList() {
		// WaitWhile polls each frame while ready is true. Both the success and the failure
		// callbacks clear it, so the wait ends either way.
		var ready = true;
		var param = new Hashtable();
		param["userID"] = UserSession.UserId;
		Api.Request("mission/dailyMissionList", param, delegate (object response) {
			missionList = new ScreenModel2(response);
			ready = false;
		}, () => {
			ready = false;
			return null;
		});
		return new WaitWhile(() => ready);
	}

	private void OnClickGetReward(MissionItemDaily item) {
		if (!item.canGetReward) {
			return;
		}
		SoundManager.PlaySE(2, false);
		var param = new Hashtable();
		param["userID"] = UserSession.UserId;
		param["mstDailyMissionDetailID"] = item.missionData.EntryId;
		// Raised for the request's lifetime and lowered in both callbacks.
		ScreenManager.FNOHEOJKIOF = true;
		Api.Request("mission/receiveDailyMissionReward", param, delegate (object response) {
			ScreenManager.FNOHEOJKIOF = false;
			missionList = new ScreenModel2(response);
			SetItems();
			ShowGetRewardPopup(missionList.Message, item.OnGetReward);
		}, () => {
			ScreenManager.FNOHEOJKIOF = false;
			return null;
		});
	}
}
