/*
 * Shows a popup for choosing a helper, under either the default title or a status-up title. Each
 * entry point stops m_ScrollSe scrolling, runs the base setup, then calls Open, which requests the
 * helper list and passes the reply to a HelpRequestHandler holding the title and callbacks. A
 * button press reports the matching helpResults entry once per enable and hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class PopupHelpSelect : PopupBase
{
    private const string TitleKey = "battlemenu_helpselect_title";

    [SerializeField]
    private GameObject m_HelperPref;
    [SerializeField]
    private Transform m_HelpParent;
    [SerializeField]
    private ScrollRect m_Scroll;
    [SerializeField]
    private UtilScrollRectSe m_ScrollSe;
	
	private List<HelpSelectItem> helpItems;
	private Action<FriendProfile> onSelected;
	private List<FriendProfile> helpResults;
	private bool isReady;
	/// <summary>
	/// Every handle in this list is passed to SpriteLoader.ReleaseAsset when the popup is
	/// destroyed.
	/// </summary>
	private List<ulong> loadedHandles = new List<ulong>();
	
	public void Init( int questListType, Action<FriendProfile> onSelect , Action onClose)
	{
        m_ScrollSe.ScrollEnabled = false;
		base.Init();
		Open( TextLocalizer.GetText( TitleKey, string.Empty) , questListType , onSelect, onClose );
	}

	public void OpenSkinshipStatusUp( int questListType, Action<FriendProfile> onSelect , Action onClose )
	{
        m_ScrollSe.ScrollEnabled = false;
		base.Init();
		Open( TextLocalizer.GetText( "skinship_statusup_popup_title", string.Empty) , questListType , onSelect, onClose );
	}

	public override void Init()
	{
        m_ScrollSe.ScrollEnabled = false;
		base.Init();
	}

	protected override void OnButtonPressed(int index)
	{
		// isReady is set by the first press and cleared in OnEnable, so extra presses while active
		// select only once.
		if (isReady)
		{
			return;
		}
		isReady = true;
		base.OnButtonPressed(index);
		SoundManager.PlaySE(2u, false);
		if (onSelected != null)
		{
			// index picks the profile from helpResults, so it must be within that list's range.
			onSelected(helpResults[index]);
		}
		gameObject.SetActive(false);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		for( int i = 0; i < loadedHandles.Count; i++)
		{
			SpriteLoader.ReleaseAsset(loadedHandles[i]);
		}
	}

	public override void OpenEnd()
	{
        if (TutorialManager.IsNotEnded)
        {
            m_Scroll.enabled = false;
            // During the tutorial, scrolling is frozen and the first child of helpItems[0] goes to
            // the tutorial step, which needs at least one item.
            TutorialManager.TutorialProcessRun(new object[] { helpItems[0].transform.GetChild(0).gameObject });
        }
        else
        {
            InputManager.BackKeyEventLock(false);
        }
	}
	
	//戻るボタン
	public void OnBack()
	{
        m_ScrollSe.ScrollEnabled = false;
		Close();
	}
	
	
	//閉じるボタン
	public void OnClickCloseButton()
	{
		Debug.Log("OnClickCloseButton");
		Close();
		SoundManager.PlaySE(3u, false);		
	}

    void OnEnable()
	{
		isReady = false;
    }

    /// <summary>
    /// ヘルプリストデータ取得
    /// </summary>
    public void Open( string title, int questListType, Action<FriendProfile> onSelect , Action onClose)
    {
        HelpRequestHandler handler = new HelpRequestHandler();
        handler.OnItemsLoaded = onSelect;
        handler.HelpTitle = title;
        handler.OnClose = onClose;
        handler.Popup = this;

        Hashtable hash = new Hashtable();
        hash.Add("deckFlg",0);
        hash.Add("questListType",questListType);
        // While the tutorial is unfinished, the tutorial list endpoint is used; either reply goes
        // to handler.OpenHelpUserData.
        Api.Request(
            TutorialManager.IsNotEnded ? "tutorial/helpList" : "battle/getHelpUserDataList", 
            hash , handler.OpenHelpUserData, null);
    }

	IEnumerator StartHelpRoutineD()
    {
        ItemLoader loader = new ItemLoader();
        loader.Popup = this;
        return loader;
    }
}
