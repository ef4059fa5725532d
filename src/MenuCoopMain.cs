/*
 * Runs the co-op raid event main menu. Init either only fades in (when "cardStatus" is passed) or
 * requests "eventRaid/top" and hands the response to ApiSuccessEnumerator. That enumerator waits
 * one frame, parses the response into m_Data, then either builds the screen and shows the
 * event-raid tutorial, or goes through StoryCheck. StoryCheck plays a pending story or script
 * scene, or unlocks the back key and builds the screen. OnTouchButton and OnBack read m_Data and
 * leave through a fade-out, so they depend on the response having been parsed first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// イベント共通メインメニュー処理クラス
/// </summary>
/// <remarks>
/// <para>
/// イベントのメインメニューの管理処理を担当
/// </para>
/// </remarks>
public partial class MenuCoopMain : BaseMenu
{
	#region Member variable
	#region Serialize
	[SerializeField, Header("--イベントメイン画像")]
	private Image m_BG = null;

	[SerializeField, Header("--個人ランキング類")]
	private Text m_RankingText = null;

	[SerializeField]
	private GameObject m_RankingRewardIcon = null;

	[SerializeField, Header("--報酬類")]
	private Text m_PersonPointText = null;

	[SerializeField]
	private Text m_PersonNextPointText = null;

	[SerializeField]
	private Text m_PersonRewardNameText = null;

	[SerializeField]
	private GameObject m_PersonRewardIcon = null;

	[SerializeField]
	private Transform m_PersonRewardParent = null;

	[SerializeField]
	private RewardItem m_RewardPrefab = null;

	[SerializeField, Header("--イベント開催期間")]
	private Text m_EventPeriodText = null;

    [SerializeField, Header("--バナー情報")]
    private Image m_BannerImage = null;

	[SerializeField, Header("--ボスボタン")]
	private GameObject m_BossButton = null;

	[SerializeField, Header("--クエストボタン")]
	private Button m_QuestButton = null;

	[SerializeField, Header("--クエストボタン")]
	private Sprite[] m_QuestButtonSprites = null;

	[SerializeField, Header("--ストーリーボタン")]
	private Button m_StoryButton = null;

	[SerializeField, Header("--ストーリーボタン")]
	private Text m_StoryButtonText = null;

	[SerializeField, Header("--ストーリーボタン")]
	private Sprite[] m_StoryButtonSprites = null;
	#endregion

	/// <summary>
	/// Sprite asset keys; OnDestroy passes each one to SpriteLoader.ReleaseAsset.
	/// </summary>
	private List<ulong> m_uKey = new List<ulong>();
	/// <summary>
	/// Stays null until the enumerator's second MoveNext; StoryCheck, OnTouchButton and
	/// IsEventSession dereference it without a null check.
	/// </summary>
	private EventScriptData m_Data = null;
	#endregion

	#region Define
	private const string POINT_KEY_24 = "coop_point_24";
	private const string POINT_KEY_36 = "coop_point_36";
	private const string RANK_KEY = "coop_main_ranking_rank";
	private const string AGGREGATION_KEY = "coop_ranking_non_user";
	private const string TITLE_KEY = "coop_title";
	private const string ALERT_EVENT_KEY = "coop_alert_event_message";
	private const string ALERT_GACHA_KEY = "coop_alert_gacha_message";
	private const string ALERT_POPUP_TITLE_KEY = "common_alert";
	private const string CROSS_KEY = "common_symbol_cross";
	/// <summary>
	/// Two-line name format; for example ("A", "B") gives "[A]", a newline, then "B".
	/// </summary>
	private const string SUB_CARD_NAME_FORMAT = "[{0}]\n{1}";
	#endregion

	private void OnDestroy()
	{
		for( int i = 0; i < m_uKey.Count; i++ ) 
		{
			SpriteLoader.ReleaseAsset( 
				m_uKey[ i ] 
			);
		}
	}

	public override void Init( Dictionary<string, object> hash )
	{
		base.Init( hash );
		// The back key stays locked until StoryCheck reaches its branch with no story and no
		// script.
		InputManager.BackKeyEventLock( true );

        // This branch makes no request, so m_Data is not filled here; the fade-in callback only
        // clears FNOHEOJKIOF.
        if (hash.ContainsKey("cardStatus"))
        {
            ScreenManager.FadeIn(() =>
            {
                ScreenManager.FNOHEOJKIOF = false;
            });

        }
        else
        {
			Hashtable param = new Hashtable();

			// ParamReader is given 0 as the fallback argument for a missing "id".
			param[ "mstEventRaidID" ] = 
				ParamReader.DNEIPADMFPB<int>( 
					hash, "id", 0 
				);

            // The failure callback is null; the response is handled on a coroutine rather than
            // inside this callback.
            Api.Request( "eventRaid/top", param,
			delegate ( object result )
			{
                StartCoroutine( APISuccess( result ) );
			},
			null );
        }

		CommonUI.SetButtonLayout( 
			CommonUI.LayoutKind.LayoutD 
		);

		CommonUI.ShowTitle( 
			CommonUI.ContentCategory.Battle, 
			TextLocalizer.GetText( TITLE_KEY, string.Empty ) 
		);

		CommonUI.ShowHome();
	}

	private IEnumerator APISuccess( object _result )
	{
		// Hand-built iterator that captures the raw response and this menu for MoveNext to use.
		ApiSuccessEnumerator enumerator = new ApiSuccessEnumerator();
		enumerator.Result = _result;
		enumerator.Owner = this;
		return enumerator;
	}

	private void StoryCheck( Action _end )
	{
		// Three outcomes: a nonzero ANKMNKFKGOE requests that event story, a non-empty ScriptName
		// loads the script as a story scene, and anything else finishes through _end.
		if ( m_Data.UserPoint.ANKMNKFKGOE != 0 )
		{
			Hashtable param = new Hashtable();
			param[ "mstEventStoryID" ] = m_Data.UserPoint.ANKMNKFKGOE;
			param[ "masterVersion" ] = UserSession.IKHHDOEGDKI;
			Api.Request( "story/selectEvent", param,
			delegate ( object result )
			{
				StoryAPISuccess( result );
			},
			delegate
			{
				// On failure only the flag is cleared; the back key stays locked and _end is not
				// called.
				ScreenManager.FNOHEOJKIOF = false;
				return null;
			});
		}
		else if ( !string.IsNullOrEmpty( m_Data.ScriptName ) )
		{
			SceneLoaders loaders = new SceneLoaders();

			loaders.SceneParams = 
				new Dictionary<string, object>();

			loaders.SceneParams[ "story_name" ] = m_Data.ScriptName;

			// back_menu and back_data (the raid id) are passed so the story scene can reopen this
			// menu for the same raid.
			loaders.SceneParams[ "back_menu" ] = 
				SceneId.MenuCoopMain;

			Dictionary< string, object > backData =
				new Dictionary<string, object>();

			backData[ "id" ] = m_Data.EventRaidData.RaidId;
			loaders.SceneParams[ "back_data" ] = backData;

			loaders.SceneParams[ "type" ] = 
				StoryScene.StoryCategory.OTHER;

			// If the screen is already faded out, the scene loads at once; otherwise the load runs
			// after FadeOut completes.
			if ( ScreenManager.LDPFKFPJAJP == 
				ScreenManager.ScreenState.FinishFadeOut )
			{
				UnitySceneManager.LoadScene( 
					AppState.Story, 
					loaders.SceneParams, 
					false 
				 );
			}
			else
			{
				ScreenManager.FadeOut(
					loaders.LoadStoryScene
				);
			}
		}
		else
		{
			// This is the unlock that matches the lock taken in Init.
			InputManager.BackKeyEventLock( false );

			// A null _end only unlocks; the enumerator passes StartDisplayInitNullEight here.
			if( _end != null )
			{
				_end();
			}
		}
	}

#region コールバック
	private void StoryAPISuccess( object result )
	{
		SceneTransitionHandlers handlers = new SceneTransitionHandlers();

		DataReader data = new DataReader( result );

		// The first-clear rewards go to the story scene under "first_rewards".
		List< RewardPresentEntry > firstRewardList =
			data.GetObjectList<RewardPresentEntry>( "rewardDataList", null );

		string scriptname = data.GetValue<string>( "scriptName" );

		handlers.Account = 
			new ScreenData(
				data.GetValue<object>( "voiceDownloadData" )
			);

		handlers.SceneParams = 
			new Dictionary<string, object>();

		handlers.SceneParams["story_name"] = scriptname;
		handlers.SceneParams["first_rewards"] = firstRewardList;

		handlers.SceneParams["back_menu"] = SceneId.MenuCoopMain;

		Dictionary< string, object > backData = 
			new Dictionary<string, object>();

		backData["id"] = m_Data.EventRaidData.RaidId;
		handlers.SceneParams["back_data"] = backData;
		handlers.SceneParams["type"] = StoryScene.StoryCategory.EVENT;
		// Story and raid ids are passed along with back_data, and OnComplete is set to
		// RequestBattleCheck.
		handlers.SceneParams["story_id"] = m_Data.UserPoint.ANKMNKFKGOE;
		handlers.SceneParams["id"] = m_Data.EventRaidData.RaidId;

		handlers.OnComplete = handlers.RequestBattleCheck;

		// Same fade rule as StoryCheck: call OnComplete directly when the screen is already out,
		// otherwise fade out and use InvokeCompletionOnSkip.
		if ( ScreenManager.LDPFKFPJAJP == 
			ScreenManager.ScreenState.FinishFadeOut )
		{
			handlers.OnComplete();
		}
		else
		{
			ScreenManager.FadeOut( handlers.InvokeCompletionOnSkip );
		}
	}

	/// <summary>
	/// Returns the coroutine that builds the screen (Initialize) and calls _end when done; a null
	/// _end just builds the screen.
	/// </summary>
	private IEnumerator DisplayInit( Action _end = null )
	{
		return Initialize( _end );
	}

	/// <summary>
	/// クリックされた時の処理
	/// </summary>
	public void OnTouchButton( int _num )
	{
		// The button's int is cast to CoopTab; values with no case are logged by the default
		// branch and do nothing else.
		MenuLoadHandler handler = new MenuLoadHandler();
		SoundManager.PlaySE( 2u, false );
		handler.LoadArguments = 
			new Dictionary<string, object>();

		switch( ( CoopTab ) _num )
		{
			// Rule only opens a popup, with no fade or scene change.
			case CoopTab.Rule:
			PopupManager.ShowPopupEventRule( 
				m_Data.EventRaidData.RuleImages 
			);
			break;

			case CoopTab.Story:
			// The event type 3u and back_eventpage let the story-select menu come back to the
			// event page.
			handler.LoadArguments["event_type"] = 3u;
			handler.LoadArguments["mst_event_id"] =
				m_Data.EventRaidData.RaidId;
			handler.LoadArguments["back_eventpage"] = true;

			ScreenManager.FNOHEOJKIOF = true;
			ScreenManager.FadeOut( handler.OpenMenuEventStorySelectT );
			break;

			case CoopTab.Quest:
			Dictionary<string, object> backData = 
				new Dictionary<string, object>();

			backData.Add(
				"id", 
				m_Data.EventRaidData.RaidId
			);

			handler.LoadArguments["type"] = BuildConfig.QuestCategory.Event;

			handler.LoadArguments["back_menu"] = 
				SceneId.MenuCoopMain;

			handler.LoadArguments["back_data"] = backData;

			ScreenManager.FNOHEOJKIOF = true;

			ScreenManager.FadeOut(
				handler.OpenMenuStageBattleSelectT
			);
			break;

			// Unlike the other scene-changing tabs, Boss does not set FNOHEOJKIOF before fading.
			case CoopTab.Boss:
			handler.LoadArguments[ "id" ] =
				m_Data.EventRaidData.RaidId;

			ScreenManager.FadeOut( handler.OpenMenuCoopRaidF );
			break;

			case CoopTab.RankingReward:
			handler.LoadArguments[ "id" ] =
				m_Data.EventRaidData.RaidId;

			handler.LoadArguments[ "achive_type" ] =
				MenuRewardListItem.RewardCategory.Ranking;

			ScreenManager.FNOHEOJKIOF = true;
			ScreenManager.FadeOut( handler.OpenMenuCoopRewardF );
			break;

			case CoopTab.PersonReward:
			handler.LoadArguments[ "id" ] =
				m_Data.EventRaidData.RaidId;

			handler.LoadArguments[ "achive_type" ] =
				MenuRewardListItem.RewardCategory.Point;

			ScreenManager.FNOHEOJKIOF = true;
			ScreenManager.FadeOut( handler.LoadCoopReward );
			break;

			case CoopTab.PersonRanking:
			handler.LoadArguments[ "id" ] =
				m_Data.EventRaidData.RaidId;

			handler.LoadArguments[ "type" ] =
				MenuRanking.RankingType.Coop;

			ScreenManager.FNOHEOJKIOF = true;
			ScreenManager.FadeOut( handler.LoadRanking );
			break;

            case CoopTab.Banner:
            handler.LoadArguments["gachaDisplayId"] =
                m_Data.EventRaidData.GachaDisplayId;

            ScreenManager.FNOHEOJKIOF = true;
            ScreenManager.FadeOut( handler.OpenGachaMenuT );
            break;

			case CoopTab.AllReward:
			// The whole parsed m_Data object is handed to the all-rewards menu.
			handler.LoadArguments[ "data" ] = m_Data;
			ScreenManager.FNOHEOJKIOF = true;
			ScreenManager.FadeOut( () => UnitySceneManager.LoadMenu( SceneId.MenuCoopAllReward, handler.LoadArguments, true ) );
			break;

			default:
			DebugLog.PLBJJKBNOIP( "ID指定外" );
			break;
		}
	}

    private bool IsEventSession()
	{
		// True only while the raid's period type is Start.
		return m_Data.EventRaidData.PeriodType == 
			EventRaidInfo.EventPeriodType.Start;
	}
#endregion

#region ラッパー
	protected override void OnBack()
	{
		// Returns to MainMenu after the base back handling, using the same fade-out pattern as the
		// tabs.
		base.OnBack();
		ScreenManager.FNOHEOJKIOF = true;
		ScreenManager.FadeOut( () => 
		{
			UnitySceneManager.LoadMenu(
				SceneId.MainMenu, null, true 
			);
		});
	}
#endregion

	private sealed partial class ApiSuccessEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal object Result;
		internal MenuCoopMain Owner;
		internal object CurrentValue;
		internal bool IsDisposed;
		/// <summary>
		/// 0 means not started, 1 means waiting to parse, and -1 means finished.
		/// </summary>
		internal int State;

		public bool MoveNext()
		{
			int currentState = State;
			// Setting the state to -1 before the switch means any unexpected state falls through
			// and returns false.
			State = -1;

			switch( currentState )
			{
				// The first step yields null, so Unity resumes one frame later; if the iterator is
				// already disposed, the state stays -1 and the next call ends it.
				case 0:
				CurrentValue = null;
				if( !IsDisposed )
				{
					State = 1;
				}
				return true;

				case 1:
				Owner.m_Data = new EventScriptData( Result );

				// The tutorial path runs only when the event is in its Start period and the
				// EventRaid tutorial step has not been passed; that path skips StoryCheck.
				if( Owner.m_Data.EventRaidData.PeriodType == EventRaidInfo.EventPeriodType.Start &&
					!TutorialManager.IsSeccondProgress( TutorialManager.ProgressStepInfo.EventRaid ) )
				{
					Owner.StartCoroutine( Owner.DisplayInit( ShowEventRaidTutorial ) );
				}
				else
				{
					Owner.StoryCheck( StartDisplayInitNullEight );
				}
				State = -1;
				break;
			}

			return false;
		}

		object IEnumerator.Current
		{
			get
			{
				return CurrentValue;
			}
		}

		public void Reset()
		{
			// Resetting is unsupported; a new enumerator is built for each response.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Completion callback for StoryCheck: it builds the screen with no follow-up action.
		/// </summary>
		internal void StartDisplayInitNullEight()
		{
			Owner.StartCoroutine( Owner.DisplayInit( null ) );
		}
	}
}
