/*
 * Drives a main-menu character that shows random speech bubbles with matching face, lip sync and
 * voice. Init stores the event data and runs a coroutine that loads a voice set, swaps in the
 * favourite character unless it is bath time, builds the line list, and switches between the
 * character and the letter object. OnClickChara shows one line, either from a click or from
 * Update's frame countdown. isPlayVoice, m_NextTime and m_WaitCoroutine are shared so that hiding
 * and auto-speaking wait until a voice has finished.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class MainMenuCommanderSet : MonoBehaviour {

	/// <summary>
	/// Update subtracts this once per frame, not per second, so the wait before an automatic line
	/// depends on frame rate.
	/// </summary>
	static readonly float NEXT_SPEEK_TIME = 9000f;


	//提督発言用
	[SerializeField]
	private Text m_CommanderSeriflbl;

	[SerializeField]
	private Image m_CommanderSerifImage;

	[SerializeField]
	private Transform m_CharaRoot;

	[SerializeField]
	private GameObject m_LetterObj;

	private StoryChara m_StoryChara = null;
	private ulong m_CharaResouceKey;
	private bool isPlayVoice = false;

	private string[] m_DefaultSerif = {
		"休日だというのに、今朝は随分お早いお目覚めですね",
		"なにやら充実したお顔をなさっていますね",
		"一体どうなさったんです？" 
	};

	private List<CharacterRecord> charaMessages { get { return m_DataMain.CharaMessages; } }


	private EventResponse m_DataMain = null;
	private string[] m_Serif = null;
	private const string USERNAME_REPLACE_PATTERN = "<主人公>";
	private bool m_IsFocus = true;
	private bool m_IsPlayOK = false;		//一通り喋って良いか？

	private float	m_NextTime;
	private Coroutine	m_WaitCoroutine;



	/// <summary>
	/// The parameter is the focus state despite its name: true means focused, which lets the
	/// countdown in Update run.
	/// </summary>
	private void OnApplicationFocus(bool pause)
	{
		m_IsFocus = pause;
	}



	void OnDestroy()
	{
		//残っていたらストップ
		StopVoice();
	}

	/// <summary>
	/// The countdown only runs after Init has supplied data and after a first OnClickChara has set
	/// m_IsPlayOK. It also stops while a voice plays or any popup is open. When it drops below
	/// zero, a line is spoken just as if the player had clicked.
	/// </summary>
	void Update()
	{
		if( null != m_DataMain &&
			!this.isPlayVoice && m_IsFocus && m_IsPlayOK &&
			0 >= PopupManager.OpenPopupCount ) {
			this.m_NextTime--;
			if(this.m_NextTime<0f) {
				this.OnClickChara();
			}
		}
	}

	private void HideTextWindow()
	{
		// While a voice is playing the bubble stays up. The voice-end callback hides it later
		// through HideTextWindowCoroutine.
		if ( this.isPlayVoice == false ) {
			m_CommanderSerifImage.gameObject.SetActive( false );
			if ( null != this.m_StoryChara ) {
				m_StoryChara.SetFaceEyeWink();
			}
		}
	}

	public YieldInstruction Init(EventResponse mainMenuData, System.Action onFinish = null)
	{
		this.m_DataMain = mainMenuData;
		return StartCoroutine( this.InitCoroutine( onFinish ) );
	}

	private IEnumerator InitCoroutine(System.Action onFinish)
	{
		this.HideTextWindow();
		bool isVoiceActive = true;
		SoundManager.UninstallStoryVoice();
		// The coroutine waits until this install callback clears the flag, so the character and
		// lines are set up only after the voice set is ready.
		SoundManager.InstallStoryVoice( "ElnotecMV_00", delegate()
		{
			isVoiceActive = false;
		} );
		yield return new WaitWhile( () => isVoiceActive );


		//キャラの入れ替えが必要な場合はセットアップ
		if ( false == this.m_DataMain.IsBathTime ) {
			yield return StartCoroutine( this.SetCharaCoroutine( this.m_DataMain.FavoriteCharaId ) );
		}
		//リソースの設定
		this.SetSerif();
		//風呂情報セットアップ

		this.SetBathingChara( this.m_DataMain.IsBathTime );

		if ( null != onFinish )
			onFinish();
	}



	/// <summary>
	/// キャラ設定用コルーチン
	/// </summary>
	/// <param name="charaId"></param>
	/// <returns></returns>
	private IEnumerator SetCharaCoroutine(uint charaId)
	{
		bool isLoaded = true;

		//別のキャラが読み込まれていたら破棄
		if ( null != this.m_StoryChara && this.m_StoryChara.Chara_Name() != charaId.ToString() )
		{
			Destroy( this.m_StoryChara.gameObject );
			this.m_StoryChara = null;
		}

		//表示キャラ設定
		if ( null == this.m_StoryChara )
		{
			isLoaded = false;
			StoryChara.Create( charaId.ToString(), charaId, m_CharaRoot, (c) =>
			{
				m_StoryChara = c;
				isLoaded = true;
			} );
		}
		// StoryChara.Create reports completion through its callback, so this waits until
		// m_StoryChara has been assigned.
		yield return new WaitWhile( () => !isLoaded );

		this.m_StoryChara.SetFaceEyeWink();
	}













	private void SetSerif()
	{
		// Under the tutorial m_Serif stays null, and OnClickChara then falls back to the default
		// lines.
		if ( TutorialManager.IsNotEnded ) { return; }

		m_Serif = new string[charaMessages.Count];
		for ( int i =0; i < charaMessages.Count; i++ ) {
			m_Serif[i] = UserSession.ReplaceUserName( USERNAME_REPLACE_PATTERN, charaMessages[i].Message );
		}


	}

	public void OnClickChara()
	{
		if ( TutorialManager.IsNotEnded ) { return; }
		m_IsPlayOK = true;
		int randSerif = 0;
		//吹き出し表示
		m_CommanderSerifImage.gameObject.SetActive( true );
		if ( false == ArrayUtility.IsNullOrEmpty(m_Serif) )
		{
			//セリフ設定
			randSerif = UnityEngine.Random.Range( 0, m_Serif.Length );
			m_CommanderSeriflbl.text = m_Serif[randSerif];
		}
		else
		{
			randSerif = UnityEngine.Random.Range( 0, m_DefaultSerif.Length );
			m_CommanderSeriflbl.text = m_DefaultSerif[randSerif];
		}

		// The index is checked against charaMessages so that form, face and voice are taken only
		// from a real message. For example, with no messages and three default lines, any index
		// from 0 to 2 gives false.
		bool hasMessage = randSerif < charaMessages.Count;

		//フェイス設定
		if ( null != m_StoryChara && hasMessage )
		{
			m_StoryChara.SetForm( charaMessages[randSerif].Form, true );
			m_StoryChara.SetFace( charaMessages[randSerif].Face );
			m_StoryChara.StartEyeWink();
		}

		// ウェイトの止め忘れ防止
		if(null != m_WaitCoroutine)
		{
			// Stopping the previous hide timer keeps an older wait from closing this new bubble
			// early.
			StopCoroutine( m_WaitCoroutine );
		}

		//セリフ音声があったら
		if ( hasMessage && !string.IsNullOrEmpty( charaMessages[randSerif].VoiceFileName ) ) {

			SoundManager.StopAllVoice();
			// Setting this pauses Update's countdown and blocks HideTextWindow until the voice
			// callback clears it.
			this.isPlayVoice = true;
			if ( null != m_StoryChara )
			{
				m_StoryChara.LipSynq();
			}
			SoundManager.PlayStoryVoice( charaMessages[randSerif].VoiceFileName, () =>
			{
				this.isPlayVoice = false;
				if ( null != m_StoryChara )
				{
					m_StoryChara.StopLipSync();
				}
				m_WaitCoroutine = StartCoroutine( HideTextWindowCoroutine( 0.5f ) );
				m_NextTime = NEXT_SPEEK_TIME;
			} );
		}
		else
		{
			// Without a voice the bubble stays up for 8 seconds, and the countdown for the next
			// automatic line restarts at once.
			m_WaitCoroutine = StartCoroutine( HideTextWindowCoroutine( 8f ) );
			m_NextTime = NEXT_SPEEK_TIME;
		}
	}

	private IEnumerator HideTextWindowCoroutine(float waitTime)
	{
		yield return new WaitForSeconds( waitTime );
		HideTextWindow();
	}


	private void SetBathingChara( bool isBathing )
	{
		m_CharaRoot.gameObject.SetActive( !isBathing );
		m_LetterObj.SetActive( isBathing );
	}

	public void StopVoice()
	{
		// All voices are stopped unless CheckVoiceFileName matches the ElnotecBV_00 name.
		if ( !SoundManager.CheckVoiceFileName( string.Format("ElnotecBV_{0}", "00") ) ) {
			SoundManager.StopAllVoice();
		}
	}

}
