/*
 * Turns server responses for the co-op reward menu into scene changes. Each Request* method runs
 * only for one result code (0 or 1); it builds a Hashtable from Profile.PresentValue and
 * UserSession.IKHHDOEGDKI and sends a request through Api, naming one Show* method as the response
 * callback. Each Show* method reads the response into a fresh RequestContext, filling its Request
 * and Params, and gives one of that context's methods to ScreenManager. Those context methods
 * either ask VoiceDataManager whether voice data is available or take that answer as a bool. They
 * then open the download scene or load a scene directly, passing the same Params along.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MenuCoopReward : BaseMenu
{
	private sealed partial class CoopRewardHandlers
	{
		/// <summary>
		/// Response callback for RequestFriendListThenInvoke. It builds a context and hands
		/// context.StartBootRouting to ScreenManager.FadeOut.
		/// </summary>
		internal void ShowEventAnnounceDialog(object response)
		{
			// A new context is made for every response, so two responses never share one Params
			// dictionary. The delegate given to FadeOut holds this context until the routing runs.
			RequestContext context = new RequestContext();
			context.Actions = this;
			DataReader dataReader = new DataReader(response);
			// Request wraps the raw object read from the response. The routing methods later pass
			// it unchanged to VoiceDataManager.
			context.Request = new ScreenData(dataReader.GetValue<object>("event/announce/EventAnnounce_text"));
			context.Params = new Dictionary<string, object>();
			// Nested dictionary holding the owner's event id and a reward category. It is stored
			// as a single Params entry.
			Dictionary<string, object> dictionary2 = new Dictionary<string, object>();
			dictionary2.Add("/", Owner.m_EventID);
			dictionary2.Add("_cri", MenuRewardListItem.RewardCategory.Point);
			// Dictionary.Add throws ArgumentException on a duplicate key, so every key added to
			// Params in one handler must stay distinct.
			context.Params.Add("UnitEdit", dataReader.GetValue<string>("getWindow"));
			context.Params.Add("dailyMissionDetailList", dataReader.GetObjectList<RewardPresentEntry>("orderId", null));
			context.Params.Add("correlationTxt", dictionary2);
			context.Params.Add("unitedit_sell_rair_check_text_2", SceneId.EventAnnounce);
			context.Params.Add("path", StoryScene.StoryCategory.TUTORIAL);
			context.Params.Add("type", Profile.PresentValue);
			context.Params.Add("file:///", Owner.m_EventID);
			// The method group is bound to this context instance, so the routing sees the Params
			// filled above.
			ScreenManager.FadeOut(context.StartBootRouting);
		}

		/// <summary>
		/// Only result 0 sends the request. onComplete runs in every case, straight after the
		/// request is handed to Api and not after its response arrives. For example, result 1 sends
		/// nothing and still calls onComplete once.
		/// </summary>
		internal void RequestFriendListThenInvoke(int result, Action onComplete)
		{
			if (result == 0)
			{
				// Both values are read when this method is called, not when the response arrives.
				Hashtable parameters = new Hashtable();
				parameters["mst_area_id"] = Profile.PresentValue;
				parameters["cardSelectBase"] = UserSession.IKHHDOEGDKI;
				// cachedRoutine is shared by every Request* method and is only filled while it is
				// null. Whichever method runs first decides the routine that all later requests
				// get. For example, if RequestBannerImage runs first it stores EmptyRoutineC, and
				// this method then also passes EmptyRoutineC rather than EmptyRoutineH.
				if (cachedRoutine == null)
				{
					cachedRoutine = EmptyRoutineH;
				}
				// ShowEventAnnounceDialog receives the response object.
				Api.Request("friend_list_not_follower", parameters, new Action<object>(ShowEventAnnounceDialog), cachedRoutine);
			}
			onComplete();
		}

		/// <summary>
		/// There is no yield in the body, so this is an ordinary method that returns a null
		/// IEnumerator, not an iterator block. The other EmptyRoutine methods have the same body.
		/// </summary>
		private static IEnumerator EmptyRoutineA()
		{
			return null;
		}

		private static IEnumerator EmptyRoutineB()
		{
			return null;
		}

		/// <summary>
		/// Same pattern as ShowEventAnnounceDialog, but it uses ScreenManager.OEBOPNNKIHG instead
		/// of FadeOut and passes StartChcRouting.
		/// </summary>
		internal void ShowPresentListScreen(object response)
		{
			RequestContext context = new RequestContext();
			context.Actions = this;
			DataReader dataReader = new DataReader(response);
			context.Request = new ScreenData(dataReader.GetValue<object>("presentList"));
			context.Params = new Dictionary<string, object>();
			Dictionary<string, object> dictionary2 = new Dictionary<string, object>();
			dictionary2.Add("back_menu", Owner.m_EventID);
			// This handler uses the All category where some others use Point.
			dictionary2.Add("mst_card_id", MenuRewardListItem.RewardCategory.All);
			context.Params.Add("Write", dataReader.GetValue<string>("back_data"));
			context.Params.Add("store_product_id", dataReader.GetObjectList<RewardPresentEntry>("PopupPresentFilter", null));
			context.Params.Add("cancel", dictionary2);
			context.Params.Add("skinship_cardstory_release_popup_title", SceneId.CardStatus);
			context.Params.Add("end_time", StoryScene.StoryCategory.CARD);
			context.Params.Add(" ", Profile.PresentValue);
			context.Params.Add("masterVersion", Owner.m_EventID);
			// The bound method runs with this context, so Request and Params must be fully filled
			// before this call.
			ScreenManager.OEBOPNNKIHG(context.StartChcRouting);
		}

		private static IEnumerator EmptyRoutineC()
		{
			return null;
		}

		private static IEnumerator EmptyRoutineD()
		{
			return null;
		}

		/// <summary>
		/// Response callback for RequestButtonImage. CheckThenOpenCardNotice checks voice
		/// availability and then calls ResolveBattleOrBootSingle.
		/// </summary>
		internal void ShowStillStoryScreen(object response)
		{
			RequestContext context = new RequestContext();
			context.Actions = this;
			DataReader dataReader = new DataReader(response);
			context.Request = new ScreenData(dataReader.GetValue<object>("stillstory_title"));
			context.Params = new Dictionary<string, object>();
			Dictionary<string, object> dictionary2 = new Dictionary<string, object>();
			dictionary2.Add("receive_type", Owner.m_EventID);
			dictionary2.Add("getAvailableBlocks", MenuRewardListItem.RewardCategory.All);
			context.Params.Add("achieve_id", dataReader.GetValue<string>("com.unity3d.player.UnityPlayer"));
			// Uses the COMMON_YES constant as a key. If its value ever matched another key in this
			// Params, Add would throw.
			context.Params.Add(COMMON_YES, dataReader.GetObjectList<RewardPresentEntry>("Up", null));
			context.Params.Add("banner_image", dictionary2);
			context.Params.Add("userCardData", SceneId.StillStory);
			context.Params.Add("{0}/<color=#FFD800FF>{1}</color>", StoryScene.StoryCategory.DEBUG);
			context.Params.Add("注意", Profile.PresentValue);
			context.Params.Add("https://appreview-cdn.example", Owner.m_EventID);
			// The scene change starts only after FadeOut invokes the bound method.
			ScreenManager.FadeOut(context.CheckThenOpenCardNotice);
		}

		private static IEnumerator EmptyRoutineE()
		{
			return null;
		}

		/// <summary>
		/// Response callback for RequestMissionRequirementThenInvoke. CheckThenOpenTitle goes
		/// through OpenTitleFallback. When voice data is available it opens the download scene
		/// aimed at TestMenu; otherwise it loads Title.
		/// </summary>
		internal void ShowRankingScreen(object response)
		{
			RequestContext context = new RequestContext();
			context.Actions = this;
			DataReader dataReader = new DataReader(response);
			context.Request = new ScreenData(dataReader.GetValue<object>("注意"));
			context.Params = new Dictionary<string, object>();
			Dictionary<string, object> dictionary2 = new Dictionary<string, object>();
			dictionary2.Add("rankingList", Owner.m_EventID);
			dictionary2.Add("mstUnionID", MenuRewardListItem.RewardCategory.All);
			context.Params.Add("gachaSetID", dataReader.GetValue<string>("presentList"));
			context.Params.Add("password", dataReader.GetObjectList<RewardPresentEntry>("single", null));
			context.Params.Add("Appear_armys", dictionary2);
			context.Params.Add("areaID", SceneId.Ranking);
			context.Params.Add("pvpmenu_btn_start", StoryScene.StoryCategory.OTHER);
			context.Params.Add("0000", Profile.PresentValue);
			context.Params.Add("effect/", Owner.m_EventID);
			ScreenManager.FadeOut(context.CheckThenOpenTitle);
		}

		/// <summary>
		/// Response callback for RequestSelectEventThenInvoke. StartTitleRouting is handed to
		/// FadeOut.
		/// </summary>
		internal void ShowVoiceDownloadScreen(object response)
		{
			RequestContext context = new RequestContext();
			context.Actions = this;
			DataReader dataReader = new DataReader(response);
			context.Request = new ScreenData(dataReader.GetValue<object>("voiceDownloadData"));
			context.Params = new Dictionary<string, object>();
			Dictionary<string, object> dictionary2 = new Dictionary<string, object>();
			// "id" is used both here and in Params below. These are separate dictionaries, so the
			// two keys do not clash.
			dictionary2.Add("id", Owner.m_EventID);
			dictionary2.Add("achive_type", MenuRewardListItem.RewardCategory.Point);
			context.Params.Add("story_name", dataReader.GetValue<string>("scriptName"));
			context.Params.Add("first_rewards", dataReader.GetObjectList<RewardPresentEntry>("rewardDataList", null));
			context.Params.Add("back_data", dictionary2);
			context.Params.Add("back_menu", SceneId.MenuCoopReward);
			context.Params.Add("type", StoryScene.StoryCategory.EVENT);
			context.Params.Add("story_id", Profile.PresentValue);
			context.Params.Add("id", Owner.m_EventID);
			ScreenManager.FadeOut(context.StartTitleRouting);
		}

		/// <summary>
		/// Like RequestFriendListThenInvoke but sends through Api.SendRequestSilently, with
		/// ShowFollowersScreen as the callback. It stores EmptyRoutineC only if cachedRoutine is
		/// still null.
		/// </summary>
		internal void RequestBannerImage(int result, Action onComplete)
		{
			if (result == 0)
			{
				Hashtable parameters = new Hashtable();
				parameters["Base Layer."] = Profile.PresentValue;
				parameters["eventPeriodType"] = UserSession.IKHHDOEGDKI;
				if (cachedRoutine == null)
				{
					cachedRoutine = EmptyRoutineC;
				}
				Api.SendRequestSilently("banner_image", parameters, new Action<object>(ShowFollowersScreen), cachedRoutine);
			}
			onComplete();
		}

		private static IEnumerator EmptyRoutineF()
		{
			return null;
		}

		/// <summary>
		/// Runs only for result 0. The response goes to ShowBackMenuScreen. onComplete still fires
		/// for every result.
		/// </summary>
		internal void RequestPopupRewardItem(int result, Action onComplete)
		{
			if (result == 0)
			{
				Hashtable parameters = new Hashtable();
				parameters["PopupRewardItem"] = Profile.PresentValue;
				parameters["skinship_magic_quartz_red"] = UserSession.IKHHDOEGDKI;
				if (cachedRoutine == null)
				{
					cachedRoutine = EmptyRoutineH;
				}
				Api.SendRequestSilently("＜", parameters, new Action<object>(ShowBackMenuScreen), cachedRoutine);
			}
			onComplete();
		}

		/// <summary>
		/// Runs only for result 0 and sends through Api.SendDefaultRequest. ShowStillStoryScreen
		/// handles the response.
		/// </summary>
		internal void RequestButtonImage(int result, Action onComplete)
		{
			if (result == 0)
			{
				Hashtable parameters = new Hashtable();
				parameters["mstCardID3"] = Profile.PresentValue;
				parameters["bg"] = UserSession.IKHHDOEGDKI;
				if (cachedRoutine == null)
				{
					cachedRoutine = EmptyRoutineF;
				}
				Api.SendDefaultRequest("com_btn_m_off_{0}", parameters, new Action<object>(ShowStillStoryScreen), cachedRoutine);
			}
			onComplete();
		}

		/// <summary>
		/// Builds its context like the other Show* methods and hands StartNkRouting to FadeOut. No
		/// Request* method here names it as a callback.
		/// </summary>
		internal void ShowEventScriptScreen(object response)
		{
			RequestContext context = new RequestContext();
			context.Actions = this;
			DataReader dataReader = new DataReader(response);
			context.Request = new ScreenData(dataReader.GetValue<object>("event_script_list"));
			context.Params = new Dictionary<string, object>();
			Dictionary<string, object> dictionary2 = new Dictionary<string, object>();
			dictionary2.Add("option_gameoption_section_sound", Owner.m_EventID);
			dictionary2.Add("evolutionFlg", MenuRewardListItem.RewardCategory.All);
			context.Params.Add("story_title", dataReader.GetValue<string>("tutorial/tutorial_pop_1"));
			context.Params.Add("_Color", dataReader.GetObjectList<RewardPresentEntry>("event_type", null));
			context.Params.Add("areaID", dictionary2);
			context.Params.Add("story/selectEvent", SceneId.OptionFriend);
			context.Params.Add("cad_base_type", StoryScene.StoryCategory.SKINSHIP);
			context.Params.Add("back_menu", Profile.PresentValue);
			context.Params.Add("achieveType", Owner.m_EventID);
			ScreenManager.FadeOut(context.StartNkRouting);
		}

		private static IEnumerator EmptyRoutineG()
		{
			return null;
		}

		private static IEnumerator EmptyRoutineH()
		{
			return null;
		}

		/// <summary>
		/// Unlike the friend-list, banner, popup and button requests, this one sends only when
		/// result is 1. Result 0 skips the request, but onComplete is still called.
		/// </summary>
		internal void RequestSelectEventThenInvoke(int result, Action onComplete)
		{
			if (result == 1)
			{
				Hashtable parameters = new Hashtable();
				parameters["mstEventStoryID"] = Profile.PresentValue;
				parameters["masterVersion"] = UserSession.IKHHDOEGDKI;
				if (cachedRoutine == null)
				{
					// EmptyRoutine6 is stored only when no earlier request has already set
					// cachedRoutine.
					cachedRoutine = EmptyRoutine6;
				}
				// ShowVoiceDownloadScreen receives the response.
				Api.Request("story/selectEvent", parameters, new Action<object>(ShowVoiceDownloadScreen), cachedRoutine);
			}
			onComplete();
		}

		private static IEnumerator EmptyRoutineI()
		{
			return null;
		}

		/// <summary>
		/// Sends only when result is 1, through Api.SendRequestWithLoading. ShowRankingScreen
		/// receives the response.
		/// </summary>
		internal void RequestMissionRequirementThenInvoke(int result, Action onComplete)
		{
			if (result == 1)
			{
				Hashtable parameters = new Hashtable();
				parameters["achieveID"] = Profile.PresentValue;
				parameters["mission_requirement_id"] = UserSession.IKHHDOEGDKI;
				if (cachedRoutine == null)
				{
					cachedRoutine = EmptyRoutineD;
				}
				Api.SendRequestWithLoading("waveNo", parameters, new Action<object>(ShowRankingScreen), cachedRoutine);
			}
			onComplete();
		}

		private static IEnumerator EmptyRoutineJ()
		{
			return null;
		}

		/// <summary>
		/// Response callback for RequestPopupRewardItem. It routes through
		/// ScreenManager.OEBOPNNKIHG with StartStoryRouting.
		/// </summary>
		internal void ShowBackMenuScreen(object response)
		{
			RequestContext context = new RequestContext();
			context.Actions = this;
			DataReader dataReader = new DataReader(response);
			context.Request = new ScreenData(dataReader.GetValue<object>("r"));
			context.Params = new Dictionary<string, object>();
			Dictionary<string, object> dictionary2 = new Dictionary<string, object>();
			dictionary2.Add("story/openMain", Owner.m_EventID);
			dictionary2.Add("_", MenuRewardListItem.RewardCategory.All);
			context.Params.Add("<|@.4mrW!>", dataReader.GetValue<string>("back_menu"));
			context.Params.Add("point", dataReader.GetObjectList<RewardPresentEntry>("friend_type", null));
			context.Params.Add("end_datetime", dictionary2);
			context.Params.Add("{0} / {1}", SceneId.BackMenu);
			context.Params.Add("skill", StoryScene.StoryCategory.OTHER);
			context.Params.Add("achive_type", Profile.PresentValue);
			context.Params.Add("mstShopID", Owner.m_EventID);
			ScreenManager.OEBOPNNKIHG(context.StartStoryRouting);
		}

		/// <summary>
		/// Hands CheckThenReturnToMenu to ScreenManager.NDKNKEFJJPH. After the voice check, that
		/// method opens the download scene aimed at Download, or loads Story when voice data is not
		/// available.
		/// </summary>
		internal void ShowDateScreen(object response)
		{
			RequestContext context = new RequestContext();
			context.Actions = this;
			DataReader dataReader = new DataReader(response);
			context.Request = new ScreenData(dataReader.GetValue<object>("date"));
			context.Params = new Dictionary<string, object>();
			Dictionary<string, object> dictionary2 = new Dictionary<string, object>();
			dictionary2.Add("mst_area_mission", Owner.m_EventID);
			dictionary2.Add("0%", MenuRewardListItem.RewardCategory.All);
			context.Params.Add("m m", dataReader.GetValue<string>("appVersion"));
			context.Params.Add("voiceDownloadData", dataReader.GetObjectList<RewardPresentEntry>("reward_count", null));
			context.Params.Add("三", dictionary2);
			context.Params.Add("skinship/process", SceneId.Date);
			context.Params.Add("bgName", StoryScene.StoryCategory.TUTORIAL);
			context.Params.Add("OptionItemList", Profile.PresentValue);
			context.Params.Add("waveNo", Owner.m_EventID);
			ScreenManager.NDKNKEFJJPH(context.CheckThenReturnToMenu);
		}

		/// <summary>
		/// Response callback for RequestBannerImage. The string read at key COMMON_NO is stored in
		/// Params, and StartJinRouting goes to NDKNKEFJJPH.
		/// </summary>
		internal void ShowFollowersScreen(object response)
		{
			RequestContext context = new RequestContext();
			context.Actions = this;
			DataReader dataReader = new DataReader(response);
			context.Request = new ScreenData(dataReader.GetValue<object>("followers"));
			context.Params = new Dictionary<string, object>();
			Dictionary<string, object> dictionary2 = new Dictionary<string, object>();
			dictionary2.Add("position", Owner.m_EventID);
			dictionary2.Add("processType", MenuRewardListItem.RewardCategory.Point);
			context.Params.Add("https://dev-cdn.example", dataReader.GetValue<string>(COMMON_NO));
			context.Params.Add("name", dataReader.GetObjectList<RewardPresentEntry>("0", null));
			context.Params.Add("limit_time", dictionary2);
			context.Params.Add("Base Layer.Result", SceneId.PresentBox);
			context.Params.Add("helpUserID", StoryScene.StoryCategory.EVENT);
			context.Params.Add("encryption_flag", Profile.PresentValue);
			context.Params.Add("eventSupporter/statusUpdate", Owner.m_EventID);
			ScreenManager.NDKNKEFJJPH(context.StartJinRouting);
		}

		/// <summary>
		/// Routes through CheckThenOpenTitle, so after FadeOut it ends in the same Title or
		/// TestMenu choice as ShowRankingScreen.
		/// </summary>
		internal void ShowAlbumCharaScreen(object response)
		{
			RequestContext context = new RequestContext();
			context.Actions = this;
			DataReader dataReader = new DataReader(response);
			context.Request = new ScreenData(dataReader.GetValue<object>("AlbumCharaSelect"));
			context.Params = new Dictionary<string, object>();
			Dictionary<string, object> dictionary2 = new Dictionary<string, object>();
			dictionary2.Add("SkinShipCardStatus", Owner.m_EventID);
			dictionary2.Add("unitSkillDataList", MenuRewardListItem.RewardCategory.Point);
			context.Params.Add("]", dataReader.GetValue<string>("personal_status_kind"));
			context.Params.Add("cardStatus", dataReader.GetObjectList<RewardPresentEntry>("lotsID error", null));
			context.Params.Add("friendType", dictionary2);
			context.Params.Add("coop_ranking_title", SceneId.AlbumCharaSelect);
			context.Params.Add("friendFlg", StoryScene.StoryCategory.AWAY);
			context.Params.Add("Total Alloc Mem:", Profile.PresentValue);
			context.Params.Add("achieveID", Owner.m_EventID);
			ScreenManager.FadeOut(context.CheckThenOpenTitle);
		}

		private sealed partial class RequestContext
		{
			/// <summary>
			/// Screen data read from the response. It is passed both to CheckVoiceAvailable and to
			/// OpenDownloadScene.
			/// </summary>
			internal ScreenData Request;

			/// <summary>
			/// The same dictionary instance goes to whichever scene is opened. Changing it after
			/// routing starts changes what that scene receives.
			/// </summary>
			internal Dictionary<string, object> Params;

			/// <summary>
			/// The handler instance that created this context.
			/// </summary>
			internal CoopRewardHandlers Actions;

			/// <summary>
			/// Every bool method below follows one shape. true calls OpenDownloadScene with a
			/// target AppState; false calls LoadScene with a possibly different AppState and a
			/// fixed third argument. Here true aims the download scene at MainMenu, and false loads
			/// TestMenu with true.
			/// </summary>
			internal void ReturnToMainMenuScene(bool available)
			{
				if (available)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.MainMenu, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.TestMenu, Params, true);
				}
			}

			/// <summary>
			/// Voice check whose answer goes to OpenDownloadOrStory: true gives the download scene
			/// aimed at Download, false loads Story.
			/// </summary>
			internal void CheckThenReturnToMenu()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, OpenDownloadOrStory);
			}

			internal void OpenDownloadScene(bool available)
			{
				if (available)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.Download, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.TestMenu, Params, true);
				}
			}

			internal void OpenStoryScene(bool available)
			{
				if (available)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.Story, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.TestIphone5MainMenu, Params, true);
				}
			}

			/// <summary>
			/// Uses the same callback as CheckThenOpenTitle, so both methods end in the same
			/// result.
			/// </summary>
			internal void CheckThenOpenStory()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, OpenTitleFallback);
			}

			/// <summary>
			/// The target is Story either way; only the path differs, through the download scene or
			/// a direct load.
			/// </summary>
			internal void OpenStorySceneDirect(bool available)
			{
				if (available)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.Story, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.Story, Params, true);
				}
			}

			/// <summary>
			/// true aims the download scene at Boot; false loads Title, passing false as the third
			/// argument, unlike most fallbacks here.
			/// </summary>
			internal void OpenBootOrTitle(bool available)
			{
				if (available)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.Boot, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.Title, Params, false);
				}
			}

			/// <summary>
			/// The target is MainMenu on both branches, and the direct load passes false.
			/// </summary>
			internal void ReopenMainMenu(bool available)
			{
				if (available)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.MainMenu, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.MainMenu, Params, false);
				}
			}

			internal void OpenMainMenuAlternate(bool available)
			{
				if (available)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.MainMenu, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.TestIphone5MainMenu, Params, false);
				}
			}

			/// <summary>
			/// Sends the voice answer to OpenStoryFallback, which ends in Story on both branches.
			/// </summary>
			internal void CheckThenResumeStory()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, OpenStoryFallback);
			}

			internal void OpenSceneEight(bool available)
			{
				if (available)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.TestMenu, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.TestIphone5MainMenu, Params, true);
				}
			}

			/// <summary>
			/// Same body as OpenStorySceneDirect: Story through the download scene or by direct
			/// load with true.
			/// </summary>
			internal void OpenStoryFallback(bool available)
			{
				if (available)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.Story, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.Story, Params, true);
				}
			}

			/// <summary>
			/// The target differs by branch: Title through the download scene, or Battle by direct
			/// load.
			/// </summary>
			internal void OpenTitleOrBattle(bool available)
			{
				if (available)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.Title, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.Battle, Params, true);
				}
			}

			internal void CheckThenOpenDownloadScene()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, OpenDownloadScene);
			}

			/// <summary>
			/// The fallback loads AppState.Length with false.
			/// </summary>
			internal void OpenDownloadOrLoad(bool available)
			{
				if (available)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.Download, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.Length, Params, false);
				}
			}

			/// <summary>
			/// true aims the download scene at TestMenu rather than Title; false loads Title with
			/// true.
			/// </summary>
			internal void OpenTitleFallback(bool available)
			{
				if (available)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.TestMenu, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.Title, Params, true);
				}
			}

			/// <summary>
			/// Passes ResolveDownload as the callback for the voice-availability answer.
			/// </summary>
			internal void CheckThenOpenAlbum()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, ResolveDownload);
			}

			internal void CheckThenOpenPresentBox()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, ResolveBootOrTestMenu);
			}

			internal void OpenDownloadOrStory(bool available)
			{
				if (available)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.Download, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.Story, Params, true);
				}
			}

			/// <summary>
			/// true aims the download scene at Battle; false loads AppState.Length with false, like
			/// OpenDownloadOrLoad.
			/// </summary>
			internal void OpenBattleOrLoad(bool available)
			{
				if (available)
				{
					VoiceDataManager.OpenDownloadScene(Request, AppState.Battle, Params);
				}
				else
				{
					UnitySceneManager.LoadScene(AppState.Length, Params, false);
				}
			}

			/// <summary>
			/// Passes ResolveBattleOrBoot as the callback for the voice-availability answer.
			/// </summary>
			internal void CheckThenOpenDate()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, ResolveBattleOrBoot);
			}

			internal void CheckThenOpenCardNotice()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, ResolveBattleOrBootSingle);
			}

			/// <summary>
			/// Used by ShowRankingScreen and ShowAlbumCharaScreen. It leads to OpenTitleFallback.
			/// </summary>
			internal void CheckThenOpenTitle()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, OpenTitleFallback);
			}

			internal void CheckThenOpenEventMenu()
			{
				VoiceDataManager.CheckVoiceAvailable(Request, ResolveTestMenuOrBoot);
			}

			internal void CheckThenOpenBoot()
			{
				// The voice-availability answer goes to OpenBootOrTitle: Boot through the download
				// scene, or a direct load of Title.
				VoiceDataManager.CheckVoiceAvailable(Request, OpenBootOrTitle);
			}
		}
	}
}
