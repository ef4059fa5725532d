/*
 * Coroutine that applies a server response after a profile edit. It reads the "simpleUserData"
 * object from the response and, for a username or nickname edit, copies the new value into both
 * UserSession and its profile data. It then waits for UserSession.SaveProfile to report back,
 * writes the value into the matching input field and reruns that field's check. A confirmation
 * popup follows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// チーム情報画面
/// </summary>
public partial class ProfilePageMenu : BaseMenu
{
    /// <summary>
    /// リスニング用コールバック
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="requestType">The edited field.</param>
    /// <returns>The callback.</returns>
    private IEnumerator CardReloadCallback(object data, ProfilePageMenu.FlowType requestType)
    {
        // A null response, or one without "simpleUserData", ends the coroutine with nothing
        // updated and no popup.
        if (data != null)
        {
            DataReader jsonData = new DataReader(data);
            if (jsonData != null)
            {
                if (jsonData.HasDataKey("simpleUserData"))
                {
                    DataReader details = new DataReader(jsonData.GetValue<object>("simpleUserData"));
                    if (details != null)
                    {
                        // The message is looked up before the switch so that every flow type
                        // shares the same text in the popup.
                        var messageTxt = TextLocalizer.GetText(TextKeys.ProfileUpdatedMessage, string.Empty);
                        switch (requestType)
                        {
                            case ProfilePageMenu.FlowType.USERNAME:
                                {
                                    UserSession.UserName = details.GetValue<string>("user_name");
                                    UserSession.GetProfileData().UserName = details.GetValue<string>("user_name");
                                    // The flag is set only inside the SaveProfile callback. The
                                    // WaitUntil below polls it each frame, so the input field is
                                    // refreshed only after the save reports back. If the callback
                                    // never runs, the coroutine stays suspended.
                                    var callBackHasMessage = false;
                                    UserSession.SaveProfile(
                                        (callBackArgs) => 
                                        { 
                                            callBackHasMessage = true; 
                                        }
                                    );
                                    yield return new WaitUntil( () => { return callBackHasMessage; } );
                                    m_UserProfileUI.m_UserNameInput.text = details.GetValue<string>("user_name");
                                    // The text was set from code, so the username check is rerun
                                    // here to match the stored value.
                                    OnUserNameValueCheck();
                                    break;
                                }	
                            case ProfilePageMenu.FlowType.USERNICKNAME:
                                {
                                    UserSession.NickName = details.GetValue<string>("user_nickname");
                                    UserSession.GetProfileData().NickName = details.GetValue<string>("user_nickname");
                                    var callBackHasMessage = false;
                                    UserSession.SaveProfile(
                                        (callBackArgs) =>
                                        {
                                            callBackHasMessage = true;
                                        }
                                    );
                                    yield return new WaitUntil(() => { return callBackHasMessage; });
                                    m_UserProfileUI.m_UserNickNameInput.text = details.GetValue<string>("user_nickname");
                                    // Same order as the username case: store, save, wait, then
                                    // refresh the field and rerun its check.
                                    OnUserNickNameValueCheck();
                                    break;
                                }	
                            // Any other flow type changes nothing but still reaches the popup
                            // below.
                            default:
                                break;
                        }
                        
                        // Shown for every flow type once "simpleUserData" is present, including
                        // the default case.
                        PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.ConfirmTitle, string.Empty), messageTxt, null, true);
                    }
                }
            }
        }
    }
}
