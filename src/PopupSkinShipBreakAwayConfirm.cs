/*
 * Asks the user to confirm. Open shows the body text, keeps the callback and opens the base popup
 * with ClosePopup as its close action. Yes and cancel each play a sound, record the choice and
 * close; only after a yes does destruction enable the background block and run the callback.
 */
using UnityEngine;
using System;

public class PopupSkinShipBreakAwayConfirm : PopupBase
{
    private enum PopupResult
    {
        Close,
        Enter
    }

    private PopupResult mType;
    [SerializeField]
    private UnityEngine.UI.Text m_Message;
    [SerializeField]
    private System.Action m_OnClickCallback;

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // The callback waits for destruction, so the popup is gone before it acts.
        if (mType == PopupResult.Enter && m_OnClickCallback != null)
        {
            ScreenManager.IsBackgroundBlockActive = true;
            m_OnClickCallback();
        }
    }

    public void OnClickYes()
    {
        SoundManager.PlaySE(SoundManager.SoundFile.CMN_OK, false);
        mType = PopupResult.Enter;
        Close();
    }

    public void ClosePopup()
    {
        SoundManager.PlaySE(SoundManager.SoundFile.CMN_CANCEL, false);
        mType = PopupResult.Close;
        Close();
    }

    public void Open(string titleMsg, string bodyMsg, System.Action callback)
    {
        // A null callback leaves any callback stored earlier in place.
        if (callback != null)
        {
            m_OnClickCallback = callback;
        }
        m_Message.text = bodyMsg;
        gameObject.SetActive(true);
        Open(titleMsg, new System.Action(ClosePopup));
    }
}
