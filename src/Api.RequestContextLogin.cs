/*
 * Handles a login reply from a WWW request: parses its JSON, copies the header values into static
 * Api fields, stores any returned app tokens and applies the result as user data. Then one outcome
 * is chosen in a fixed order: a nonzero "maintenance" value, then downloadFlg, then a nonzero
 * code, then success. Each branch either starts a coroutine on Owner, shows an alert or calls
 * OnSuccess. The second routine runs the same ShowLoading step before handing over to
 * Owner.WaitForFlag.
 */
using MiniJSON;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// クライアントとサーバーのやり取りに関する処理
/// </summary>
public partial class Api : SingletonMonoBehaviour<Api>
{
    private sealed partial class RequestContext
    {
        internal void HandleLoginResponse2(WWW www)
        {
            if (ShowLoading)
            {
                ScreenManager.LoadingSubCount();
            }

            // A parse exception and a non-object root both leave json null, so both end on the
            // same path: log the raw text, show the connect-failed alert and return.
            Dictionary<string, object> json = null;
            try
            {
                json = Json.Deserialize(www.text) as Dictionary<string, object>;
            }
            catch
            {
                json = null;
            }

            if (json == null)
            {
                DebugLog.LogError(www.text);
                Owner.ShowAlertPopup(Api.ConnectFailedText);
                Api.IsOfflineMode = false;
                return;
            }

            var packet = new DataReader(json);
            Api.ResultCode = packet.GetValue<uint>("code");
            Api.StoryScriptName = packet.GetValue<uint>("maintenance");
            Api.StillListDate = packet.GetValue<DateTime>("serverTime");
            Api.EventType = packet.GetValue<uint>("masterVersion");
            Api.LastResponse = packet.GetValue<object>("result");

            // Each token is written only when its key is present and its value differs, but Save
            // runs whenever either key exists, even if neither value changed.
            if (packet.HasDataKey("appIdToken") || packet.HasDataKey("appAccessToken"))
            {
                var gameOptionData = UserSession.GetGameOptionData();

                if (packet.HasDataKey("appIdToken") && !string.Equals(gameOptionData.AppIdToken, packet.GetValue<string>("appIdToken")))
                {
                    gameOptionData.AppIdToken = packet.GetValue<string>("appIdToken");
                }
                if (packet.HasDataKey("appAccessToken") && !string.Equals(gameOptionData.AppAccessToken, packet.GetValue<string>("appAccessToken")))
                {
                    gameOptionData.AppAccessToken = packet.GetValue<string>("appAccessToken");
                }

                gameOptionData.Save(null);
            }

            if (Api.LastResponse != null)
            {
                Api.ApplyUserData(Api.LastResponse);
            }

            // Only the exact value 1 counts, so a downloadFlg of 2 is treated as no download.
            var bl = packet.GetValue<uint>("downloadFlg") == 1;

            // This is checked before downloadFlg and code, so a nonzero "maintenance" value wins
            // even when code is nonzero, unless IgnoreCache is set.
            if (Api.StoryScriptName != 0 && !IgnoreCache)
            {
                Owner.StartCoroutine(Owner.ProcessObjectResponseAsync(Api.LastResponse));
                Api.IsOfflineMode = false;
                return;
            }

            if (bl)
            {
                Owner.StartCoroutine(Owner.WaitForCompletion());
                Api.IsOfflineMode = false;
                return;
            }

            // With RetryCount 0 or below the alert is final. Otherwise the retry coroutine gets
            // the code, the response, the flag and the continuation. When code is 0 and OnSuccess
            // is null, nothing further happens.
            if (Api.ResultCode != 0)
            {
                if (RetryCount <= 0)
                {
                    Owner.ShowAlertPopup(Api.ConnectFailedText);
                    Api.IsOfflineMode = false;
                }
                else
                {
                    Owner.StartCoroutine(Owner.RunRetryCoroutine(Api.ResultCode, Api.LastResponse, RetryOnFlag, Continuation));
                }
            }
            else if (OnSuccess != null)
            {
                OnSuccess(Api.LastResponse);
                Api.IsOfflineMode = false;
            }
        }

        /// <summary>
        /// No yield is used, so the ShowLoading step runs when this method is called, not when the
        /// returned enumerator is first advanced.
        /// </summary>
        internal IEnumerator StartLoadingRoutineSecondary(string message)
        {
            if (ShowLoading)
            {
                ScreenManager.LoadingSubCount();
            }

            return Owner.WaitForFlag(ShowLoading, message);
        }
    }
}
