/*
 * Builds a startup screen with one button per configured server environment, then stores the
 * chosen environment in UserSession and loads the Boot scene. Start clears the session cache and
 * clones the template button for entries 1 to n-1, reusing the template itself for entry 0. Each
 * button's index leads back to StartUpButtonOnClick. Choosing InReview keeps InReview only if the
 * build stage is InReview and the checkInReview call returns status 1; otherwise Release is used.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class Startup_Launcher : MonoBehaviour {
	//========================================
	#region Constants
	//========================================

	const string API_CHECK_IN_REVIEW = "common/checkInReview";
	const string KEY_IN_REVIEW_STATUS = "in_review_status";

	const string BOOT_SCENE = "Boot";

	#endregion // 定数
	//========================================
	#region ボタン

	[SerializeField,Header("ボタンレイアウト")]
	GameObject buttonLayout;
	[SerializeField,Header("ボタン(コピー元)")]
	MenuButtonContents buttonOrg;
	[Header("サーバー定義")]
	[SerializeField]
	Elnotec.BuildEnvironment[]	serverCdArray;

	#endregion // ボタン
	//========================================


	void Start() {
		ButtonPanelController.HeaderVisibility = ButtonPanelController.PanelVisibility.Hidden;
		ButtonPanelController.FooterVisibility = ButtonPanelController.PanelVisibility.Visible;
		UserSession.Initialize();
		UserSession.GetCache().Clear();

		// コピー元のボタンを0番として、残りを複製する
		for (int i = 1; i < serverCdArray.Length; i++) {
			MenuButtonContents button = Object.Instantiate<MenuButtonContents>(buttonOrg);
			Transform buttonTransform = button.transform;
			buttonTransform.SetParent(buttonLayout.transform, false);
			ArrayUtility.SetLocalScale(buttonTransform, Vector3.one);
			InitButton(button, i);
		}
		// The template is set up after the loop, so the clones are copied from it before its label
		// and handler change.
		InitButton(buttonOrg, 0);
	}

	public void InitButton(MenuButtonContents button, int index) {
		string serverName = serverCdArray[index].ToString();
		button.GetComponentInChildren<Text>().text = serverName;
		button.name = serverName;
		button.buttonNum = index;
		// StartUpButtonOnClick treats its argument as an index into serverCdArray, matching the
		// buttonNum set above.
		button.Init(new System.Action<int>(StartUpButtonOnClick));
	}

	public void StartUpButtonOnClick(int index) {
		UserSession.ServerEnvironment = serverCdArray[index];
		if (serverCdArray[index] == Elnotec.BuildEnvironment.InReview) {
			Elnotec.PublishStage stage = UserSession.GetBuildInfo().Stage;
			if (stage == Elnotec.PublishStage.InReview) {
				RequestCheckInReview();
			} else {
				UserSession.ServerEnvironment = Elnotec.BuildEnvironment.Release;
				OnBoot();
			}
		} else {
			OnBoot();
		}
	}

	public void OnBoot() {
		AppEnvironment.LoadScene(BOOT_SCENE);
	}


	//========================================
	#region APIコール

	/// <summary>レビュー中かどうかを問い合わせる</summary>
	void RequestCheckInReview() {
		// Release is set before the request, so it stays in effect if the call fails;
		// OnCheckInReviewError yields nothing and never calls OnBoot.
		UserSession.ServerEnvironment = Elnotec.BuildEnvironment.Release;
		Hashtable param = new Hashtable();
		param["userID"] = UserSession.UserId;
		param["appVersion"] = BuildConfig.AppVersionString();
		param["deviceCode"] = BuildConfig.PlatformCode;
		Api.Request(API_CHECK_IN_REVIEW, param, new System.Action<object>(OnCheckInReview), new System.Func<IEnumerator>(OnCheckInReviewError), false);
	}

	void OnCheckInReview( object response ) {
		DataReader reader = new DataReader(response);

		// レビュー中かどうか
		// ------------------------------
		uint inReviewStatus = reader.GetValue<uint>(KEY_IN_REVIEW_STATUS);
		UserSession.SetInReviewStatus(inReviewStatus);

		// Any status other than 1, such as 0 or 2, selects Release.
		if (inReviewStatus == 1) {
			UserSession.ServerEnvironment = Elnotec.BuildEnvironment.InReview;
		}
		else {
			UserSession.ServerEnvironment = Elnotec.BuildEnvironment.Release;
		}

		OnBoot();
	}

	[System.Diagnostics.DebuggerHidden]
	IEnumerator OnCheckInReviewError() {
		yield break;
	}

	#endregion // APIコール
	//========================================
}
