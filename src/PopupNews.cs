/*
 * Shows a popup listing notices fetched from the server, with tabs that filter them by category
 * and a built-in webview that opens the link of a tapped notice. Init requests "common/infolist",
 * and the response is wrapped in a GameDataLoader. SetView then builds the unfiltered list and
 * subscribes the tap handler. A tap hides the scroll list and sends "common/readInfo", and only on
 * that response does NewsItemActions open the webview. m_IsNewsWebview records whether a notice is
 * showing, so closing or switching tabs removes the webview first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//ユーザー向けお知らせ一覧ポップアップ
public class PopupNews : PopupBase
{
    private const string CAPTION_WORD_KEY = "option_news_title";

    [SerializeField]
    GameObject m_NewsItem;

    [SerializeField]
    NewsItemListCreator m_NewsItemListCreator;
    [SerializeField]
    MenuButtonGroup m_ScrollListBtnGroup;

    [SerializeField]
    GameObject m_Scrollview;

    [SerializeField]
    UtilImageOnOff[] m_CategoryBtImg;

    [SerializeField]
    UtilImageOnOff m_CloseBtImg;

    [SerializeField]
    Transform m_TopLeftTrans;
    [SerializeField]
    Transform m_BottomRightTrans;

    [SerializeField]
    UtilScrollRectSe m_ScrollSe;
    [SerializeField]
    GameObject m_EmptyLblObj;

    GameDataLoader m_ResBody;

    /// <summary>
    /// Holds the list of the active tab; the item indices used by the list creator and the tap
    /// handler point into it.
    /// </summary>
    private List<GameDataRecord2> m_ResNewsList;

    enum TabCategory
    {
        All = 0,
        Event,
        Bug,
    }

    TabCategory m_NewsCategory = TabCategory.All;

    /// <summary>
    /// Set by a tap and cleared by CloseWebview; OnClose checks it to decide between leaving the
    /// notice and closing the popup.
    /// </summary>
    bool m_IsNewsWebview = false;

    void SetResData(object ResData)
    {
        m_ResBody = new GameDataLoader(ResData);
        SetView();
    }

    public override void Init()
    {
        m_NewsCategory = TabCategory.All;
        m_IsNewsWebview = false;

        Hashtable reqHashtable = new Hashtable
        {
            { "userID", UserSession.UserId }
        };

        Api.Request(
            "common/infolist",
            reqHashtable,
            SetResData,
            null,
            true
            );
    }

    public void Open()
    {
        Open(TextLocalizer.GetText(CAPTION_WORD_KEY, string.Empty), OnClose);
    }

    public void OnClose()
    {
        SoundManager.PlaySE(3u, false);

        // While a notice is open, the close action only returns to the list, and a second close
        // shuts the popup.
        if (m_IsNewsWebview)
        {
            CloseWebview();
        }
        else
        {
            m_ScrollSe.ScrollEnabled = false;
            Close();
        }
    }

    void SetView()
    {
        SetNewsList(BuildConfig.NoticeCategory.Normal);
        m_ScrollListBtnGroup.onClickEvent += OnTapNewsItem;
    }

    void OnTapNewsItem(int _index)
    {
        NewsItemActions _argument = new NewsItemActions();
        _argument.ItemIndex = _index;
        _argument.Owner = this;

        SoundManager.PlaySE(2u, false);

        m_CloseBtImg.ImageSet(true);
        m_Scrollview.SetActive(false);

        m_IsNewsWebview = true;

        Hashtable reqHashtable = new Hashtable();
        reqHashtable.Add("userID", UserSession.UserId);
        // The index is resolved at tap time against the filtered list, so it names a notice of the
        // current tab.
        reqHashtable.Add("mstInfoID", m_ResNewsList[_argument.ItemIndex].MstInfoId);

        // OpenNewsTitlePage runs only after the readInfo response, and the list is already hidden
        // before the request is sent.
        Api.Request(
            "common/readInfo",
            reqHashtable,
            _argument.OpenNewsTitlePage,
            null
        );
    }

    void SetNewsList(BuildConfig.NoticeCategory newsCategory)
    {
        CategoryFilter _prop = new CategoryFilter();
        _prop.Category = newsCategory;

        // Normal keeps the whole InfoList for the All tab; any other category keeps records whose
        // InfoType equals that category's numeric value.
        if (_prop.Category == BuildConfig.NoticeCategory.Normal)
            m_ResNewsList = m_ResBody.InfoList;
        else
            m_ResNewsList = m_ResBody.InfoList.FindAll(_prop.MatchesCategoryE);

        m_NewsItemListCreator.Init(
            m_ResNewsList.Count,
            m_NewsItem.GetComponent<RectTransform>(),
            OnUpdateNewsItem,
            null,
            0f);

        // Called after the list creator has been re-initialised, so the button group refers to the
        // rebuilt items.
        m_ScrollListBtnGroup.ResetChildReference();

        m_EmptyLblObj.SetActive(m_ResNewsList.Count == 0);
    }

    void OnUpdateNewsItem(int _index, GameObject _newsItem)
    {
        _newsItem.GetComponent<PopupNewsItem>().Init(_index, m_ResNewsList[_index]);
    }

    /// <summary>
    /// TabCategory values double as array indices: for Event (1), m_CategoryBtImg[1] gets
    /// ImageSet(false) and every other tab gets ImageSet(true).
    /// </summary>
    void SetCategoryButtons(int index)
    {
        for (int i = 0; i < m_CategoryBtImg.Length; i++)
        {
            if (i == (index))
            {
                m_CategoryBtImg[i].ImageSet(false);
                continue;
            }
            m_CategoryBtImg[i].ImageSet(true);
        }
    }

    public void OnAllNewsCategory()
    {
        SoundManager.PlaySE(8u, false);
        // This does nothing unless a notice is open, so each tab handler can call it
        // unconditionally.
        CloseWebview();

        m_NewsCategory = TabCategory.All;
        SetCategoryButtons((int)m_NewsCategory);
        SetNewsList(BuildConfig.NoticeCategory.Normal);
    }

    public void OnEventNewsCategory()
    {
        SoundManager.PlaySE(8u, false);
        CloseWebview();

        m_NewsCategory = TabCategory.Event;
        SetCategoryButtons((int)m_NewsCategory);
        SetNewsList(BuildConfig.NoticeCategory.Event);
    }

    public void OnBugNewsCategory()
    {
        SoundManager.PlaySE(8u, false);
        CloseWebview();

        m_NewsCategory = TabCategory.Bug;
        SetCategoryButtons((int)m_NewsCategory);
        SetNewsList(BuildConfig.NoticeCategory.Bug);
    }

    void CloseWebview()
    {
        if (m_IsNewsWebview)
        {
            m_IsNewsWebview = false;
            SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
            m_Scrollview.SetActive(true);
            m_CloseBtImg.ImageSet(false);
        }
    }

    void OnWebviewClosed()
    {
    }

    /// <summary>
    /// Carries the category into the predicate that List.FindAll calls.
    /// </summary>
    sealed class CategoryFilter
    {
        internal BuildConfig.NoticeCategory Category;

        internal bool MatchesCategoryE(GameDataRecord2 _info)
        {
            return _info.InfoType == (uint)Category;
        }
    }

    /// <summary>
    /// Keeps the tapped index and the owning popup so the readInfo callback can reach both.
    /// </summary>
    sealed class NewsItemActions
    {
        internal int ItemIndex;
        internal PopupNews Owner;

        internal void OpenNewsTitlePage(object ResData)
        {
            // The webview spans the local positions of the two marker transforms and uses the
            // popup's caption; its close callback goes to OnWebviewClosed, which is empty.
            SingletonMonoBehaviour<WebviewManager>.Instance.CreateBuiltIn(Owner.m_TopLeftTrans.localPosition, Owner.m_BottomRightTrans.localPosition, TextLocalizer.GetText(CAPTION_WORD_KEY, string.Empty), null, () => Owner.OnWebviewClosed());
            SingletonMonoBehaviour<WebviewManager>.Instance.DirectLoadUrl(Owner.m_ResNewsList[ItemIndex].LinkUrl, null);
        }
    }
}
