/*
 * Shows the SNS sharing popup. Open stores the caller's callback, localises the share-button
 * labels and asks the server for the user's SNS state, then builds a reward or no-reward panel and
 * titles the popup. Button presses arrive as indices, play a sound and run the action mapped to
 * that PopupButton. Sharing fills the server-provided text with the user id, opens Twitter or LINE
 * (or a store page if the app won't open), and claims the reward only when the share opened and
 * the reward is still unclaimed; otherwise the popup just closes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
#pragma warning disable 0219, 0162

/// <summary>
/// ポップアップ SNS.
/// </summary>
public class PopupOptionSns : PopupBase
{
	// ローカライズ用タグ
	private const string LOCALIZE_TAG_POPUP_TITLE = "option_sns_popuptitle";
	private const string LOCALIZE_TAG_NO_REWARD = "option_sns_noreward";

	/// <summary> 報酬受け取り前の内容を表示するコンポーネント </summary>
	[SerializeField]
	[Header("--メッセージ")]
	private OptionSnsContents m_Contents;
	/// <summary> 報酬が存在しない場合に表示するコンポーネント </summary>
	[SerializeField]
	[Header("--メッセージ(報酬無し)")]
	private GameObject m_ContentsNoReward;
	/// <summary> 外部テキスト </summary>
	[SerializeField]
	[Header("--外部テキスト")]
	private Text[] m_Texts;

	/// <summary> SNS報酬データ </summary>
	private SnsRewardData mSnsData;

	/// <summary> クローズ時のイベント </summary>
	private System.Action mOnClose;

	/// <summary> SNSの種類 </summary>
	private enum SnsService
	{
		/// <summary>
		/// These values double as indices into LOCALIZE_TAG, EACH_OPEN_URL and
		/// EACH_OPEN_URL_ANDROID, so the arrays must keep this order.
		/// </summary>
		Twitter = 0,
		Line = 1,
	}

	/// <summary> ボタンの種類 </summary>
	private enum PopupButton
	{
		/// <summary>
		/// Values must match the button indices passed to OnButtonPressed, because the int is cast
		/// straight to this enum.
		/// </summary>
		Close = 0,
		Twitter = 1,
		Line = 2,
		OK = 3,
	}

	/// <summary> 外部テキストのローカライズタグ </summary>
	private static readonly string[] LOCALIZE_TAG = {
		"option_sns_twitter",
		"option_sns_line"
	};

	/// <summary> SNSの種類に応じた飛び先 </summary>
	private static readonly string[] EACH_OPEN_URL = {
		"option_sns_url_ios_twitter",
		"option_sns_url_ios_line"
	};

	/// <summary> SNSアプリが開けなかった場合のストアの飛び先 </summary>
	private static readonly string[] EACH_OPEN_URL_ANDROID = {
		"option_sns_url_android_twitter",
		"option_sns_url_android_line"
	};

	/// <summary> ボタン押下時のアクション </summary>
	private Dictionary<PopupButton, System.Action> mButtonTypeAction = new Dictionary<PopupButton, System.Action>( );

	/// <summary>
	/// 開く
	/// </summary>
	/// <param name="OnClose">クローズ押下時のイベント</param>
	public void Open( System.Action OnClose )
	{
		// クローズイベント割り当て
		mOnClose = OnClose;

		// 外部テキストの設定
		for( int i = 0, max = LOCALIZE_TAG.Length; i < max; i++ )
		{
			// The loop is bounded by LOCALIZE_TAG, so m_Texts needs at least two entries and any
			// extra entries keep their text.
			m_Texts[i].text = TextLocalizer.GetText( LOCALIZE_TAG[i], string.Empty );
		}

		// SNS情報取得
		Hashtable args = new Hashtable();
		args[ "usrId" ] = UserSession.UserId;
		// The popup is built and opened only in the success callback, so nothing is shown until
		// "sns/top" answers.
		Api.Request( "sns/top", args, ( data ) => {

			// StartCoroutine runs CoOpenCache up to its first yield at once, so the content and
			// button map exist before the titled popup opens on the next line.
			StartCoroutine( CoOpenCache( data ) );

			Open( TextLocalizer.GetText( LOCALIZE_TAG_POPUP_TITLE, string.Empty ), Close );

		}, CoRequestError );
	}

	// =============================================================================
	// キャッシュ
	// =============================================================================

	/// <summary>
	/// 取得したデータから生成
	/// </summary>
	private IEnumerator CoOpenCache( object data )
	{
		// データ保持
		mSnsData = new SnsRewardData( data );

		// ボタンの種類に応じて、操作方法を変える
		mButtonTypeAction[PopupButton.Close] = Close;
		mButtonTypeAction[PopupButton.Twitter] = ClickTwitter;
		mButtonTypeAction[PopupButton.Line] = ClickLine;

		// None means no reward exists, so the no-reward panel is shown; any other status shows the
		// reward contents, told whether the reward was already received.
		if( mSnsData.ClaimStatusProperty == SnsRewardData.ClaimStatus.None )
		{
			GameObject obj = Instantiate( m_ContentsNoReward );
			NumberFormatter.SetParent( GetRoot( ), obj.transform );
			obj.GetComponentInChildren<Text>( ).text = TextLocalizer.GetText( LOCALIZE_TAG_NO_REWARD, string.Empty );
		}
		else
		{
			OptionSnsContents contents = Instantiate( m_Contents );
			NumberFormatter.SetParent( GetRoot( ), contents.transform );
			contents.Init( mSnsData.ClaimStatusProperty == SnsRewardData.ClaimStatus.Recieved );
		}

		// All setup happens before this yield, which only ends the coroutine a frame later.
		yield return null;
	}

	// =============================================================================
	// エラー
	// =============================================================================

	/// <summary>
	/// エラー時の処理
	/// </summary>
	private IEnumerator CoRequestError( )
	{
		yield return null;
	}

	// =============================================================================
	// ボタンイベント (コールバック)
	// =============================================================================

	/// <summary> ボタン押下 </summary>
	protected override void OnButtonPressed( int nIndex )
	{
		// The sound plays before the dispatch, so it is heard even if the mapped action fails.
		SoundManager.PlaySE( 2u, false );

		// ボタンに応じた処理を呼び出す
		mButtonTypeAction[( PopupButton )nIndex].Invoke( );
	}

	/// <summary>
	/// Twitterボタン押下時処理
	/// </summary>
	private void ClickTwitter( )
	{
		PostSns( SnsService.Twitter );
	}

	/// <summary>
	/// LINEボタン押下時処理
	/// </summary>
	private void ClickLine( )
	{
		PostSns( SnsService.Line );
	}

	/// <summary>
	/// SNSに投稿する
	/// </summary>
	private void PostSns( SnsService service )
	{
		// The chosen text is a format string whose {0} is replaced with the user id.
		string text = string.Format( service == SnsService.Twitter ? mSnsData.TwitterText : mSnsData.LineText, UserSession.UserId );
		int index = ( int )service;
		bool isOpen = false;
		// Only the macOS editor opens the share URL directly, with the text escaped and appended;
		// every other platform goes through SendMessageSns.
		if( Application.platform == RuntimePlatform.OSXEditor )
		{
			// エディタ時はURLを直接開く
			Application.OpenURL( TextLocalizer.GetText( EACH_OPEN_URL[index], string.Empty ) + System.Uri.EscapeDataString( text ) );
			// The editor path always counts as opened, so a reward can be claimed while testing.
			isOpen = true;
		}
		else
		{
			switch( service )
			{
			case SnsService.Twitter:   // Twitter
				isOpen = SendMessageSns.SendTwitter( text );
				break;
			case SnsService.Line:      // Line
				isOpen = SendMessageSns.SendLine( text );
				break;
			default:    // どれでもないなら処理しない
				return;
			}

			if( !isOpen )
			{
				// On failure the store page opens instead, and isOpen stays false, so no reward is
				// requested and the popup just closes.
				OpenStore.Open( TextLocalizer.GetText( EACH_OPEN_URL_ANDROID[index], string.Empty ) );
			}
		}

		// APIを叩く
		RequestReceiveReward( isOpen );
	}

	// =============================================================================
	// API
	// =============================================================================

	/* SNS報酬受け取り */
	private void RequestReceiveReward( bool isOpen )
	{
		// Both the share opening and a Yet status are required; for example, an already Recieved
		// status skips the request and closes.
		if( isOpen && mSnsData.ClaimStatusProperty == SnsRewardData.ClaimStatus.Yet )
		{
			// 受け取り
			Hashtable args = new Hashtable();
			args["usrId"] = UserSession.UserId;
			Api.Request( "sns/receiveReward", args, ( data ) => {

				StartCoroutine( CoCloseAndShowRecieved( ) );

			}, CoRequestError );
		}
		else
		{
			Close( );
		}
	}

	/// <summary>
	/// 閉じて、閉じ終わったら受け取りポップアップを表示する
	/// </summary>
	private IEnumerator CoCloseAndShowRecieved( )
	{
		// Closes first, then runs the caller's callback and subscribes so the received popup is
		// shown when Closed is raised.
		Close( );
		mOnClose.Invoke( );
		Closed += OnClosedShowRecieved;
		yield return null;
	}

	/// <summary>
	/// 受け取りポップアップ表示
	/// </summary>
	private static void OnClosedShowRecieved( PopupBase popup )
	{
		// Static and ignores its argument; it only opens the received-reward popup.
		PopupManager.ShowPopupOptionSnsRecieved( );
	}
}
