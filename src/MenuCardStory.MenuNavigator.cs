/*
 * Holds helpers nested in MenuCardStory that hand control to other menus or start a voice check
 * before a scene change. MenuNavigator and BackMenuNavigator each make one
 * UnitySceneManager.LoadMenu call per method, passing their shared Parameters dictionary. The
 * first uses a fixed SceneId per method, and the second uses whatever the owning menu's m_BackMenu
 * holds at call time. CardStoryRequests builds a fresh RequestContext on each call and fills its
 * SceneParams from TextLookup, the menu's m_Data and the current card selection. It then attaches
 * a ScreenData loader and passes it to VoiceDataManager.CheckVoiceAvailable, whose callback is a
 * method of that context. IconCapture puts a loaded sprite on its icon and records the key on the
 * owning menu.
 */
using StoryCategory = StoryScene.StoryCategory;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuCardStory : BaseMenu
{
	private sealed partial class CardBuildIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class IconCapture
		{
			/// <summary>
			/// Sets the sprite first and then appends the key to the owning menu's m_uKeyList
			/// through OwnerEnumerator.Owner. TargetIcon, OwnerEnumerator and its Owner must all be
			/// set before the call, or a NullReferenceException is thrown.
			/// </summary>
			internal void ApplySpriteAndKey(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.TargetIcon.sprite = sprite;
				// Runs only after the sprite assignment succeeds, so if TargetIcon is null the
				// exception stops the method before any key is recorded.
				this.OwnerEnumerator.Owner.m_uKeyList.Add (key);
			}
		}
	}

	/// <summary>
	/// Each method is a single LoadMenu call that differs from the others only in its SceneId and
	/// boolean third argument. Several methods make identical calls, so editing one leaves its
	/// twins unchanged. For example, OpenMainMenuPush, OpenMainMenuPushAgain and
	/// OpenMainMenuPushExtra all pass MainMenu and true.
	/// </summary>
	private sealed class MenuNavigator
	{
		/// <summary>
		/// Read by every method at the moment it runs and handed to LoadMenu. It must be assigned
		/// before any Open call, and a change made to it later is seen by the next call.
		/// </summary>
		internal Dictionary<string, object> Parameters;

		/// <summary>
		/// Passes true, as does every method here whose name contains Push. Every method whose name
		/// contains Replace passes false.
		/// </summary>
		internal void OpenCardStatusPush()
		{
			UnitySceneManager.LoadMenu (SceneId.SkinShipCardStatus, this.Parameters, true);
		}

		internal void OpenPerfumeTransferPush()
		{
			UnitySceneManager.LoadMenu (SceneId.SkinShipTransferPerfume, this.Parameters, true);
		}

		internal void OpenMainMenuPush()
		{
			UnitySceneManager.LoadMenu (SceneId.MainMenu, this.Parameters, true);
		}

		internal void OpenCardStorySelectPush()
		{
			UnitySceneManager.LoadMenu (SceneId.MenuCardStorySelect, this.Parameters, true);
		}

		/// <summary>
		/// Same target as OpenCardStorySelectPush but with false as the third argument.
		/// OpenCardStorySelectReplaceAgain makes exactly this call too.
		/// </summary>
		internal void OpenCardStorySelectReplace()
		{
			UnitySceneManager.LoadMenu (SceneId.MenuCardStorySelect, this.Parameters, false);
		}

		internal void OpenPresentBoxReplace()
		{
			UnitySceneManager.LoadMenu (SceneId.PresentBox, this.Parameters, false);
		}

		internal void OpenMainMenuReplace()
		{
			UnitySceneManager.LoadMenu (SceneId.MainMenu, this.Parameters, false);
		}

		internal void OpenPresentBoxReplaceAgain()
		{
			UnitySceneManager.LoadMenu (SceneId.PresentBox, this.Parameters, false);
		}

		internal void OpenCardStorySelectPushAgain()
		{
			UnitySceneManager.LoadMenu (SceneId.MenuCardStorySelect, this.Parameters, true);
		}

		internal void OpenMainMenuPushAgain()
		{
			UnitySceneManager.LoadMenu (SceneId.MainMenu, this.Parameters, true);
		}

		/// <summary>
		/// Targets MainStorySelect, which is a separate SceneId from the MenuCardStorySelect used
		/// by the CardStorySelect methods.
		/// </summary>
		internal void OpenStorySelectReplace()
		{
			UnitySceneManager.LoadMenu (SceneId.MainStorySelect, this.Parameters, false);
		}

		internal void OpenStorySelectPush()
		{
			UnitySceneManager.LoadMenu (SceneId.MainStorySelect, this.Parameters, true);
		}

		internal void OpenArmySelectPush()
		{
			UnitySceneManager.LoadMenu (SceneId.ArmySelect, this.Parameters, true);
		}

		internal void OpenLoginBonusReplace()
		{
			UnitySceneManager.LoadMenu (SceneId.LoginBonus, this.Parameters, false);
		}

		internal void OpenArmySelectReplace()
		{
			UnitySceneManager.LoadMenu (SceneId.ArmySelect, this.Parameters, false);
		}

		/// <summary>
		/// Five methods make this exact call with SkinShipTransferPerfume and false: this one plus
		/// the Again, Extra, More and Final variants.
		/// </summary>
		internal void OpenPerfumeTransferReplace()
		{
			UnitySceneManager.LoadMenu (SceneId.SkinShipTransferPerfume, this.Parameters, false);
		}

		internal void OpenCardStatusPushAgain()
		{
			UnitySceneManager.LoadMenu (SceneId.SkinShipCardStatus, this.Parameters, true);
		}

		internal void OpenLoginBonusReplaceAgain()
		{
			UnitySceneManager.LoadMenu (SceneId.LoginBonus, this.Parameters, false);
		}

		internal void OpenPerfumeTransferReplaceAgain()
		{
			UnitySceneManager.LoadMenu (SceneId.SkinShipTransferPerfume, this.Parameters, false);
		}

		internal void OpenPresentBoxPush()
		{
			UnitySceneManager.LoadMenu (SceneId.PresentBox, this.Parameters, true);
		}

		internal void OpenCardStorySelectPushExtra()
		{
			UnitySceneManager.LoadMenu (SceneId.MenuCardStorySelect, this.Parameters, true);
		}

		internal void OpenLoginBonusReplaceExtra()
		{
			UnitySceneManager.LoadMenu (SceneId.LoginBonus, this.Parameters, false);
		}

		internal void OpenPerfumeTransferReplaceExtra()
		{
			UnitySceneManager.LoadMenu (SceneId.SkinShipTransferPerfume, this.Parameters, false);
		}

		internal void OpenCardStorySelectReplaceAgain()
		{
			UnitySceneManager.LoadMenu (SceneId.MenuCardStorySelect, this.Parameters, false);
		}

		internal void OpenPerfumeTransferReplaceMore()
		{
			UnitySceneManager.LoadMenu (SceneId.SkinShipTransferPerfume, this.Parameters, false);
		}

		/// <summary>
		/// The only method here that passes LoginBonus with true; the three other LoginBonus
		/// methods pass false.
		/// </summary>
		internal void OpenLoginBonusPush()
		{
			UnitySceneManager.LoadMenu (SceneId.LoginBonus, this.Parameters, true);
		}

		internal void OpenMainMenuPushExtra()
		{
			UnitySceneManager.LoadMenu (SceneId.MainMenu, this.Parameters, true);
		}

		internal void OpenPresentBoxPushAgain()
		{
			UnitySceneManager.LoadMenu (SceneId.PresentBox, this.Parameters, true);
		}

		internal void OpenStorySelectPushAgain()
		{
			UnitySceneManager.LoadMenu (SceneId.MainStorySelect, this.Parameters, true);
		}

		internal void OpenPerfumeTransferReplaceFinal()
		{
			UnitySceneManager.LoadMenu (SceneId.SkinShipTransferPerfume, this.Parameters, false);
		}

		internal void OpenCardStorySelectPushFinal()
		{
			UnitySceneManager.LoadMenu (SceneId.MenuCardStorySelect, this.Parameters, true);
		}
	}

	/// <summary>
	/// The target scene is not fixed. Each method reads Menu.m_BackMenu when it runs, so it follows
	/// whatever the owning menu last stored there. Menu must be set before any call.
	/// </summary>
	private sealed class BackMenuNavigator
	{
		/// <summary>
		/// Read at call time and handed to LoadMenu, just like MenuNavigator.Parameters.
		/// </summary>
		internal Dictionary<string, object> Parameters;

		internal MenuCardStory Menu;

		/// <summary>
		/// Passes true, matching GoBackPushAgain, GoBackPushExtra and GoBackPushFinal. The other
		/// six methods pass false.
		/// </summary>
		internal void GoBackPush()
		{
			UnitySceneManager.LoadMenu (this.Menu.m_BackMenu, this.Parameters, true);
		}

		internal void GoBackReplace()
		{
			UnitySceneManager.LoadMenu (this.Menu.m_BackMenu, this.Parameters, false);
		}

		internal void GoBackReplaceAgain()
		{
			UnitySceneManager.LoadMenu (this.Menu.m_BackMenu, this.Parameters, false);
		}

		internal void GoBackReplaceExtra()
		{
			UnitySceneManager.LoadMenu (this.Menu.m_BackMenu, this.Parameters, false);
		}

		internal void GoBackPushAgain()
		{
			UnitySceneManager.LoadMenu (this.Menu.m_BackMenu, this.Parameters, true);
		}

		internal void GoBackPushExtra()
		{
			UnitySceneManager.LoadMenu (this.Menu.m_BackMenu, this.Parameters, true);
		}

		internal void GoBackReplaceMore()
		{
			UnitySceneManager.LoadMenu (this.Menu.m_BackMenu, this.Parameters, false);
		}

		internal void GoBackPushFinal()
		{
			UnitySceneManager.LoadMenu (this.Menu.m_BackMenu, this.Parameters, true);
		}

		internal void GoBackReplaceFinal()
		{
			UnitySceneManager.LoadMenu (this.Menu.m_BackMenu, this.Parameters, false);
		}

		internal void GoBackReplaceLast()
		{
			UnitySceneManager.LoadMenu (this.Menu.m_BackMenu, this.Parameters, false);
		}
	}

	private sealed partial class CardStoryRequests
	{
		/// <summary>
		/// Source of every string value, entry list and loader argument read by the Send methods.
		/// Each method reads it several times, so it must be set before any call.
		/// </summary>
		internal DataReader TextLookup;

		/// <summary>
		/// Supplies m_Data, m_CardParam and m_SelectCardID, which are read afresh on every Send
		/// call rather than cached.
		/// </summary>
		internal MenuCardStory Menu;

		/// <summary>
		/// Every Send method follows the same steps. It creates a context, changes the background
		/// music, and adds five outer entries: a TextLookup string, a SceneId, a RewardPresentEntry
		/// list, a StoryCategory and a value from m_Data. It then adds one inner dictionary of
		/// optional card data and finally builds the loader and starts the voice check.
		/// </summary>
		internal void SendRenderRequest()
		{
			// A new context per call keeps each request's SceneParams and Loader apart, even when
			// two requests are started before either callback fires.
			RequestContext context = new RequestContext ();
			context.Owner = this;
			// Here the music is paused with false. Other Send methods call StopBGM instead, some
			// with true and some with false, so the sound step is chosen per method.
			SoundManager.PauseBgm (false);
			// Dictionary.Add throws ArgumentException on a repeated key, so keys must stay
			// distinct within each dictionary.
			context.SceneParams = new Dictionary<string, object> ();
			context.SceneParams.Add ("render", this.TextLookup.GetValue<string> (" s"));
			context.SceneParams.Add ("storage", SceneId.ArmySelect);
			context.SceneParams.Add ("user_name", this.TextLookup.GetObjectList<RewardPresentEntry> ("TempBillingData_SettlementID", null));
			context.SceneParams.Add ("masterVersion", StoryCategory.MAIN);
			// Taken from a call on m_Data. Other Send methods call LHIEBEKINMB or FCFBANOOEGD, or
			// read IJPNDJHMKIM as a member, so the source varies per method.
			context.SceneParams.Add ("eventRaid/userReward", this.Menu.m_Data.LHIEBEKINMB ());
			Dictionary<string, object> dictionary2 = new Dictionary<string, object> ();
			// A null m_CardParam leaves its key out of the inner dictionary instead of storing
			// null.
			if (this.Menu.m_CardParam != null) {
				dictionary2.Add ("common_decision", this.Menu.m_CardParam);
			}
			// Zero means no selection. For example, m_SelectCardID 0 adds nothing here, while 12
			// stores 12u as a boxed uint.
			if (this.Menu.m_SelectCardID != 0u) {
				dictionary2.Add ("00", this.Menu.m_SelectCardID);
			}
			// Added even when both checks above were skipped, in which case the nested dictionary
			// is empty but present.
			context.SceneParams.Add ("ulh", dictionary2);
			// The loader must be built before the voice check, because it is passed in on the next
			// line.
			context.Loader = new ScreenData (this.TextLookup.GetValue<object> ("#,0"));
			// The delegate is bound to this context, so the callback works on this request's
			// SceneParams and Loader.
			VoiceDataManager.CheckVoiceAvailable (context.Loader, new Action<bool> (context.OnMainMenuOrIphone5Loaded));
		}

		/// <summary>
		/// Same steps as SendRenderRequest, with LoginBonus, StoryCategory.CARD and
		/// OnSceneEightLoaded as the callback.
		/// </summary>
		internal void SendGachaSetRequest()
		{
			RequestContext context = new RequestContext ();
			context.Owner = this;
			SoundManager.PauseBgm (false);
			context.SceneParams = new Dictionary<string, object> ();
			context.SceneParams.Add ("gachaSetID", this.TextLookup.GetValue<string> ("mstEventStoryID"));
			context.SceneParams.Add ("h", SceneId.LoginBonus);
			context.SceneParams.Add ("event/announce/", this.TextLookup.GetObjectList<RewardPresentEntry> ("PopupDescription", null));
			context.SceneParams.Add ("end_time", StoryCategory.CARD);
			context.SceneParams.Add ("chara", this.Menu.m_Data.LHIEBEKINMB ());
			Dictionary<string, object> dictionary2 = new Dictionary<string, object> ();
			if (this.Menu.m_CardParam != null) {
				dictionary2.Add ("shop_minor_popup_content1", this.Menu.m_CardParam);
			}
			if (this.Menu.m_SelectCardID != 0u) {
				dictionary2.Add ("option_menu_button_opening", this.Menu.m_SelectCardID);
			}
			context.SceneParams.Add ("cardstand", dictionary2);
			context.Loader = new ScreenData (this.TextLookup.GetValue<object> ("userID"));
			// SendListImageRequest passes this same callback.
			VoiceDataManager.CheckVoiceAvailable (context.Loader, new Action<bool> (context.OnSceneEightLoaded));
		}

		/// <summary>
		/// Uses StopBGM(false) where most Send methods pause, and takes the fifth value from
		/// IJPNDJHMKIM without a call.
		/// </summary>
		internal void SendListImageRequest()
		{
			RequestContext context = new RequestContext ();
			context.Owner = this;
			SoundManager.StopBGM (false);
			context.SceneParams = new Dictionary<string, object> ();
			context.SceneParams.Add ("listImage", this.TextLookup.GetValue<string> ("area_name"));
			context.SceneParams.Add ("mstUnionID", SceneId.LoginBonus);
			context.SceneParams.Add ("mst_personal_status_id", this.TextLookup.GetObjectList<RewardPresentEntry> ("battleselect_week", null));
			context.SceneParams.Add ("は無効なデータです！", StoryCategory.MAIN);
			context.SceneParams.Add ("line_text", this.Menu.m_Data.IJPNDJHMKIM);
			Dictionary<string, object> dictionary2 = new Dictionary<string, object> ();
			if (this.Menu.m_CardParam != null) {
				dictionary2.Add ("status_rank", this.Menu.m_CardParam);
			}
			if (this.Menu.m_SelectCardID != 0u) {
				dictionary2.Add ("rewardDataList", this.Menu.m_SelectCardID);
			}
			context.SceneParams.Add ("beginner_mission_receive_type", dictionary2);
			context.Loader = new ScreenData (this.TextLookup.GetValue<object> ("start_time"));
			VoiceDataManager.CheckVoiceAvailable (context.Loader, new Action<bool> (context.OnSceneEightLoaded));
		}

		/// <summary>
		/// Targets MenuCardStorySelect and finishes with OnDownloadOrLengthLoaded, as
		/// SendCardstandRequest and SendHelpCardRequest also do.
		/// </summary>
		internal void SendTutorialMainRequest()
		{
			RequestContext context = new RequestContext ();
			context.Owner = this;
			SoundManager.PauseBgm (false);
			context.SceneParams = new Dictionary<string, object> ();
			context.SceneParams.Add ("chara_thum/chara_thum_", this.TextLookup.GetValue<string> ("?p="));
			context.SceneParams.Add ("event/raid/", SceneId.MenuCardStorySelect);
			context.SceneParams.Add ("{0}/", this.TextLookup.GetObjectList<RewardPresentEntry> ("gacha_consume_confirm_popup_not_item", null));
			context.SceneParams.Add ("UTF-8", StoryCategory.MAIN);
			context.SceneParams.Add ("0", this.Menu.m_Data.FCFBANOOEGD ());
			Dictionary<string, object> dictionary2 = new Dictionary<string, object> ();
			if (this.Menu.m_CardParam != null) {
				dictionary2.Add ("storage", this.Menu.m_CardParam);
			}
			if (this.Menu.m_SelectCardID != 0u) {
				dictionary2.Add ("voice_non_text", this.Menu.m_SelectCardID);
			}
			context.SceneParams.Add ("tutorial/main", dictionary2);
			context.Loader = new ScreenData (this.TextLookup.GetValue<object> ("option_menu_button_gameoption"));
			VoiceDataManager.CheckVoiceAvailable (context.Loader, new Action<bool> (context.OnDownloadOrLengthLoaded));
		}

		/// <summary>
		/// Like SendListImageRequest, reads IJPNDJHMKIM from m_Data rather than calling a method.
		/// </summary>
		internal void SendCardstandRequest()
		{
			RequestContext context = new RequestContext ();
			context.Owner = this;
			SoundManager.PauseBgm (false);
			context.SceneParams = new Dictionary<string, object> ();
			context.SceneParams.Add ("{0}%", this.TextLookup.GetValue<string> ("maxRecoveryPoint"));
			context.SceneParams.Add ("cross", SceneId.PresentBox);
			context.SceneParams.Add ("atk_type", this.TextLookup.GetObjectList<RewardPresentEntry> ("unionbattle_top_contribute_union_format", null));
			context.SceneParams.Add ("path", StoryCategory.CARD);
			context.SceneParams.Add ("common_filter", this.Menu.m_Data.IJPNDJHMKIM);
			Dictionary<string, object> dictionary2 = new Dictionary<string, object> ();
			if (this.Menu.m_CardParam != null) {
				dictionary2.Add ("[{0}]{1}", this.Menu.m_CardParam);
			}
			if (this.Menu.m_SelectCardID != 0u) {
				dictionary2.Add ("{0} / {1}", this.Menu.m_SelectCardID);
			}
			context.SceneParams.Add ("PopupGachaConsumeConfirm", dictionary2);
			context.Loader = new ScreenData (this.TextLookup.GetValue<object> ("getBefPointText"));
			VoiceDataManager.CheckVoiceAvailable (context.Loader, new Action<bool> (context.OnDownloadOrLengthLoaded));
		}

		/// <summary>
		/// Targets PresentBox with StoryCategory.MAIN, whereas SendCardstandRequest pairs
		/// PresentBox with CARD.
		/// </summary>
		internal void SendPresentListRequest()
		{
			RequestContext context = new RequestContext ();
			context.Owner = this;
			SoundManager.PauseBgm (false);
			context.SceneParams = new Dictionary<string, object> ();
			context.SceneParams.Add ("loop_time", this.TextLookup.GetValue<string> (":{0}/{1}"));
			context.SceneParams.Add ("start_scenario_id", SceneId.PresentBox);
			context.SceneParams.Add ("Battle", this.TextLookup.GetObjectList<RewardPresentEntry> ("000", null));
			context.SceneParams.Add ("Failed to ID", StoryCategory.MAIN);
			context.SceneParams.Add ("presentList", this.Menu.m_Data.FCFBANOOEGD ());
			Dictionary<string, object> dictionary2 = new Dictionary<string, object> ();
			if (this.Menu.m_CardParam != null) {
				dictionary2.Add ("billing_error_message", this.Menu.m_CardParam);
			}
			if (this.Menu.m_SelectCardID != 0u) {
				dictionary2.Add ("mission/dailyMissionList", this.Menu.m_SelectCardID);
			}
			context.SceneParams.Add ("mstPvpID", dictionary2);
			context.Loader = new ScreenData (this.TextLookup.GetValue<object> ("menu_com_title_skinship"));
			VoiceDataManager.CheckVoiceAvailable (context.Loader, new Action<bool> (context.OnMainMenuOrIphone5Loaded));
		}

		/// <summary>
		/// Calls StopBGM with true, which only this method and SendGachaEmissionsRequest do.
		/// </summary>
		internal void SendSupporterRequest()
		{
			RequestContext context = new RequestContext ();
			context.Owner = this;
			SoundManager.StopBGM (true);
			context.SceneParams = new Dictionary<string, object> ();
			context.SceneParams.Add ("mstEventSupporterID", this.TextLookup.GetValue<string> ("id"));
			context.SceneParams.Add ("type", SceneId.LoginBonus);
			context.SceneParams.Add ("確認", this.TextLookup.GetObjectList<RewardPresentEntry> ("appIdToken", null));
			context.SceneParams.Add ("option_gameoption_section_notice_operation", StoryCategory.CARD);
			context.SceneParams.Add ("skill", this.Menu.m_Data.IJPNDJHMKIM);
			Dictionary<string, object> dictionary2 = new Dictionary<string, object> ();
			if (this.Menu.m_CardParam != null) {
				dictionary2.Add ("&", this.Menu.m_CardParam);
			}
			if (this.Menu.m_SelectCardID != 0u) {
				dictionary2.Add ("PopupBattleHelpSelect", this.Menu.m_SelectCardID);
			}
			context.SceneParams.Add ("<ERj4Ib}P>", dictionary2);
			context.Loader = new ScreenData (this.TextLookup.GetValue<object> ("userID"));
			// OnIphone5OrMainMenuLoaded is passed here and nowhere else in these methods.
			VoiceDataManager.CheckVoiceAvailable (context.Loader, new Action<bool> (context.OnIphone5OrMainMenuLoaded));
		}

		/// <summary>
		/// The only Send method whose callback is OnTitleOrStoryLoaded; it targets
		/// SkinShipTransferPerfume.
		/// </summary>
		internal void SendBgmPlayRequest()
		{
			RequestContext context = new RequestContext ();
			context.Owner = this;
			SoundManager.PauseBgm (false);
			context.SceneParams = new Dictionary<string, object> ();
			context.SceneParams.Add ("dllist.txt", this.TextLookup.GetValue<string> ("item_resource_id"));
			context.SceneParams.Add ("mission2_complete_flg", SceneId.SkinShipTransferPerfume);
			context.SceneParams.Add ("back_menu", this.TextLookup.GetObjectList<RewardPresentEntry> ("skinship_magic_quartz_green", null));
			context.SceneParams.Add ("留まる", StoryCategory.MAIN);
			context.SceneParams.Add ("bgm_play", this.Menu.m_Data.FCFBANOOEGD ());
			Dictionary<string, object> dictionary2 = new Dictionary<string, object> ();
			if (this.Menu.m_CardParam != null) {
				dictionary2.Add ("last_login_str", this.Menu.m_CardParam);
			}
			if (this.Menu.m_SelectCardID != 0u) {
				dictionary2.Add ("id", this.Menu.m_SelectCardID);
			}
			context.SceneParams.Add ("eventText", dictionary2);
			context.Loader = new ScreenData (this.TextLookup.GetValue<object> ("effect"));
			VoiceDataManager.CheckVoiceAvailable (context.Loader, new Action<bool> (context.OnTitleOrStoryLoaded));
		}

		/// <summary>
		/// Stops music with false and ends with OnSceneEightOrBootLoaded, the callback also used by
		/// SendGachaEmissionsRequest.
		/// </summary>
		internal void SendIdRequest()
		{
			RequestContext context = new RequestContext ();
			context.Owner = this;
			SoundManager.StopBGM (false);
			context.SceneParams = new Dictionary<string, object> ();
			context.SceneParams.Add ("com_btn_m_off_red", this.TextLookup.GetValue<string> ("MenuStillStory"));
			context.SceneParams.Add ("settlementID", SceneId.ArmySelect);
			context.SceneParams.Add ("skp_icon_bottle_{0}", this.TextLookup.GetObjectList<RewardPresentEntry> ("空き容量が足りません。\n\nダウンロードを続けるには空き容量を増やしてから\nリトライをタップしてください。", null));
			context.SceneParams.Add ("Billing", StoryCategory.MAIN);
			// The value stored under "id" here does not survive, because it is overwritten later
			// in this method.
			context.SceneParams.Add ("id", this.Menu.m_Data.LHIEBEKINMB ());
			Dictionary<string, object> dictionary2 = new Dictionary<string, object> ();
			if (this.Menu.m_CardParam != null) {
				dictionary2.Add ("menu_prebox_name", this.Menu.m_CardParam);
			}
			if (this.Menu.m_SelectCardID != 0u) {
				dictionary2.Add ("on", this.Menu.m_SelectCardID);
			}
			// Uses the indexer rather than Add because "id" already holds an entry; Add would
			// throw ArgumentException. The assignment replaces the value added earlier, so "id"
			// ends up holding the nested dictionary.
			context.SceneParams["id"] = dictionary2;
			context.Loader = new ScreenData (this.TextLookup.GetValue<object> ("Boot"));
			VoiceDataManager.CheckVoiceAvailable (context.Loader, new Action<bool> (context.OnSceneEightOrBootLoaded));
		}

		/// <summary>
		/// Targets MainMenu and is the only method here that uses OnMainMenuOrDownloadLoaded.
		/// </summary>
		internal void SendUserFollowRequest()
		{
			RequestContext context = new RequestContext ();
			context.Owner = this;
			SoundManager.StopBGM (false);
			context.SceneParams = new Dictionary<string, object> ();
			context.SceneParams.Add ("exp", this.TextLookup.GetValue<string> ("#,0"));
			context.SceneParams.Add ("effect_show", SceneId.MainMenu);
			context.SceneParams.Add ("border_text", this.TextLookup.GetObjectList<RewardPresentEntry> ("point_receive_time", null));
			context.SceneParams.Add ("presentType", StoryCategory.CARD);
			context.SceneParams.Add ("PopupBattleRetireConf", this.Menu.m_Data.LHIEBEKINMB ());
			Dictionary<string, object> dictionary2 = new Dictionary<string, object> ();
			if (this.Menu.m_CardParam != null) {
				dictionary2.Add (".wav", this.Menu.m_CardParam);
			}
			if (this.Menu.m_SelectCardID != 0u) {
				dictionary2.Add ("000", this.Menu.m_SelectCardID);
			}
			context.SceneParams.Add ("user_follow", dictionary2);
			context.Loader = new ScreenData (this.TextLookup.GetValue<object> ("common_week_thursday"));
			VoiceDataManager.CheckVoiceAvailable (context.Loader, new Action<bool> (context.OnMainMenuOrDownloadLoaded));
		}

		/// <summary>
		/// The only Send method that targets StoryMenuSelect.
		/// </summary>
		internal void SendGachaEmissionsRequest()
		{
			RequestContext context = new RequestContext ();
			context.Owner = this;
			SoundManager.StopBGM (true);
			context.SceneParams = new Dictionary<string, object> ();
			context.SceneParams.Add ("_MainTex", this.TextLookup.GetValue<string> ("card_lv"));
			context.SceneParams.Add ("UnionBattleMainMenu", SceneId.StoryMenuSelect);
			context.SceneParams.Add ("evolution_card_id", this.TextLookup.GetObjectList<RewardPresentEntry> ("sort_no", null));
			context.SceneParams.Add ("option_gameoption_title", StoryCategory.CARD);
			context.SceneParams.Add ("Network error.", this.Menu.m_Data.IJPNDJHMKIM);
			Dictionary<string, object> dictionary2 = new Dictionary<string, object> ();
			if (this.Menu.m_CardParam != null) {
				dictionary2.Add ("total_exp", this.Menu.m_CardParam);
			}
			if (this.Menu.m_SelectCardID != 0u) {
				// Reuses a key from the outer dictionary, but this Add goes into the nested
				// dictionary, so no ArgumentException occurs.
				dictionary2.Add ("_MainTex", this.Menu.m_SelectCardID);
			}
			context.SceneParams.Add ("gacha/gachaEmissions", dictionary2);
			context.Loader = new ScreenData (this.TextLookup.GetValue<object> ("menu_prebox_gettitle"));
			VoiceDataManager.CheckVoiceAvailable (context.Loader, new Action<bool> (context.OnSceneEightOrBootLoaded));
		}

		/// <summary>
		/// Last request builder, following the same steps as the others, with
		/// SkinShipTransferPerfume, StoryCategory.MAIN and OnDownloadOrLengthLoaded.
		/// </summary>
		internal void SendHelpCardRequest()
		{
			RequestContext context = new RequestContext ();
			context.Owner = this;
			SoundManager.PauseBgm (false);
			context.SceneParams = new Dictionary<string, object> ();
			context.SceneParams.Add ("helpCardID", this.TextLookup.GetValue<string> ("settlementID"));
			context.SceneParams.Add ("criticalType", SceneId.SkinShipTransferPerfume);
			context.SceneParams.Add ("story_sub_title", this.TextLookup.GetObjectList<RewardPresentEntry> ("skinship_breakaway_list_popup_title", null));
			context.SceneParams.Add ("menu_com_title_pvpselect", StoryCategory.MAIN);
			// As in SendTutorialMainRequest, SendPresentListRequest and SendBgmPlayRequest, this
			// value comes from a call to FCFBANOOEGD.
			context.SceneParams.Add ("mst_chara_message", this.Menu.m_Data.FCFBANOOEGD ());
			Dictionary<string, object> dictionary2 = new Dictionary<string, object> ();
			if (this.Menu.m_CardParam != null) {
				dictionary2.Add ("com_symbol_{0:D3}", this.Menu.m_CardParam);
			}
			if (this.Menu.m_SelectCardID != 0u) {
				dictionary2.Add ("http://www-test.studio.example/test/faq/", this.Menu.m_SelectCardID);
			}
			// The nested dictionary goes under a key that occurs only once in this outer
			// dictionary, so Add is safe here.
			context.SceneParams.Add ("type", dictionary2);
			context.Loader = new ScreenData (this.TextLookup.GetValue<object> ("tutorial/mainStoryList"));
			VoiceDataManager.CheckVoiceAvailable (context.Loader, new Action<bool> (context.OnDownloadOrLengthLoaded));
		}
	}
}
