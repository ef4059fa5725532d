/*
 * Shows one card in a screen that switches between a status panel and a personal map panel with a
 * single button. Init sets up the shared UI and starts InitCoroutine, which picks the card data,
 * loads the stand sprite and crest, sets up the map and evolution button, then fades in. Static
 * fields carry result data across scene loads, so SetSkinShipResultData or SetEvolutionResultData
 * must run before this menu is loaded for it to replay a map update or use the white fade. After a
 * skinship story, the fade-in callback runs a chain: map update, optional evolution animation,
 * status-up popup, then the story release list. The back key is unlocked at the end of each branch
 * of that chain.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// スキンシップ - カードステータス
/// </summary>
public class SkinShipCardStatusMenu : BaseMenu
{
	[SerializeField]
	private SkinShipPersonalMapInfo m_PersonalMapInfo;			// スキンシップ - 個人フィルムUI
	[SerializeField]
	private SkinShipCardStatusInfo m_CardStatusInfo;			// スキンシップ - カードステータスUI
	[SerializeField]
	private SkinShipCardStatusName m_CardStatusName;			// スキンシップ - カードスターステータスUI
	[SerializeField]
	private GameObject m_TapGuard;								// タップガード
	[SerializeField]
	private Text m_ChangeBtnNameLbl;							// 適性とUIチェンジボタンの名前ラベル
	[SerializeField]
	private Image m_CardStandImg;								// カードスタンドイメージ
	[SerializeField]
	private Image m_UnionMarkImg;								// 絆マーク
	[SerializeField]
	private UnityUIAtlas m_CommonUIAtlas;						// 共通UIのアトラス
	[SerializeField]
	private GameObject m_SkinshipButton;						// スキンシップボタン
	[SerializeField]
	private GameObject m_EvolutionBtn;
	[SerializeField]
	private Animator m_PersonalMapAwakeAnim;					// 適性アニメ
	[SerializeField]
	private GameObject m_PersonalMapAnimObj;					// 最大突破アニメのオブジェクト
	[SerializeField]
	private GameObject m_EvolutionBtnNameLbl;					// 「特訓」ラベル
	[SerializeField]
	private GameObject m_EvolutionBtnEffect;					// 特訓ボタンエフェクト（青枠）
	[SerializeField]
	private UtilSoundRoop m_EvolutionBtnSoundRoop;				// スキンシップ予定通知のサウンドルーパー
	[SerializeField]
	private UtilSoundRoop m_EvolutionBtnEffectSoundRoop;		// 青枠エフェクト時のスキンシップ予定通知のサウンドルーパー

	/// <summary>
	/// Set by SetSkinShipResultData and kept across scene loads. It is cleared inside the normal
	/// fade-in callback, so only the first Init after a result replays the map update.
	/// </summary>
	private static bool s_isSkinShipStory = false;				// スキンシップストーリー推移判断
	/// <summary>
	/// Set by SetEvolutionResultData, including from StartEvolutionStory. It is cleared only in the
	/// white fade-in callback.
	/// </summary>
	private static bool s_isEvolutionResult = false;			// 特訓結果判断

	private static SkinshipResultData s_SkinShipResultData;			// スキンシップ結果データ
	private static EvolutionDetailData s_SkinShipEvolutionResultData;	// 特訓結果データ
	/// <summary>
	/// The card as it was before the skinship. Its personal category values decide whether the map
	/// update animation runs.
	/// </summary>
	private static CardData4 s_BeforeUserCardParamData;		// スキンシップ前のユーザーカードデータ

	/// <summary>
	/// Starts at 1 so that ChangeState can treat 0 as "toggle".
	/// </summary>
	public enum MenuDisplayState
	{
		STATUS = 1,		// カードステータスUI
		PERSONAL,		// 個人フィルムUI
	}
	private MenuDisplayState m_DispState = MenuDisplayState.STATUS;	// 現在UIの切り替えステート

	private CardData4 m_UserCardParamData;				// 現在表示しているカードのデータ
	private bool m_isTransitionCardList = false;			// カード一覧推移フラグ
	private const string UNION_MARK_IMG_BASE_NAME = "com_symbol_{0}";				// 絆マーク画像名
	/// <summary>
	/// 0 means no sprite has been loaded. OnDestroy releases the asset only when this is nonzero.
	/// </summary>
	private ulong m_CardStandTextureResourceKey = 0;								// カードスタンドテクスチャリソースキー
	/// <summary>
	/// Lets PersonalMapUpdateSkip stop the map update once, however many times the tap guard is
	/// tapped.
	/// </summary>
	private bool m_IsMapUpdateSkiped = false;										// 個人マップ更新スキップ判断
	private static readonly int PERSONAL_MAP_ANIM_HASH = Animator.StringToHash("Base Layer.PersonalMAP");	// 個人マップ適性アニメハッシュ
	/// <summary>
	/// Assigned to the stand image's localPosition, not its scale. It is used for rarity 2 and sits
	/// 70 units lower than CARD_STAND_SCALE.
	/// </summary>
	private static readonly Vector3 CARD_STAND_S_SCALE = new Vector3(-408.0f, -70.0f, 0.0f);	// カードスタンドのサイズ(小)
	private static readonly Vector3 CARD_STAND_SCALE = new Vector3(-408.0f, 0.0f, 0.0f);		// カードスタンドのサイズ
	private const float PERSONAL_MAP_ANIM_FINISH_TIME = 3.5f;		// 最大突破アニメの再生時間
	/// <summary>
	/// If any pre-skinship category value is below this, the map update animation is played.
	/// </summary>
	private const int PERSONAL_CATEGORY_MAP_VALUE = 100;			// 個人マップのカテゴリ値
	/// <summary>
	/// True once the evolution animation has played. CategoryWindowDispCallback then toggles the
	/// effect frame instead of the button, and switching to STATUS resets it.
	/// </summary>
	private bool m_isAnimEvolved;									// 特訓アニメ判断
	private const float ROOP_SOUND_START_TIME = 2.5f;				// スキンシップ完了界の修行完了可能時間(サウンド)
	private const float ROOP_SOUND_INTERVAL_TIME = 4f;				// スキンシップ完了界の修行完了可能インターバル時間(サウンド)
	private const string THREE_DIGIT_FORMAT = "000";				// 三桁表示形式

	private const float FADEIN_TIME = 0.5f;							// 特訓結果フェードイン時間

	public override void Init( Dictionary<string, object> hash )
	{
		base.Init( hash );

		SoundManager.PlayBGM( BuildConfig.SceneId.MainMenu );

		CommonUIInit();

		TutorialManager.SeccondTutorialBackKeyLock( TutorialManager.ProgressStepInfo.SkinshipAwaking );

		// The lock stays until the map update chain reaches a step that calls
		// BackKeyEventLock(false).
		if( s_isSkinShipStory == true )
		{
			InputManager.BackKeyEventLock( true );
		}

		StartCoroutine( InitCoroutine( hash ) );
	}

	/// <summary>
	/// 画面共通UI初期化
	/// </summary>
	private void CommonUIInit()
	{
		CommonUI.ShowTitle( CommonUI.ContentCategory.Relation, TextLocalizer.GetText( TextKeys.SkinShipTitle, string.Empty ) );
		CommonUI.HideFooter();
		CommonUI.ShowHome();
		CommonUI.SetButtonLayout( CommonUI.LayoutKind.LayoutE );
	}

	/// <summary>
	/// 初期化コルーチン
	/// </summary>
	/// <param name="hash">ハッシュ</param>
	private IEnumerator InitCoroutine( Dictionary<string, object> hash )
	{
		// Only the key's presence matters. It is remembered so that OnBack can pass skinshipStatus
		// back to the card list.
		if( hash.ContainsKey( "skinshipCardList" ) == true )
		{
			m_isTransitionCardList = true;
		}
		else
		{
			m_isTransitionCardList = false;
		}

		// Card source priority: the hash entry first, then the skinship result, then the evolution
		// result.
		if( hash.ContainsKey( "userCardParamData" ) == true )
		{
			m_UserCardParamData = ( CardData4 )hash["userCardParamData"];
		}
		else if( s_isSkinShipStory == true )
		{
			m_UserCardParamData = s_SkinShipResultData.UserCardData;
		}
		else if( s_isEvolutionResult == true )
		{
			m_UserCardParamData = s_SkinShipEvolutionResultData.UserCardData;
		}

		// The menu always opens on the personal map, using an explicit state 2 rather than a
		// toggle.
		ChangeState( ( int )MenuDisplayState.PERSONAL );
		m_CardStatusInfo.Init( m_UserCardParamData );
		m_CardStatusName.Init( m_UserCardParamData );

		m_PersonalMapAnimObj.SetActive( false );

		CardMaster mstCard = MasterTable<CardMaster>.Lookup( m_UserCardParamData.MstCardId.ToString() );
		if( mstCard != null )
		{
			// Waits until the sprite is loaded. The resource key is kept so OnDestroy can release
			// it.
			yield return StartCoroutine( SpriteLoader.LoadCardStandSprite( m_UserCardParamData.MstCardId, ( resourceKey, loadResult, sprite ) =>
			{
				ImageHelper.SetAtlasSprite( m_CardStandImg, sprite, false );
				m_CardStandTextureResourceKey = resourceKey;
			} ) );

			// Rarity 2 uses (-408, -70, 0); every other rarity uses (-408, 0, 0).
			m_CardStandImg.rectTransform.localPosition = ( mstCard.Rarity == 2 ) ? CARD_STAND_S_SCALE : CARD_STAND_SCALE;
		}

		if( mstCard != null ) InitSetCrest( mstCard );
		InitSetPersonalMap();
		InitEndFadeIn();
	}

	/// <summary>
	/// 各絆値の絆マーク設定
	/// </summary>
	/// <param name="mstCard">マスターカードデータ</param>
	private void InitSetCrest( CardMaster mstCard )
	{
		CharaMaster unionRank = MasterTable<CharaMaster>.Lookup( mstCard.CharaId.ToString() );
		if( unionRank != null )
		{
			// The symbol id is zero-padded to three digits, e.g. SymbolId 7 gives
			// "com_symbol_007".
			ImageHelper.SetAtlasSprite( m_UnionMarkImg, m_CommonUIAtlas, string.Format( UNION_MARK_IMG_BASE_NAME, unionRank.SymbolId.ToString( THREE_DIGIT_FORMAT ) ), true );
		}
	}

	/// <summary>
	/// 個人フィルム設定
	/// </summary>
	private void InitSetPersonalMap()
	{
		// After a story, InitUpdate also receives the pre-skinship card so the map can animate
		// from old to new. The evolution button is set up now only when EvolutionFlg is 0. With
		// flag 1, the effect is revealed later by PersonalMapUpdateEnd.
		if( s_isSkinShipStory == true )
		{
			m_PersonalMapInfo.InitUpdate( m_UserCardParamData, s_BeforeUserCardParamData, OnEvolution, CategoryWindowDispCallback );
			if( s_SkinShipResultData.EvolutionFlg == 0 )
			{
				EvolutionBtnSet( m_UserCardParamData );
			}
		}
		else
		{
			m_PersonalMapInfo.Init( m_UserCardParamData, OnEvolution, CategoryWindowDispCallback );
			EvolutionBtnSet( m_UserCardParamData );
		}
	}

	/// <summary>
	/// フェードイン終了処理
	/// </summary>
	private void InitEndFadeIn()
	{
		// After an evolution, the screen fades in from white and the flag is cleared once the fade
		// ends.
		if( s_isEvolutionResult == true )
		{
			ScreenManager.FadeIn( FADEIN_TIME, Color.white, () =>
			{
				ScreenManager.IsInTransition = false;
				s_isEvolutionResult = false;
			} );
		}
		else
		{
			ScreenManager.FadeIn( () =>
			{
				ScreenManager.IsInTransition = false;

				if( s_isSkinShipStory == true )
				{
					s_isSkinShipStory = false;

					bool isUpdate = false;
					// The update runs if any category started below 100. For example, {100, 80}
					// sets isUpdate true. If every value is 100, or the list is empty, the back
					// key is unlocked at once.
					for( int i = 0; i < s_BeforeUserCardParamData.PersonalCategoryValues.Count; ++i )
					{
						if( s_BeforeUserCardParamData.PersonalCategoryValues[i] < PERSONAL_CATEGORY_MAP_VALUE )
						{
							isUpdate = true;
							break;
						}
					}

					if( isUpdate == true )
					{
						m_IsMapUpdateSkiped = false;
						// While the map animates, taps on the guard go to PersonalMapUpdateSkip.
						// The update's completion callback continues the chain in
						// PersonalMapUpdateEnd.
						CommonUI.ShowTapGuard( PersonalMapUpdateSkip );
						StartCoroutine( m_PersonalMapInfo.MapUpdateCoroutine( m_UserCardParamData, () =>
						{
							StartCoroutine( PersonalMapUpdateEnd() );
						} ) );
					}
					else
					{
						InputManager.BackKeyEventLock( false );
					}
				}
				else
				{
					// On the normal path, a card with EvolutionState 1 goes to the second tutorial
					// with no callback, so the back key is not unlocked here.
					if( m_UserCardParamData.EvolutionState == 1 )
					{
						TutorialManager.SeccondTutorialRun( TutorialManager.ProgressStepInfo.SkinshipAwaking, null );
					}
					else
					{
						InputManager.BackKeyEventLock( false );
					}
				}

				// Runs after either branch. A first-time tutorial step is given the skinship
				// button as its target.
				if( TutorialManager.IsNotEnded == true &&
					TutorialManager.IsFirstProgress( TutorialManager.TutorialProgress.SkinshipCardMap ) == true )
				{
					TutorialManager.TutorialProcessRun( new object[] { m_SkinshipButton } );
				}
			} );
		}
	}

	/// <summary>
	/// 修行ボタン設定
	/// </summary>
	/// <param name="cardParam">カードデータ</param>
	private void EvolutionBtnSet( CardData4 cardParam )
	{
		// State 1 shows the button and starts its looping sound, first after 2.5 s and then every
		// 4 s. Any other state hides the button and passes false to the looper.
		if( cardParam.EvolutionState == 1 )
		{
			m_EvolutionBtn.SetActive( true );
			m_EvolutionBtnSoundRoop.Init( ROOP_SOUND_START_TIME, ROOP_SOUND_INTERVAL_TIME, true );
		}
		else
		{
			m_EvolutionBtn.SetActive( false );
			m_EvolutionBtnSoundRoop.Init( false );
		}
	}

	/// <summary>
	/// スキンシップ結果データ設定
	/// </summary>
	/// <param name="isSkinShipStory">スキンシップストーリー推移判断</param>
	/// <param name="beforeUserCardParamData">スキンシップ前のカードデータ</param>
	/// <param name="skinshipResultData">スキンシップ結果データ</param>
	public static void SetSkinShipResultData( bool isSkinShipStory, CardData4 beforeUserCardParamData, SkinshipResultData skinshipResultData )
	{
		// These statics are read by Init and by later callbacks. They must be set before this menu
		// is loaded.
		s_isSkinShipStory = isSkinShipStory;
		s_BeforeUserCardParamData = beforeUserCardParamData;
		s_SkinShipResultData = skinshipResultData;
	}

	/// <summary>
	/// 修行結果データ設定
	/// </summary>
	/// <param name="isEvolutionResult">修行結果判断</param>
	/// <param name="evolutionResultData">修行結果データ</param>
	public static void SetEvolutionResultData( bool isEvolutionResult, EvolutionDetailData evolutionResultData )
	{
		s_isEvolutionResult = isEvolutionResult;
		s_SkinShipEvolutionResultData = evolutionResultData;
	}

	/// <summary>
	/// 個人フィルム更新スキップ
	/// </summary>
	private void PersonalMapUpdateSkip()
	{
		// Repeated taps after the first do nothing.
		if( m_IsMapUpdateSkiped == true ) return;

		m_IsMapUpdateSkiped = true;
		m_PersonalMapInfo.MapUpdateStop();
	}

	/// <summary>
	/// 個人フィルム更新修了
	/// </summary>
	private IEnumerator PersonalMapUpdateEnd()
	{
		// With EvolutionFlg 1, m_isAnimEvolved is set before the animation, so the category window
		// toggles the effect. The label coroutine runs in parallel while this waits 3.5 s, then
		// the effect frame and its sound loop are shown.
		if( s_SkinShipResultData.EvolutionFlg == 1 )
		{
			m_isAnimEvolved = true;

			m_PersonalMapAnimObj.SetActive( true );

			StartCoroutine( PersonalMapAnimAwakeLblSet() );

			yield return new WaitForSeconds( PERSONAL_MAP_ANIM_FINISH_TIME );

			m_EvolutionBtnEffect.SetActive( true );
			m_EvolutionBtnEffectSoundRoop.Init( ROOP_SOUND_START_TIME, ROOP_SOUND_INTERVAL_TIME, true );
		}

		// The tap guard is removed only after the optional 3.5 s wait.
		CommonUI.HideTapGuard();

		// If the status-up popup is shown, its close callback continues the chain. Otherwise the
		// chain goes straight to the story list, through the tutorial when the card can evolve.
		bool popup = OnStatusUpPopup();
		if( popup == false )
		{
			if( m_UserCardParamData.EvolutionState == 1 )
			{
				TutorialManager.SeccondTutorialRun( TutorialManager.ProgressStepInfo.SkinshipAwaking, ShowPopupCardStoryReleaseList );
			}
			else
			{
				ShowPopupCardStoryReleaseList();
			}
		}
	}

	/// <summary>
	/// カードストーリー解放リストポップアップ表示
	/// </summary>
	private void ShowPopupCardStoryReleaseList()
	{
		// With no new stories nothing is shown and the back key is unlocked at once; otherwise
		// unlocking it is left to the popup's two callbacks.
		if( s_SkinShipResultData.NewStoryNames.Count != 0 )
		{
			string message = string.Empty;
			StringBuilder storyNames = new StringBuilder();
			// Names are joined with the separator between them, e.g. ["A","B"] gives "A" +
			// separator + "B".
			for( int i = 0; i < s_SkinShipResultData.NewStoryNames.Count; ++i )
			{
				if( i != 0 )
				{
					storyNames.Append( TextKeys.ListSeparator + s_SkinShipResultData.NewStoryNames[i] );
				}
				else
				{
					storyNames.Append( s_SkinShipResultData.NewStoryNames[i] );
				}
			}

			message = storyNames.ToString();

			// The first callback opens story select with this card and a back_menu pointing to
			// this screen. The second only unlocks the back key.
			PopupManager.ShowPopupSkinShipReleaseStoryList( TextLocalizer.GetText( TextKeys.SkinShipReleaseStoryTitle, string.Empty ), message, () =>
			{
				Dictionary<string, object> selectedCharacterParam = new Dictionary<string, object>();
				selectedCharacterParam.Add( "selected_card_param", m_UserCardParamData );
				selectedCharacterParam.Add( "back_menu", SceneId.SkinShipCardStatus );
				ScreenManager.FadeOut( () =>
				{
					UnitySceneManager.LoadMenu( SceneId.MenuCardStorySelect, selectedCharacterParam, false );
				} );
				// This unlock runs as soon as the fade-out starts, not after the new menu loads.
				InputManager.BackKeyEventLock( false );
			},
			() =>
			{
				InputManager.BackKeyEventLock( false );
			} );
		}
		else
		{
			InputManager.BackKeyEventLock( false );
		}
	}

	/// <summary>
	/// 個人フィルム適性ラベルアニメコルーチン
	/// </summary>
	private IEnumerator PersonalMapAnimAwakeLblSet()
	{
		// Plays a sound effect, then polls the awake animation once per frame until it reports the
		// end. Only then is the evolution label shown.
		SoundManager.PlaySE( 1028u, false );

		bool checkAnimEnd = false;

		while( checkAnimEnd == false )
		{
			checkAnimEnd = UserSession.IsAnimationEnd( m_PersonalMapAwakeAnim, PERSONAL_MAP_ANIM_HASH, 1 );
			yield return null;
		}

		m_EvolutionBtnNameLbl.SetActive( true );
	}

	/// <summary>
	/// ステータスアップポップアップ
	/// </summary>
	/// <returns>ポップアップ表示結果</returns>
	private bool OnStatusUpPopup()
	{
		// A false result means no popup was shown and the caller continues the chain itself. This
		// also happens when any bonus or status lookup is missing, even if earlier names were
		// found.
		if( s_SkinShipResultData.PersonalBonusIds == null )		return false;
		if( s_SkinShipResultData.PersonalBonusIds.Count == 0 )	return false;

		List<uint> skillSetIDs = s_SkinShipResultData.PersonalBonusIds;
		string descBase = string.Empty;

		for( int j = 0; j < skillSetIDs.Count; ++j )
		{
			PersonalBonus skillMacro = MasterTable<PersonalBonus>.Lookup( skillSetIDs[j].ToString() );
			if( skillMacro == null ) return false;

			uint setValue = skillMacro.PersonalStatusId;

			PersonalStatus setBaseData = MasterTable<PersonalStatus>.Lookup( setValue.ToString() );
			if( setBaseData == null ) return false;

			// The last name gets no trailing separator. With two ids the text is Name1 + separator
			// + Name2.
			if( j == skillSetIDs.Count - 1 )
			{
				descBase += setBaseData.Name;
			}
			else
			{
				descBase = descBase + setBaseData.Name + TextKeys.ListSeparator;
			}
		}

		PopupManager.ShowSkinShipParamUpResult( TextLocalizer.GetText( TextKeys.SkinShipStatusUpTitle, string.Empty ), descBase, () =>
		{
			// While the tutorial is unfinished, closing the popup hands control to the tutorial
			// and the story list is not shown.
			if( TutorialManager.IsNotEnded == true )
			{
				TutorialManager.TutorialProcessRun();
				return;
			}

			if( m_UserCardParamData.EvolutionState == 1 )
			{
				TutorialManager.SeccondTutorialRun( TutorialManager.ProgressStepInfo.SkinshipAwaking, ShowPopupCardStoryReleaseList );
			}
			else
			{
				ShowPopupCardStoryReleaseList();
			}
		} );

		// True tells PersonalMapUpdateEnd that the popup callback now owns the rest of the chain.
		return true;
	}

	/// <summary>
	/// スキンシップ開始
	/// </summary>
	public void OnSkinShip()
	{
		SoundManager.PlaySE( 2u, false );
		var hash = new Dictionary<string, object>();
		// Uses the same key that InitCoroutine reads for card data.
		hash.Add( "userCardParamData", m_UserCardParamData );

		Action nextScene = () => UnitySceneManager.LoadMenu( SceneId.SkinShipTransferPerfume, hash, false );

		// Set before the fade-out. It is cleared again by the fade-in callbacks when this menu's
		// Init runs.
		ScreenManager.IsInTransition = true;
		ScreenManager.FadeOut( () => nextScene() );
	}

	/// <summary>
	/// 修行処理
	/// </summary>
	private void OnEvolution()
	{
		// If the master card is not found, the button does nothing.
		CardMaster mstCard = MasterTable<CardMaster>.Lookup( m_UserCardParamData.MstCardId.ToString() );

		if( mstCard != null )
		{
			PopupManager.ShowEvolutionConfirmation( TextLocalizer.GetText( TextKeys.EvolutionConfirmTitle, string.Empty ), string.Format( TextLocalizer.GetText( TextKeys.EvolutionConfirmMessage, string.Empty ), mstCard.GetBracketedName() ), () =>
			{
				Hashtable param = new Hashtable();

				param["userID"] = UserSession.UserId;
				param["userCardID"] = m_UserCardParamData.UserCardId;
				param["mstCardID"] = m_UserCardParamData.MstCardId;

				// Only a success handler is given. It receives the raw response, which
				// EvolutionSuccess wraps.
				Api.Request( "skinship/evolution", param, ( object result ) =>
				{
					EvolutionSuccess( result );
				}, null, true );
			} );
		}
	}

	/// <summary>
	/// 個人フィルムカテゴリフィンドウ開閉コールバック
	/// </summary>
	/// <param name="isDisp">画面表示判断</param>
	private void CategoryWindowDispCallback( bool isDisp )
	{
		// 特訓アニメが発生しているか
		if( m_isAnimEvolved == true )
		{
			m_EvolutionBtnEffect.SetActive( isDisp );
			m_EvolutionBtnEffectSoundRoop.Init( ROOP_SOUND_START_TIME, ROOP_SOUND_INTERVAL_TIME, isDisp );
		}
		// 特訓アニメが発生していない場合
		else
		{
			// 表示、修行可能で顔、胴体到達時はボタンと枠の処理
			if( isDisp == true && m_UserCardParamData.EvolutionState == 1 )
			{
				m_EvolutionBtn.SetActive( true );
				m_EvolutionBtnSoundRoop.Init( ROOP_SOUND_START_TIME, ROOP_SOUND_INTERVAL_TIME, true );
			}
			else
			{
				m_EvolutionBtn.SetActive( false );
				m_EvolutionBtnSoundRoop.Init( false );
			}
		}
	}

	/// <summary>
	/// 修行成功
	/// </summary>
	/// <param name="result">Api応答結果</param>
	private void EvolutionSuccess( object result )
	{
		// Only a non-null response leads to the fade-out and the evolution story.
		if( result != null )
		{
			s_SkinShipEvolutionResultData = new EvolutionDetailData( result );

			if( s_SkinShipEvolutionResultData != null )
			{
				ScreenManager.IsInTransition = true;
				ScreenManager.FadeOut( StartEvolutionStory );
			}
		}
	}

	/// <summary>
	/// 修行ストーリー推移
	/// </summary>
	private void StartEvolutionStory()
	{
		// The story returns to the evolution result scene. The statics are also set so that the
		// next Init of this menu reads the card from the evolution data and fades in white.
		var storyParam = new Dictionary<string, object>();
		storyParam.Add( "story_name", s_SkinShipEvolutionResultData.EvolutionScript );
		storyParam.Add( "type", StoryScene.StoryCategory.AWAKENING );
		storyParam.Add( "back_menu", SceneId.SkinShipEvolutionResult );

		SkinShipEvolutionResult.SetSkinShipEvolutionResultData( s_SkinShipEvolutionResultData.UserCardData );
		SetEvolutionResultData( true, s_SkinShipEvolutionResultData );

		UnitySceneManager.LoadScene( AppState.Story, storyParam, true );
	}

	/// <summary>
	/// 切り替えボタン
	/// </summary>
	public void OnChange()
	{
		SoundManager.PlaySE( 8u, false );
		ChangeState();
	}

	/// <summary>
	/// 切り替えUIステート
	/// </summary>
	/// <param name="state">指定切り替えステート(0=切り替え / 1=ステータス / 2=個人フィルム)</param>
	private void ChangeState( int state = 0 )
	{
		// A state of 0 flips the current view, e.g. STATUS becomes PERSONAL. Any other value
		// selects that view directly.
		if( state != 0 ) m_DispState = ( MenuDisplayState )state;
		else
		{
			m_DispState = ( m_DispState == MenuDisplayState.STATUS ) ? MenuDisplayState.PERSONAL : MenuDisplayState.STATUS;
		}

		switch( m_DispState )
		{
			case MenuDisplayState.STATUS:
				m_ChangeBtnNameLbl.text = TextLocalizer.GetText( TextKeys.SkinShipChangeToPersonal, string.Empty );
				m_CardStatusInfo.gameObject.SetActive( true );
				m_PersonalMapInfo.gameObject.SetActive( false );

				// Leaving the map clears the evolution animation state, hides the animation,
				// re-applies the normal button rule and closes the category window.
				m_isAnimEvolved = false;
				m_PersonalMapAnimObj.SetActive( false );
				EvolutionBtnSet( m_UserCardParamData );

				m_PersonalMapInfo.MapCategoryWindowClose();
				break;
			case MenuDisplayState.PERSONAL:
				m_ChangeBtnNameLbl.text = TextLocalizer.GetText( TextKeys.SkinShipChangeToStatus, string.Empty );
				m_PersonalMapInfo.gameObject.SetActive( true );
				m_CardStatusInfo.gameObject.SetActive( false );
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// バックボタン
	/// </summary>
	protected override void OnBack()
	{
		base.OnBack();

		Dictionary<string, object> hash = new Dictionary<string, object>();

		// skinshipStatus 1 is passed only when this screen was entered from the card list.
		if( m_isTransitionCardList == true ) hash.Add( "skinshipStatus", 1 );

		hash.Add( "type", CardSelectBase.CardSelectMode.SkinShip );

		Action nextScene = () =>
		{
			CommonUI.ShowKey();
			UnitySceneManager.LoadMenu( SceneId.CardSelectBase, hash, false );
		};

		// The back-key path sets the transition flag and fades out before loading the card select
		// menu.
		ScreenManager.IsInTransition = true;
		ScreenManager.FadeOut( () => nextScene() );
	}

	void OnDestroy()
	{
		// The key is nonzero only after the sprite callback ran, so a menu destroyed before
		// loading releases nothing.
		if( m_CardStandTextureResourceKey != 0 )
		{
			SpriteLoader.ReleaseAsset( m_CardStandTextureResourceKey );
		}
	}
}
