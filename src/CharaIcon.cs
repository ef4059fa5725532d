/*
 * Renders one character thumbnail in either a normal or a silhouette look and can mark it with a
 * blinking NEW badge. Init must run first, because it stores the UnionData whose colours
 * SetSellect reads later. SetSellect then swaps in a gold or silver frame and background colour
 * and locks the button while the icon is selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharaIcon : MonoBehaviour
{
    // 表示アセット切り替え
    const string FRAME_FORMAT = "prf_tmb_frame_{0}";
    /// <summary>
    /// Slotted into FRAME_FORMAT to name the atlas sprite, e.g. "prf_tmb_frame_gold" when selected.
    /// </summary>
    const string FRAME_SELECT = "gold";
    const string FRAME_NON_SELECT = "silver";
    /// <summary>
    /// Alpha given to m_Stained in the normal look; ETC_ALPHA is used in the silhouette look.
    /// </summary>
    const float SILHOUETTE_ALPHA = 0.25f;
    const float ETC_ALPHA = 0.8f;
    static readonly Color SILHOUETTE_COLOR = new Color(1, 1, 1, 0.6f);

    enum IconState
    {
        None,
        Silhouette,
        New,
        Already
    }


    [Header("--背景")]
    [SerializeField] Image m_BG;
    [SerializeField] [Header("--キャラクター")]
    Image m_Chara;

    [Header("--選択中表示用")]
    [SerializeField] Image m_Black;
    [Header("--フレーム")]
    [SerializeField] Image m_Frame;
    [SerializeField] [Header("--フレーム")]
    Image m_Stained;
    [SerializeField]
    [Header("--Newオブジェ")]
    UtilObjectMove m_NewObj;
    [SerializeField]
    [Header("--アトラス")]
    UnityUIAtlas m_Atlas;
    [SerializeField]
    [Header("--ボタン")]
    MenuButtonContents m_Button;
    [SerializeField]
    [Header("--ボタンコンポーネント")]
    Button m_ButtonComponent;

    UnionData m_Mst;

    /// <summary>
    /// Type 1 gives the silhouette look and type 2 the NEW badge; any other value, including the
    /// default 3, gives a plain normal icon.
    /// </summary>
    public void Init(int _num, Sprite _icon, UnionData _mst, int type = 3 )
    {
        m_Button.buttonNum = _num;
        m_Mst = _mst;
        m_Chara.sprite = _icon;
        m_Frame.enabled = false;
        
        // シルエット
        if( type != 1 )
        {
            // Normal look: full-colour character, no dark overlay, background tinted with the
            // data's SubColor.
            m_Chara.color = Color.white;
            m_Black.enabled = false;

            var col = m_Stained.color;
            col.a = SILHOUETTE_ALPHA;
            m_Stained.color = col;

            m_BG.color = m_Mst.SubColor;
        }
        else
        {
            // Silhouette look: the character is drawn black on a white background, and m_Black is
            // enabled with a 0.6-alpha tint on top.
            m_BG.color = Color.white;
            m_Chara.color = Color.black;
            m_Black.color = SILHOUETTE_COLOR;
            m_Black.enabled = true;


            var col = m_Stained.color;
            col.a = ETC_ALPHA;
            m_Stained.color = col;
        }

        // NEW
        m_NewObj.gameObject.SetActive(2 == type);
        // The badge is active only for type 2 and starts blinking at once, so every other type
        // hides a badge left over from an earlier Init.
        if(type == 2 )
        {
            m_NewObj.Blink( 1f );
        }
    }

    /// <summary>
    /// 選択されているアイコンの場合
    /// </summary>
    public void SetSellect(bool _isSellect)
    {
        // The frame is hidden by Init and shows only after this call.
        m_Frame.enabled = true;
        m_Frame.sprite = m_Atlas.GetSprite(string.Format(FRAME_FORMAT, _isSellect ? FRAME_SELECT : FRAME_NON_SELECT));
        m_BG.color = _isSellect ? m_Mst.SubColor : m_Mst.MainColor;
        // A selected icon cannot be clicked again until it is deselected.
        m_ButtonComponent.enabled = !_isSellect;
    }

    /// <summary>
    /// Clicking hides the NEW badge, but only in this view, because nothing is written back to
    /// m_Mst.
    /// </summary>
    public void OnButtonClick()
    {
        m_NewObj.gameObject.SetActive(false);
    }
}
