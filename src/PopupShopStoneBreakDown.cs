using UnityEngine;
using UnityEngine.UI;

public class PopupShopStoneBreakDown : PopupBase
{
    enum CloseResult
    {
        Close,
        Enter,
    }
    /// <summary>
    /// Defaults to Close, so OnDestroy runs the callback unless this field is changed.
    /// </summary>
    private CloseResult answer;
    
    [SerializeField]
    private Text m_TotalCountLbl;
    [SerializeField]
    private Text m_PayCountLbl;
    [SerializeField]
    private Text m_NotPayCountLbl;
    System.Action closedCallback;

    public void ClosePopup()
    {
        SoundManager.PlaySE(6u, false);
        answer = CloseResult.Close;
        Close();
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        // The stored callback runs only after base teardown and only for a Close answer.
        if (answer == CloseResult.Close && closedCallback != null)
        {
            closedCallback();
        }
    }
    public void Open(string title, int totalCount, int payCount, int notPayCount, System.Action closeCallback = null)
    {
        // "#,0" groups thousands and keeps one digit, so 1234567 shows as "1,234,567" and 0 as
        // "0".
        m_TotalCountLbl.text = totalCount.ToString("#,0");
        m_PayCountLbl.text = payCount.ToString("#,0");
        m_NotPayCountLbl.text = notPayCount.ToString("#,0");
        // A null argument keeps any callback stored by an earlier call instead of clearing it.
        if (closeCallback != null)
        {
            closedCallback = closeCallback;
        }
        gameObject.SetActive(true);
        // ClosePopup becomes the base popup's close handler.
        Open(title, ClosePopup);
    }
}
