/*
 * Runs a paged gacha screen. Init asks the server for the gacha list, and the reply starts a
 * coroutine that loads one icon per entry, builds one page and one group button per entry, picks
 * the starting page, hooks up button clicks and fades the screen in. Page changes come from flicks
 * in Update, from ArrowChangePage or from button clicks, and each one ends in OnChangedPage, which
 * updates the buttons and may start the army tutorial. OnDestroy releases the icon resources that
 * the loader recorded and cleans up each page.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GachaMenu : BaseMenu
{
    [SerializeField]
    private PagingGrid m_PageGridLayout;

    [SerializeField]
    private GachaPageItem m_GachaPageItem;

    [SerializeField]
    private UnityUIAtlas m_GachaUIAtlas;

    [SerializeField]
    private MenuButtonGroup m_ButtonGroup;

    [SerializeField]
    private MenuButtonContents m_ButtonContent;

    /// <summary>
    /// Passed to ShiftPage. A left swipe moves forward by one page and a right swipe moves back by
    /// one.
    /// </summary>
    private const int FlickNextPage = 1;

    private const int FlickPrevPage = -1;

    private UserDataResponse2 m_GachaList;

    private uint targetId;

    private int m_TargetPageIndex;

    private Sprite[] m_Sprites;

    private List<ulong> m_ResourceIds;

    private ItemPool<GachaPageItem> gachaPageList;

    /// <summary>
    /// Stays -1 unless Init receives "unionDisplayIndex". Only entries whose GachaType is 3 get
    /// this value.
    /// </summary>
    private int m_PageUpdateIndex = -1;

    public override void Init(Dictionary<string, object> param)
    {
        base.Init(param);
        SoundManager.PlayBGM(BuildConfig.SceneId.MainMenu);

        // Both parameters are optional. If a key is present, the unboxing cast throws
        // InvalidCastException unless the stored value is exactly uint (or int for the second
        // key).
        if (param.ContainsKey("gachaDisplayId"))
        {
            targetId = (uint)param["gachaDisplayId"];
        }

        if(param.ContainsKey("unionDisplayIndex"))
        {
            m_PageUpdateIndex = (int)param["unionDisplayIndex"];
        }

        // The reply goes to OnLoadingGachaList_Network, which builds the whole screen.
        Hashtable hash = new Hashtable();
        hash["userID"] = UserSession.UserId2;
        Api.Request("gacha/gachaList", hash, new System.Action<object>(this.OnLoadingGachaList_Network), new System.Func<IEnumerator>(this.EnumLoadingGachaList), true);
    }

    public override void OnExit()
    {
        base.OnExit();
        CommonUI.ShowFooter();
    }

    protected override void OnBack()
    {
        base.OnBack();
        // While SuppressTransition is true, CanFlickPage returns false, so flicks are ignored
        // during the fade-out. LoadingGachaList sets it back to false when its fade-in ends.
        ScreenManager.SuppressTransition = true;
        ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true));
    }

    public void OnHome()
    {
        SoundManager.PlaySE(2u, false);
        ScreenManager.SuppressTransition = true;
        ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true));
    }

    public void onStoneShop()
    {
    }

    private void Update()
    {
        if (CanFlickPage())
        {
            // Any other flick direction leaves this at 0. ShiftPage(0) is still called and the
            // buttons are refreshed.
            int direction = 0;
            switch (InputManager.GetFlickDir(0))
            {
                case SwipeInput.Direction.Left:
                    direction = FlickNextPage;
                    SoundManager.PlaySE(4u, false);
                    break;
                case SwipeInput.Direction.Right:
                    direction = FlickPrevPage;
                    SoundManager.PlaySE(4u, false);
                    break;
            }
            m_PageGridLayout.ShiftPage(direction);
            OnChangedPage(m_PageGridLayout.CurrentPage);
        }
    }

    private bool CanFlickPage()
    {
        // Flicks are read only when InputManager is ready, no transition is running and no popup
        // is open.
        return SingletonMonoBehaviour<InputManager>.IsInitialized && InputManager.IsFlick(0) && !ScreenManager.SuppressTransition && PopupManager.OpenPopupCount == 0;
    }

    /// <summary>
    /// Each cleanup helper checks its list for null first, so destroying the menu before the reply
    /// arrives does nothing here.
    /// </summary>
    private void OnDestroy()
    {
        ReleaseIconResources();
        ItemResourceUnload();
        DeleteDischargePopups();
        KillEventHandlerGachaPageItems();
    }

    private void OnLoadingGachaList_Network(object responseObj)
    {
        base.StartCoroutine(this.LoadingGachaList(responseObj));
    }

    private IEnumerator LoadingGachaList(object responseObj)
    {
        if (responseObj != null)
        {
            m_GachaList = new UserDataResponse2(responseObj);
            if (m_GachaList != null)
            {
                m_ResourceIds = new List<ulong>();
                // One sprite slot per entry, so slot i matches StringList[i]. The yield below
                // waits for every icon, because the page Init calls read m_Sprites[i].
                m_Sprites = new Sprite[m_GachaList.StringList.Count];
                yield return LoadGachaIcons(m_GachaList.StringList);

                UserSession.ApplyServerUpdateEntries(m_GachaList.ItemList);
                ItemPool<GachaPageItem> pageItems = new ItemPool<GachaPageItem>(m_GachaPageItem, m_GachaList.StringList.Count, m_PageGridLayout.transform, false);
                for (int i = 0; i < pageItems.Count; i++)
                {
                    // Only pages of GachaType 3 receive the union display index. All other pages
                    // get -1.
                    if (m_GachaList.StringList[i].GachaType == 3)
                    {
                        pageItems[i].Init(m_GachaList.StringList[i], m_Sprites[i], m_PageUpdateIndex);
                    }
                    else
                    {
                        pageItems[i].Init(m_GachaList.StringList[i], m_Sprites[i], -1);
                    }
                }
                gachaPageList = pageItems;

                // A targetId of 0 means no page was requested. The loop does not break, so if
                // several entries match, the last one wins. If none match, the index stays 0.
                if (targetId != 0u)
                {
                    for (int i = 0; i < m_GachaList.StringList.Count; i++)
                    {
                        if (m_GachaList.StringList[i].DisplayId == targetId)
                        {
                            m_TargetPageIndex = i;
                        }
                    }
                }
                // Falls back to page 0 when the target index is greater than PageCount.
                m_PageGridLayout.SetPage(m_PageGridLayout.PageCount >= m_TargetPageIndex ? m_TargetPageIndex : 0);

                ItemPool<MenuButtonContents> buttonContents = new ItemPool<MenuButtonContents>(m_ButtonContent, m_GachaList.StringList.Count, m_ButtonGroup.transform, false);
                for (int i = 0; i < buttonContents.Count; i++)
                {
                    // Button i stands for page i. OnChangedPage depends on this when it compares i
                    // with pageIndex.
                    buttonContents[i].buttonNum = i;
                    GachaGroupBtn groupBtn = buttonContents[i].GetComponent<GachaGroupBtn>();
                    groupBtn.SetNewIcon(m_GachaList.StringList[i].NewFlag == 1);
                    // A type 4 entry with a SubName shows "DisplayName, separator, SubName" and
                    // passes true to SetBtn. Every other case passes false.
                    if (m_GachaList.StringList[i].GachaType == 4)
                    {
                        string btnName = string.Empty;
                        if (!string.IsNullOrEmpty(m_GachaList.StringList[i].SubName))
                        {
                            btnName = string.Concat(m_GachaList.StringList[i].DisplayName, TextKeys.NameSeparator, m_GachaList.StringList[i].SubName);
                            groupBtn.SetBtn(btnName, true);
                        }
                        else
                        {
                            btnName = m_GachaList.StringList[i].DisplayName;
                            groupBtn.SetBtn(btnName, false);
                        }
                    }
                    else
                    {
                        groupBtn.SetBtn(m_GachaList.StringList[i].DisplayName, false);
                    }
                }
            }
        }

        // These steps also run when the reply was null, so the header still appears and the screen
        // fades in even with no pages.
        m_ButtonGroup.ResetChildReference();
        m_ButtonGroup.onClickEvent += ActiveByButtonChangePage;
        OnChangedPage(m_PageGridLayout.CurrentPage);
        SetupHeader();
        ScreenManager.FadeIn(() => ScreenManager.SuppressTransition = false);
    }

    private IEnumerator LoadGachaIcons(List<GachaInfo> gachaInfos)
    {
        for (int i = 0; i < gachaInfos.Count; i++)
        {
            // Each load is waited on before i moves on. That keeps the captured i pointing at the
            // current entry, as long as the callback runs inside that load.
            yield return base.StartCoroutine(SpriteLoader.LoadSpriteSlot35(gachaInfos[i].ImageList, (ulong resourceId, ResourceHandle handle, Sprite sprite) =>
            {
                m_Sprites[i] = sprite;
                m_ResourceIds.Add(resourceId);
            }));
        }
    }

    /// <summary>
    /// Waits one frame and does nothing else.
    /// </summary>
    private IEnumerator EnumLoadingGachaList()
    {
        yield return null;
    }

    private void SetupHeader()
    {
        CommonUI.ShowTitle(CommonUI.ContentCategory.Gacha, TextLocalizer.GetText(TextKeys.GachaTitle, string.Empty));
        CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutB);
        CommonUI.HideFooter();
        CommonUI.ShowHome();
    }

    /// <summary>
    /// Highlights only the button whose index equals pageIndex. A button still marked new hides its
    /// new badge while its page is showing and shows the badge on other pages.
    /// </summary>
    private void OnChangedPage(int pageIndex)
    {
        for (int i = 0; i < m_ButtonGroup.contentsCount; i++)
        {
            GachaGroupBtn groupBtn = m_ButtonGroup.GetContent(i).GetComponent<GachaGroupBtn>();
            groupBtn.SetActiveImg(i == pageIndex);
            if (groupBtn.IsNew)
            {
                groupBtn.SetNewIcon(i != pageIndex);
            }
        }

        // Starts the army tutorial only when that step is not yet done, the list is loaded,
        // pageIndex is in range and the entry is GachaType 3. The back key is locked before the
        // tutorial begins.
        if (!TutorialManager.IsSeccondProgress(TutorialManager.ProgressStepInfo.GachaArmy) && m_GachaList != null && pageIndex >= 0 && pageIndex < m_GachaList.StringList.Count && m_GachaList.StringList[pageIndex].GachaType == 3)
        {
            InputManager.BackKeyEventLock(true);
            TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.GachaArmy, null);
        }
    }

    /// <summary>
    /// Releases every resource id that LoadGachaIcons recorded. The list stays null if no reply
    /// ever arrived.
    /// </summary>
    private void ReleaseIconResources()
    {
        if (m_ResourceIds != null)
        {
            for (int i = 0; i < m_ResourceIds.Count; i++)
            {
                SpriteLoader.ReleaseResource(m_ResourceIds[i]);
            }
        }
    }

    /// <summary>
    /// Removes each page item's stone update event before the page items are destroyed.
    /// </summary>
    private void KillEventHandlerGachaPageItems()
    {
        if (gachaPageList != null)
        {
            for (int i = 0; i < gachaPageList.Count; i++)
            {
                gachaPageList[i].StoneItemUpdateEventDelete();
            }
        }
    }

    private void ItemResourceUnload()
    {
        if (gachaPageList != null)
        {
            for (int i = 0; i < gachaPageList.Count; i++)
            {
                gachaPageList[i].GachaBtnResourceUnload();
            }
        }
    }

    private void DeleteDischargePopups()
    {
        if (gachaPageList != null)
        {
            for (int i = 0; i < gachaPageList.Count; i++)
            {
                gachaPageList[i].DisChargePopupDelete();
            }
        }
    }

    /// <summary>
    /// Called from outside with a step for ShiftPage, normally FlickNextPage or FlickPrevPage. The
    /// sound plays even if the page does not change.
    /// </summary>
    public void ArrowChangePage(int flickInt)
    {
        SoundManager.PlaySE(4u, false);
        m_PageGridLayout.ShiftPage(flickInt);
        OnChangedPage(m_PageGridLayout.CurrentPage);
    }

    private void ActiveByButtonChangePage(int pageNum)
    {
        // Clicking the button for the page already showing does nothing and plays no sound.
        if (m_PageGridLayout.CurrentPage == pageNum)
        {
            return;
        }

        SoundManager.PlaySE(1u, false);
        m_PageGridLayout.MovePage(pageNum);
        // Reads CurrentPage back rather than using pageNum, so the buttons reflect wherever
        // MovePage actually ended up.
        OnChangedPage(m_PageGridLayout.CurrentPage);
    }
}
