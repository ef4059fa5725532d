/// <summary>
/// Shows a popup of sort options, highlights the current choice, and reports a choice only once the
/// popup is destroyed. Open stores the sort type and callback, then shows the popup. A button click
/// goes to OnClick, which records the choice and closes the popup. The close path ClosePopup
/// records no choice. OnDestroy then passes the stored sort type to the callback only when the
/// result is Enter.
/// </summary>
public class PopupFriendListSort : PopupBase
{
    private enum PopupResult
    {
        Close = 0,
        Enter = 1,
    }

    private static readonly UnityEngine.Color32 SelectedLabelColor = new UnityEngine.Color32(255, 255, 255, 255);
    private static readonly UnityEngine.Color32 UnselectedLabelColor = new UnityEngine.Color32(80, 80, 80, 255);
    private PopupResult m_Result;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button[] m_Buttons;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Text[] m_Labels;
    private System.Action<int> m_OnSelected;
    private int m_SortType;
    [UnityEngine.SerializeField]
    private UnityUIAtlas m_UIAtlas;
    private const string SelectedButtonSprite = "com_btn_m_off_yellow";
    private const string UnselectedButtonSprite = "com_btn_m_off_white";

    public void Open(string title, int sortType, System.Action<int> onSelected)
    {
        m_SortType = sortType;
        m_OnSelected = onSelected;
        UpdateButtons();
        ScreenManager.FNOHEOJKIOF = true;
        gameObject.SetActive(true);
        // The base Open overload receives ClosePopup, so dismissing the popup that way leaves the
        // result as Close.
        this.Open(title, new System.Action(ClosePopup));
    }

    public void OnClick(int sortType)
    {
        m_SortType = sortType;
        UpdateButtons();
        SoundManager.PlaySE(2u, false);
        m_Result = PopupResult.Enter;
        this.Close();
    }

    public void ClosePopup()
    {
        SoundManager.PlaySE(6u, false);
        m_Result = PopupResult.Close;
        this.Close();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // The callback runs only at destroy time, after a click set Enter, not at the moment of
        // the click.
        if (m_Result == PopupResult.Enter &&
            null != m_OnSelected)
        {
            m_OnSelected(m_SortType);
        }
    }

    private void UpdateButtons()
    {
        for (int i = 0; i < m_Buttons.Length; ++i)
        {
            // The sort type is 1-based, so sort type 1 highlights button 0. A value of 0 or above
            // the button count highlights nothing. m_Labels must be at least as long as m_Buttons.
            if (m_SortType - 1 == i)
            {
                // Disabling the Button component keeps the current choice from being clicked
                // again.
                m_Buttons[i].enabled = false;
                ImageHelper.SetAtlasSprite(m_Buttons[i].GetComponent<UnityEngine.UI.Image>(), m_UIAtlas, SelectedButtonSprite, false);
                m_Labels[i].color = SelectedLabelColor;
            }
            else
            {
                m_Buttons[i].enabled = true;
                ImageHelper.SetAtlasSprite(m_Buttons[i].GetComponent<UnityEngine.UI.Image>(), m_UIAtlas, UnselectedButtonSprite, false);
                m_Labels[i].color = UnselectedLabelColor;
            }
        }
    }
}
