/*
 * Handles the text replies of server requests for a RequestContext nested in Api, with one handler
 * per kind of reply plus helpers that build wait routines or send a request again. Each handler
 * follows the same path: it updates the loading screen when ShowLoading is set, and parses the
 * reply with MiniJSON. On a parse failure it logs the raw text, shows a popup and sets an Api
 * flag. Otherwise it copies a result code, a second counter, a time, an event type and a payload
 * into Api's static state, may update the session's GameOptionData, and applies the payload. It
 * then takes at most one outcome, checked in a fixed order: a cached-object coroutine, a wait
 * coroutine, a retry or error popup for a nonzero result code, or the OnSuccess callback.
 */
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

public partial class Api : SingletonMonoBehaviour<Api>
{
    private sealed partial class RequestContext
    {
        /// <summary>
        /// Processes a finished main request. The branches below read the Api statics written a few
        /// lines later, so those writes must stay ahead of every check. The handler returns early
        /// on a parse failure, a nonzero story script name when IgnoreCache is off, or a set wait
        /// flag. Only then does it look at the result code.
        /// </summary>
        internal void HandleMainResponse(WWW www)
        {
            // The loading indicator is updated before parsing, so it changes even when the reply
            // turns out to be unreadable.
            if (ShowLoading)
            {
                ScreenManager.EANIPPKAKGF();
            }
            Dictionary<string, object> dictionary;
            // The bare catch turns any parser exception into null. The `as` cast also gives null
            // for JSON that is valid but not an object, such as an array or a number. Both cases
            // end in the same failure branch below.
            try
            {
                dictionary = (MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>);
            }
            catch
            {
                dictionary = null;
            }
            // Failure path: the raw reply is logged, the user sees a popup, and offline mode is
            // applied with false. Nothing in Api's result fields is touched in this case, so they
            // keep the values from the previous reply.
            if (dictionary == null)
            {
                DebugLog.FBOPGNPKANE(www.text);
                Owner.ShowConfirmPopup(Api.GetItemListText());
                Api.ApplyOfflineMode(false);
                return;
            }
            // DataReader wraps the parsed dictionary, and every value below is read through its
            // typed GetValue calls.
            DataReader dataReader = new DataReader(dictionary);
            // These five reads overwrite the shared Api state that the rest of this handler and
            // later callers depend on. ResultCode decides between the retry path and the success
            // path. StoryScriptName, when nonzero, takes the cached-object branch first.
            Api.ResultCode = dataReader.GetValue<uint>("menu_prebox_name");
            Api.StoryScriptName = dataReader.GetValue<uint>("rejectHealCallback");
            Api.SetCachedServerTime(dataReader.GetValue<System.DateTime>("gacha_consume_confirm_popup_use_item"));
            Api.EventType = dataReader.GetValue<uint>("mstEventStoryID");
            Api.LastResponse = dataReader.GetValue<object>("eventRaidData");
            // Session option data is only touched when either key check passes. Each of the two
            // string fields is written only when the incoming value differs from the stored one,
            // which avoids needless writes.
            if (dataReader.HasDataKeyOrFalse("card/") || dataReader.HasKeyOrFalse("UserCardData"))
            {
                GameOptionData optionData = UserSession.CNJCOFPHBOL();
                if (dataReader.HasDataKeyOrFalse("open_menu") && !string.Equals(optionData.EDPJMDPBOCF(), dataReader.GetValue<string>("appAccessToken")))
                {
                    optionData.LKJNNPHLDAF(dataReader.GetValue<string>("charaID"));
                }
                if (dataReader.HasDataKey("item/mini/item_thum_mini_") && !string.Equals(optionData.FOKNGKCMLLM(), dataReader.GetValue<string>("face")))
                {
                    optionData.EFELOHGGINK(dataReader.GetValue<string>("actionTypeValue"));
                }
                // Called after both possible updates, whether or not either field changed.
                optionData.KJNAJKHLNEB(null);
            }
            // The payload returned by GetSkillType is applied only when it is non-null, so an
            // empty reply skips this step without an exception.
            if (Api.GetSkillType() != null)
            {
                Api.ApplyStoryResponse(Api.GetSkillType());
            }
            // The wait flag is true only when the value equals exactly 1. Any other number, for
            // example 2, leaves it false.
            bool flag = dataReader.GetValue<uint>("mainStory") == 1U;
            // The check order matters: a nonzero story script name wins over the wait flag and the
            // result code. With IgnoreCache set, this branch is skipped and the flag is checked
            // next.
            if (Api.StoryScriptName != 0U && !IgnoreCache)
            {
                Owner.StartCoroutine(Owner.ProcessObjectResponse(Api.LastResponse));
                Api.IsOfflineMode = true;
                return;
            }
            if (flag)
            {
                Owner.StartCoroutine(Owner.WaitForCompletion());
                Api.IsOfflineMode = true;
                return;
            }
            // A nonzero result code with RetryCount at 0 or below ends in a popup. With RetryCount
            // 2, for example, a retry timer coroutine is started instead, and it carries the
            // Continuation along.
            if (Api.ResultCode != 0U)
            {
                if (RetryCount <= 0)
                {
                    Owner.ShowConfirmPopup(Api.GetFrameNameFormat());
                    Api.SetRequestingFlag(true);
                }
                else
                {
                    Owner.StartCoroutine(Owner.RunRetryTimer(Api.GetResultCode(), Api.GetSkillType(), new System.Action(RetryIfUnionDisplayIndexIsOne), Continuation));
                }
            }
            else if (OnSuccess != null)
            {
                OnSuccess(Api.GetSkillType());
                Api.SetRequestingFlagLate(false);
            }
        }

        /// <summary>
        /// Not an iterator (there is no yield), so the loading-screen call runs at once when this
        /// method is called. The caller gets back the wait enumerator unstarted and must run it
        /// itself.
        /// </summary>
        internal IEnumerator CreateMainRoutine(string flagKey)
        {
            if (ShowLoading)
            {
                ScreenManager.LoadingSubCount();
            }
            return Owner.WaitForFlagAsync(ShowLoading, flagKey);
        }

        /// <summary>
        /// Same flow as HandleMainResponse, but with different reply keys, a different payload step
        /// and different flag calls. On a parse failure it applies offline mode with true, and on
        /// success it also applies offline mode with true.
        /// </summary>
        internal void HandleSubResponse(WWW www)
        {
            if (ShowLoading)
            {
                ScreenManager.IHCPJCOCABG();
            }
            Dictionary<string, object> dictionary;
            try
            {
                dictionary = (MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>);
            }
            catch
            {
                dictionary = null;
            }
            if (dictionary == null)
            {
                DebugLog.FBOPGNPKANE(www.text);
                Owner.ShowConfirmPopup(Api.ConnectFailedText);
                Api.ApplyOfflineMode(true);
                return;
            }
            DataReader dataReader = new DataReader(dictionary);
            Api.ResultCode = dataReader.GetValue<uint>("mainstory_menu_title");
            // Retry count and server time are both read from the same key here, one as a uint and
            // one as a DateTime.
            Api.SetRetryCount(dataReader.GetValue<uint>("mstCardID"));
            Api.SetServerTime(dataReader.GetValue<System.DateTime>("mstCardID"));
            Api.EventType = dataReader.GetValue<uint>("event_type");
            Api.LastResponse = dataReader.GetValue<object>("mst_chara");
            // The session option update follows the same pattern as in the other handlers: compare
            // each stored string with the incoming one, write only on a difference, then make the
            // final call with null.
            if (dataReader.IsEmptyOrHasKey("battleData") || dataReader.IsKeyMissingOrTrue("menu_prebox_btn_tab_list"))
            {
                GameOptionData optionData = UserSession.CNJCOFPHBOL();
                if (dataReader.IsNullOrHasKey("PopupEventRule") && !string.Equals(optionData.IPEMAMEKEEA(), dataReader.GetValue<string>("#ffffffff")))
                {
                    optionData.LPBGJJDCMCP(dataReader.GetValue<string>("HitCallback"));
                }
                if (dataReader.IsEmptyOrHasKey("mst_enemy_skill_id") && !string.Equals(optionData.FOPDBKHJDDP, dataReader.GetValue<string>("Total Reserved Mem:")))
                {
                    optionData.EACAMOOPAGC(dataReader.GetValue<string>("breakaway_state"));
                }
                optionData.LHIFJJHLACB(null);
            }
            // The user-data payload is applied only when GetSkillType returns non-null.
            if (Api.GetSkillType() != null)
            {
                Api.ApplyUserData(Api.GetSkillType());
            }
            bool flag = dataReader.GetValue<uint>("billing_purchase_error_message") == 1U;
            // StoryScriptName is not assigned in this handler. The value checked here is whatever
            // Api holds at this point.
            if (Api.StoryScriptName != 0U && !IgnoreCache)
            {
                Owner.StartCoroutine(Owner.CreateWaitRoutine(Api.LastResponse));
                Api.SetRequestingFlagLate(false);
                return;
            }
            if (flag)
            {
                Owner.StartCoroutine(Owner.WaitForCompletion());
                Api.SetRequestingFlagAlt(true);
                return;
            }
            // The retry decision reads the result code through GetResultCode() rather than the
            // field. The threshold is the same as in the main handler: RetryCount 0 or below shows
            // an error popup.
            if (Api.GetResultCode() != 0U)
            {
                if (RetryCount <= 0)
                {
                    Owner.ShowErrorPopup(Api.GetOpenMenuText());
                    Api.SetRequestingFlag(true);
                }
                else
                {
                    // The retry coroutine receives the result code, the last payload,
                    // ResumeIfTypeOne as the action and the original Continuation.
                    Owner.StartCoroutine(Owner.CreateRetryCheckRoutine(Api.ResultCode, Api.LastResponse, new System.Action(ResumeIfTypeOne), Continuation));
                }
            }
            else if (OnSuccess != null)
            {
                OnSuccess(Api.GetSkillType());
                Api.ApplyOfflineMode(true);
            }
        }

        /// <summary>
        /// Returns the wait-sequence enumerator without starting it. The loading-screen call runs
        /// right away because this is a plain method, not an iterator.
        /// </summary>
        internal IEnumerator CreateSubRoutine(string flagKey)
        {
            if (ShowLoading)
            {
                ScreenManager.KNPODEIENII();
            }
            return Owner.WaitForFlagSequence(ShowLoading, flagKey);
        }

        /// <summary>
        /// Sends the same request again when the card field of the current payload reads 0. All
        /// stored request settings are reused, and RetryCount - 0 passes the same count through.
        /// </summary>
        internal void ProceedWithCard()
        {
            // Reads from GetSkillType(), not from LastResponse, unlike ProceedWithEventRaid below.
            DataReader dataReader = new DataReader(Api.GetSkillType());
            if (dataReader.GetValue<int>("mstCardID") == 0)
            {
                Owner.SendApiRequest(RequestPath, Parameters, OnSuccess, Continuation, ShowLoading, IgnoreCache, AllowCache, RetryCount - 0);
            }
        }

        /// <summary>
        /// Sends a card request again with the original path, parameters, callbacks and flags when
        /// the event raid field of LastResponse is 0. RetryCount is passed through unchanged.
        /// </summary>
        internal void ProceedWithEventRaid()
        {
            DataReader dataReader = new DataReader(Api.LastResponse);
            if (dataReader.GetValue<int>("eventRaid/top") == 0)
            {
                Owner.SendCardRequest(RequestPath, Parameters, OnSuccess, Continuation, ShowLoading, IgnoreCache, AllowCache, RetryCount - 0);
            }
        }

        /// <summary>
        /// Reply handler for the top request. On a parse failure it shows an alert and sets the
        /// requesting flag to true instead of changing offline mode.
        /// </summary>
        internal void HandleTopResponse(WWW www)
        {
            if (ShowLoading)
            {
                ScreenManager.IHCPJCOCABG();
            }
            Dictionary<string, object> dictionary;
            try
            {
                dictionary = (MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>);
            }
            catch
            {
                dictionary = null;
            }
            if (dictionary == null)
            {
                DebugLog.JPMIECKMBGL(www.text);
                Owner.ShowAlertPopup(Api.GetOpenMenuText());
                Api.SetRequestingFlag(true);
                return;
            }
            DataReader dataReader = new DataReader(dictionary);
            // Story script name and request time are set through setter methods here, not by field
            // assignment, before the same event type and payload reads as in the other handlers.
            Api.ResultCode = dataReader.GetValue<uint>("type");
            Api.SetStoryScriptName(dataReader.GetValue<uint>("rewardDataList"));
            Api.SetRequestTimeAlt(dataReader.GetValue<System.DateTime>("favorite_chara_id"));
            Api.EventType = dataReader.GetValue<uint>(",");
            Api.LastResponse = dataReader.GetValue<object>("PopupDescription");
            // The option data comes from a different UserSession accessor than in the main
            // handler. The second field is assigned directly through its property.
            if (dataReader.IsNullOrHasKey("type") || dataReader.HasDataKeyOrFalse("userID"))
            {
                GameOptionData optionData = UserSession.DFHKOPMBMEE();
                if (dataReader.IsEmptyOrHasKey("[") && !string.Equals(optionData.EDPJMDPBOCF(), dataReader.GetValue<string>("PopupNameList")))
                {
                    optionData.LPBGJJDCMCP(dataReader.GetValue<string>("ElnotecBV_{0}"));
                }
                if (dataReader.HasDataKeyOrFalse("color") && !string.Equals(optionData.FOPDBKHJDDP, dataReader.GetValue<string>("presentList")))
                {
                    optionData.FOPDBKHJDDP = dataReader.GetValue<string>("userCardDataList");
                }
                optionData.ANKAOKBHMMA(null);
            }
            if (Api.GetSkillType() != null)
            {
                Api.ApplyServerEventResponse(Api.GetSkillType());
            }
            // The wait flag here is true when the value equals 0, the reverse of the main
            // handler's test against 1.
            bool flag = dataReader.GetValue<uint>("option_menu_button_officialsite") == 0U;
            // The cached branch passes GetSkillType() to ProcessObjectResponse and clears the
            // requesting flag before returning.
            if (Api.StoryScriptName != 0U && !IgnoreCache)
            {
                Owner.StartCoroutine(Owner.ProcessObjectResponse(Api.GetSkillType()));
                Api.SetRequestingFlag(false);
                return;
            }
            if (flag)
            {
                Owner.StartCoroutine(Owner.WaitForCompletion());
                Api.ApplyOfflineMode(true);
                return;
            }
            // Retry threshold is 0: RetryCount 0 shows the connect-failed error popup, and
            // RetryCount 1 or more starts RetryIfUserIdIsOne through a retry timer.
            if (Api.GetResultCode() != 0U)
            {
                if (RetryCount <= 0)
                {
                    Owner.ShowErrorPopup(Api.ConnectFailedText);
                    Api.SetRequestingFlag(false);
                }
                else
                {
                    Owner.StartCoroutine(Owner.RunRetryTimer(Api.ResultCode, Api.LastResponse, new System.Action(RetryIfUserIdIsOne), Continuation));
                }
            }
            else if (OnSuccess != null)
            {
                OnSuccess(Api.GetSkillType());
                Api.ApplyOfflineMode(false);
            }
        }

        /// <summary>
        /// Sends the request again only when the chara field equals 1, and lowers the retry budget
        /// by one. For example, RetryCount 3 sends again with 2.
        /// </summary>
        internal void ProceedWithChara()
        {
            DataReader dataReader = new DataReader(Api.GetSkillType());
            if (dataReader.GetValue<int>("charaID") == 1)
            {
                Owner.SendApiRequest(RequestPath, Parameters, OnSuccess, Continuation, ShowLoading, IgnoreCache, AllowCache, RetryCount - 1);
            }
        }

        /// <summary>
        /// Runs the loading-screen call immediately and hands back the WaitForFlagAsync enumerator
        /// for the caller to start.
        /// </summary>
        internal IEnumerator CreateTopRoutine(string flagKey)
        {
            if (ShowLoading)
            {
                ScreenManager.LoadingSubCount();
            }
            return Owner.WaitForFlagAsync(ShowLoading, flagKey);
        }

        /// <summary>
        /// Evolution reply handler. A parse failure shows a confirm popup and sets IsOfflineMode
        /// directly.
        /// </summary>
        internal void HandleEvolutionResponse(WWW www)
        {
            if (ShowLoading)
            {
                ScreenManager.IHCPJCOCABG();
            }
            Dictionary<string, object> dictionary;
            try
            {
                dictionary = (MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>);
            }
            catch
            {
                dictionary = null;
            }
            if (dictionary == null)
            {
                DebugLog.CIEJJPNGKPM(www.text);
                Owner.ShowConfirmPopup(Api.ConnectFailedText);
                Api.IsOfflineMode = true;
                return;
            }
            DataReader dataReader = new DataReader(dictionary);
            Api.ResultCode = dataReader.GetValue<uint>("sound");
            Api.StoryScriptName = dataReader.GetValue<uint>("option_sns_getting");
            Api.SetServerTime(dataReader.GetValue<System.DateTime>("option_menu_button_album"));
            Api.EventType = dataReader.GetValue<uint>("AA630A");
            Api.LastResponse = dataReader.GetValue<object>("evolution_state");
            if (dataReader.HasDataKey("battle/recovery") || dataReader.IsNullOrHasKey("card_btl_thum/ca_btl_thum_"))
            {
                GameOptionData optionData = UserSession.FPDLAIHPJIK();
                if (dataReader.IsEmptyOrHasKey("DebugCommand") && !string.Equals(optionData.EDPJMDPBOCF(), dataReader.GetValue<string>("open_menu")))
                {
                    optionData.ELAJPIMNMFB(dataReader.GetValue<string>("appVersion"));
                }
                if (dataReader.IsKeyMissingOrTrue("path") && !string.Equals(optionData.FOPDBKHJDDP, dataReader.GetValue<string>("end_datetime")))
                {
                    optionData.EACAMOOPAGC(dataReader.GetValue<string>("00"));
                }
                optionData.AEDBFHMGMJO(null);
            }
            // The null check is on GetSkillType(), but LastResponse is what gets applied as user
            // data.
            if (Api.GetSkillType() != null)
            {
                Api.ApplyUserData(Api.LastResponse);
            }
            bool flag = dataReader.GetValue<uint>("common_stamina_recovered") == 1U;
            if (Api.StoryScriptName != 0U && !IgnoreCache)
            {
                // This handler's cached branch uses ProcessObjectReply rather than
                // ProcessObjectResponse.
                Owner.StartCoroutine(Owner.ProcessObjectReply(Api.LastResponse));
                Api.SetRequestingFlag(false);
                return;
            }
            if (flag)
            {
                Owner.StartCoroutine(Owner.WaitForCompletion());
                Api.SetOfflineMode(true);
                return;
            }
            if (Api.GetResultCode() != 0U)
            {
                // The threshold here is 1, not 0. RetryCount 1 already shows the error popup and
                // sets offline mode, and only RetryCount 2 or more reaches the retry timer.
                if (RetryCount <= 1)
                {
                    Owner.ShowErrorPopup(Api.GetItemListText());
                    Api.SetOfflineMode(true);
                }
                else
                {
                    // The retry timer gets CheckRewardTypeAndRetry as its action.
                    // HandleReceiveResponse uses the same action through a different coroutine.
                    Owner.StartCoroutine(Owner.RunRetryTimer(Api.ResultCode, Api.LastResponse, new System.Action(CheckRewardTypeAndRetry), Continuation));
                }
            }
            else if (OnSuccess != null)
            {
                OnSuccess(Api.GetSkillType());
                Api.SetRequestingFlagLate(false);
            }
        }

        /// <summary>
        /// Plain method: the loading call happens at once, and the returned wait-sequence
        /// enumerator still has to be started.
        /// </summary>
        internal IEnumerator CreateEvolutionRoutine(string flagKey)
        {
            if (ShowLoading)
            {
                ScreenManager.PNJDAKLNDEI();
            }
            return Owner.WaitForFlagSequence(ShowLoading, flagKey);
        }

        /// <summary>
        /// Sends the request again when the profile field is 0, with one fewer retry left
        /// (RetryCount 1 becomes 0).
        /// </summary>
        internal void ProceedWithProfile()
        {
            DataReader dataReader = new DataReader(Api.GetSkillType());
            if (dataReader.GetValue<int>("profile_name_change_popup_title") == 0)
            {
                Owner.SendApiRequest(RequestPath, Parameters, OnSuccess, Continuation, ShowLoading, IgnoreCache, AllowCache, RetryCount - 1);
            }
        }

        /// <summary>
        /// Plain method: runs the loading call at once and returns the WaitForFlagSequence
        /// enumerator unstarted.
        /// </summary>
        internal IEnumerator CreateProfileRoutine(string flagKey)
        {
            if (ShowLoading)
            {
                ScreenManager.EANIPPKAKGF();
            }
            return Owner.WaitForFlagSequence(ShowLoading, flagKey);
        }

        /// <summary>
        /// Status reply handler. Here the ShowLoading step calls LoadingSubCount, and it happens
        /// before parsing.
        /// </summary>
        internal void HandleStatusResponse(WWW www)
        {
            if (ShowLoading)
            {
                ScreenManager.LoadingSubCount();
            }
            Dictionary<string, object> dictionary;
            try
            {
                dictionary = (MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>);
            }
            catch
            {
                dictionary = null;
            }
            if (dictionary == null)
            {
                DebugLog.NOMKJBCKEFD(www.text);
                Owner.ShowConfirmPopup(Api.ConnectFailedText);
                Api.ApplyOfflineMode(false);
                return;
            }
            DataReader dataReader = new DataReader(dictionary);
            Api.ResultCode = dataReader.GetValue<uint>("sub_color");
            Api.SetStoryScriptName(dataReader.GetValue<uint>("mst_personal_id"));
            Api.SetServerTime(dataReader.GetValue<System.DateTime>("battlemenu_ereainfo_title"));
            Api.EventType = dataReader.GetValue<uint>("masterVersion");
            Api.LastResponse = dataReader.GetValue<object>("status_union");
            // The option update runs when either key check passes. The first string goes through a
            // setter method, and the second is assigned directly.
            if (dataReader.IsEmptyOrHasKey("id_token%20token") || dataReader.IsNullOrHasKey(","))
            {
                GameOptionData optionData = UserSession.FPDLAIHPJIK();
                if (dataReader.IsKeyMissingOrTrue("haveEvolutionFlg") && !string.Equals(optionData.EDPJMDPBOCF(), dataReader.GetValue<string>("followResultType")))
                {
                    optionData.LKJNNPHLDAF(dataReader.GetValue<string>("userID"));
                }
                if (dataReader.IsKeyMissingOrTrue("gold") && !string.Equals(optionData.FOPDBKHJDDP, dataReader.GetValue<string>("deviceCode")))
                {
                    optionData.FOPDBKHJDDP = dataReader.GetValue<string>("データ引き継ぎ完了");
                }
                optionData.MPOGMJJPCJB(null);
            }
            // The null check is on GetSkillType(), while LastResponse is what gets passed to
            // ApplyServerEventResponse.
            if (Api.GetSkillType() != null)
            {
                Api.ApplyServerEventResponse(Api.LastResponse);
            }
            // The wait flag is true when the value is 0.
            bool flag = dataReader.GetValue<uint>("リトライ") == 0U;
            // Story script name is read through GetStoryScriptName() here, matching how it was
            // written through its setter above.
            if (Api.GetStoryScriptName() != 0U && !IgnoreCache)
            {
                Owner.StartCoroutine(Owner.ProcessObjectResponse(Api.GetSkillType()));
                Api.SetRequestingFlag(true);
                return;
            }
            if (flag)
            {
                Owner.StartCoroutine(Owner.WaitForCompletion());
                Api.IsOfflineMode = true;
                return;
            }
            if (Api.ResultCode != 0U)
            {
                // RetryCount 1 or below shows a confirm popup and applies offline mode with false.
                // RetryCount 2 or more starts a retry timer with CheckShopBannerAndRetry.
                if (RetryCount <= 1)
                {
                    Owner.ShowConfirmPopup(Api.GetOpenMenuText());
                    Api.ApplyOfflineMode(false);
                }
                else
                {
                    Owner.StartCoroutine(Owner.RunRetryTimer(Api.GetResultCode(), Api.LastResponse, new System.Action(CheckShopBannerAndRetry), Continuation));
                }
            }
            else if (OnSuccess != null)
            {
                OnSuccess(Api.LastResponse);
                Api.SetRequestingFlag(false);
            }
        }

        /// <summary>
        /// Login reply handler. It also writes StillListDate directly, and applies the common
        /// response only when LastResponse is non-null.
        /// </summary>
        internal void HandleLoginResponse(WWW www)
        {
            if (ShowLoading)
            {
                ScreenManager.PNJDAKLNDEI();
            }
            Dictionary<string, object> dictionary;
            try
            {
                dictionary = (MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>);
            }
            catch
            {
                dictionary = null;
            }
            if (dictionary == null)
            {
                DebugLog.CIEJJPNGKPM(www.text);
                Owner.ShowConfirmPopup(Api.GetMiniItemThumbText());
                Api.ApplyOfflineMode(false);
                return;
            }
            DataReader dataReader = new DataReader(dictionary);
            Api.ResultCode = dataReader.GetValue<uint>("option_sns_line");
            // The retry count comes from the reply itself through SetRetryCount. The retry branch
            // below still reads the context's own RetryCount.
            Api.SetRetryCount(dataReader.GetValue<uint>("loginBonusName"));
            Api.StillListDate = dataReader.GetValue<System.DateTime>("id_token");
            Api.EventType = dataReader.GetValue<uint>("PopupPrefabs/{0}");
            Api.LastResponse = dataReader.GetValue<object>("loginHash");
            // Option update: the first field is compared through its property, and the second
            // through a getter method.
            if (dataReader.IsNullOrHasKey("mst_card_id") || dataReader.IsKeyMissingOrTrue("masterVersion"))
            {
                GameOptionData optionData = UserSession.DFHKOPMBMEE();
                if (dataReader.HasKeyOrFalse("IDToken") && !string.Equals(optionData.CPIJOMHFHGM, dataReader.GetValue<string>("wave_count")))
                {
                    optionData.ELAJPIMNMFB(dataReader.GetValue<string>("com_btn_l_special{0}"));
                }
                if (dataReader.HasDataKey("info_icon") && !string.Equals(optionData.FOKNGKCMLLM(), dataReader.GetValue<string>("FileIO::{0}(path={1})")))
                {
                    optionData.EFELOHGGINK(dataReader.GetValue<string>("PopupBattleRetireConf"));
                }
                optionData.MPOGMJJPCJB(null);
            }
            if (Api.LastResponse != null)
            {
                Api.ApplyCommonResponse(Api.LastResponse);
            }
            // The wait flag is true when the value equals 0.
            bool flag = dataReader.GetValue<uint>("unionGachaList") == 0U;
            if (Api.GetStoryScriptName() != 0U && !IgnoreCache)
            {
                Owner.StartCoroutine(Owner.ProcessObjectResponse(Api.LastResponse));
                Api.ApplyOfflineMode(false);
                return;
            }
            if (flag)
            {
                Owner.StartCoroutine(Owner.WaitForCompletion());
                Api.SetOfflineMode(true);
                return;
            }
            // Threshold 1: with RetryCount 1 the user gets an alert. With RetryCount 2 or more,
            // CreateRetryWaitRoutine runs with GetSkillType() as the payload and
            // RetryOnFilesDirOne as the action.
            if (Api.GetResultCode() != 0U)
            {
                if (RetryCount <= 1)
                {
                    Owner.ShowAlertPopup(Api.ConnectFailedText);
                    Api.ApplyOfflineMode(false);
                }
                else
                {
                    Owner.StartCoroutine(Owner.CreateRetryWaitRoutine(Api.ResultCode, Api.GetSkillType(), new System.Action(RetryOnFilesDirOne), Continuation));
                }
            }
            else if (OnSuccess != null)
            {
                OnSuccess(Api.LastResponse);
                Api.SetOfflineMode(false);
            }
        }

        /// <summary>
        /// Receive reply handler. The retry count is updated through UpdateRetryCount, and the time
        /// through SetRequestTime.
        /// </summary>
        internal void HandleReceiveResponse(WWW www)
        {
            if (ShowLoading)
            {
                ScreenManager.KNPODEIENII();
            }
            Dictionary<string, object> dictionary;
            try
            {
                dictionary = (MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>);
            }
            catch
            {
                dictionary = null;
            }
            if (dictionary == null)
            {
                DebugLog.PLBJJKBNOIP(www.text);
                Owner.ShowAlertPopup(Api.GetMiniItemThumbText());
                Api.SetRequestingFlagLate(false);
                return;
            }
            DataReader dataReader = new DataReader(dictionary);
            Api.ResultCode = dataReader.GetValue<uint>("common_receive");
            Api.UpdateRetryCount(dataReader.GetValue<uint>("tutorial/cardList"));
            Api.SetRequestTime(dataReader.GetValue<System.DateTime>("shop_sub_name"));
            Api.EventType = dataReader.GetValue<uint>("deviceCode");
            Api.LastResponse = dataReader.GetValue<object>("selected_card_param");
            // Option update: the first field is assigned directly when it differs, and the second
            // goes through a setter method.
            if (dataReader.IsEmptyOrHasKey("type") || dataReader.HasDataKey("shop/deleteSettlement"))
            {
                GameOptionData optionData = UserSession.CNJCOFPHBOL();
                if (dataReader.HasDataKey("sns/top") && !string.Equals(optionData.OPOCKOBHNGH(), dataReader.GetValue<string>("mstUnionID")))
                {
                    optionData.CPIJOMHFHGM = dataReader.GetValue<string>("*");
                }
                if (dataReader.IsEmptyOrHasKey("charaID") && !string.Equals(optionData.FOPDBKHJDDP, dataReader.GetValue<string>("gacha_consume_confirm_popup_get_event")))
                {
                    optionData.EACAMOOPAGC(dataReader.GetValue<string>("card_limit_id"));
                }
                optionData.MPOGMJJPCJB(null);
            }
            // The common response is applied only for a non-null LastResponse. The same null check
            // is used in HandleLoginResponse.
            if (Api.LastResponse != null)
            {
                Api.ApplyCommonResponse(Api.LastResponse);
            }
            // The wait flag is true only when the value equals 1.
            bool flag = dataReader.GetValue<uint>("voiceDownloadData") == 1U;
            if (Api.StoryScriptName != 0U && !IgnoreCache)
            {
                Owner.StartCoroutine(Owner.ProcessObjectResponse(Api.GetSkillType()));
                Api.SetRequestingFlagLate(false);
                return;
            }
            // Both the wait branch and the popup branch below set IsOfflineMode to false.
            if (flag)
            {
                Owner.StartCoroutine(Owner.WaitForCompletion());
                Api.IsOfflineMode = false;
                return;
            }
            // Threshold 0: RetryCount 0 shows an alert, and RetryCount 1 or more starts
            // CreateRetryCheckRoutine with CheckRewardTypeAndRetry.
            if (Api.ResultCode != 0U)
            {
                if (RetryCount <= 0)
                {
                    Owner.ShowAlertPopup(Api.GetFrameNameFormat());
                    Api.IsOfflineMode = false;
                }
                else
                {
                    Owner.StartCoroutine(Owner.CreateRetryCheckRoutine(Api.ResultCode, Api.LastResponse, new System.Action(CheckRewardTypeAndRetry), Continuation));
                }
            }
            else if (OnSuccess != null)
            {
                OnSuccess(Api.GetSkillType());
                Api.SetRequestingFlag(false);
            }
        }

        /// <summary>
        /// Plain method: the loading call runs when this is called, and the returned
        /// WaitForFlagSequence enumerator must be started by the caller.
        /// </summary>
        internal IEnumerator CreateReceiveRoutine(string flagKey)
        {
            if (ShowLoading)
            {
                ScreenManager.LoadingSubCount();
            }
            return Owner.WaitForFlagSequence(ShowLoading, flagKey);
        }
    }
}
