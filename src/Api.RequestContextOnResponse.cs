/*
 * Handles the text of a finished WWW reply for one pending request, and holds the callbacks that
 * resend that request. Each On...Response handler parses the reply as a JSON object. If parsing
 * fails, it logs the text, shows a popup, sets one flag and stops. Otherwise it copies a result
 * code, a count, a time, a number and a payload into shared Api state, may update and save the
 * option data, and applies the payload. It then picks one outcome in a fixed order: a story wait
 * coroutine, WaitForCompletion, a popup or retry coroutine on a nonzero result code, or OnSuccess.
 * The retry callbacks read Api.LastResponse or Api.GetSkillType() rather than the reply, so they
 * depend on a handler having stored that state first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using MiniJSON;

public partial class Api : SingletonMonoBehaviour<Api>
{
	private sealed partial class RequestContext
	{
		/// <summary>
		/// Reads the payload a handler stored in Api.LastResponse and resends through
		/// SendApiRequest only when the value under its key is 1; any other value ends the retry
		/// chain silently. The resend carries RetryCount - 1, so with RetryCount 3 the new request
		/// has 2, and the handlers' RetryCount checks eventually stop retrying.
		/// </summary>
		internal void RetryOnFlag()
		{
			DataReader reader = new DataReader( Api.LastResponse );

			if( reader.GetValue<int>("retryFlag") == 1 )
			{
				Owner.SendApiRequest( RequestPath, Parameters, OnSuccess, Continuation, ShowLoading, IgnoreCache, AllowCache, RetryCount - 1 );
			}
		}
		// the same resend under the names the other reply handlers give it
		internal void ResumeIfTypeOne() { RetryOnFlag(); }
		/// <summary>
		/// OnUserIdResponse passes this to RunRetryTimer as its retry callback.
		/// </summary>
		internal void RetryIfCountIsZero() { RetryOnFlag(); }
		/// <summary>
		/// OnCardResponse passes this to CreateRetryWaitRoutine as its retry callback.
		/// </summary>
		internal void RetryIfFlagThreeIsOne() { RetryOnFlag(); }
		internal void RetryIfUnionDisplayIndexIsOne() { RetryOnFlag(); }
		internal void RetryIfUserIdIsOne() { RetryOnFlag(); }
		internal void CheckRewardTypeAndRetry() { RetryOnFlag(); }
		internal void CheckShopBannerAndRetry() { RetryOnFlag(); }

		/// <summary>
		/// Used by OnTosResponse. Unlike RetryOnFlag, it reads Api.GetSkillType() instead of
		/// LastResponse, resends on a value of 0 rather than 1, and goes through SendCardRequest.
		/// It still passes RetryCount - 1.
		/// </summary>
		internal void RetryIfLetterUnset()
		{
			DataReader reader = new DataReader( Api.GetSkillType() );

			if( reader.GetValue<int>("chara_letter/chara_letter_") == 0 )
			{
				Owner.SendCardRequest( RequestPath, Parameters, OnSuccess, Continuation, ShowLoading, IgnoreCache, AllowCache, RetryCount - 1 );
			}
		}

		internal void OnTosResponse( WWW www )
		{
			// The overlay goes up before parsing, so it is already showing on the parse-failure
			// return below as well.
			if( ShowLoading ) ScreenManager.ShowOverlay();

			Dictionary<string, object> json = null;
			// A parse exception and a parse result that is not an object (for example a top-level
			// array, which the 'as' cast turns into null) both end up as null, so one check covers
			// malformed text.
			try
			{
				json = Json.Deserialize( www.text ) as Dictionary<string, object>;
			}
			catch
			{
				json = null;
			}

			// On this path ResultCode, LastResponse and the other shared values are left
			// unchanged. Any later reader of them therefore sees the values from the previous
			// reply.
			if( json == null )
			{
				DebugLog.LogError( www.text );
				Owner.ShowErrorPopup( Api.GetOpenMenuText() );
				Api.ApplyOfflineMode( false );
				return;
			}

			// These writes to Api state must happen before the branches below. The retry coroutine
			// and its callback read the result code and the payload from Api, not from this
			// reader.
			DataReader reader = new DataReader( json );
			Api.ResultCode = reader.GetValue<uint>("/webview/tos/agreement.html");
			Api.UpdateRetryCount( reader.GetValue<uint>("eventRaid/userReward") );
			Api.SetRequestTimeLate( reader.GetValue<DateTime>("chara_face") );
			Api.EventType = reader.GetValue<uint>("MenuEventAnnounce");
			Api.LastResponse = reader.GetValue<object>("haveEvolutionFlg");

			// Option data is loaded and saved only when one of these two key tests passes. Inside,
			// each version is overwritten only when the stored string differs from the reply's,
			// but Save runs even if neither changed.
			if( reader.HasDataKey("downloadVersion") || reader.IsNullOrHasKey("00") )
			{
				GameOptionData optionData = UserSession.GetOptionData();

				if( reader.HasDataKey("_") &&
				   !string.Equals( optionData.GetNewsVersion(), reader.GetValue<string>("com.unity3d.player.UnityPlayer") ) )
				{
					optionData.NewsVersion = reader.GetValue<string>("afterMaxFollow");
				}

				if( reader.IsKeyMissingOrTrue("chara_new") &&
				   !string.Equals( optionData.NoticeVersion, reader.GetValue<string>("targetUserId") ) )
				{
					optionData.SetNoticeVersion( reader.GetValue<string>("option_menu_button_news") );
				}

				optionData.Save( null );
			}

			if( Api.LastResponse != null ) Api.ApplyServerEventResponse( Api.LastResponse );
			// The done test reads the reply through the reader, not Api state, so
			// ApplyServerEventResponse on the line above cannot change it.
			bool isDone = ( reader.GetValue<uint>("option_gameoption_title") == 0 );

			// This branch comes first. A nonzero story value with IgnoreCache false wins over both
			// the done test and the result code, and OnSuccess is not called.
			if( Api.StoryScriptName != 0 && !IgnoreCache )
			{
				Owner.StartCoroutine( Owner.ProcessObjectResponseAsync( Api.GetSkillType() ) );
				Api.SetRequestingFlagLate( false );
				return;
			}

			if( isDone )
			{
				Owner.StartCoroutine( Owner.WaitForCompletion() );
				Api.SetRequestingFlag( false );
				return;
			}

			// A nonzero result code either gives up or retries. With RetryCount 0 or less it shows
			// the popup and sets offline mode. With RetryCount 2 it starts a retry wait whose
			// callback resends with 1.
			if( Api.ResultCode != 0 )
			{
				if( RetryCount <= 0 )
				{
					Owner.ShowConfirmPopup( Api.GetMiniItemThumbText() );
					Api.SetOfflineMode( true );
				}
				else
				{
					// The lambda captures this context. When the callback runs, it resends with
					// this request's path, parameters and callbacks, and reads whatever payload
					// Api holds at that moment.
					Owner.StartCoroutine( Owner.CreateRetryWaitRoutine( Api.ResultCode, Api.LastResponse, () => RetryIfLetterUnset(), Continuation ) );
				}
			}
			else if( OnSuccess != null )
			{
				OnSuccess( Api.GetSkillType() );
				Api.SetRequestingFlagLate( true );
			}
		}

		/// <summary>
		/// Follows the same flow as OnTosResponse, with its own overlay, keys and flag calls. It
		/// differs in three ways: it gives up when RetryCount is 1 or less, it applies and succeeds
		/// with different payload getters, and it uses ResumeIfTypeOne as its retry callback.
		/// </summary>
		internal void OnBannerResponse( WWW www )
		{
			if( ShowLoading ) ScreenManager.ShowEventOverlay();

			Dictionary<string, object> json = null;
			try
			{
				json = Json.Deserialize( www.text ) as Dictionary<string, object>;
			}
			catch
			{
				json = null;
			}

			if( json == null )
			{
				DebugLog.LogWarning( www.text );
				Owner.ShowAlertPopup( Api.GetItemListText() );
				Api.ApplyOfflineMode( false );
				return;
			}

			DataReader reader = new DataReader( json );
			Api.ResultCode = reader.GetValue<uint>("afterMaxFollow");
			Api.SetRetryCount( reader.GetValue<uint>("[war] ") );
			Api.SetRequestTimeAlt( reader.GetValue<DateTime>("banner_image") );
			Api.EventType = reader.GetValue<uint>("mst_enemy_id");
			Api.LastResponse = reader.GetValue<object>("/movie");

			if( reader.IsEmptyOrHasKey("common_no") || reader.HasKeyOrFalse("battlemenu_troopselect_bp") )
			{
				GameOptionData optionData = UserSession.GetOptionData();

				if( reader.IsEmptyOrHasKey("background") &&
				   !string.Equals( optionData.GetNewsVersion(), reader.GetValue<string>("pvpmenu_title") ) )
				{
					optionData.SetNewsVersion( reader.GetValue<string>("list_image") );
				}

				if( reader.HasDataKeyOrFalse("card_story_name") &&
				   !string.Equals( optionData.GetNoticeVersion(), reader.GetValue<string>("PopupOptionSns") ) )
				{
					optionData.SetNoticeVersion( reader.GetValue<string>("option_news_title") );
				}

				optionData.SaveData( null );
			}

			// Here the value from Api.GetSkillType() is applied, not the LastResponse just stored,
			// and it is applied only when non-null.
			if( Api.GetSkillType() != null ) Api.ApplyStoryResponse( Api.GetSkillType() );
			bool isDone = ( reader.GetValue<uint>("chapter_background_image") == 0 );

			if( Api.StoryScriptName != 0 && !IgnoreCache )
			{
				Owner.StartCoroutine( Owner.CreateWaitRoutine( Api.GetSkillType() ) );
				Api.SetOfflineMode( false );
				return;
			}

			if( isDone )
			{
				Owner.StartCoroutine( Owner.WaitForCompletion() );
				Api.SetRequestingFlagLate( false );
				return;
			}

			if( Api.GetResultCode() != 0 )
			{
				// The threshold here is 1, not 0. RetryCount 1 goes straight to the popup;
				// RetryCount 2 retries once with a resend carrying 1.
				if( RetryCount <= 1 )
				{
					Owner.ShowAlertPopup( Api.GetItemListText() );
					Api.SetOfflineMode( false );
				}
				else
				{
					Owner.StartCoroutine( Owner.RunRetryCoroutine( Api.GetResultCode(), Api.GetSkillType(), () => ResumeIfTypeOne(), Continuation ) );
				}
			}
			else if( OnSuccess != null )
			{
				OnSuccess( Api.LastResponse );
				Api.SetOfflineMode( false );
			}
		}

		/// <summary>
		/// Works the same way as RetryOnFlag but tests its own key. It resends through
		/// SendApiRequest with RetryCount - 1 only when that value is 1.
		/// </summary>
		internal void RetryOnFilesDirOne()
		{
			DataReader reader = new DataReader( Api.LastResponse );

			if( reader.GetValue<int>("getFilesDir") == 1 )
			{
				Owner.SendApiRequest( RequestPath, Parameters, OnSuccess, Continuation, ShowLoading, IgnoreCache, AllowCache, RetryCount - 1 );
			}
		}

		/// <summary>
		/// There is no yield in this method, so it is not an iterator. The overlay shows as soon as
		/// the method is called, not when the returned enumerator starts running. The enumerator
		/// itself comes from Owner.WaitForFlag.
		/// </summary>
		internal IEnumerator StartLoadWithOverlay( string message )
		{
			if( ShowLoading ) ScreenManager.ShowOverlay();
			return Owner.WaitForFlag( ShowLoading, message );
		}

		/// <summary>
		/// Same pattern as StartLoadWithOverlay, with a different overlay and
		/// Owner.WaitForFlagAsync; the overlay appears at call time.
		/// </summary>
		internal IEnumerator StartLoadWithAltOverlay( string message )
		{
			if( ShowLoading ) ScreenManager.ShowAltOverlay();
			return Owner.WaitForFlagAsync( ShowLoading, message );
		}

		/// <summary>
		/// OnRaidBossResponse passes this as its retry callback. It reads Api.LastResponse and
		/// resends through SendCardRequest with RetryCount - 1 when the value is 0.
		/// </summary>
		internal void RetryOnSpaceMarker()
		{
			DataReader reader = new DataReader( Api.LastResponse );

			if( reader.GetValue<int>(" s (") == 0 )
			{
				Owner.SendCardRequest( RequestPath, Parameters, OnSuccess, Continuation, ShowLoading, IgnoreCache, AllowCache, RetryCount - 1 );
			}
		}

		/// <summary>
		/// Same flow as OnTosResponse, with its own keys. A parse failure sets the requesting flag
		/// to true. A nonzero result code with RetryCount above 0 retries through ResumeIfBattle.
		/// </summary>
		internal void OnSkillInfoResponse( WWW www )
		{
			if( ShowLoading ) ScreenManager.ShowLoadingScreen();

			Dictionary<string, object> json = null;
			try
			{
				json = Json.Deserialize( www.text ) as Dictionary<string, object>;
			}
			catch
			{
				json = null;
			}

			if( json == null )
			{
				DebugLog.Log( www.text );
				Owner.ShowAlertPopup( Api.GetMiniItemThumbText() );
				// Only this flag is set before returning; no retry is scheduled, so the request
				// ends here.
				Api.SetRequestingFlag( true );
				return;
			}

			DataReader reader = new DataReader( json );
			Api.ResultCode = reader.GetValue<uint>("mst_chara_message_id");
			Api.UpdateRetryCount( reader.GetValue<uint>("status_total_power") );
			Api.SetRequestTime( reader.GetValue<DateTime>("gachaResultList") );
			Api.EventType = reader.GetValue<uint>("present_count");
			Api.LastResponse = reader.GetValue<object>("¥n");

			if( reader.IsNullOrHasKey("skill_info") || reader.IsNullOrHasKey("https://devstable-cdn.studio.example") )
			{
				GameOptionData optionData = UserSession.GetCurrentOptionData();

				if( reader.IsEmptyOrHasKey("deckDataList") &&
				   !string.Equals( optionData.NewsVersion, reader.GetValue<string>("time") ) )
				{
					optionData.SetNewsVersion( reader.GetValue<string>("id") );
				}

				if( reader.HasDataKey("gacha_consume_confirm_popup_not_billing_item") &&
				   !string.Equals( optionData.NoticeVersion, reader.GetValue<string>("userRewardList") ) )
				{
					optionData.NoticeVersion = reader.GetValue<string>("back_menu");
				}

				optionData.SaveData( null );
			}

			if( Api.LastResponse != null ) Api.ApplyUserData( Api.LastResponse );
			bool isDone = ( reader.GetValue<uint>("element_id") == 0 );

			// The story branch sets IsOfflineMode to true and the done branch sets it to false;
			// each returns before the result code is checked.
			if( Api.StoryScriptName != 0 && !IgnoreCache )
			{
				Owner.StartCoroutine( Owner.CreateWaitRoutine( Api.GetSkillType() ) );
				Api.IsOfflineMode = true;
				return;
			}

			if( isDone )
			{
				Owner.StartCoroutine( Owner.WaitForCompletion() );
				Api.IsOfflineMode = false;
				return;
			}

			if( Api.GetResultCode() != 0 )
			{
				if( RetryCount <= 0 )
				{
					Owner.ShowAlertPopup( Api.GetOpenMenuText() );
					Api.SetRequestingFlag( true );
				}
				else
				{
					Owner.StartCoroutine( Owner.CreateRetryWaitRoutine( Api.ResultCode, Api.LastResponse, () => ResumeIfBattle(), Continuation ) );
				}
			}
			else if( OnSuccess != null )
			{
				OnSuccess( Api.GetSkillType() );
				Api.SetRequestingFlagLate( true );
			}
		}

		/// <summary>
		/// Unlike the other retry callbacks, this one passes RetryCount unchanged, so a resend
		/// through here does not use up a retry. It resends through SendCardRequest when the value
		/// read from Api.LastResponse is 0.
		/// </summary>
		internal void ResumeIfBattle()
		{
			DataReader reader = new DataReader( Api.LastResponse );

			if( reader.GetValue<int>("userID") == 0 )
			{
				Owner.SendCardRequest( RequestPath, Parameters, OnSuccess, Continuation, ShowLoading, IgnoreCache, AllowCache, RetryCount );
			}
		}

		/// <summary>
		/// This method is not an iterator, so the overlay shows when it is called; the enumerator
		/// comes from Owner.WaitForFlagSequence.
		/// </summary>
		internal IEnumerator StartLoadWithEventOverlay( string message )
		{
			if( ShowLoading ) ScreenManager.ShowEventOverlay();
			return Owner.WaitForFlagSequence( ShowLoading, message );
		}

		/// <summary>
		/// Same flow as the other handlers, with three differences: it writes StillListDate
		/// directly, calls SetServerVersion where some handlers set EventType, and retries through
		/// RunRetryTimer with RetryIfCountIsZero.
		/// </summary>
		internal void OnUserIdResponse( WWW www )
		{
			if( ShowLoading ) ScreenManager.ShowAltOverlay();

			Dictionary<string, object> json = null;
			try
			{
				json = Json.Deserialize( www.text ) as Dictionary<string, object>;
			}
			catch
			{
				json = null;
			}

			if( json == null )
			{
				DebugLog.LogWarning( www.text );
				Owner.ShowErrorPopup( Api.ConnectFailedText );
				Api.SetRequestingFlagLate( false );
				return;
			}

			DataReader reader = new DataReader( json );
			Api.ResultCode = reader.GetValue<uint>("userID");
			Api.SetRetryCount( reader.GetValue<uint>("") );
			Api.StillListDate = reader.GetValue<DateTime>("00");
			Api.SetServerVersion( reader.GetValue<uint>("popup_autoedit_title") );
			Api.LastResponse = reader.GetValue<object>("id");

			if( reader.HasKeyOrFalse("userID") || reader.HasDataKey("master/") )
			{
				GameOptionData optionData = UserSession.GetSavedOptionData();

				if( reader.HasKeyOrFalse("background") &&
				   !string.Equals( optionData.GetBannerVersion(), reader.GetValue<string>("処理済みのデータがあるので削除を行います。") ) )
				{
					optionData.SetBannerVersion( reader.GetValue<string>("n") );
				}

				if( reader.IsKeyMissingOrTrue("ulh") &&
				   !string.Equals( optionData.GetNoticeId(), reader.GetValue<string>("×{0}") ) )
				{
					optionData.SetNoticeId( reader.GetValue<string>("") );
				}

				optionData.SaveAll( null );
			}

			if( Api.LastResponse != null ) Api.ApplyGameSyncResponse( Api.LastResponse );
			bool isDone = ( reader.GetValue<uint>("questListType") == 0 );

			if( Api.GetStoryScriptName() != 0 && !IgnoreCache )
			{
				Owner.StartCoroutine( Owner.ProcessObjectResponse( Api.GetSkillType() ) );
				Api.SetOfflineMode( false );
				return;
			}

			if( isDone )
			{
				Owner.StartCoroutine( Owner.WaitForCompletion() );
				Api.IsOfflineMode = false;
				return;
			}

			if( Api.GetResultCode() != 0 )
			{
				if( RetryCount <= 0 )
				{
					Owner.ShowConfirmPopup( Api.ConnectFailedText );
					Api.SetRequestingFlag( true );
				}
				else
				{
					Owner.StartCoroutine( Owner.RunRetryTimer( Api.ResultCode, Api.LastResponse, () => RetryIfCountIsZero(), Continuation ) );
				}
			}
			else if( OnSuccess != null )
			{
				OnSuccess( Api.GetSkillType() );
				Api.SetOfflineMode( false );
			}
		}

		/// <summary>
		/// Shows the sub-count loading display at call time when ShowLoading is set, then returns
		/// Owner.WaitForFlag.
		/// </summary>
		internal IEnumerator StartLoadWithSubCount( string message )
		{
			if( ShowLoading ) ScreenManager.LoadingSubCount();
			return Owner.WaitForFlag( ShowLoading, message );
		}

		/// <summary>
		/// Shows the alternate overlay at call time, then returns Owner.WaitForFlag.
		/// </summary>
		internal IEnumerator StartLoadWithLoadingScreen( string message )
		{
			if( ShowLoading ) ScreenManager.ShowAltOverlay();
			return Owner.WaitForFlag( ShowLoading, message );
		}

		/// <summary>
		/// Reads Api.LastResponse and resends through SendApiRequest with RetryCount - 1 when the
		/// value under its key is 1.
		/// </summary>
		internal void RetryOnPersonalStatusOne()
		{
			DataReader reader = new DataReader( Api.LastResponse );

			if( reader.GetValue<int>("mst_personal_status_id") == 1 )
			{
				Owner.SendApiRequest( RequestPath, Parameters, OnSuccess, Continuation, ShowLoading, IgnoreCache, AllowCache, RetryCount - 1 );
			}
		}

		/// <summary>
		/// Same flow as the other handlers, with three differences: the reply counts as done when
		/// its value is 1, not 0; it gives up when RetryCount is 1 or less; and success calls
		/// ApplyOfflineMode(true).
		/// </summary>
		internal void OnCardResponse( WWW www )
		{
			if( ShowLoading ) ScreenManager.ShowCardOverlay();

			Dictionary<string, object> json = null;
			try
			{
				json = Json.Deserialize( www.text ) as Dictionary<string, object>;
			}
			catch
			{
				json = null;
			}

			if( json == null )
			{
				DebugLog.Log( www.text );
				Owner.ShowConfirmPopup( Api.GetItemListText() );
				Api.SetRequestingFlagAlt( true );
				return;
			}

			DataReader reader = new DataReader( json );
			Api.ResultCode = reader.GetValue<uint>("mst_card_id");
			Api.SetRetryCount( reader.GetValue<uint>("000") );
			Api.SetRequestTimeLate( reader.GetValue<DateTime>("com_btn_m_off_white") );
			Api.SetServerVersion( reader.GetValue<uint>("selected_card_id") );
			Api.LastResponse = reader.GetValue<object>(".unity3d");

			if( reader.IsEmptyOrHasKey("waveReward") || reader.IsNullOrHasKey("mstCardID") )
			{
				GameOptionData optionData = UserSession.GetCurrentOptionData();

				if( reader.IsEmptyOrHasKey("quest/") &&
				   !string.Equals( optionData.GetEventVersion(), reader.GetValue<string>("password") ) )
				{
					optionData.SetBannerVersion( reader.GetValue<string>("ultra_wipe_start") );
				}

				if( reader.IsEmptyOrHasKey("enemy_spr") &&
				   !string.Equals( optionData.GetNoticeId(), reader.GetValue<string>("receive_type") ) )
				{
					optionData.NoticeVersion = reader.GetValue<string>("status_lvl2");
				}

				optionData.SaveData( null );
			}

			if( Api.GetSkillType() != null ) Api.ApplyUserData( Api.GetSkillType() );
			// A value of 1 marks the reply as done and 0 does not, which is the opposite of
			// OnTosResponse. A missing key gives 0 only if GetValue returns the type's default.
			bool isDone = ( reader.GetValue<uint>("tutorial/dialogProgress") == 1 );

			if( Api.GetStoryScriptName() != 0 && !IgnoreCache )
			{
				Owner.StartCoroutine( Owner.ProcessObjectResponseAsync( Api.LastResponse ) );
				Api.SetRequestingFlagLate( false );
				return;
			}

			if( isDone )
			{
				Owner.StartCoroutine( Owner.WaitForCompletion() );
				Api.SetRequestingFlag( true );
				return;
			}

			if( Api.GetResultCode() != 0 )
			{
				if( RetryCount <= 1 )
				{
					Owner.ShowAlertPopup( Api.ConnectFailedText );
					Api.ApplyOfflineMode( false );
				}
				else
				{
					Owner.StartCoroutine( Owner.CreateRetryWaitRoutine( Api.GetResultCode(), Api.GetSkillType(), () => RetryIfFlagThreeIsOne(), Continuation ) );
				}
			}
			else if( OnSuccess != null )
			{
				OnSuccess( Api.GetSkillType() );
				Api.ApplyOfflineMode( true );
			}
		}

		/// <summary>
		/// Here the story value is set from this reply itself. The story branch below therefore
		/// depends on this response, not only on earlier state.
		/// </summary>
		internal void OnChapterResponse( WWW www )
		{
			if( ShowLoading ) ScreenManager.ShowLoadingScreen();

			Dictionary<string, object> json = null;
			try
			{
				json = Json.Deserialize( www.text ) as Dictionary<string, object>;
			}
			catch
			{
				json = null;
			}

			if( json == null )
			{
				DebugLog.Log( www.text );
				Owner.ShowConfirmPopup( Api.ConnectFailedText );
				Api.ApplyOfflineMode( true );
				return;
			}

			DataReader reader = new DataReader( json );
			Api.ResultCode = reader.GetValue<uint>("chara_name/chara_name_");
			// The story check at the branch below reads this value after ApplyCommonResponse has
			// run. Code in that call could still change it before the check.
			Api.SetStoryScriptName( reader.GetValue<uint>("menu_com_title_mainstory") );
			Api.SetServerTime( reader.GetValue<DateTime>("mst_daily_mission_id") );
			Api.SetServerVersion( reader.GetValue<uint>("chapter_title") );
			Api.LastResponse = reader.GetValue<object>("000");

			if( reader.HasKeyOrFalse("]") || reader.HasKeyOrFalse("データ引き継ぎ") )
			{
				GameOptionData optionData = UserSession.GetOptionData();

				if( reader.HasDataKey("ef_battle_atk_en_{0}{1}") &&
				   !string.Equals( optionData.GetBannerVersion(), reader.GetValue<string>("userName") ) )
				{
					optionData.SetEventVersion( reader.GetValue<string>("com_icon_rank_{0}") );
				}

				if( reader.HasKeyOrFalse("friendUserID") &&
				   !string.Equals( optionData.NoticeVersion, reader.GetValue<string>("first_rewards") ) )
				{
					optionData.SetNoticeId( reader.GetValue<string>("userID") );
				}

				optionData.Flush( null );
			}

			if( Api.LastResponse != null ) Api.ApplyCommonResponse( Api.LastResponse );
			// As in OnCardResponse, 1 marks the reply as done.
			bool isDone = ( reader.GetValue<uint>("_Color") == 1 );

			if( Api.GetStoryScriptName() != 0 && !IgnoreCache )
			{
				Owner.StartCoroutine( Owner.CreateWaitRoutine( Api.GetSkillType() ) );
				Api.SetRequestingFlag( false );
				return;
			}

			if( isDone )
			{
				Owner.StartCoroutine( Owner.WaitForCompletion() );
				Api.SetRequestingFlagLate( true );
				return;
			}

			if( Api.ResultCode != 0 )
			{
				if( RetryCount <= 0 )
				{
					Owner.ShowErrorPopup( Api.ConnectFailedText );
					Api.SetRequestingFlagLate( false );
				}
				else
				{
					// The retry callback is RetryIfUsrIdUnset, which reads Api.GetSkillType() when
					// it runs.
					Owner.StartCoroutine( Owner.CreateRetryWaitRoutine( Api.ResultCode, Api.GetSkillType(), () => RetryIfUsrIdUnset(), Continuation ) );
				}
			}
			else if( OnSuccess != null )
			{
				OnSuccess( Api.GetSkillType() );
				Api.SetRequestingFlagAlt( true );
			}
		}

		/// <summary>
		/// Same structure as OnChapterResponse, including setting the story value from the reply.
		/// The retry callback is RetryOnSpaceMarker, and success passes Api.LastResponse to
		/// OnSuccess.
		/// </summary>
		internal void OnRaidBossResponse( WWW www )
		{
			if( ShowLoading ) ScreenManager.ShowAltOverlay();

			Dictionary<string, object> json = null;
			try
			{
				json = Json.Deserialize( www.text ) as Dictionary<string, object>;
			}
			catch
			{
				json = null;
			}

			if( json == null )
			{
				DebugLog.LogWarning( www.text );
				Owner.ShowConfirmPopup( Api.GetFrameNameFormat() );
				Api.ApplyOfflineMode( true );
				return;
			}

			DataReader reader = new DataReader( json );
			Api.ResultCode = reader.GetValue<uint>("/movie");
			Api.SetStoryScriptName( reader.GetValue<uint>("evolution_raid_boss_image") );
			Api.SetRequestTimeAlt( reader.GetValue<DateTime>("atkEff") );
			Api.SetServerVersion( reader.GetValue<uint>("senbura_srv.sav") );
			Api.LastResponse = reader.GetValue<object>("hp");

			if( reader.IsNullOrHasKey("name") || reader.HasDataKey("coop_item_receive_notachieve") )
			{
				GameOptionData optionData = UserSession.GetOptionData();

				if( reader.IsNullOrHasKey("type") &&
				   !string.Equals( optionData.GetEventVersion(), reader.GetValue<string>("menu_prebox_list_warningtitle") ) )
				{
					optionData.SetEventVersion( reader.GetValue<string>("senbura_usr.sav") );
				}

				if( reader.HasDataKey("border_count") &&
				   !string.Equals( optionData.GetNoticeId(), reader.GetValue<string>("- レイドボスに敗北しました。\nボス出現画面より再挑戦することができます。\n※再挑戦時、フレンドのデッキを借りて戦うことも\n可能です。") ) )
				{
					optionData.SetNoticeId( reader.GetValue<string>("jp.clinks.lib.notification.NotificationManager") );
				}

				optionData.SaveAll( null );
			}

			if( Api.GetSkillType() != null ) Api.ApplyUserData( Api.GetSkillType() );
			bool isDone = ( reader.GetValue<uint>("mst_skill") == 1 );

			if( Api.GetStoryScriptName() != 0 && !IgnoreCache )
			{
				Owner.StartCoroutine( Owner.ProcessObjectResponse( Api.GetSkillType() ) );
				Api.IsOfflineMode = true;
				return;
			}

			if( isDone )
			{
				Owner.StartCoroutine( Owner.WaitForCompletion() );
				Api.SetRequestingFlagLate( false );
				return;
			}

			if( Api.GetResultCode() != 0 )
			{
				// The threshold here is 0: RetryCount 1 still retries once, and the resend carries
				// 0.
				if( RetryCount <= 0 )
				{
					Owner.ShowConfirmPopup( Api.GetMiniItemThumbText() );
					Api.SetRequestingFlagLate( true );
				}
				else
				{
					Owner.StartCoroutine( Owner.CreateRetryWaitRoutine( Api.GetResultCode(), Api.GetSkillType(), () => RetryOnSpaceMarker(), Continuation ) );
				}
			}
			else if( OnSuccess != null )
			{
				OnSuccess( Api.LastResponse );
				Api.SetOfflineMode( false );
			}
		}

		/// <summary>
		/// OnChapterResponse passes this as its retry callback. It reads Api.GetSkillType() and
		/// resends through SendApiRequest with RetryCount - 1 when the value is 0.
		/// </summary>
		internal void RetryIfUsrIdUnset()
		{
			DataReader reader = new DataReader( Api.GetSkillType() );

			if( reader.GetValue<int>("usrId") == 0 )
			{
				Owner.SendApiRequest( RequestPath, Parameters, OnSuccess, Continuation, ShowLoading, IgnoreCache, AllowCache, RetryCount - 1 );
			}
		}
	}
}
