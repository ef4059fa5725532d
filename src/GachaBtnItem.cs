/*
 * Sets up one gacha button in a Unity UI. Init stores the click callback and gacha name, and fills
 * the help text, description and count labels. It starts an asynchronous load of the price item's
 * icon and picks a green or gray button sprite from the limit flag. It then shifts the count
 * labels and the icon sideways to fit the number of digits. On click, a limited button shows the
 * once-a-day popup and any other button runs the callback. ItemResourceUnload releases by the ID
 * that the icon-load callback stored, so it depends on that load having finished.
 */
using UnityEngine;
using UnityEngine.UI;

#region using

#endregion using

/// <summary>
/// ガシャボタンのアイテムクラス
/// </summary>
public class GachaBtnItem : MonoBehaviour {
    //--------------------------------------
    // ガシャアイテムのタイプ毎のUIパスなど
    // ※サーバでアイテムの関連付けしていないので、
    //	動的に値を決めているので、変更ある場合はこちらも変更しないとだめ
    //--------------------------------------
    private const string UI_ICON_PATH_F = "item_image_s_{0}";

    /// <summary>
    /// Sideways shift per extra digit of the prize count label; a three-digit count moves it
    /// (3-1)*12 = 24 to the right.
    /// </summary>
    private const int m_Title_GachaCount_MoveValue = 12;
    /// <summary>
    /// Shift per extra digit of the used-item count label; a price of 50 (two digits) moves it 8 to
    /// the right.
    /// </summary>
    private const int m_StarsSupport_MoveValue = 8;
    /// <summary>
    /// Shift per extra digit of the item icon, applied leftward from the price digit count; a price
    /// of 150 moves the icon 30 to the left.
    /// </summary>
    private const int m_RarityStar_MoveValue = 15;

    // ガシャボタン画像のパス
    private const string GACHA_BTN_PATH_F = "com_btn_l_{0}";
    /// <summary>
    /// Substituted into GACHA_BTN_PATH_F, giving for example "com_btn_l_green"; gray marks a
    /// limited button.
    /// </summary>
    private const string GACHA_BTN_COLOR_ENABLE = "green";
    private const string GACHA_BTN_COLOR_DISABLE = "gray";

    // 桁数の判定
    private const int DIGIT_BORDER_HUNDRED = 100;
    /// <summary>
    /// Thresholds for GetDigitCount, which only distinguishes one, two and three-or-more digits.
    /// </summary>
    private const int DIGIT_BORDER_TEN = 10;
    private const int DIGIT_BORDER_NINETY_NINE = 99;
    private const int DIGIT_COUNT_THREE = 3;
    private const int DIGIT_COUNT_TWO = 2;
    private const int DIGIT_COUNT_ONE = 1;
    
    #region variable

    [SerializeField]
    private Image m_GachaBtnImg; // ガシャボタン画像
    [SerializeField]
    private SwitchObject m_OnceDayLimitLblSwitchObj; // 一日一回ガシャラベルのスイッチオブジェクト
    [SerializeField]
    private Text m_GachaCountLbl; // ガシャ消費カウントラベル
    [SerializeField]
    private Text m_GachaUseItemCountLbl; // ガシャ消費ガシャチケットラベル
    [SerializeField]
    private Image m_ItemIconImg; // アイテムアイコン画像
    [SerializeField]
    private Text m_DiscriptionLbl; // 説明ラベル
    [SerializeField]
    private GameObject m_GachaCountLblObj; // ガシャー回ガシャラベルのスイッチオブジェクト
    [SerializeField]
    private GameObject m_GachaUseItemCountLblObj; // ガシャーチケット枚ラベルのスイッチオブジェクト
    [SerializeField]
    private Text m_ItemUseCountHelpLbl; // アイテム消費説明ラベル
    [SerializeField]
    private UnityUIAtlas m_CommonUIAtlas; // 共通ガシャUIアトラス
    [SerializeField]
    private GameObject m_BillingIcon; // 仕様回数枠：課金アイコン
    #endregion variable

    #region Action
    private System.Action m_CallBack;
    #endregion

    /// <summary>
    /// Written only by LoadIconResourceCallBack, so it holds the ID of the last icon that finished
    /// loading.
    /// </summary>
    private ulong m_ItemID;

    // 一日一回制限のボタンかどうか
    private bool m_IsOnceBtn;

    // ガシャ名
    private string m_TargetName = string.Empty;

    // 各ラベル・アイコンの初期位置
    private Vector3 m_GachaCountLblBasePos = Vector3.zero;
    /// <summary>
    /// Vector3.zero means "not captured yet"; SetGachaCountPosition records the scene position the
    /// first time.
    /// </summary>
    private Vector3 m_GachaUseItemCountLblBasePos = Vector3.zero;
    private Vector3 m_ItemIconBasePos = Vector3.zero;

    /// <summary>
    /// アイコンの読み込み完了した時のコールバック
    /// </summary>
    /// <param name="a_itemID">アイテムのID</param>
    /// <param name="a_handle">リソースのハンドル</param>
    /// <param name="a_img">読み込んだスプライト</param>
    private void LoadIconResourceCallBack(ulong a_itemID, ResourceHandle a_handle, Sprite a_img)
    {
        // アイテムアイコンを設定
        ImageHelper.SetAtlasSprite(m_ItemIconImg, a_img, false);
        // 解放用にアイテムIDを保持
        m_ItemID = a_itemID;
    }

    /// <summary>
    /// スキンガシャボタンボタンクリック時
    /// </summary>
    public void OnGachaClick()
    {
        // 決定音
        // [ボタン]
        SoundManager.PlaySE(2u, false);

        // A limited button stops here and never runs the callback.
        if (m_IsOnceBtn)
        {
            GachaManager.ShowGachaOnceLimitPopup(m_TargetName);
            return;
        }

        if (m_CallBack != null)
        {
            // The null check lets Init be given no callback.
            m_CallBack();
        }
    }

    /// <summary>
    /// Initialize:
    /// </summary>
    /// <param name="a_gachaData">ガシャBTNのパラメーター</param>
    /// <param name="a_contentType">イベントのコンテンツタイプ</param>
    /// <param name="a_callBack">コールバック</param>
    public void Init(GachaDetail a_gachaData, int a_contentType, System.Action a_callBack)
    {
        m_CallBack = a_callBack;
        m_TargetName = a_gachaData.GachaName;

        // 消費ガシャチケット等
        string itemUseCountHelpStr = string.Empty;
        // Content types 3 and 2 have their own help text; every other value, including 5, uses the
        // default.
        switch (a_contentType)
        {
            case 3:
                itemUseCountHelpStr = TextLocalizer.GetText(TextKeys.JKKJFOKCJLC, string.Empty);
                break;

            case 2:
                itemUseCountHelpStr = TextLocalizer.GetText(TextKeys.DBHJDKABIIK, string.Empty);
                break;

            default:
                itemUseCountHelpStr = TextLocalizer.GetText(TextKeys.LOGGKCOPKLG, string.Empty);
                break;
        }

        // 仕様回数枠：課金アイコンの設定
        m_BillingIcon.SetActive(a_contentType == 5);
        m_ItemUseCountHelpLbl.text = itemUseCountHelpStr;

        // アイテムのアイコンをロード
        uint iconID = a_gachaData.PriceValue;
        // The icon comes from the price item, not the prize. The coroutine runs on this
        // MonoBehaviour, so it stops if the object is deactivated before loading finishes.
        StartCoroutine(SpriteLoader.LoadItemIcon(iconID, LoadIconResourceCallBack));
        // 説明ラベルを設定
        m_DiscriptionLbl.text = a_gachaData.Description;
        // ガシャ回数を設定
        m_GachaCountLbl.text = a_gachaData.PrizeCount.ToString();

        // This one flag controls the button sprite, the once-a-day label and the click behaviour.
        m_IsOnceBtn = a_gachaData.LimitFlag;

        // ガシャボタンの画像を設定
        string path = m_IsOnceBtn ? GACHA_BTN_COLOR_DISABLE : GACHA_BTN_COLOR_ENABLE;
        // The sprite is looked up by the built name in the common atlas, for example
        // "com_btn_l_gray".
        ImageHelper.SetAtlasSprite(m_GachaBtnImg, m_CommonUIAtlas.GetSprite(string.Format(GACHA_BTN_PATH_F, path)), false);

        // 一日一回ガシャラベル
        m_OnceDayLimitLblSwitchObj.HEMABLEMLCB = m_IsOnceBtn;

        // Runs after the prize count text is set. The price count text is set inside.
        SetGachaCountPosition(a_gachaData);
    }

    /// <summary>
    /// 桁数に合わせてラベルとアイコンの位置を調整
    /// </summary>
    /// <param name="a_gachaData">ガシャBTNのパラメーター</param>
    private void SetGachaCountPosition(GachaDetail a_gachaData)
    {
        // 初期位置を保持
        if (m_GachaCountLblBasePos == Vector3.zero)
        {
            // The base positions are captured only once, and every call resets to them before
            // shifting. Without this, repeated Init calls would add their shifts on top of each
            // other.
            m_GachaCountLblBasePos = m_GachaCountLblObj.transform.localPosition;
        }
        if (m_GachaUseItemCountLblBasePos == Vector3.zero)
        {
            m_GachaUseItemCountLblBasePos = m_GachaUseItemCountLblObj.transform.localPosition;
        }
        if (m_ItemIconBasePos == Vector3.zero)
        {
            m_ItemIconBasePos = m_ItemIconImg.transform.localPosition;
        }

        // 初期位置に戻す
        m_GachaCountLblObj.transform.localPosition = m_GachaCountLblBasePos;
        m_GachaUseItemCountLblObj.transform.localPosition = m_GachaUseItemCountLblBasePos;
        m_ItemIconImg.transform.localPosition = m_ItemIconBasePos;

        // ガシャ回数ラベル
        int countDigit = GetDigitCount(a_gachaData.PrizeCount);
        Vector3 countPos = m_GachaCountLblObj.transform.localPosition;
        // For a prize count of 10 there are 2 digits, so x grows by 12. A one-digit count leaves
        // the label at its base.
        countPos.x += (countDigit - 1) * m_Title_GachaCount_MoveValue;
        m_GachaCountLblObj.transform.localPosition = countPos;

        // 消費アイテム数ラベル
        m_GachaUseItemCountLbl.text = a_gachaData.PriceCount.ToString();
        int useDigit = GetDigitCount(a_gachaData.PriceCount);
        Vector3 usePos = m_GachaUseItemCountLblObj.transform.localPosition;
        // The label moves right while the icon below moves left, which widens the gap for longer
        // prices.
        usePos.x += (useDigit - 1) * m_StarsSupport_MoveValue;
        m_GachaUseItemCountLblObj.transform.localPosition = usePos;

        // アイテムアイコン
        Vector3 iconPos = m_ItemIconImg.transform.localPosition;
        // For a price of 5 there is one digit, so (1-1)*15 = 0 and the icon stays at its base.
        iconPos.x -= (useDigit - 1) * m_RarityStar_MoveValue;
        m_ItemIconImg.transform.localPosition = iconPos;
    }

    /// <summary>
    /// 数値の桁数を取得
    /// </summary>
    /// <param name="a_value">数値</param>
    /// <returns>桁数</returns>
    private int GetDigitCount(int a_value)
    {
        // Any value of 100 or more counts as three digits, so 1000 gives 3. Negative values fall
        // through to 1.
        if (a_value >= DIGIT_BORDER_HUNDRED)
        {
            return DIGIT_COUNT_THREE;
        }
        if (a_value >= DIGIT_BORDER_TEN && a_value <= DIGIT_BORDER_NINETY_NINE)
        {
            return DIGIT_COUNT_TWO;
        }
        return DIGIT_COUNT_ONE;
    }

    /// <summary>
    /// 読み込んだアイテムリソースを解放
    /// </summary>
    public void ItemResourceUnload()
    {
        // Uses the ID stored when the icon load completed. If no load has completed on this
        // component, the field still holds its previous value.
        SpriteLoader.ReleaseAsset(m_ItemID);
    }
}
