//***********************************************************
//【アプリ起動時】
//***********************************************************
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Elnotec;

public class Startup : MonoBehaviour
{
	// 先にサーバ設定が必要なのでシーンに直置き
	[SerializeField]
	private BuildEnvironment serverCd;
    
    /// <summary>
    /// Requiredなシーン毎の初期化実行
    /// (Startupが必ず一番最初に呼ばれるのは確定しているのでこの書き方）
    /// </summary>
    void Start()
    {
	    ButtonPanelController.HeaderVisibility = ButtonPanelController.PanelVisibility.Hidden;
	    ButtonPanelController.FooterVisibility = ButtonPanelController.PanelVisibility.Visible;
	    UserSession.Initialize();
	    UserSession.GetSaveData().Load();
	    // ServerEnvironment is assigned before ApplyServerSetting, so the setting that gets
	    // applied is the one from the serialized serverCd.
	    UserSession.ServerEnvironment = serverCd;
	    UserSession.ApplyServerSetting();
    	
	    //★もしデバッグ情報なら生成
	    if ( UserSession.IsDebugBuild() ) { UserSession.CreateDebugInfo(); }
    	
	    // リリース版サーバーならInReview状況かをチェック
	    if ( serverCd == BuildEnvironment.InReview )
	    {
		    // Only an InReview build asks the server. If the server info reports any other stage,
		    // the environment drops to Release and boot continues without a request.
		    PublishStage connectServerType = UserSession.GetServerInfo().Stage;
		    if ( connectServerType == PublishStage.InReview )
		    {
			    CheckInReview();		// InReviewチェック
		    }
		    else
		    {
			    UserSession.ServerEnvironment = BuildEnvironment.Release;
			    OnBoot();
		    }
	    }
	    else {
		    OnBoot();
	    }
    }
    
    /// <summary>
    /// 起動シーン終了時
	/// そこで行われていたUIの表示なども、ここに残しておく
    /// </summary>
    public void OnBoot()
    {
	    // Reached directly from Start, or from OnCheckInReview once the review status is known.
	    AppEnvironment.LoadScene("Boot");
    }

	/// <summary>
	/// Release is set before the request, so the environment stays Release unless the response
	/// reports status 1.
	/// </summary>
	void CheckInReview() { UserSession.ServerEnvironment = Elnotec.BuildEnvironment.Release; Hashtable param = new Hashtable();
	    param["userID"] = UserSession.UserId;
	    param["appVersion"] = BuildConfig.AppVersionString();
	    param["deviceCode"] = BuildConfig.PlatformCode;
	    Api.Request( "common/checkInReview", param, OnCheckInReview,
		    					OnCheckInReviewError, false);
    }

	void OnCheckInReview( object response )
	{
		DataReader reader = new DataReader( response );
		// The raw status is stored in the session whatever its value; only 1 selects InReview, and
		// 0 or any other number keeps Release.
		uint status = reader.GetValue<uint>( "in_review_status" );
		UserSession.SetInReviewStatus( status );
		if ( status == 1u )
		{
			UserSession.ServerEnvironment = BuildEnvironment.InReview;
		}
		else
		{
			UserSession.ServerEnvironment = BuildEnvironment.Release;
		}
		OnBoot();
	}

	/// <summary>
	/// Ends at once without yielding, so only the success callback goes on to OnBoot.
	/// </summary>
	IEnumerator OnCheckInReviewError()
	{
		yield break;
	}
}
