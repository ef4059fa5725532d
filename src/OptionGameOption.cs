/*
 * Drives the game settings menu: Init builds three volume sliders and three notification on/off
 * sliders from prefabs at placeholder positions, wires the text-speed toggle group and the default
 * and decision buttons, localizes labels, and then requests the server-side receive flag. Slider
 * and toggle callbacks write straight into the live UserSession game option and reapply volumes,
 * so edits are heard at once, while the receive flag is held only in m_ResponseAfter.
 * m_SavedOption is a snapshot of the last committed values: OnExit copies it back to discard
 * uncommitted edits, and SaveOptionCoroutine refreshes it after saving locally and before sending
 * the receive flag to the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ゲーム設定
/// </summary>
public class OptionGameOption
	: BaseMenu
{
	#region 定数値

	/// <summary>
	/// 音量種別
	/// </summary>
	private enum VolumeType
	{
		/// <summary>
		/// BGM
		/// </summary>
		BGM = 0,
		/// <summary>
		/// SE
		/// </summary>
		SE,
		/// <summary>
		/// ボイス
		/// </summary>
		Voice,
		/// <summary>
		/// Sentinel that sizes SectionTextKeys and bounds the slider loop in Init; a new volume
		/// type must go before it, with a matching key and room in m_ParameterSliders, which is
		/// fixed at three.
		/// </summary>
		Count,
	}
	/// <summary>
	/// セクションテキスト
	/// </summary>
	private static readonly string[] SectionTextKeys = new string[(int)VolumeType.Count]
	{
		"option_gameoption_section_bgm",
		"option_gameoption_section_se",
		"option_gameoption_section_voice"
	};
	/// <summary>
	/// プッシュ通知
	/// </summary>
	private enum NoticeType
	{
		/// <summary>
		/// 操作再開
		/// </summary>
		PushNoticeAdmin = 0,
		/// <summary>
		/// バトルポイント
		/// </summary>
		PushNoticeBp,
		/// <summary>
		/// スタミナ
		/// </summary>
		PushNoticeSp,
		/// <summary>
		/// Sentinel that sizes NoticeTextKeys and bounds the on/off loop in Init; m_OnOffSliders is
		/// fixed at three, so it must grow with this enum.
		/// </summary>
		Count,
	}

	/// <summary>
	/// プッシュ通知ラベル
	/// </summary>
	private static readonly string[] NoticeTextKeys = new string[(int)NoticeType.Count]
	{
		"option_gameoption_section_notice_operation",
		"option_gameoption_section_notice_BP",
		"option_gameoption_section_notice_SP"
	};
	/// <summary>
	/// 外部テキスト
	/// </summary>
	private static readonly string[] ExternalTextKeys = new string[] {
		// 0"SE",
		"option_gameoption_section_sound",
		// 1"ゲーム",
		"option_gameoption_category_gameoption",
		// 2"テキスト表示速度",
		"option_gameoption_section_textspeed",
		// 3"通知設定",
		"option_gameoption_category_notice",

		// 4"最速",
		"option_gameoption_button_highfast",
		// 5"はやい",
		"option_gameoption_button_fast",
		// 6"ふつう",
		"option_gameoption_button_normal",
		// 7"おそい",
		"option_gameoption_button_low",
		// 8"デフォルトに戻す",
		"option_gameoption_button_defaultsetting",
		// 9"決定",
		"option_gameoption_button_dcision",
	};

	/// <summary>
	/// スクロールテキストグラックアウトカラー
	/// </summary>
	private static readonly Color BlackoutColor = new Color32( 80, 80, 80, 255 );

	#region 環境設定Api
	/// <summary>
	/// 環境設定取得Apiのエンドポイント
	/// </summary>
	private const string ApiGetOptionSetting	= "option/getOptionSetting";

	/// <summary>
	/// 環境設定更新Apiのエンドポイント
	/// </summary>
	private const string ApiUpdateOptionSetting	= "option/updateOptionSetting";

	/// <summary>
	/// プロフィールのキー
	/// </summary>
	private const string KeyUserId	= "userID";

	/// <summary>
	/// プッシュ通知フラグ情報
	/// </summary>
	private const string KeyReceiveFlag	= "receiveFlg";
	#endregion

	/// <summary>
	/// タイトルテキスト
	/// </summary>
	private const string TitleTextKey		= "option_gameoption_title";
	#endregion

	#region Variable
	#region 子
	/// <summary>
	/// スクロールの中心RectTransform
	/// </summary>
	[SerializeField, Header( "--スクロール領域" )
	]

	private RectTransform m_TrnsScroll;

	/// <summary>
	/// パラメータスライダーの座標
	/// </summary>
	[SerializeField, Header( "--パラメータスライダーパーツ座標" )
	]
	private Transform m_TrnsPrmParts;

	/// <summary>
	/// ON/OFFスライダーの座標
	/// </summary>
	[SerializeField, Header( "--ON/OFFスライダープレハブパーツ座標" )
	]
	private Transform m_TrnsOnOffParts;

	/// <summary>
	/// パラメータスライダーの子
	/// </summary>
	private GameOptionParameterSlider[] m_ParameterSliders = new GameOptionParameterSlider[3];

	/// <summary>
	/// パラメータスライダーのプレハブ
	/// </summary>
	[SerializeField, Header( "--パラメータスライダープレハブ" )
	]
	private GameOptionParameterSlider m_SldrPrmOrgn;

	/// <summary>
	/// ON/OFFスライダーの子
	/// </summary>
	private GameOptionOnOffSlider[] m_OnOffSliders = new GameOptionOnOffSlider[3];
	/// <summary>
	/// ON/OFFスライダーのプレハブ
	/// </summary>
	[SerializeField, Header( "--ON/OFFスライダープレハブ" )
	]
	private GameOptionOnOffSlider m_SldrFlgOrgn;

	/// <summary>
	/// テキストボタングループのコンテンツ群
	/// </summary>
	[SerializeField, Header( "--テキストボタングループ" )
	]
	private ToggleGroupContents m_ToggleGroupContents;

	/// <summary>
	/// デフォルトボタン
	/// </summary>
	[SerializeField, Header( "--デフォルトボタン" )
	]
	private UtilButton m_ButonDefault;
	/// <summary>
	/// 決定ボタン
	/// </summary>
	[SerializeField, Header( "--決定ボタン" )
	]
	private UtilButton m_ButonDecision;
	/// <summary>
	/// 外部テキスト
	/// </summary>
	[SerializeField, Header( "--外部テキスト" )
	]
	private Text[] m_Texts;
	#endregion

	#region 通信設定
	/// <summary>
	/// 通信前格納情報
	/// </summary>
	private GameOptionData m_SavedOption;
	/// <summary>
	/// 通信前格納情報(バトルポイントストーン関係)
	/// </summary>
	private ApiResponseFields m_ResponseBefore;
	/// <summary>
	/// 通信後格納情報(バトルポイントストーン関係)
	/// </summary>
	private ApiResponseFields m_ResponseAfter;
	#endregion
	#endregion

	#region MonoBehaviour Functions
	/// <summary>
	/// 開始処理(起動時に1回だけ通る)
	/// </summary>
	public void Start()
	{
		// Copies seven fields one by one into a new object, so later slider edits to the session
		// option leave the snapshot unchanged until SaveOptionCoroutine or a snapshot method
		// refreshes it.
		m_SavedOption = new GameOptionData();
		GameOptionData option = UserSession.GetGameOption();
		m_SavedOption.BgmVolume = option.BgmVolume;
		m_SavedOption.SeVolume = option.SeVolume;
		m_SavedOption.VoiceVolume = option.VoiceVolume;
		m_SavedOption.TextSpeed = option.TextSpeed;
		m_SavedOption.DisplayFlag = option.DisplayFlag;
		m_SavedOption.BpNoticeFlag = option.BpNoticeFlag;
		m_SavedOption.SpNoticeFlag = option.SpNoticeFlag;
	}
	#endregion

	#region JSonCallBack
	#region 環境設定情報
	/// <summary>
	/// 環境設定取得の応答を反映する
	/// </summary>
	/// <param name="response"></param>
	/// <returns></returns>
	private IEnumerator OnGetOptionResponse( object response )
	{
		// The server reply becomes both the baseline and the working copy. The admin slider, which
		// CreateOnOffSlider started at the default, is then set to the server's flag, and input is
		// unblocked only once the fade-in ends.
		m_ResponseAfter = m_ResponseBefore = new ApiResponseFields( response );
		m_OnOffSliders[(int)NoticeType.PushNoticeAdmin].SliderValue = (float)m_ResponseBefore.ReceiveFlag;
		yield return ScreenManager.FadeIn( () => { ScreenManager.InputBlocked = false; } );
	}
	/// <summary>
	/// 環境設定取得に失敗した時はメインメニューへ戻る
	/// </summary>
	/// <returns></returns>
	private IEnumerator ReturnToMenu()
	{
		// Failure path for the settings request: leaves straight for the main menu, with no
		// fade-out, unlike OnBack.
		base.OnBack();
		ScreenManager.InputBlocked = true;
		UnitySceneManager.LoadMenu( SceneId.MainMenu, null, false );
		yield return null;
	}
	#endregion
	#region 環境設定情報更新
	/// <summary>
	/// 環境設定更新の応答を格納する
	/// </summary>
	/// <param name="response"></param>
	/// <returns></returns>
	private IEnumerator OnUpdateResponse( object response )
	{
		// After a successful update, the reply becomes the new baseline and the working copy
		// alike.
		m_ResponseBefore = new ApiResponseFields( response );
		m_ResponseAfter = m_ResponseBefore;
		yield return null;
	}
	/// <summary>
	/// 操作再開情報を反映する。
	/// </summary>
	/// <param name="value"></param>
	private void SetReceiveFlag( float value )
	{
		// The float from the slider is truncated, so 1.0 gives 1 and 0.6 gives 0. Only
		// m_ResponseAfter changes; the server sees it only when SaveOptionCoroutine sends it.
		m_ResponseAfter.ReceiveFlag = (uint)value;
	}
	/// <summary>
	/// 環境設定情報を反映する。
	/// </summary>
	/// <param name="isOn"></param>
	/// <param name="isInitial"></param>
	/// <param name="index"></param>
	private void OnTextSpeedToggleChanged( bool isOn, bool isInitial, int index )
	{
		// 表示テキストカラー更新
		if(m_ToggleGroupContents.Toggles[index].TextLabel)
		{
			// オブジェクトが生存している時だけ反応。オブジェクト消失後に処理が走ると停止処理になるので。
			((Graphic)m_ToggleGroupContents.Toggles[index].TextLabel).color
												= isOn ? Color.white : BlackoutColor;
			// The effect is toggled only inside the label check, so it is skipped when the label
			// is gone.
			if(m_ToggleGroupContents.Toggles[index].TextEffect)
			{
				// なるべくインスペクター情報は使わない
				((Behaviour)m_ToggleGroupContents.Toggles[index].TextEffect).enabled
											= isOn;
			}
		}
		// 選択情報切り替わり
		if(isOn && !isInitial)
		{
			// Written only for the toggle being switched on, and never for a call flagged initial,
			// so the toggle switching off does not overwrite the value. The toggle index is cast
			// to GameOptionTab, so the toggle order must match that enum.
			UserSession.GetGameOption().TextSpeed = (GameOptionData.GameOptionTab)index;
		}
	}
	#endregion
	#endregion

	#region スライダー生成
	/// <summary>
	/// パラメータスライダーを生成する
	/// </summary>
	/// <param name="type"></param>
	/// <param name="anchor"></param>
	private GameOptionParameterSlider CreateParameterSlider( VolumeType type, RectTransform anchor )
	{
		// 初期値で使用する
		float initValue = 0;
		Action<float> onChanged = null;
		
		// Picks the session value and the change callback for the type; an unknown type keeps 0
		// and a null callback.
		switch( type )
		{
			case VolumeType.BGM:
				initValue = UserSession.GetGameOption().BgmVolume;
				onChanged = SetBgmVolume;
				break;
			case VolumeType.SE:
				initValue = UserSession.GetGameOption().SeVolume;
				onChanged = SetSeVolume;
				break;
			case VolumeType.Voice:
				initValue = UserSession.GetGameOption().VoiceVolume;
				onChanged = SetVoiceVolume;
				break;
			default:
				break;
		}
		// Also indexes SectionTextKeys, so key order must follow VolumeType.
		int index = (int)type;

		// プレハブからインスタンスを生成
		GameOptionParameterSlider slider
						= Instantiate<GameOptionParameterSlider>(m_SldrPrmOrgn);
		// 自クラスの子としてインスタンスを登録
		NumberFormatter.AttachChild( m_TrnsScroll, slider.transform );
		// Anchors and local position are copied from the placeholder, so the layout comes from the
		// children of m_TrnsPrmParts, while the instance itself is parented under m_TrnsScroll.
		RectTransform rect = slider.GetComponent<RectTransform>( );
		// ローカル座標でスライダーを配置
		rect.anchorMax		= anchor.anchorMax;
		rect.anchorMin		= anchor.anchorMin;
		rect.localPosition	= anchor.localPosition;
		// 初期化処理
		slider.Init( SectionTextKeys[index], initValue, onChanged, string.Empty );

		return slider;
	}

	/// <summary>
	/// BGM音量を更新する。
	/// </summary>
	/// <param name="value"></param>
	private void SetBgmVolume( float value )
	{
		// The slider value is truncated to uint, e.g. 73.9 becomes 73. SetVolume reapplies it so
		// the change is heard before it is saved.
		UserSession.GetGameOption().BgmVolume = (uint)value;
		// サウンドマネージャーに反映
		SoundManager.SetVolume();
	}
	/// <summary>
	/// SE音量を更新する。
	/// </summary>
	/// <param name="value"></param>
	private void SetSeVolume( float value )
	{
		// Same pattern as SetBgmVolume, for the SE volume.
		UserSession.GetGameOption().SeVolume = (uint)value;
		// サウンドマネージャーに反映
		SoundManager.SetVolume();
	}
	/// <summary>
	/// ボイス音量を更新する。
	/// </summary>
	/// <param name="value"></param>
	private void SetVoiceVolume( float value )
	{
		// Same pattern as SetBgmVolume, for the voice volume.
		UserSession.GetGameOption().VoiceVolume = (uint)value;
		// サウンドマネージャーに反映
		SoundManager.SetVolume();
	}
	#endregion

	#region ON/OFF制御
	/// <summary>
	/// プッシュ通知にバトルポイント回復を反映する
	/// </summary>
	/// <param name="value"></param>
	private void SetBpNoticeFlag( float value )
	{
		// Changes only the session option; it is persisted, and the local push manager updated,
		// only in SaveOptionCoroutine.
		UserSession.GetGameOption().BpNoticeFlag = (uint)value;
	}
	/// <summary>
	/// プッシュ通知にスタミナ回復を反映する
	/// </summary>
	/// <param name="value"></param>
	private void SetSpNoticeFlag( float value )
	{
		// Same as SetBpNoticeFlag, for the stamina flag.
		UserSession.GetGameOption().SpNoticeFlag = (uint)value;
	}

	/// <summary>
	/// ON/OFFスライダーを生成する
	/// </summary>
	/// <param name="type"></param>
	/// <param name="anchor"></param>
	private GameOptionOnOffSlider CreateOnOffSlider( NoticeType type, RectTransform anchor )
	{
		// 初期値で使用する
		bool initValue = false;
		Action<float> onChanged = null;
		// The admin entry starts from DefaultReceiveFlag because the server value is known only
		// when OnGetOptionResponse runs; the other two read the session option.
		switch( type )
		{
			case NoticeType.PushNoticeAdmin:
				initValue = AngleUtil.ToBool( GameOptionData.DefaultReceiveFlag );
				onChanged = SetReceiveFlag;
				break;
			case NoticeType.PushNoticeBp:
				initValue = AngleUtil.ToBool( UserSession.GetGameOption().BpNoticeFlag );
				onChanged = SetBpNoticeFlag;
				break;
			case NoticeType.PushNoticeSp:
				initValue = AngleUtil.ToBool( UserSession.GetGameOption().SpNoticeFlag );
				onChanged = SetSpNoticeFlag;
				break;
			default :
				
				break;
		}
		// Indexes NoticeTextKeys, so key order must follow NoticeType.
		int index = (int)type;

		// プレハブからインスタンスを生成
		GameOptionOnOffSlider slider
						= Instantiate<GameOptionOnOffSlider>( m_SldrFlgOrgn );
		// 自クラスの子としてインスタンスを登録
		NumberFormatter.AttachChild( m_TrnsScroll, slider.transform );
		RectTransform rect = slider.GetComponent<RectTransform>();
		// ローカル座標でスライダーを配置
		rect.anchorMax		= anchor.anchorMax;
		rect.anchorMin		= anchor.anchorMin;
		rect.localPosition	= anchor.localPosition;
		// 初期化処理
		slider.Init( NoticeTextKeys[index], initValue, onChanged, string.Empty );

		return slider;
	}
	#endregion

	#region 通信設定
	/// <summary>
	/// 環境設定情報を更新する
	/// </summary>
	private void OnDecision()
	{
		// Run as a coroutine because the local save reports completion through a callback.
		StartCoroutine( SaveOptionCoroutine() );
	}
	/// <summary>
	/// 環境設定情報を保存してサーバーへ送信する
	/// </summary>
	/// <returns></returns>
	private IEnumerator SaveOptionCoroutine()
	{
		// The callback's result is not examined: the steps below run once it fires, whatever the
		// outcome, and the coroutine keeps waiting if it never fires.
		bool isSaved = false;
		UserSession.SaveGameOption( result => { isSaved = true; } );
		yield return new WaitUntil( () => isSaved );

		// Refreshes the snapshot so a later OnExit keeps the saved values. DisplayFlag is not
		// copied here and keeps the value it had before.
		GameOptionData option = UserSession.GetGameOption();
		m_SavedOption.BgmVolume = option.BgmVolume;
		m_SavedOption.SeVolume = option.SeVolume;
		m_SavedOption.VoiceVolume = option.VoiceVolume;
		m_SavedOption.TextSpeed = option.TextSpeed;
		m_SavedOption.BpNoticeFlag = option.BpNoticeFlag;
		m_SavedOption.SpNoticeFlag = option.SpNoticeFlag;
		// The local push manager is updated only after the session flags above are saved.
		SingletonMonoBehaviour<LocalPushManager>.Instance.UpdateFlag();

		// Sends the user id and the working receive flag. No failure callback is given, so on
		// failure m_ResponseBefore keeps its earlier reply.
		Hashtable param = new Hashtable();
		param[KeyUserId] = UserSession.UserId;
		param[KeyReceiveFlag] = m_ResponseAfter.ReceiveFlag;
		Api.Request( ApiUpdateOptionSetting, param,
				response => StartCoroutine( OnUpdateResponse( response ) ),
				null );
	}

	/// <summary>
	/// 保存済みの環境設定情報を控える
	/// </summary>
	public void RestoreSavedOptions()
	{
		// Rebuilds the snapshot from the stored option, not the live one, covering seven fields
		// including DisplayFlag.
		m_SavedOption = new GameOptionData();
		GameOptionData option = UserSession.GetStoredGameOption();
		m_SavedOption.BgmVolume = option.BgmVolume;
		m_SavedOption.SeVolume = option.GetSeVolume();
		m_SavedOption.VoiceVolume = option.GetVoiceVolume();
		m_SavedOption.TextSpeed = option.TextSpeed;
		m_SavedOption.DisplayFlag = option.GetDisplayFlag();
		m_SavedOption.BpNoticeFlag = option.BpNoticeFlag;
		m_SavedOption.SetSpNoticeFlag( option.GetSpNoticeFlag() );
	}
	/// <summary>
	/// 保存済みの環境設定情報を控える
	/// </summary>
	public void SnapshotOptions()
	{
		// Rebuilds the snapshot from the stored option like RestoreSavedOptions, but writes most
		// fields through setter methods.
		m_SavedOption = new GameOptionData();
		GameOptionData option = UserSession.GetStoredGameOption();
		m_SavedOption.BgmVolume = option.BgmVolume;
		m_SavedOption.SetSeVolume( option.GetSeVolume() );
		m_SavedOption.VoiceVolume = option.VoiceVolume;
		m_SavedOption.SetTextSpeed( option.TextSpeed );
		m_SavedOption.SetDisplayFlag( option.ReadDisplayFlag() );
		m_SavedOption.SetBpNoticeFlag( option.GetBpNoticeFlag() );
		m_SavedOption.StoreSpNoticeFlag( option.ReadSpNoticeFlag() );
	}
	/// <summary>
	/// 戻る処理(専用)
	/// </summary>
	protected override void OnBack()
	{
		// Input is blocked before the fade-out starts, and the menu loads only in the fade's
		// completion callback.
		base.OnBack();
		ScreenManager.InputBlocked = true;
		ScreenManager.FadeOut( () =>
		{
			UnitySceneManager.LoadMenu( SceneId.MainMenu, null, true );
		} );
	}
	#endregion

	#region 汎用
	/// <summary>
	/// メニューの初期化処理を実行する
	/// </summary>
	/// <param name="param">初期設定情報</param>
	public override void Init( Dictionary<string, object> param )
	{
		base.Init( param );

		// GetComponentsInChildren also returns the RectTransform of m_TrnsPrmParts itself first,
		// hence index+1 below. The container therefore needs at least four RectTransforms.
		RectTransform[] anchors
					= this.m_TrnsPrmParts.GetComponentsInChildren<RectTransform>();
		// スライダーの個数でインスタンスを生成しておく。
		int count = (int)VolumeType.Count;
		for(int index = 0 ; index < count ; ++index )
		{
			m_ParameterSliders[index]
					= CreateParameterSlider( (VolumeType)index, anchors[index+1] );
		}

		// Same offset for the on/off placeholders under m_TrnsOnOffParts.
		anchors = this.m_TrnsOnOffParts.GetComponentsInChildren<RectTransform>();
		// スライダーの個数でインスタンスを生成しておく。
		count = (int)NoticeType.Count;
		for(int index = 0 ; index < count ; ++index )
		{
			m_OnOffSliders[index]
					= CreateOnOffSlider( (NoticeType)index, anchors[index+1] );
		}
		// The handler is subscribed before ResetChildReference selects the toggle that matches the
		// session TextSpeed, which is cast from the enum to int and then to uint.
		m_ToggleGroupContents.ToggleStateChanged += OnTextSpeedToggleChanged;
		m_ToggleGroupContents.ResetChildReference( (uint)(int)UserSession.GetGameOption().TextSpeed );

		this.m_ButonDefault.m_OnClick.AddListener( OnDefault );
		
		this.m_ButonDecision.m_OnClick.AddListener( OnDecision );
		
		// テキスト日本語化
		for(int index =0, textCount = m_Texts.Length; index<textCount ; index++ )
		{
			// m_Texts is matched to ExternalTextKeys by index, so it must hold at most ten
			// entries, in the order given by the key comments.
			m_Texts[index].text
					= TextLocalizer.GetText( ExternalTextKeys[index], string.Empty );
		}
		// サウンドマネージャーに反映
		SoundManager.SetVolume();

		// 表示設定
		CommonUI.Show(CommonUI.PageKind.PvPSelect);
		// Header setup. The settings request after it is sent only once m_OnOffSliders is filled,
		// because its reply writes to the admin slider.
		CommonUI.SetButtonLayout( CommonUI.LayoutKind.LayoutA );
		CommonUI.ShowTitle( CommonUI.ContentCategory.Other, TextLocalizer.GetText( TitleTextKey, string.Empty ) );
		CommonUI.ShowHome();
		// サーバーから情報を受け取る
		Api.Request( ApiGetOptionSetting, null
				, response => StartCoroutine( OnGetOptionResponse( response ) ),
				ReturnToMenu
				);
	}

	/// <summary>
	/// 環境設定情報を初期化(サウンドも同様)
	/// </summary>
	private void OnDefault()
	{
		// Each default is written both to its store and to its slider. Nothing is saved here, so
		// OnExit still reverts to the snapshot unless the decision button runs first.
		GameOptionData option = UserSession.GetGameOption();
		GameOptionParameterSlider paramSlider;
		uint value;
		paramSlider = m_ParameterSliders[(int)VolumeType.BGM];
		value = GameOptionData.DefaultBgmVolume;
		option.BgmVolume = value;
		paramSlider.SliderValue = (float)value;
		paramSlider = m_ParameterSliders[(int)VolumeType.SE];
		value = GameOptionData.DefaultSeVolume;
		option.SeVolume = value;
		paramSlider.SliderValue = (float)value;
		paramSlider = m_ParameterSliders[(int)VolumeType.Voice];
		value = GameOptionData.DefaultVoiceVolume;
		option.VoiceVolume = value;
		paramSlider.SliderValue = (float)value;
		GameOptionOnOffSlider onOffSlider;
		onOffSlider = m_OnOffSliders[(int)NoticeType.PushNoticeAdmin];
		value = GameOptionData.DefaultReceiveFlag;
		// The admin default goes to m_ResponseAfter, not to the session option, matching
		// SetReceiveFlag.
		m_ResponseAfter.ReceiveFlag = value;
		onOffSlider.SliderValue = (float)value;
		onOffSlider = m_OnOffSliders[(int)NoticeType.PushNoticeBp];
		value = GameOptionData.DefaultBpNoticeFlag;
		option.BpNoticeFlag = value;
		onOffSlider.SliderValue = (float)value;
		onOffSlider = m_OnOffSliders[(int)NoticeType.PushNoticeSp];
		value = GameOptionData.DefaultSpNoticeFlag;
		option.SpNoticeFlag = value;
		onOffSlider.SliderValue = (float)value;
		// デフォルトボタンを押したら「普通」を押した扱いにする
		option.TextSpeed = GameOptionData.DefaultTextSpeed;
		// TextSpeed is already set above; this turns on the toggle at the default index so the
		// display follows.
		m_ToggleGroupContents.GetContent( (int)GameOptionData.DefaultTextSpeed ).IsOn = true;
		// サウンドマネージャーに設定
		SoundManager.SetVolume();
	}
	

	/// <summary>
	/// メニューの戻る処理を実行する
	/// </summary>
	public override void OnExit()
	{
		// 値をしまい込む
		GameOptionData option = UserSession.GetGameOption();
		// Copies the six snapshot fields back into the live option, discarding edits made since
		// the last save or snapshot.
		option.BgmVolume = m_SavedOption.BgmVolume;
		option.SeVolume = m_SavedOption.SeVolume;
		option.VoiceVolume = m_SavedOption.VoiceVolume;
		option.TextSpeed = m_SavedOption.TextSpeed;
		option.BpNoticeFlag = m_SavedOption.BpNoticeFlag;
		option.SpNoticeFlag = m_SavedOption.SpNoticeFlag;

		// 上で格納された値を戻す(無理やり感が強いが泣)
		UserSession.GetGameOption().BgmVolume = m_SavedOption.BgmVolume;
		UserSession.GetGameOption().SeVolume = m_SavedOption.SeVolume;
		UserSession.GetGameOption().VoiceVolume = m_SavedOption.VoiceVolume;
		UserSession.GetGameOption().TextSpeed = m_SavedOption.TextSpeed;
		UserSession.GetGameOption().BpNoticeFlag = m_SavedOption.BpNoticeFlag;
		UserSession.GetGameOption().SpNoticeFlag = m_SavedOption.SpNoticeFlag;

		// サウンドマネージャーに設定
		SoundManager.SetVolume();
	}
	#endregion
}
