/*
 * Turns card-story menu state into scene transitions and fills card-story list rows. Each
 * Start…Flow method copies the menu's card parameter and selected card ID into a nested
 * dictionary. It wraps that dictionary with looked-up text, a SceneId, a reward list, a story
 * category and menu data as scene parameters, then hands a ScreenData loader and one
 * RequestContext callback to VoiceDataManager.CheckVoiceAvailable. The callback gets a bool: true
 * goes through VoiceDataManager.OpenDownloadScene toward one AppState, and false loads an AppState
 * directly with UnitySceneManager. MenuCardStoryItem shows one record as released or locked, loads
 * its background sprite asynchronously and frees the loaded assets when it is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

#region MenuCardStory

public partial class MenuCardStory : BaseMenu 
{
	private sealed partial class CardStoryRequests
	{
		/// <summary>
		/// Pauses BGM with false and sends the MAIN story category, SceneId.LoginBonus and
		/// LHIEBEKINMB() from the menu data. It finishes through OnIphone5OrMainMenuLoaded: a true
		/// check opens the download scene toward TestIphone5MainMenu, and a false one loads
		/// MainMenu directly with false.
		/// </summary>
		internal void StartBeginnerMissionFlow()
		{
			// A new context per call keeps each request's loader and parameters apart. The
			// delegate passed to CheckVoiceAvailable references this instance, which is how the
			// callback later reads the same Loader and SceneParams set here.
			RequestContext context = new RequestContext();
			context.Owner = this;
			SoundManager.PauseBgm(false);
			// Only set values go in: a null card parameter or a selected ID of 0 leaves its key
			// out. With neither set, the nested dictionary is still added to SceneParams, just
			// empty.
			Dictionary<string, object> cardParams = new Dictionary<string, object>();
			if (Menu.m_CardParam != null)
			{
				cardParams.Add("userDeckDataList", Menu.m_CardParam);
			}
			if (Menu.m_SelectCardID != 0u)
			{
				cardParams.Add("処理済みのデータがあるので削除を行います。", Menu.m_SelectCardID);
			}
			// SceneParams must be filled before CheckVoiceAvailable is called, since both callback
			// branches pass this dictionary on to the next scene.
			context.SceneParams = new Dictionary<string, object>()
			{
				{"beginnerMissionFlg", TextLookup.GetValue<string>("common_conf")},
				{"MenuPrefabs/TroopItemMini", SceneId.LoginBonus},
				{"voiceDownloadData", TextLookup.GetObjectList<RewardPresentEntry>("mission_requirement_id", null)},
				{"tips/", StoryScene.StoryCategory.MAIN},

				{"_レイドボス戦", Menu.m_Data.LHIEBEKINMB()},
				{"mst_chara", cardParams}
			};
			// The callback uses Loader only on its OpenDownloadScene branch; the direct LoadScene
			// branch never reads it.
			context.Loader = new ScreenData(TextLookup.GetValue<object>("gacha_consume_confirm_popup_not_billing_item"));
			// The callback chosen here decides the destination once the voice check reports its
			// bool.
			VoiceDataManager.CheckVoiceAvailable(context.Loader, context.OnIphone5OrMainMenuLoaded);
		}

		/// <summary>
		/// Same steps as the beginner flow, but with the CARD category, SceneId.ArmySelect and
		/// IJPNDJHMKIM read as a member rather than called. OnIphone5OrMainMenuReturned differs
		/// from OnIphone5OrMainMenuLoaded only in passing true to LoadScene.
		/// </summary>
		internal void StartOptionPopupFlow()
		{
			RequestContext context = new RequestContext();
			context.Owner = this;
			SoundManager.PauseBgm(false);
			Dictionary<string, object> cardParams = new Dictionary<string, object>();
			if (Menu.m_CardParam != null)
			{
				cardParams.Add("_cri", Menu.m_CardParam);
			}
			if (Menu.m_SelectCardID != 0u)
			{
				cardParams.Add("view_start_datetime", Menu.m_SelectCardID);
			}
			context.SceneParams = new Dictionary<string, object>()
			{
				{"OptionFriend", TextLookup.GetValue<string>("battle_enemyappear_wave_") },
				{"battlemenu_troopselect_bp", SceneId.ArmySelect },
				{"dlType", TextLookup.GetObjectList<RewardPresentEntry>("text/", null) },
				{ "story_id", StoryScene.StoryCategory.CARD},

				{"senbura_token.sav", Menu.m_Data.IJPNDJHMKIM },
				{"common_week_wednesday", cardParams}
			};
			context.Loader = new ScreenData( TextLookup.GetValue<object>( "PopupOptionMain" ) ) ;
			VoiceDataManager.CheckVoiceAvailable( context.Loader , context.OnIphone5OrMainMenuReturned );
		}

		/// <summary>
		/// Pauses BGM with false and sends CARD, SceneId.MainStorySelect and IJPNDJHMKIM.
		/// OnTitleOrMainMenuLoaded either downloads toward Title or loads MainMenu with false.
		/// </summary>
		internal void StartBattleResultFlow()
		{
			RequestContext context = new RequestContext();
			context.Owner = this;
			SoundManager.PauseBgm(false);
			Dictionary<string, object> cardParams = new Dictionary<string, object>();
			if (Menu.m_CardParam != null)
			{
				cardParams.Add("pvpBattleData", Menu.m_CardParam);
			}
			if (Menu.m_SelectCardID != 0u)
			{
				cardParams.Add("rankText", Menu.m_SelectCardID);
			}
			context.SceneParams = new Dictionary<string , object>()
			{
				{"battle_result_eventpoint_rate_text", TextLookup.GetValue<string>("menu_prebox_recieved_subtitle")},
				{"settlementID", SceneId.MainStorySelect},
				{"gray", TextLookup.GetObjectList<RewardPresentEntry>("0000", null)},
				{"result_reward_getexp", StoryScene.StoryCategory.CARD},

				{"/", Menu.m_Data.IJPNDJHMKIM},
				{"afterLevel", cardParams}
			};
			context.Loader = new ScreenData(TextLookup.GetValue<object>("criticalType"));
			VoiceDataManager.CheckVoiceAvailable( context.Loader , context.OnTitleOrMainMenuLoaded );
		}

		/// <summary>
		/// Unlike the beginner flow, this one pauses BGM with true and sends CARD and
		/// SceneId.SkinShipTransferPerfume. It uses the same LHIEBEKINMB() data and the same
		/// OnIphone5OrMainMenuLoaded callback.
		/// </summary>
		internal void StartVoiceDeleteFlow()
		{
			RequestContext context = new RequestContext();
			context.Owner = this;
			SoundManager.PauseBgm(true);
			Dictionary<string, object> cardParams = new Dictionary<string, object>();
			if (Menu.m_CardParam != null)
			{
				cardParams.Add("script_name", Menu.m_CardParam);
			}
			if (Menu.m_SelectCardID != 0u)
			{
				cardParams.Add("raid_boss_name", Menu.m_SelectCardID);
			}
			context.SceneParams = new Dictionary<string, object> ()
			{
				{ "bg_new", TextLookup.GetValue<string>("friend_follow_release_success")},
				{ "applicationLayer", SceneId.SkinShipTransferPerfume},

				{ "Etc", TextLookup.GetObjectList<RewardPresentEntry>("card", null) },
				{ "0.00", StoryScene.StoryCategory.CARD},

				{"back_data", Menu.m_Data.LHIEBEKINMB() },
				{"_", cardParams}
			};
			context.Loader = new ScreenData(TextLookup.GetValue<object>("voice_delete_complete"));
			VoiceDataManager.CheckVoiceAvailable(context.Loader, context.OnIphone5OrMainMenuLoaded);
		}

		/// <summary>
		/// Pauses BGM with true and sends SceneId.ArmySelect, CARD and IJPNDJHMKIM.
		/// OnTitleOrStoryLoaded either downloads toward Title or loads Story with false.
		/// </summary>
		internal void StartCoopBattleFlow()
		{
			RequestContext context = new RequestContext();
			context.Owner = this;
			SoundManager.PauseBgm(true);
			Dictionary<string, object> cardParams = new Dictionary<string, object>();
			if (Menu.m_CardParam != null)
			{
				cardParams.Add("rankingList", Menu.m_CardParam);
			}
			if (Menu.m_SelectCardID != 0u)
			{
				cardParams.Add("still/st_k_010101", Menu.m_SelectCardID);
			}
			context.SceneParams = new Dictionary<string, object>()
			{
				{ "end", TextLookup.GetValue<string>("gch_frame_{0}") },
				{ "nonce", SceneId.ArmySelect},

				{ "se_play", TextLookup.GetObjectList<RewardPresentEntry>("deviceCode", null) },
				{ "ElnotecMV_00", StoryScene.StoryCategory.CARD},

				{"https://cdn-dev.example", Menu.m_Data.IJPNDJHMKIM },
				{"id_token", cardParams}
			};
			context.Loader = new ScreenData( TextLookup.GetValue<object>( "coopBattleData" ) ) ;
			VoiceDataManager.CheckVoiceAvailable( context.Loader , context.OnTitleOrStoryLoaded );
		}

		/// <summary>
		/// Stops BGM with false instead of pausing it, and sends SceneId.ArmySelect, CARD and
		/// LHIEBEKINMB(). OnDownloadOrTitleLoaded either downloads toward Download or loads Title
		/// with false.
		/// </summary>
		internal void StartCharaMessageFlow()
		{
			RequestContext context = new RequestContext();
			context.Owner = this;
			SoundManager.StopBGM(false);
			Dictionary<string, object> cardParams = new Dictionary<string, object>();
			if (Menu.m_CardParam != null)
			{
				cardParams.Add("enemyUserID", Menu.m_CardParam);
			}
			if (Menu.m_SelectCardID != 0u)
			{
				cardParams.Add("description", Menu.m_SelectCardID);
			}
			context.SceneParams = new Dictionary<string, object>()
			{
				{"type", TextLookup.GetValue<string>("menu_com_title_skinship")},
				{"friend_follow_success", SceneId.ArmySelect},

				{"mst_event_id", TextLookup.GetObjectList<RewardPresentEntry>("mstBeginnerMissionDetailID", null)},
				{"targetUserID", StoryScene.StoryCategory.CARD},

				{"ResourceLoad Faild uKey=", Menu.m_Data.LHIEBEKINMB()},
				{"coop_allpoint_point_text", cardParams}
			};
			context.Loader = new ScreenData(TextLookup.GetValue<object>("mst_chara_message"));
			VoiceDataManager.CheckVoiceAvailable(context.Loader, context.OnDownloadOrTitleLoaded);
		}

		/// <summary>
		/// Stops BGM with true and sends SceneId.MenuCardStorySelect, CARD and FCFBANOOEGD().
		/// OnStoryLoaded targets Story on both branches, loading directly with true.
		/// </summary>
		internal void StartMultiBuyFlow()
		{
			RequestContext context = new RequestContext();
			context.Owner = this;
			SoundManager.StopBGM(true);
			Dictionary<string, object> cardParams = new Dictionary<string, object>();
			if (Menu.m_CardParam != null)
			{
				cardParams.Add("All", Menu.m_CardParam);
			}
			if (Menu.m_SelectCardID != 0u)
			{
				cardParams.Add("battle_retry_title", Menu.m_SelectCardID);
			}
			context.SceneParams = new Dictionary<string, object>()
			{
				{"id", TextLookup.GetValue<string>("option_menu_button_profile")},
				{"friend/followExec", SceneId.MenuCardStorySelect},

				{"result_reward_cammaformat", TextLookup.GetObjectList<RewardPresentEntry>("passHash", null)},
				{"<|@.4mrW!>", StoryScene.StoryCategory.CARD},

				{"presentList", Menu.m_Data.FCFBANOOEGD() },
				{"in_review_status", cardParams}
			};
			context.Loader = new ScreenData(TextLookup.GetValue<object>("multi buy error"));
			VoiceDataManager.CheckVoiceAvailable( context.Loader , context.OnStoryLoaded );
		}

		/// <summary>
		/// Pauses BGM with false and is the only flow besides the beginner one that sends the MAIN
		/// category. It also sends SceneId.MainStorySelect and FCFBANOOEGD().
		/// OnSceneEightOrBootLoaded either downloads toward Battle or loads Boot with false.
		/// </summary>
		internal void StartBattleSelectFlow()
		{
			RequestContext context = new RequestContext();
			context.Owner = this;
			SoundManager.PauseBgm(false);
			Dictionary<string, object> cardParams = new Dictionary<string, object>();
			if (Menu.m_CardParam != null)
			{
				cardParams.Add("com.unity3d.player.UnityPlayer", Menu.m_CardParam);
			}
			if (Menu.m_SelectCardID != 0u)
			{
				cardParams.Add("rewardlist_title", Menu.m_SelectCardID);
			}
			context.SceneParams = new Dictionary<string , object>()
			{
				{"correlation_txt_no", TextLookup.GetValue<string>("userID")},
				{"cad_icon_type_{0}", SceneId.MainStorySelect},

				{"battle_result_eventreward_title", TextLookup.GetObjectList<RewardPresentEntry>("normal", null)},
				{"friend_follow_limit", StoryScene.StoryCategory.MAIN},

				{"correlation_union_format", Menu.m_Data.FCFBANOOEGD()},
				{"battleselect_pvp", cardParams}
			};
			context.Loader = new ScreenData( TextLookup.GetValue<object>( "00" ) ) ;
			VoiceDataManager.CheckVoiceAvailable( context.Loader , context.OnSceneEightOrBootLoaded );
		}

		/// <summary>
		/// Pauses BGM with false and sends SceneId.MainStorySelect, CARD and IJPNDJHMKIM.
		/// OnDownloadOrStoryLoaded either downloads toward Download or loads Story with true.
		/// </summary>
		internal void StartBillingFlow()
		{
			RequestContext context = new RequestContext();
			context.Owner = this;
			SoundManager.PauseBgm(false);
			Dictionary<string, object> cardParams = new Dictionary<string, object>();
			if (Menu.m_CardParam != null)
			{
				cardParams.Add("simpleUserData", Menu.m_CardParam);
			}
			if (Menu.m_SelectCardID != 0u)
			{
				cardParams.Add("Billing", Menu.m_SelectCardID);
			}
			context.SceneParams = new Dictionary<string , object>()
			{
				{ "enemyCardDataList", TextLookup.GetValue<string>(" path=") },
				{ "データの引き継ぎに失敗しました。", SceneId.MainStorySelect},
				{ "Boot", TextLookup.GetObjectList<RewardPresentEntry>("TempBillingData_ProductCode", null)},
				{"back_menu", StoryScene.StoryCategory.CARD},

				{"userID", Menu.m_Data.IJPNDJHMKIM},
				{",", cardParams}
			};
			context.Loader = new ScreenData(TextLookup.GetValue<object>("userID"));
			VoiceDataManager.CheckVoiceAvailable(context.Loader, context.OnDownloadOrStoryLoaded);
		}

		/// <summary>
		/// Matches the billing flow's scene id, category and callback, but pauses BGM with true and
		/// sends FCFBANOOEGD() instead of IJPNDJHMKIM.
		/// </summary>
		internal void StartUnionFlow()
		{
			RequestContext context = new RequestContext();
			context.Owner = this;
			SoundManager.PauseBgm(true);
			Dictionary<string, object> cardParams = new Dictionary<string, object>();
			if (Menu.m_CardParam != null)
			{
				cardParams.Add("back_data", Menu.m_CardParam);
			}
			if (Menu.m_SelectCardID != 0u)
			{
				cardParams.Add("status", Menu.m_SelectCardID);
			}
			context.SceneParams = new Dictionary<string , object>()
			{
				{ "「", TextLookup.GetValue<string>("mission/receiveBeginnerMissionReward") },
				{ "cardSelectBase", SceneId.MainStorySelect },
				{ "00", TextLookup.GetObjectList<RewardPresentEntry>("android.os.StatFs", null) },
				{"userID", StoryScene.StoryCategory.CARD},

				{"cardstory_story_title", Menu.m_Data.FCFBANOOEGD()},
				{"mst_union_id", cardParams}
			};
			context.Loader = new ScreenData(TextLookup.GetValue<object>("mst_personal_id"));

			VoiceDataManager.CheckVoiceAvailable(context.Loader, context.OnDownloadOrStoryLoaded);
		}

		/// <summary>
		/// Stops BGM with false and sends SceneId.ArmySelect, CARD and FCFBANOOEGD(). It ends
		/// through OnTitleOrMainMenuLoaded, the same as the battle result flow.
		/// </summary>
		internal void StartTutorialResultFlow()
		{
			RequestContext context = new RequestContext();
			context.Owner = this;
			SoundManager.StopBGM(false);
			Dictionary<string, object> cardParams = new Dictionary<string, object>();
			if (Menu.m_CardParam != null)
			{
				cardParams.Add("questID", Menu.m_CardParam);
			}
			if (Menu.m_SelectCardID != 0u)
			{
				cardParams.Add("/ios", Menu.m_SelectCardID);
			}
			context.SceneParams = new Dictionary<string , object>()
			{
				{ "open_menu", TextLookup.GetValue<string>("バックアップデータの読み込みに失敗しました。\n再度ユーザーの登録を行ってください。")},
				{ "getDelayTime", SceneId.ArmySelect},
				{ "helpUserID", TextLookup.GetObjectList<RewardPresentEntry>("gacha_discharge", null)},
				{ "waveID", StoryScene.StoryCategory.CARD},

				{ "battle_result_eventreward_point", Menu.m_Data.FCFBANOOEGD()},
				{ "tutorial/battleResult", cardParams}
			};
			context.Loader = new ScreenData(TextLookup.GetValue<object>("file://"));
			VoiceDataManager.CheckVoiceAvailable(context.Loader, context.OnTitleOrMainMenuLoaded);
		}

		/// <summary>
		/// Carries one request's state from the Start method that fills it to the callback that
		/// consumes it. Each callback takes the voice check's bool: true passes Loader, a fixed
		/// AppState and SceneParams to OpenDownloadScene, and false passes SceneParams to LoadScene
		/// with a fixed flag.
		/// </summary>
		private sealed class RequestContext
		{
			/// <summary>
			/// Built by the Start method before the voice check, and read again only on the
			/// download branch.
			/// </summary>
			internal ScreenData Loader;
			/// <summary>
			/// Holds the parameters for the next scene; both branches of every callback hand this
			/// same dictionary onward.
			/// </summary>
			internal Dictionary<string, object> SceneParams;
			/// <summary>
			/// Every flow sets this to the requests object that started it.
			/// </summary>
			internal CardStoryRequests Owner;

			/// <summary>
			/// True downloads toward MainMenu; false loads Download with false.
			/// </summary>
			internal void OnMainMenuOrDownloadLoaded( bool EBCDENOKBCM )
			{
				if ( EBCDENOKBCM )
				{
					VoiceDataManager.OpenDownloadScene( Loader , AppState.MainMenu , SceneParams );
				}
				else
				{
					UnitySceneManager.LoadScene( AppState.Download , SceneParams , false );
				}
			}

			/// <summary>
			/// True downloads toward Story; false loads Story with true.
			/// </summary>
			internal void OnStoryLoaded( bool EBCDENOKBCM )
			{
				if ( EBCDENOKBCM )
				{
					VoiceDataManager.OpenDownloadScene( Loader , AppState.Story , SceneParams );
				}
				else
				{
					UnitySceneManager.LoadScene( AppState.Story , SceneParams , true );
				}
			}

			/// <summary>
			/// True downloads toward Title; false loads Story with false.
			/// </summary>
			internal void OnTitleOrStoryLoaded( bool EBCDENOKBCM )
			{
				if ( EBCDENOKBCM )
				{
					VoiceDataManager.OpenDownloadScene( Loader , AppState.Title , SceneParams );
				}
				else
				{
					UnitySceneManager.LoadScene( AppState.Story , SceneParams , false );
				}
			}

			/// <summary>
			/// Both branches target Battle, and the direct load passes true.
			/// </summary>
			internal void OnSceneEightLoaded( bool EBCDENOKBCM )
			{
				if ( EBCDENOKBCM )
				{
					VoiceDataManager.OpenDownloadScene( Loader , AppState.Battle , SceneParams );
				}
				else
				{
					UnitySceneManager.LoadScene( AppState.Battle , SceneParams , true );
				}
			}

			/// <summary>
			/// True downloads toward MainMenu; false loads TestIphone5MainMenu with false.
			/// </summary>
			internal void OnMainMenuOrIphone5Loaded( bool EBCDENOKBCM )
			{
				if ( EBCDENOKBCM )
				{
					VoiceDataManager.OpenDownloadScene( Loader , AppState.MainMenu , SceneParams );
				}
				else
				{
					UnitySceneManager.LoadScene( AppState.TestIphone5MainMenu , SceneParams , false );
				}
			}

			/// <summary>
			/// True downloads toward Download; false loads Battle with true.
			/// </summary>
			internal void OnDownloadOrSceneEightLoaded( bool EBCDENOKBCM )
			{
				if ( EBCDENOKBCM )
				{
					VoiceDataManager.OpenDownloadScene( Loader , AppState.Download , SceneParams );
				}
				else
				{
					UnitySceneManager.LoadScene( AppState.Battle , SceneParams , true );
				}
			}

			/// <summary>
			/// True downloads toward TestIphone5MainMenu; false loads MainMenu with false.
			/// </summary>
			internal void OnIphone5OrMainMenuLoaded( bool EBCDENOKBCM )
			{
				if ( EBCDENOKBCM )
				{
					VoiceDataManager.OpenDownloadScene( Loader , AppState.TestIphone5MainMenu , SceneParams );
				}
				else
				{
					UnitySceneManager.LoadScene( AppState.MainMenu , SceneParams , false );
				}
			}

			/// <summary>
			/// True downloads toward Download; false loads TestIphone5MainMenu with true.
			/// </summary>
			internal void OnDownloadOrIphone5Loaded( bool EBCDENOKBCM )
			{
				if ( EBCDENOKBCM )
				{
					VoiceDataManager.OpenDownloadScene( Loader , AppState.Download , SceneParams );
				}
				else
				{
					UnitySceneManager.LoadScene( AppState.TestIphone5MainMenu , SceneParams , true );
				}
			}

			/// <summary>
			/// True downloads toward Download; false loads Length with true.
			/// </summary>
			internal void OnDownloadOrLengthLoaded( bool EBCDENOKBCM )
			{
				if ( EBCDENOKBCM )
				{
					VoiceDataManager.OpenDownloadScene( Loader , AppState.Download , SceneParams );
				}
				else
				{
					UnitySceneManager.LoadScene( AppState.Length , SceneParams , true );
				}
			}

			/// <summary>
			/// True downloads toward Title; false loads MainMenu with false.
			/// </summary>
			internal void OnTitleOrMainMenuLoaded( bool EBCDENOKBCM )
			{
				if ( EBCDENOKBCM )
				{
					VoiceDataManager.OpenDownloadScene( Loader , AppState.Title , SceneParams );
				}
				else
				{
					UnitySceneManager.LoadScene( AppState.MainMenu , SceneParams , false );
				}
			}

			/// <summary>
			/// Same targets as OnIphone5OrMainMenuLoaded, but the direct load passes true.
			/// </summary>
			internal void OnIphone5OrMainMenuReturned( bool EBCDENOKBCM )
			{
				if ( EBCDENOKBCM )
				{
					VoiceDataManager.OpenDownloadScene( Loader , AppState.TestIphone5MainMenu , SceneParams );
				}
				else
				{
					UnitySceneManager.LoadScene( AppState.MainMenu , SceneParams , true );
				}
			}

			/// <summary>
			/// True downloads toward Title; false loads TestIphone5MainMenu with false.
			/// </summary>
			internal void OnTitleOrIphone5Loaded( bool EBCDENOKBCM )
			{
				if ( EBCDENOKBCM )
				{
					VoiceDataManager.OpenDownloadScene( Loader , AppState.Title , SceneParams );
				}
				else
				{
					UnitySceneManager.LoadScene( AppState.TestIphone5MainMenu , SceneParams , false );
				}
			}

			/// <summary>
			/// True downloads toward Battle; false loads Boot with false.
			/// </summary>
			internal void OnSceneEightOrBootLoaded( bool EBCDENOKBCM )
			{
				if ( EBCDENOKBCM )
				{
					VoiceDataManager.OpenDownloadScene( Loader , AppState.Battle , SceneParams );
				}
				else
				{
					UnitySceneManager.LoadScene( AppState.Boot , SceneParams , false );
				}
			}

			/// <summary>
			/// True downloads toward Download; false loads Title with false.
			/// </summary>
			internal void OnDownloadOrTitleLoaded( bool EBCDENOKBCM )
			{
				if ( EBCDENOKBCM )
				{
					VoiceDataManager.OpenDownloadScene( Loader , AppState.Download , SceneParams );
				}
				else
				{
					UnitySceneManager.LoadScene( AppState.Title , SceneParams , false );
				}
			}

			/// <summary>
			/// True downloads toward Download; false loads Story with true.
			/// </summary>
			internal void OnDownloadOrStoryLoaded( bool EBCDENOKBCM )
			{
				if ( EBCDENOKBCM )
				{
					VoiceDataManager.OpenDownloadScene( Loader , AppState.Download , SceneParams );
				}
				else
				{
					UnitySceneManager.LoadScene( AppState.Story , SceneParams , true );
				}
			}
		}
	}
}

#endregion

#region MenuCardStoryItem

/// <summary>
/// One row of the card-story list. Init must run before the row is shown, because the serialized
/// references start out null and Init is what fills them from a CardStoryRecord.
/// </summary>
public class MenuCardStoryItem : MonoBehaviour {

	//解放済みObjリスト
    [SerializeField, Header("--解放済みオブジェルート")]
    private GameObject m_ReleaseRoot = null;
	//未解放Objリスト
	[SerializeField, Header("--未解放オブジェルート")]
	private GameObject m_NotReleaseRoot = null;
	//解放済み話数
	[SerializeField, Header("--開放済み話数")]
	private Text m_RelaseNum = null;
	//未解放話数
	[SerializeField, Header("--未開放話数")]
	private Text m_NotRelaseNum = null;
	//解放済みタイトル
    [SerializeField, Header("--タイトル")]
    private Text m_Title = null;
	//背景
    [SerializeField, Header("--背景")]
    private Image m_BG = null;
	//解放条件
	[SerializeField, Header("--解放条件")]
	private Text m_ReleaseConf = null;
	//フレーム
	[SerializeField, Header("--フレーム")]
	private Image m_Frame = null;
	//ボタン
	[SerializeField, Header("--ボタン")]
	private MenuButtonContents m_Button = null;
	//new表示
	[SerializeField, Header("--New")]
	private UtilObjectMove m_NewObj = null;
	//文言用フォーマット
	private static readonly string RELEASECONFFORMAT = "cardstory_release_config";
	/// <summary>
	/// Both story-number texts are formatted with this key and the same number, so whichever root
	/// IsOpen shows has the number. For example, a record with StoryNumber 3 fills the format's {0}
	/// with 3.
	/// </summary>
	private static readonly string TITLENOMFORMAT = "cardstory_story_title";
	//管理キー
	List<ulong> m_uKey = new List<ulong>();

	/// <summary>
	/// Releases every asset key the sprite callback recorded. Keys from repeated Init calls pile up
	/// in the list and are all released here.
	/// </summary>
	void OnDestroy()
	{
		for (int i = 0; i < m_uKey.Count; i++)
		{
			SpriteLoader.ReleaseAsset( m_uKey[i] );
		}
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public void Init(
		int _num ,
		CardStoryRecord _data)
	{
		//ボタン番
		m_Button.buttonNum = _num;


		//開放済みOBJ再生
		m_ReleaseRoot.SetActive( _data.IsOpen );
		// The two roots are always set to opposite states, so only the released view or only the
		// locked view is active.
		m_NotReleaseRoot.SetActive( !_data.IsOpen );

		// Turning off the button's enabled flag leaves a locked row visible but stops it from
		// being clicked.
		m_Button.button.enabled = _data.IsOpen;

		//開放済みのストーリー番号
		m_RelaseNum.text = string.Format( TextLocalizer.GetText( TITLENOMFORMAT, string.Empty ), _data.StoryNumber );
		//未開放のストーリー番号
		m_NotRelaseNum.text = string.Format( TextLocalizer.GetText( TITLENOMFORMAT , string.Empty ) , _data.StoryNumber );

		//タイトル設定
		m_Title.text = _data.StoryName;
		//解放条件を設定
		m_ReleaseConf.text = string.Format(TextLocalizer.GetText(RELEASECONFFORMAT, string.Empty), _data.NecessaryPersonal);

        // Init returns before the sprite arrives. When the coroutine hands back the key, object
        // and sprite, the callback sets the background and records the key so OnDestroy can
        // release it.
        StartCoroutine(SpriteLoader.JLFDGJHDCKC(_data.ListImage, (ukey, obj, sp) => 
        {
            m_BG.sprite = sp;
            m_uKey.Add(ukey);
        }));

		//newを表示
		m_NewObj.gameObject.SetActive( _data.IsNew );

		// Blink runs with 0.5 only for new records; for other records the marker was just hidden
		// above.
		if ( _data.IsNew )
		{
			m_NewObj.Blink( 0.5f );
		}
	}
}

#endregion
