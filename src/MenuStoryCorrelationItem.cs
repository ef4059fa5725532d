/*
 * Shows one page of a story correlation view for a single army: its name, description and tinted
 * crest, a row of that army's characters as selectable icons, and for the selected character a
 * portrait, name, explanation, favourite state and related-character icons. Init must run before
 * DispUpdate, since it supplies the per-page screen data, the army master list and the delegate
 * that turns a character key or id into correlation data. Both icon rows are pooled: they grow by
 * instantiating the template icon, and surplus entries are hidden instead of destroyed. Icon
 * clicks reach OnClickMyChara and OnClickRelationChara, and the latter sends a read request that
 * can lead to the story select scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// メニューストーリー相関図アイテム.
/// </summary>
public class MenuStoryCorrelationItem : MonoBehaviour
{
    /// <summary>
    /// Filled with the union id padded to three digits, so union id 7 gives "com_symbol_007".
    /// </summary>
    private const string CREST_FORMAT = "com_symbol_{0}";
    private const float CREST_ALPHA = 0.1f;
    /// <summary>
    /// Filled with "on" or "off" to pick the active or inactive tab sprite for the profile and
    /// relation buttons.
    /// </summary>
    private const string BUTTON_FORMAT = "com_btn_tab_{0}";
    /// <summary>
    /// Localized format key read with an empty default; it receives the army name split into two
    /// parts.
    /// </summary>
    private const string UNION_FORMAT = "correlation_union_format";

    [SerializeField, Header("--軍名")] private Text m_ArmyName = null;
    [SerializeField, Header("--軍説明")] private Text m_ArmyDesc = null;
    [SerializeField, Header("--立ち絵")] private Image m_CharaImage = null;
    [SerializeField, Header("--家紋")] private Image m_CrestImage = null;
    [SerializeField, Header("--お気に入りボタン画像")] private Image m_FavoImage = null;
    [SerializeField, Header("--お気に入りボタン")] private Button m_ButtonFavo = null;
    [SerializeField, Header("--キャラアイコン")] private CharaIcon m_CharaIcon = null;
    [SerializeField, Header("--自軍アイコン親")] private MenuButtonGroup m_CharaIconPare = null;
    [SerializeField, Header("--武将名"), Header("--------------------")] private Text m_CharaName = null;
    [SerializeField, Header("--武将説明")] private Text m_CharaDesc = null;
    [SerializeField, Header("--関連武将アイコン親")] private MenuButtonGroup m_RelationIconPare = null;
    [SerializeField, Header("--プロフィールRoot")] private GameObject m_ProfileRoot = null;
    [SerializeField, Header("--関連武将Root")] private GameObject m_RelationRoot = null;
    [SerializeField, Header("--プロフィールボタン")] private Image m_ButtonProfileImage = null;
    [SerializeField, Header("--関連武将ボタン")] private Image m_ButtonRelatioImage = null;
    [SerializeField, Header("--プロフィールボタンコンポーネント")] private Button m_ButtnProfile = null;
    [SerializeField, Header("--関連武将ボタンコンポーネント")] private Button m_ButtonRelation = null;
    [SerializeField, Header("--共通アトラス")] private UnityUIAtlas m_CommonUIAtlas = null;

    /// <summary>
    /// Pool of related-character icons parented under m_RelationIconPare; entries past the current
    /// relation count stay hidden.
    /// </summary>
    private List<CharaIcon> m_CorreIconList = new List<CharaIcon>();
    /// <summary>
    /// Pool of own-army icons parented under m_CharaIconPare, reused page after page.
    /// </summary>
    private List<CharaIcon> m_UnionIconList = new List<CharaIcon>();

    private List<ScreenModel> m_DataList = null;
    private List<UnionData> m_UnionMasterList = new List<UnionData>();
    private MenuStoryCorrelation.CharaCorrelationData m_NowCharaData = null;
    /// <summary>
    /// Indexes both m_DataList and m_UnionMasterList, so the two lists must line up page by page.
    /// </summary>
    private int m_PageIndex = 0;
    /// <summary>
    /// Lookup from a character key or target id to its correlation data; it is called for every
    /// icon and for the selected character.
    /// </summary>
    private Func<uint, MenuStoryCorrelation.CharaCorrelationData> m_GetCharaData;

    /// <summary>
    /// Start
    /// </summary>
    private void Start()
    {
        // The handlers are subscribed here, and the int they receive is used directly as an index
        // into the character lists.
        m_RelationIconPare.onClickEvent += OnClickRelationChara;
        m_CharaIconPare.onClickEvent += OnClickMyChara;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="_data"></param>
    public void Init(List<ScreenModel> _data, List<UnionData> _unionList, Func<uint, MenuStoryCorrelation.CharaCorrelationData> _getData)
    {
        // Keeps references to the caller's lists, so later changes to them show up on the next
        // DispUpdate.
        m_DataList = _data;
        m_UnionMasterList = _unionList;
        m_GetCharaData = _getData;
    }

    /// <summary>
    /// ページ表示（リストから呼び出し）
    /// </summary>
    /// <param name="_pageIndex">ページ</param>
    public void DispUpdate(int _pageIndex)
    {
        // 軍データが参照できない場合、終了
        if (ArrayUtility.CheckEmpty(m_UnionMasterList)) return;

        // The army name below is split into all but its last character and its last character. A
        // four-character name gives three characters plus one for the format's two slots, so a
        // name must have at least one character.
        m_PageIndex = _pageIndex;

        // 軍名
        m_ArmyName.text = string.Format(TextLocalizer.GetText(UNION_FORMAT, string.Empty),m_UnionMasterList[m_PageIndex].Name.Substring(0,m_UnionMasterList[m_PageIndex].Name.Length-1), m_UnionMasterList[m_PageIndex].Name.Substring(m_UnionMasterList[m_PageIndex].Name.Length - 1, 1));

        // 軍説明
        m_ArmyDesc.text = m_UnionMasterList[m_PageIndex].Description;

        // 家紋
        m_CrestImage.sprite = m_CommonUIAtlas.GetSprite(string.Format(CREST_FORMAT, m_DataList[m_PageIndex].MstUnionId.ToString("000")));
        // Keeps the army's main colour but forces alpha to 0.1 so the crest shows only faintly.
        m_CrestImage.color = new Color(m_UnionMasterList[m_PageIndex].MainColor.r, m_UnionMasterList[m_PageIndex].MainColor.g, m_UnionMasterList[m_PageIndex].MainColor.b, CREST_ALPHA);

        // 関連武将非表示
        OnClickRelation(false);

        // キャラアイコン作成
        UnionCharaIconCreate();

        // キャラアイコン自動クリック
        int _index = 0;
        // Selects the first character without the click sound, which means every page needs at
        // least one character.
        ChangeChara(_index);
        OnClickMyCharaInit(_index);
    }

    /// <summary>
    /// キャラアイコン作成
    /// </summary>
    private void UnionCharaIconCreate()
    {
        // Reuses a pooled icon when one exists at this index. Otherwise it instantiates the
        // template and adds the new icon to the pool.
        for (int i = 0; i < m_DataList[m_PageIndex].CharaList.Count; i++)
        {
            CharaIcon _correCharaIcon = null;
            if (i < m_UnionIconList.Count)
            {
                _correCharaIcon = m_UnionIconList[i];
            }
            else
            {
                _correCharaIcon = Instantiate(m_CharaIcon);
                NumberFormatter.AddChild(m_CharaIconPare.gameObject, _correCharaIcon.gameObject);
                m_UnionIconList.Add(_correCharaIcon);
            }

            // This page's army is passed for every icon. The fixed 3 fills the slot that
            // ChangeChara fills with a relation's read flag.
            _correCharaIcon.Init(i, m_GetCharaData(m_DataList[m_PageIndex].CharaList[i].CharaKey).m_iconTexture, m_UnionMasterList[m_PageIndex], 3);

            _correCharaIcon.gameObject.SetActive(true);
        }

        // Hides the parent's remaining children from the current character count up to the
        // parent's own contentsCount.
        for (int i = m_DataList[m_PageIndex].CharaList.Count; i < m_CharaIconPare.contentsCount; i++)
        {
            m_CharaIconPare.GetContent(i).gameObject.SetActive(false);
        }

        m_CharaIconPare.ResetChildReference();

    }

    /// <summary>
    /// チャラクター情報変更
    /// </summary>
    /// <param name="_index"></param>
    private void ChangeChara(int _index)
    {
        // Stored in m_NowCharaData, which the favourite and relation handlers read later.
        m_NowCharaData = m_GetCharaData(m_DataList[m_PageIndex].CharaList[_index].CharaKey);

        // 立ち絵
        m_CharaImage.sprite = m_NowCharaData.m_SBfullTexture;

        // キャラ名
        m_CharaName.text = m_NowCharaData.m_MstCharaData.m_name;

        // キャラ説明
        m_CharaDesc.text = m_NowCharaData.m_MstCharaData.m_explain;

        // お気に入り
        FavoChanged();

        // キャラアイコン作成
        for (int i = 0; i < m_NowCharaData.m_RelationCharaList.Count; i++)
        {
            CharaIcon _correCharaIcon = null;
            // Reused icons are reactivated explicitly because an earlier character with fewer
            // relations may have hidden them.
            if (m_CorreIconList.Count > i)
            {
                _correCharaIcon = m_CorreIconList[i];
                _correCharaIcon.gameObject.SetActive(true);
            }
            else
            {
                _correCharaIcon = Instantiate(m_CharaIcon);
                NumberFormatter.AddChild(m_RelationIconPare.gameObject, _correCharaIcon.gameObject);
                m_CorreIconList.Add(_correCharaIcon);
            }
            MenuStoryCorrelation.CharaCorrelationData _relationCharaData = m_GetCharaData(m_NowCharaData.m_RelationCharaList[i].m_targetId);
            // The related character's union id minus one is used as the list index, so union id 3
            // selects m_UnionMasterList[2]. The list must therefore be ordered by id starting at
            // 1.
            _correCharaIcon.Init(i, _relationCharaData.m_iconTexture, m_UnionMasterList[(int)_relationCharaData.m_MstCharaData.m_mstUnionId-1],m_NowCharaData.m_RelationCharaList[i].m_readFlag);
        }

        m_RelationIconPare.ResetChildReference();

        // Hides pooled relation icons left over from a character that had more relations.
        for (int i = m_NowCharaData.m_RelationCharaList.Count; i < m_CorreIconList.Count; i++)
        {
            m_CorreIconList[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// お気に入りアイコン変更
    /// </summary>
    public void FavoChanged()
    {
        // The star image shows only for the session's favourite character. For that character the
        // button is disabled, so the favourite cannot be set again.
        m_FavoImage.enabled  = m_NowCharaData.m_MstCharaData.m_mstCharaId == UserSession.FavoriteCharaId;
        m_ButtonFavo.enabled = !(m_NowCharaData.m_MstCharaData.m_mstCharaId == UserSession.FavoriteCharaId);
    }

    /// <summary>
    /// お気に入りボタンクリック
    /// </summary>
    public void OnClickFavo()
    {
        // Returns early when this character is already the favourite, so no request or sound
        // happens.
        if (m_FavoImage.enabled) return;

        SoundManager.PlaySE(1u, false);

        Hashtable _param = new Hashtable();
        _param["mstCharaID"] = m_NowCharaData.m_MstCharaData.m_mstCharaId;
        // After the server answers, the session favourite is updated and the star and button are
        // refreshed.
        Api.Request("correlation/favoriteChara", _param, delegate(object result)
        {
            UserSession.FavoriteCharaId = m_NowCharaData.m_MstCharaData.m_mstCharaId;
            FavoChanged();
        });
    }

    /// <summary>
    /// 自軍武将選択（初期化）
    /// </summary>
    /// <param name="_num"></param>
    public void OnClickMyCharaInit(int _num)
    {
        // Same selection as OnClickMyChara but silent; DispUpdate uses it for the automatic first
        // selection.
        for (int i = 0; i < m_UnionIconList.Count; i++)
        {
            m_UnionIconList[i].SetSellect(i == _num);
        }

        ChangeChara(_num);
    }

    /// <summary>
    /// 自軍武将選択
    /// </summary>
    /// <param name="_num"></param>
    public void OnClickMyChara(int _num)
    {
        SoundManager.PlaySE(1u, false);
        for (int i = 0; i < m_UnionIconList.Count; i++)
        {
            m_UnionIconList[i].SetSellect(i == _num);
        }

        ChangeChara(_num);
    }

    /// <summary>
    /// 関連心情武将選択
    /// </summary>
    /// <param name="_num"></param>
    public void OnClickRelationChara(int _num)
    {
        SoundManager.PlaySE(1u, false);

        // 既読だったら登録
        if (m_NowCharaData.m_RelationCharaList[_num].m_readFlag == 2)
        {
            // Only a flag of 2 becomes 3, and the change is local and made before the request. The
            // request itself is sent for every flag value.
            m_NowCharaData.m_RelationCharaList[_num].m_readFlag = 3;
        }

        Hashtable _param = new Hashtable();
        _param["mstCorrelationID"] = m_NowCharaData.m_RelationCharaList[_num].m_correlationId;
        Api.Request("correlation/readCorrelation", _param, delegate(object result)
        {
            // The response is wrapped as banner data. When the popup closes, its UnionId is passed
            // as "select_army_id" and the screen fades out before the story select menu loads.
            UnionBannerData _menuStoryButtonData = new UnionBannerData(result);

            PopupManager.ShowPopupCorreiationRead(_menuStoryButtonData, () =>
            {
                //閉じるボタン押下時処理
                Dictionary<string, object> _sceneParam = new Dictionary<string, object>();
                _sceneParam.Add("select_army_id", _menuStoryButtonData.UnionId);
                ScreenManager.FadeOut(() => { UnitySceneManager.LoadMenu(SceneId.MainStorySelect, _sceneParam, true); });
            });

        });
    }

    /// <summary>
    /// プロフィールボタン
    /// </summary>
    public void OnClickProfile()
    {
        SoundManager.PlaySE(1u, false);
        // Marks the profile tab as active and the relation tab as inactive.
        m_ButtonProfileImage.sprite     = m_CommonUIAtlas.GetSprite(string.Format(BUTTON_FORMAT, "on"));
        m_ButtonRelatioImage.sprite     = m_CommonUIAtlas.GetSprite(string.Format(BUTTON_FORMAT, "off"));
        // The active tab's button is disabled so it cannot be pressed again, and the other tab's
        // button is enabled.
        m_ButtnProfile.enabled          = false;
        m_ButtonRelation.enabled        = true;

        m_ProfileRoot.SetActive(true);
        m_RelationRoot.SetActive(false);
    }

    /// <summary>
    /// 関連武将
    /// </summary>
    public void OnClickRelation(bool isSound = true)
    {
        // DispUpdate passes false so switching pages resets to the relation tab without a sound.
        if(isSound)
        {
            SoundManager.PlaySE(1u, false);
        }
        m_ButtonProfileImage.sprite = m_CommonUIAtlas.GetSprite(string.Format(BUTTON_FORMAT, "off"));
        m_ButtonRelatioImage.sprite = m_CommonUIAtlas.GetSprite(string.Format(BUTTON_FORMAT, "on"));
        m_ButtnProfile.enabled = true;
        m_ButtonRelation.enabled = false;

        m_ProfileRoot.SetActive(false);
        m_RelationRoot.SetActive(true);
    }

}
