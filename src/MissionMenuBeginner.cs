/*
 * Runs a beginner mission menu. Init sets up the shared header, then a coroutine requests the
 * mission list, loads a background image once, and binds each child item to the reply entry at the
 * same index. Claiming one reward or the complete reward sends a receive request. Its reply
 * replaces missionList and rebinds the items, and callbacks then show popups and decide whether
 * the complete-reward button is visible. Both request helpers return a WaitWhile that ends when
 * either the success or the failure callback clears a local flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MissionMenuBeginner : MissionMenuBase {
	/// <summary>
	/// Sent as an int in missionReceiveType, so Simple is 1 and Complete is 2.
	/// </summary>
	private enum ReceiveType {
		Simple = 1,
		Complete,
	}

	[SerializeField, Header("--ミッション項目ルートオブジェ")] private RectTransform m_ItemRoot;
	[SerializeField, Header("--コンプリート報酬ボタン")] private Button m_CompRewardButton;
	[SerializeField, Header("--背景画像")] private Image m_BGImage;
	private MissionItemBeginner[] m_MissionItems;

	private ResourceRecord missionList { get; set; }

    private void Start()
    {
        m_CompRewardButton.onClick.AddListener(OnClickCompReward);
    }

    public override void Init(Dictionary<string, object> hash) {
		base.Init(hash);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(HelpTextKind.Menu, "mission_beginner_menu_title", "Mission"));
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
		CommonUI.HideHome();
		StartCoroutine(InitCoroutine());
	}

	private IEnumerator InitCoroutine() {
		yield return ReqMissionList();
		// missionList is set only on success, so a failed request leaves it null; the screen fades
		// in with no items bound.
		if(missionList == null){
			ScreenManager.FadeIn(() => {});
			yield break;
		}
		// The image is downloaded only when no sprite is set yet. The sprite covers the whole
		// texture with a centred pivot.
		if(m_BGImage.sprite == null){
			yield return Api.DLWebTexture(missionList.PrimaryDetail.MKOGHOJBNKL, delegate (Texture2D texture) {
			var sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
			m_BGImage.sprite = sprite;
		}, true);
		}
		if(m_MissionItems == null){
			m_MissionItems = m_ItemRoot.GetComponentsInChildren<MissionItemBeginner>();
		}
		// Stops at the shorter list. For example, with 5 items and 3 entries, only the first 3 are
		// bound.
		for(var i = 0 ; i < m_MissionItems.Length && i < missionList.ItemList.Count ; i ++){
			yield return m_MissionItems[i].Init(missionList.ItemList[i], OnClickGetReward);
			m_MissionItems[i].SetStampEnable(m_MissionItems[i].isGotReward);
		}
		CheckMissionCompeted();
		ScreenManager.FadeIn(() => TutorialManager.BeginnerMissionTutorial()); 
	}

	private CustomYieldInstruction ReqMissionList() {
		// Stays true until either callback runs, which ends the WaitWhile.
		var ready = true;
		var param = new Hashtable();
		param["userID"] = UserSession.UserId;
		Api.Request("mission/beginnerMissionList", param, delegate (object response) {
			OnSuccessMissionList(response);
			ready = false;
		}, () => { 
			ready = false;
			return null;
		});
		return new WaitWhile(() => {
			return ready;
		});
	}

	private void OnSuccessMissionList(object result) {
		missionList = new ResourceRecord(result);
	}

	private CustomYieldInstruction ReqReceiveReward(uint missionDetailID, ReceiveType receiveType, Action onFinish) {
		var ready = true;
		var param = new Hashtable();
		param["userID"] = UserSession.UserId;
		param["missionReceiveType"] = (int) receiveType;
		param["mstBeginnerMissionDetailID"] = missionDetailID;
		// Cleared in both the success and failure callbacks, so it is only true while the request
		// is pending.
		ScreenManager.FNOHEOJKIOF = true;
		Api.Request("mission/receiveBeginnerMissionReward", param, delegate (object response) {
			OnSuccessReceiveReward(response);
			ScreenManager.FNOHEOJKIOF = false;
			if (onFinish != null) {
				onFinish();
			}
			ready = false;
		}, () => {
			ScreenManager.FNOHEOJKIOF = false;
			ready = false;
			return null;
		});
		return new WaitWhile(() => {
			return ready;
		});
	}

	private void OnSuccessReceiveReward(object result) {
		missionList = new ResourceRecord(result);
		for(var i = 0 ; i < m_MissionItems.Length && i < missionList.ItemList.Count ; i ++){
			// Items and reply entries pair by index as in the initial load, but this does not
			// wait for Init to finish.
			m_MissionItems[i].Init(missionList.ItemList[i], OnClickGetReward);
		}
	}

	/// <summary>
	/// The button shows only if every item has isGotReward. With zero items the loop never runs, so
	/// the button shows.
	/// </summary>
	private void CheckMissionCompeted() {
		for (var i = 0; i < m_MissionItems.Length; i++) {
			if (!m_MissionItems[i].isGotReward) {
				m_CompRewardButton.gameObject.SetActive(false);
				return;
			}
		}
		m_CompRewardButton.gameObject.SetActive(true);
	}

	private void OnClickGetReward(MissionItemBeginner item) {
		SoundManager.PlaySE(2, false);
		// The returned wait is not yielded. onFinish runs only on success, so a failed request
		// shows no popup.
		ReqReceiveReward(item.missionData.EFDLJBMENOF, ReceiveType.Simple, delegate {
			ShowGetRewardPopup(missionList.LabelText, delegate {
				item.OnGetReward();
				CheckMissionCompeted();
			});
		});
	}

	private void OnClickCompReward() {
		SoundManager.PlaySE(2, false);
		// The complete request passes detail ID 0. The popup and OnBack happen only if the
		// refreshed PrimaryDetail reports RewardReceived.
		ReqReceiveReward(0, ReceiveType.Complete, delegate {
			if (missionList.PrimaryDetail.AOMIPIEILGH == ClearStatus.RewardReceived) {
				PopupManager.ShowMessage(TextLocalizer.GetText(HelpTextKind.Menu, "mission_all_complete_title", string.Empty), missionList.LabelText, delegate (Action c) {
					c();
				}, null).Closed += (PopupBase _) =>
				{
					OnBack();
				};
			}
		});
	}
}
