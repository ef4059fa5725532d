/*
 * Drives a shared header overlay: it shows and hides groups such as BP, SP, stones, keys, gacha
 * points and magic quartz, writes their counts and recovery texts, and dispatches menu button
 * clicks. Most public static methods reach the live component by handing a callback to
 * CommonBehaviour<CommonUI>.Access. For fixed actions that callback is a cached static delegate.
 * When arguments or results must travel, it is a method bound to a small wrapper object that
 * carries them. Start wires the button group to OnMenuButtonClicked, registers the BP-plus and
 * stone-plus handlers, and subscribes refresh methods to UserSession events, so session values
 * flow through the static setters back into this component. Recovery times and the BP gauge fill
 * are kept in static fields shared by every instance, and RefreshStatus restarts the BP recovery
 * coroutine.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


/// <summary>
/// 共通UI
/// </summary>
public partial class CommonUI : CommonBehaviour<CommonUI>
{
    /// <summary>
    /// Localization key for the BP label; RefreshStatus passes it to TextLocalizer.GetText and
    /// fills argument 0 with UserSession.CurrentBp and argument 1 with UserSession.MaxBp.
    /// </summary>
    private const string BpFormatKey = "commonheader_bp_format";
    /// <summary>
    /// Localization key for the countdown text; FormatRemainingTime fills argument 0 with the
    /// TimeSpan's Minutes component and argument 1 with its Seconds component.
    /// </summary>
    private const string TimeSpanFormatKey = "commonheader_timespan_format";

    /// <summary>
    /// HideCommonRoot deactivates this object through HideRootObject, and since Unity treats
    /// children of an inactive parent as inactive, every group below it disappears as well.
    /// </summary>
    [SerializeField]
    [Header("--親オブジェ")]
    private GameObject m_Root;

    /// <summary>
    /// Start subscribes OnMenuButtonClicked to this group's onClickEvent, which delivers an int
    /// that OnMenuButtonClicked casts to ButtonKind and uses as the ButtonCallbacks index.
    /// </summary>
    [SerializeField]
    [Header("--ボタングループ")]
    private MenuButtonGroup m_ButtonGroup;

    [SerializeField]
    [Header("--BPオブジェ")]
    private GameObject m_BPRoot;

    [SerializeField]
    [Header("--BP数")]
    private Text m_BPNumText;

    [SerializeField]
    [Header("--BP回復時間")]
    private Text m_BPTimeText;

    [SerializeField]
    [Header("-SPオブジェ")]
    private GameObject m_SPRoot;

    [SerializeField]
    [Header("-SP回復時間")]
    private Text m_SPTimeText;

    [SerializeField]
    [Header("--石オブジェ")]
    private GameObject m_StoneRoot;

    /// <summary>
    /// ActivateKeyRoot and EnableKeyRootDisplay set this active, and four helpers with identical
    /// bodies set it inactive; HideKey and HideKeyRootObject both reach DisableKeyRootObject.
    /// </summary>
    [SerializeField]
    [Header("--鍵オブジェ")]
    private GameObject m_KeyRoot;

    [SerializeField]
    [Header("--鍵数")]
    private Text m_KeyNumText;

    [SerializeField]
    [Header("--魔石数")]
    private Text m_StoneNumText;

    [SerializeField]
    [Header("--右上のメニュー名")]
    private Text m_MenuTitle;

    [SerializeField]
    [Header("--右上のメニューアイコン")]
    private Image m_MenuTitleIcon;

    [SerializeField]
    [Header("--アトラス")]
    private UnityUIAtlas m_Atlas;

    [SerializeField]
    [Header("--BPゲージのコントロール")]
    private GageController m_BpGage;

    [SerializeField]
    [Header("--SPゲージ")]
    private GameObject[] m_SpList;

    [SerializeField]
    [Header("--魔結晶アイテム")]
    private GameObject m_MagicQuartzItem;

    [SerializeField]
    [Header("--CanvasGroup")]
    private CanvasGroup m_CanvasGroup;

    [SerializeField]
    [Header("--タップガード")]
    private GameObject m_TapGuard;

    /// <summary>
    /// ShowHeader and ShowHeaderHomeSwap turn Header on and Home off together, while ShowHome only
    /// turns Home on, so calling ShowHome after ShowHeader leaves both visible.
    /// </summary>
    [SerializeField]
    [Header("--ヘッダー")]
    private GameObject m_Header;

    [SerializeField]
    [Header("--ホーム")]
    private GameObject m_Home;

    [SerializeField]
    [Header("--ガチャポイント")]
    private GameObject m_GachaPoint;

    [SerializeField]
    [Header("--ガチャポイント数テキスト")]
    private Text m_GachaPointNumText;

    [SerializeField]
    [Header("--魔結晶1数ラベル")]
    private Text m_MagicQuartz1Lbl;

    [SerializeField]
    [Header("--魔結晶2数ラベル")]
    private Text m_MagicQuartz2Lbl;

    [SerializeField]
    [Header("--魔結晶3数ラベル")]
    private Text m_MagicQuartz3Lbl;

    [SerializeField]
    [Header("--魔結晶4数ラベル")]
    private Text m_MagicQuartz4Lbl;

    [HeaderAttribute("--最前面表示用位置")]
    [SerializeField]
    private Transform m_FrontRoot;

    /// <summary>
    /// 次回SP回復時間
    /// </summary>
    private static TimeSpan spRecoveryTime;

    /// <summary>
    /// 次回BP回復時間
    /// </summary>
    private static TimeSpan auxTimeSpan;

    /// <summary>
    /// BPゲージの値
    /// </summary>
    private static float bpGageFill;

    /// <summary>
    /// BP回復時間のコルーチン
    /// </summary>
    private Coroutine refreshCoroutine;

    /// <summary>
    /// Delegate caches for the static entry points; each is created on the first call that needs it
    /// and reused afterwards, and being static they are shared by all instances. Several public
    /// methods share one cache, so whichever runs first decides the stored target; changing the
    /// target in only one of them has no effect if another filled the cache earlier.
    /// </summary>
    private static System.Action<int> menuClickHandler;
    private static System.Action firstButtonCallback;
    private static System.Action onShopOpen;
    private static System.Action<CommonUI> hideRootCallback;
    private static System.Action<CommonUI> onShowBpRoot;
    private static System.Action<CommonUI> onLayoutCallbackH;
    private static System.Action afterSpCallback;
    private static System.Action<CommonUI> onShowSpRoot;
    /// <summary>
    /// Filled by ShowCommonOverlay with HideSpObject; go by that stored target rather than the
    /// field name.
    /// </summary>
    private static System.Action<CommonUI> hideSpCallback;
    private static System.Action<CommonUI> onShowKeyRoot;
    private static System.Action<CommonUI> onLayoutCallbackM;
    private static System.Action<CommonUI> onHideGachaPointRoot;
    private static System.Action<CommonUI> onShowStoneRoot;
    private static System.Action<CommonUI> onHideStoneRoot;
    private static System.Action<CommonUI> onHideKeyRoot;
    /// <summary>
    /// Filled by ShowHeaderAlt with ShowHeaderObjectAlt.
    /// </summary>
    private static System.Action<CommonUI> hideHeaderCallback;
    private static System.Action<CommonUI> onShowHeaderRoot;
    private static System.Action<CommonUI> onLayoutCallbackT;
    private static System.Action<CommonUI> hideHomeCallback;
    private static System.Action<CommonUI> onShowQuartzRoot;
    /// <summary>
    /// Filled by ShowQuartzLayout with ShowMagicQuartzObject.
    /// </summary>
    private static System.Action<CommonUI> hideMagicQuartzCallback;
    private static System.Action<CommonUI> onLayoutCallbackX;
    private static System.Action<CommonUI> onLayoutCallbackY;
    private static System.Action<CommonUI> onLayoutCallbackZ;

    /// <summary>
    /// 魔石数のセット
    /// </summary>
    private void RefreshStoneCount()
    {
        // The count is pushed through the static SetStoneNum, so it reaches the view by way of
        // Access rather than through this instance's fields; RefreshStoneCountAlt has the same
        // body.
        SetStoneNum(UserSession.GetStoneCount());
    }

    /// <summary>
    /// 各数のセット
    /// </summary>
    private void RefreshAllCounts()
    {
        // Reads six session values and forwards each one to its static setter; unlike
        // RefreshQuartzCounts, it routes quartz 1 and 2 through SetMagicQuartzPreview and
        // SetMagicQuartzDisplayValue.
        SetGachaPointNum(UserSession.GetGachaPoint());
        SetKeyNum(UserSession.KeyCount);
        SetMagicQuartzPreview(UserSession.MagicQuartz1);
        SetMagicQuartzDisplayValue(UserSession.MagicQuartz2);
        SetMagicQuartz3(UserSession.GetMagicQuartz3());
        SetMagicQuartz4Label(UserSession.MagicQuartz4);
    }

    /// <summary>
    /// ガチャポイントを非表示
    /// </summary>
    public static void DisableGachaPointDisplay()
    {
        // Shares its cache with DisableGachaPointLayout, HideGachaPoint and HideGachaPointDisplay,
        // and all four store DisableGachaPointRoot, so the first caller fills it with the same
        // target.
        if (onHideGachaPointRoot == null) { onHideGachaPointRoot = new System.Action<CommonUI>(DisableGachaPointRoot); }
        CommonBehaviour<CommonUI>.Access(onHideGachaPointRoot);
    }

    /// <summary>
    /// 各数のセット
    /// </summary>
    private void RefreshQuartzCounts()
    {
        // Start attaches this method to UserSession.OnSubRefresh, so it runs on each such event
        // once Start has executed.
        SetGachaPointNum(UserSession.GachaPoint);
        SetKeyNum(UserSession.KeyCount);
        SetMagicQuartz1(UserSession.MagicQuartz1);
        SetMagicQuartz2(UserSession.MagicQuartz2);
        SetMagicQuartz3(UserSession.MagicQuartz3);
        SetMagicQuartz4(UserSession.MagicQuartz4);
    }

    /// <summary>
    /// CommonUIを非表示にするメソッド
    /// </summary>
    /// <param name="DAHCLHNODML">対象のインスタンス</param>
    private static void HideRootObject(CommonUI DAHCLHNODML)
    {
        // Receives the instance that Access supplies; the same shape is used by every static
        // helper that takes a CommonUI.
        DAHCLHNODML.m_Root.SetActive(false);
    }

    /// <summary>
    /// BPのポップアップを表示
    /// </summary>
    private static void OpenBpPopup()
    {
        // Uses PopupManager.ShowRecovery, whereas OpenBpRecoveryPopup, the handler Start registers
        // for BPPlus, uses ShowPopupRecovery.
        PopupManager.ShowRecovery(BuildConfig.PointType.BP, null);
    }

    /// <summary>
    /// BPのテキストを取得
    /// </summary>
    /// <returns></returns>
    public static string GetBpCountText()
    {
        // Getter pattern: the wrapper is preset to string.Empty and CaptureBpTimeText05 may
        // overwrite CapturedTimeText during Access; whatever the wrapper holds afterwards is
        // returned, so the empty string comes back if the capture does not run.
        var wrapper = new BpTextCapture();
        wrapper.CapturedTimeText = string.Empty;

        CommonBehaviour<CommonUI>.Access(wrapper.CaptureBpTimeText05);

        return wrapper.CapturedTimeText;
    }

    /// <summary>
    /// キーを表示
    /// </summary>
    private static void ActivateKeyRoot(CommonUI DAHCLHNODML)
    {
        DAHCLHNODML.m_KeyRoot.SetActive(true);
    }

    /// <summary>
    /// Keyの表示
    /// </summary>
    public static void ShowKey()
    {
		// Caches ShowKeyRoot, which is neither ActivateKeyRoot nor EnableKeyRootDisplay.
		if (onShowKeyRoot == null) { onShowKeyRoot = new System.Action<CommonUI>(ShowKeyRoot); }
		CommonBehaviour<CommonUI>.Access(onShowKeyRoot);
    }

    /// <summary>
    /// 透明度の設定
    /// </summary>
    /// <param name="PFNLKNDBMKI">透明度</param>
    public static void SetAlpha(float PFNLKNDBMKI)
    {
        // Access callbacks receive only the CommonUI, so the alpha value travels on a fresh
        // AlphaApplier and its bound method SetCanvasAlpha06 is what gets handed over.
        var wrapper = new AlphaApplier();
        wrapper.Alpha = PFNLKNDBMKI;

        CommonBehaviour<CommonUI>.Access(wrapper.SetCanvasAlpha06);
    }

    public static void ShowCommonOverlay()
    {
        // Caches HideSpObject under hideSpCallback.
        if (hideSpCallback == null) { hideSpCallback = new System.Action<CommonUI>(HideSpObject); }
        CommonBehaviour<CommonUI>.Access(hideSpCallback);
    }

    /// <summary>
    /// Headerの表示
    /// </summary>
    public static void ShowHeader()
    {
        // Shares its cache with ShowHeaderHomeSwap, and both store ShowHeaderHideHome.
        if (onShowHeaderRoot == null) { onShowHeaderRoot = new System.Action<CommonUI>(ShowHeaderHideHome); }
        CommonBehaviour<CommonUI>.Access(onShowHeaderRoot);
    }

    /// <summary>
    /// CommonUIの非表示
    /// </summary>
    public static void HideCommonRoot()
    {
		if (hideRootCallback == null) { hideRootCallback = new System.Action<CommonUI>(HideRootObject); }
		CommonBehaviour<CommonUI>.Access(hideRootCallback);
    }

    /// <summary>
    /// Homeの表示
    /// </summary>
    public static void ShowHome()
    {
        // Only Home is activated; Header keeps whatever state it already had.
        CommonBehaviour<CommonUI>.Access((CommonUI DAHCLHNODML) =>
        {
            DAHCLHNODML.m_Home.SetActive(true);
        });
    }

    /// <summary>
    /// BPの非表示
    /// </summary>
    public static void HideBP()
    {
        // ShowBP and ShowBpRootView reverse this through ActivateBpRoot.
        CommonBehaviour<CommonUI>.Access((CommonUI DAHCLHNODML) =>
        {
            DAHCLHNODML.m_BPRoot.SetActive(false);
        });
    }

    /// <summary>
    /// 魔結晶3の設定
    /// </summary>
    /// <param name="PPILBBFJNNN">魔結晶3</param>
    public static void SetMagicQuartz3(int PPILBBFJNNN)
    {
        // The value rides on a MagicQuartz3Setter, and SetQuartz3Text10 runs with the instance.
        var wrapper = new MagicQuartz3Setter();
        wrapper.Quartz3Value = PPILBBFJNNN;

        CommonBehaviour<CommonUI>.Access(wrapper.SetQuartz3Text10);
    }

    /// <summary>
    /// スタミナ設定
    /// </summary>
    /// <param name="PPILBBFJNNN">スタミナ</param>
    public static void SetSP(int PPILBBFJNNN)
    {
        // RefreshStatus calls this with UserSession.CurrentSp; SetSP, SetSpRecoveryDisplay and
        // SetSpText all wrap the count in CountDisplayContext and differ only in the bound method
        // passed to Access.
        var wrapper = new CountDisplayContext();
        wrapper.ActiveCount = PPILBBFJNNN;

        CommonBehaviour<CommonUI>.Access(wrapper.UpdateSpListActive06);
    }

    /// <summary>
    /// スタミナ回復時間の表示
    /// </summary>
    /// <param name="PPILBBFJNNN">スタミナ</param>
    public static void SetSpRecoveryDisplay(int PPILBBFJNNN)
    {
        var wrapper = new CountDisplayContext();
        wrapper.ActiveCount = PPILBBFJNNN;

        CommonBehaviour<CommonUI>.Access(wrapper.UpdateSpListActive15);
    }

    /// <summary>
    /// スタミナの表示
    /// </summary>
    /// <param name="PPILBBFJNNN">スタミナ</param>
    public static void SetSpText(int PPILBBFJNNN)
    {
        var wrapper = new CountDisplayContext();
        wrapper.ActiveCount = PPILBBFJNNN;

        // Uses ActivateSpItemsFromSecond instead of one of the UpdateSpListActive methods.
        CommonBehaviour<CommonUI>.Access(wrapper.ActivateSpItemsFromSecond);
    }

    /// <summary>
    /// キーを非表示
    /// </summary>
    public static void HideKey()
    {
        // Shares onHideKeyRoot with HideKeyRootObject, and both store DisableKeyRootObject.
        if (onHideKeyRoot == null) { onHideKeyRoot = new System.Action<CommonUI>(DisableKeyRootObject); }
        CommonBehaviour<CommonUI>.Access(onHideKeyRoot);
    }

    /// <summary>
    /// キーを非表示
    /// </summary>
    public static void HideKeyRootObject()
    {
        if (onHideKeyRoot == null) { onHideKeyRoot = new System.Action<CommonUI>(DisableKeyRootObject); }
        CommonBehaviour<CommonUI>.Access(onHideKeyRoot);
    }

    /// <summary>
    /// ボタンコールバック
    /// </summary>
    /// <param name="EHHDNMOGIGI">事前に用意したボタンタイプのENum</param>
    /// <param name="MNPLDNMIDCN">押された時に呼ばれるメソッド</param>
    public static void RegisterButtonHandler(ButtonKind EHHDNMOGIGI, Action MNPLDNMIDCN)
    {
        // Each ButtonKind holds one handler, so a later registration replaces the earlier one, and
        // storing null makes OnMenuButtonClicked play only the sound. RegisterButtonHandlerAlt and
        // SetButtonCallback have the same body.
        ButtonCallbacks[(int)EHHDNMOGIGI] = MNPLDNMIDCN;
    }

    /// <summary>
    /// 鍵の数を変更
    /// </summary>
    /// <param name="PPILBBFJNNN">鍵数</param>
    public static void SetKeyNum(int PPILBBFJNNN)
    {
        // SetKeyNumLabel builds the same wrapper but runs RefreshKeyNumberText30 instead of
        // RefreshKeyNumberText13.
        var wrapper = new KeyNumberUpdater();
        wrapper.ActiveCount = PPILBBFJNNN;

        CommonBehaviour<CommonUI>.Access(wrapper.RefreshKeyNumberText13);
    }

    /// <summary>
    /// キーを非表示
    /// </summary>
    private static void DisableKeyRootDisplay(CommonUI DAHCLHNODML)
    {
        // This has the same body as DisableKeyRootView, DisableKeyRootObject and HideKeyRootOnce;
        // the cached key-hide delegate points at DisableKeyRootObject, so editing one of the
        // others leaves HideKey unchanged.
        DAHCLHNODML.m_KeyRoot.SetActive(false);
    }

    /// <summary>
    /// キーを非表示
    /// </summary>
    private static void DisableKeyRootView(CommonUI DAHCLHNODML)
    {
        DAHCLHNODML.m_KeyRoot.SetActive(false);
    }

    /// <summary>
    /// キーを非表示
    /// </summary>
    private static void DisableKeyRootObject(CommonUI DAHCLHNODML)
    {
        DAHCLHNODML.m_KeyRoot.SetActive(false);
    }

    /// <summary>
    /// キーを非表示
    /// </summary>
    private static void HideKeyRootOnce(CommonUI DAHCLHNODML)
    {
        DAHCLHNODML.m_KeyRoot.SetActive(false);
    }

    /// <summary>
    /// ヘッダーを非表示
    /// </summary>
    private static void HideHeaderAndHome(CommonUI DAHCLHNODML)
    {
        // Both objects are switched off here, whereas ShowHeaderHideHome only switches Header back
        // on.
        DAHCLHNODML.m_Header.SetActive(false);
        DAHCLHNODML.m_Home.SetActive(false);
    }

    /// <summary>
    /// 鍵数ラベルの設定
    /// </summary>
    /// <param name="PPILBBFJNNN">鍵数</param>
    public static void SetKeyNumLabel(int PPILBBFJNNN)
    {
        var wrapper = new KeyNumberUpdater();
        wrapper.ActiveCount = PPILBBFJNNN;

        CommonBehaviour<CommonUI>.Access(wrapper.RefreshKeyNumberText30);
    }

    /// <summary>
    /// ガチャポイントを非表示にするメソッド
    /// </summary>
    private static void DisableGachaPointAlt(CommonUI DAHCLHNODML)
    {
        // Same body as DisableGachaPointRoot, but the cached gacha-point delegate targets
        // DisableGachaPointRoot.
        DAHCLHNODML.m_GachaPoint.SetActive(false);
    }

    /// <summary>
    /// ガチャポイントを非表示にするメソッド
    /// </summary>
    private static void DisableGachaPointRoot(CommonUI DAHCLHNODML)
    {
        DAHCLHNODML.m_GachaPoint.SetActive(false);
    }

    /// <summary>
    /// スタミナ回復時刻テキストを求める
    /// </summary>
    /// <returns>スタミナ回復時刻テキスト文字列</returns>
    public static string GetGachaPointText()
    {
        // Uses GachaTextCapture.CaptureSpTimeText06; as with the other getters, the result is
        // string.Empty unless that method writes CapturedTimeText.
        var wrapper = new GachaTextCapture();
        wrapper.CapturedTimeText = string.Empty;

        CommonBehaviour<CommonUI>.Access(wrapper.CaptureSpTimeText06);

        return wrapper.CapturedTimeText;
    }

    /// <summary>
    /// BP回復時刻テキストを求める
    /// </summary>
    /// <returns>BP回復時刻テキスト文字列</returns>
    public static string GetBPTimeText()
    {
        // Same shape as GetBpCountText but runs CaptureBpTimeText08.
        var wrapper = new BpTextCapture();
        wrapper.CapturedTimeText = string.Empty;

        CommonBehaviour<CommonUI>.Access(wrapper.CaptureBpTimeText08);

        return wrapper.CapturedTimeText;
    }

    /// <summary>
    /// スタミナのポップアップ表示
    /// </summary>
    private static void OpenSpRecoveryPopup()
    {
        // Requests the SP recovery popup with a null second argument.
        PopupManager.ShowPopupRecovery(BuildConfig.PointType.SP, null);
    }

    /// <summary>
    /// ボタンコールバック
    /// </summary>
    /// <param name="EHHDNMOGIGI">事前に用意したボタンタイプのENum</param>
    /// <param name="MNPLDNMIDCN">押された時に呼ばれるメソッド</param>
    public static void RegisterButtonHandlerAlt(ButtonKind EHHDNMOGIGI, Action MNPLDNMIDCN)
    {
        ButtonCallbacks[(int)EHHDNMOGIGI] = MNPLDNMIDCN;
    }

    /// <summary>
    /// ボタンコールバック
    /// </summary>
    /// <param name="EHHDNMOGIGI">事前に用意したボタンタイプのENum</param>
    /// <param name="MNPLDNMIDCN">押された時に呼ばれるメソッド</param>
    static void FHPEMDCGKKP(ButtonKind kind, Action callback) => SetButtonCallback(kind, callback);

    public static void SetButtonCallback(ButtonKind EHHDNMOGIGI, Action MNPLDNMIDCN)
    {
        // Start also uses this to bind StonePlus to ShopManager.OpenShop.
        ButtonCallbacks[(int)EHHDNMOGIGI] = MNPLDNMIDCN;
    }
	
    /// <summary>
    /// 魔石数のセット
    /// </summary>
    private void RefreshStoneCountAlt()
    {
        SetStoneNum(UserSession.GetStoneCount());
    }

    /// <summary>
    /// 次回SP回復時間を取る
    /// </summary>
    /// <returns>時間</returns>
    public static TimeSpan GetSpRecoveryRemaining()
    {
        // The value is static, so every caller sees the same value regardless of which instance is
        // live.
        return spRecoveryTime;
    }

    /// <summary>
    /// 次回BP回復時間のセット
    /// </summary>
    /// <param name="OIMCFGOJDLH">時間</param>
    private static void AssignBpRemaining(TimeSpan OIMCFGOJDLH)
    {
        // Writes the static auxTimeSpan, which every instance shares; AssignBpRemainingAlt has the
        // same body.
        auxTimeSpan = OIMCFGOJDLH;
    }

    /// <summary>
    /// 次回BP回復時間のセット
    /// </summary>
    /// <param name="OIMCFGOJDLH">時間</param>
    private static void AssignBpRemainingAlt(TimeSpan OIMCFGOJDLH)
    {
        auxTimeSpan = OIMCFGOJDLH;
    }

    /// <summary>
    /// 次回BP回復時間のセット
    /// </summary>
    /// <param name="OIMCFGOJDLH">時間</param>
    private static void AssignSpRemaining(TimeSpan OIMCFGOJDLH)
    {
        auxTimeSpan = OIMCFGOJDLH;
    }

    /// <summary>
    /// 計算時間を求める  
    /// </summary>
    /// <param name="NBPDDNIPJPO">時間</param>
    /// <returns>計算時間の文字列</returns>
    private static string FormatRemainingTime(TimeSpan NBPDDNIPJPO)
    {
        // TimeSpan.Minutes is the 0–59 part within the hour, so a span of 1:05:30 is formatted
        // with 5 and 30, and hours and days do not appear.
        return string.Format(TextLocalizer.GetText(TimeSpanFormatKey, string.Empty), NBPDDNIPJPO.Minutes, NBPDDNIPJPO.Seconds);
    }

    /// <summary>
    /// キーを表示
    /// </summary>
    private static void EnableKeyRootDisplay(CommonUI DAHCLHNODML)
    {
        DAHCLHNODML.m_KeyRoot.SetActive(true);
    }

    /// <summary>
    /// ガチャポイントを非表示
    /// </summary>
    public static void DisableGachaPointLayout()
    {
        // Shares the gacha-point cache with the other three hide methods.
        if (onHideGachaPointRoot == null) { onHideGachaPointRoot = new System.Action<CommonUI>(DisableGachaPointRoot); }
        CommonBehaviour<CommonUI>.Access(onHideGachaPointRoot);
    }

    public static void PlaceholderUpdate()
    {
    }

    /// <summary>
    /// BPのセット表示
    /// </summary>
    public static void ShowBpRootView()
    {
        // Shares onShowBpRoot with ShowBP, and both store ActivateBpRoot.
        if (onShowBpRoot == null) { onShowBpRoot = new System.Action<CommonUI>(ActivateBpRoot); }
        CommonBehaviour<CommonUI>.Access(onShowBpRoot);
    }

    /// <summary>
    /// フッターの表示
    /// </summary>
    public static void ShowFooter()
    {
    }

    /// <summary>
    /// 魔石の設定
    /// </summary>
    /// <param name="PPILBBFJNNN">魔石</param>
    public static void SetStoneNum(int PPILBBFJNNN)
    {
        // SetStoneCountDisplay builds the same wrapper but runs RefreshStoneNumberText18 instead
        // of RefreshStoneNumberText16.
        var wrapper = new StoneNumberUpdater();
        wrapper.ActiveCount = PPILBBFJNNN;

        CommonBehaviour<CommonUI>.Access(wrapper.RefreshStoneNumberText16);
    }

    /// <summary>
    /// BPのポップアップ表示
    /// </summary>
    private static void OpenBpRecoveryPopup()
    {
        // Start registers this as the BPPlus handler, so a BPPlus click plays its sound and then
        // opens this popup.
        PopupManager.ShowPopupRecovery(BuildConfig.PointType.BP, null);
    }

    /// <summary>
    /// 石の表示
    /// </summary>
    public static void ShowStone()
    {
        // Caches ShowStoneRootFallback.
        if (onShowStoneRoot == null) { onShowStoneRoot = new System.Action<CommonUI>(ShowStoneRootFallback); }
        CommonBehaviour<CommonUI>.Access(onShowStoneRoot);
    }

    /// <summary>
    /// 石を非表示
    /// </summary>
    public static void HideStone()
    {
        // Shares onHideStoneRoot with HideStoneView, and both store HideStoneRoot.
        if (onHideStoneRoot == null) { onHideStoneRoot = new System.Action<CommonUI>(HideStoneRoot); }
        CommonBehaviour<CommonUI>.Access(onHideStoneRoot);
    }

    /// <summary>
    /// 石を非表示
    /// </summary>
    public static void HideStoneView()
    {
        if (onHideStoneRoot == null) { onHideStoneRoot = new System.Action<CommonUI>(HideStoneRoot); }
        CommonBehaviour<CommonUI>.Access(onHideStoneRoot);
    }

    /// <summary>
    /// ガチャポイントを非表示にする
    /// </summary>
    public static void HideGachaPoint()
    {
        if (onHideGachaPointRoot == null) { onHideGachaPointRoot = new System.Action<CommonUI>(DisableGachaPointRoot); }
        CommonBehaviour<CommonUI>.Access(onHideGachaPointRoot);
    }

    /// <summary>
    /// 魔結晶の表示
    /// </summary>
    public static void ShowQuartzLayout()
    {
        if (hideMagicQuartzCallback == null) { hideMagicQuartzCallback = new System.Action<CommonUI>(ShowMagicQuartzObject); }
        CommonBehaviour<CommonUI>.Access(hideMagicQuartzCallback);
    }

    /// <summary>
    /// 各数のセット
    /// </summary>
    private void RefreshGachaLayoutValues()
    {
        // This variant sends KeyCount through SetKeyNumLabel rather than SetKeyNum.
        SetGachaPointNum(UserSession.GachaPoint);
        SetKeyNumLabel(UserSession.KeyCount);
        SetMagicQuartz1(UserSession.MagicQuartz1);
        SetMagicQuartz2(UserSession.GetMagicQuartz2());
        SetMagicQuartz3(UserSession.GetMagicQuartz3());
        SetMagicQuartz4Label(UserSession.MagicQuartz4);
    }

    /// <summary>
    /// 魔結晶の表示
    /// </summary>
    public static void ShowMagicQuartzRootView()
    {
        // Shares onShowQuartzRoot with ShowMagicQuartzRootViewAlt, and both store
        // ShowMagicQuartzRoot.
        if (onShowQuartzRoot == null) { onShowQuartzRoot = new System.Action<CommonUI>(ShowMagicQuartzRoot); }
        CommonBehaviour<CommonUI>.Access(onShowQuartzRoot);
    }

    /// <summary>
    /// 魔結晶の表示
    /// </summary>
    public static void ShowMagicQuartzRootViewAlt()
    {
        if (onShowQuartzRoot == null) { onShowQuartzRoot = new System.Action<CommonUI>(ShowMagicQuartzRoot); }
        CommonBehaviour<CommonUI>.Access(onShowQuartzRoot);
    }

    /// <summary>
    /// 魔石の取得終了
    /// </summary>
    private void RefreshStoneCountFromData()
    {
        //--魔石のセット
        SetStoneCountDisplay(UserSession.GetStoneNum());
    }

    /// <summary>
    /// 魔石数のセット
    /// </summary>
    /// <param name="PPILBBFJNNN">魔石数</param>
    public static void SetStoneCountDisplay(int PPILBBFJNNN)
    {
        var wrapper = new StoneNumberUpdater();
        wrapper.ActiveCount = PPILBBFJNNN;

        CommonBehaviour<CommonUI>.Access(wrapper.RefreshStoneNumberText18);
    }

    /// <summary>
    /// 魔結晶4数ラベルのセット
    /// </summary>
    /// <param name="PPILBBFJNNN">魔結晶4数</param>
    public static void SetMagicQuartz4Label(int PPILBBFJNNN)
    {
        // The quartz 4 value rides on a MagicQuartzContext into SetQuartz4Text27.
        var wrapper = new MagicQuartzContext();
        wrapper.Quartz4Value = PPILBBFJNNN;

        CommonBehaviour<CommonUI>.Access(wrapper.SetQuartz4Text27);
    }

    /// <summary>
    /// ボタンコールバック
    /// </summary>
    /// <param name="LPHJPABAKKJ">ButtonKind</param>
    private static void OnMenuButtonClicked(int LPHJPABAKKJ)
    {
        // The int comes from m_ButtonGroup.onClickEvent and doubles as the ButtonCallbacks index.
        ButtonKind EHHDNMOGIGI = (ButtonKind)LPHJPABAKKJ;
        // Top, SPPlus, StonePlus and BPPlus play SE 2 and every other kind plays SE 3. The sound
        // plays before the handler check, so it is heard even when no handler is registered.
        if (EHHDNMOGIGI == ButtonKind.Top || EHHDNMOGIGI == ButtonKind.SPPlus || EHHDNMOGIGI == ButtonKind.StonePlus || EHHDNMOGIGI == ButtonKind.BPPlus)
        {
            //--SEの再生
            SoundManager.PlaySE(2, false);
        }
        else
        {
            //--SEの再生
            SoundManager.PlaySE(3, false);
        }
        // With no handler stored for this kind, the click ends after the sound.
        if (ButtonCallbacks[LPHJPABAKKJ] != null)
        {
            ButtonCallbacks[LPHJPABAKKJ]();
        }
    }

    /// <summary>
    /// Homeを非表示にしてHeaderを表示
    /// </summary>
    private static void ShowHeaderHideHome(CommonUI DAHCLHNODML)
    {
        DAHCLHNODML.m_Header.SetActive(true);
        DAHCLHNODML.m_Home.SetActive(false);
    }

    /// <summary>
    /// Headerを表示
    /// </summary>
    private static void ShowHeaderOnly(CommonUI DAHCLHNODML)
    {
        // Unlike ShowHeaderHideHome, this leaves Home untouched.
        DAHCLHNODML.m_Header.SetActive(true);
    }

    /// <summary>
    /// Headerを表示
    /// </summary>
    public static void ShowHeaderHomeSwap()
    {
        if (onShowHeaderRoot == null) { onShowHeaderRoot = new System.Action<CommonUI>(ShowHeaderHideHome); }
        CommonBehaviour<CommonUI>.Access(onShowHeaderRoot);
    }

    /// <summary>
    /// Headerを表示
    /// </summary>
    public static void ShowHeaderAlt()
    {
        // Stores ShowHeaderObjectAlt rather than ShowHeaderHideHome, so ShowHeader and
        // ShowHeaderAlt can behave differently.
        if (hideHeaderCallback == null) { hideHeaderCallback = new System.Action<CommonUI>(ShowHeaderObjectAlt); }
        CommonBehaviour<CommonUI>.Access(hideHeaderCallback);
    }

    /// <summary>
    /// BPを表示
    /// </summary>
    private static void ActivateBpRoot(CommonUI DAHCLHNODML)
    {
        DAHCLHNODML.m_BPRoot.SetActive(true);
    }

    /// <summary>
    /// 各数のセット
    /// </summary>
    private void RefreshAltLayoutValues()
    {
        // This variant passes KeyCount to SetTapCount.
        SetGachaPointNum(UserSession.GetGachaPointCount());
        SetTapCount(UserSession.KeyCount);
        SetMagicQuartzPreview(UserSession.MagicQuartz1);
        SetMagicQuartzDisplayValue(UserSession.GetMagicQuartz2());
        SetMagicQuartz3(UserSession.GetMagicQuartzCount3());
        SetMagicQuartz4(UserSession.MagicQuartz4);
    }

    /// <summary>
    /// Homeを非表示
    /// </summary>
    private static void HideHomeRoot(CommonUI DAHCLHNODML)
    {
        DAHCLHNODML.m_Home.SetActive(false);
    }

    /// <summary>
    /// ガチャポイントを非表示
    /// </summary>
    public static void HideGachaPointDisplay()
    {
        if (onHideGachaPointRoot == null) { onHideGachaPointRoot = new System.Action<CommonUI>(DisableGachaPointRoot); }
        CommonBehaviour<CommonUI>.Access(onHideGachaPointRoot);
    }

    /// <summary>
    /// BP・SPの更新
    /// </summary>
    private void RefreshStatus()
    {
        // BP gets the current value, the maximum, and a localized label built from both; for
        // example, a current value of 3 and a maximum of 5 fill the format's arguments 0 and 1
        // with 3 and 5.
        SetBP(UserSession.CurrentBp, UserSession.MaxBp,
            String.Format(TextLocalizer.GetText(BpFormatKey, string.Empty), UserSession.CurrentBp, UserSession.MaxBp));

        SetSP(UserSession.CurrentSp);

        //--BP回復のコルーチン開始
        if (refreshCoroutine != null)
        {
            // Stopping the previous run before starting a new one keeps at most one BP recovery
            // routine per instance; without this, each status refresh would add another routine.
            StopCoroutine(refreshCoroutine);
        }
        // The handle is kept so the next RefreshStatus can stop this run.
        refreshCoroutine = StartCoroutine(BpRecoveryRoutine());
    }

    /// <summary>
    /// BP回復のコルーチン
    /// </summary>
    private IEnumerator BpRecoveryRoutine()
    {
        // The returned BpRecoveryState is the enumerator that StartCoroutine steps through; it
        // holds a reference back to this component through owner.
        var state = new BpRecoveryState();
        state.owner = this;
        return state;
    }

    /// <summary>
    /// BPの表示
    /// </summary>
    public static void ShowBP()
    {
        if (onShowBpRoot == null) { onShowBpRoot = new System.Action<CommonUI>(ActivateBpRoot); }
        CommonBehaviour<CommonUI>.Access(onShowBpRoot);
    }

    /// <summary>
    /// SPの表示
    /// </summary>
    public static void ShowSp()
    {
        // Shares onShowSpRoot with ActivateSpGauge, and both store ShowSpWithCallback.
        if (onShowSpRoot == null) { onShowSpRoot = new System.Action<CommonUI>(ShowSpWithCallback); }
        CommonBehaviour<CommonUI>.Access(onShowSpRoot);
    }

    /// <summary>
    /// SPの表示
    /// </summary>
    public static void ActivateSpGauge()
    {
        if (onShowSpRoot == null) { onShowSpRoot = new System.Action<CommonUI>(ShowSpWithCallback); }
        CommonBehaviour<CommonUI>.Access(onShowSpRoot);
    }

    /// <summary>
    /// エフェクト用オブジェクトを返す
    /// </summary>
    /// <returns>エフェクト用オブジェクト</returns>
    public static Transform FindFrontRoot()
    {
        // The wrapper starts at null and is returned as-is if CaptureFrontRoot12 does not write
        // it, so callers must handle a null Transform.
        var wrapper = new FrontRootCapture();
        wrapper.FrontRootTransform = null;

        CommonBehaviour<CommonUI>.Access(wrapper.CaptureFrontRoot12);

        return wrapper.FrontRootTransform;
    }

    /// <summary>
    /// 最前面表示用位置を返す
    /// </summary>
    /// <returns>最前面表示用位置</returns>
    public static Transform GetFrontRoot()
    {
        // Same as FindFrontRoot but runs CaptureFrontRoot05.
        var wrapper = new FrontRootCapture();
        wrapper.FrontRootTransform = null;

        CommonBehaviour<CommonUI>.Access(wrapper.CaptureFrontRoot05);

        return wrapper.FrontRootTransform;
    }

    /// <summary>
    /// 共通文字列を取得
    /// </summary>
    /// <param name="HIEGEMPMLPD">種別</param>
    /// <returns>文字列</returns>
    private static string LookupCommonString(ContentCategory HIEGEMPMLPD)
    {
        // The wrapper carries the category in and the text out, because Access callbacks receive
        // only the instance.
        var wrapper = new TextLookup();
        wrapper.LabelId = HIEGEMPMLPD;
        // AreaIconNames[1] is the fallback and is returned unchanged if the lookup does not run.
        wrapper.LabelText = AreaIconNames[1];

        // SetLabelText01 may overwrite LabelText; otherwise the preset value is returned.
        CommonBehaviour<CommonUI>.Access(wrapper.SetLabelText01);

        return wrapper.LabelText;
    }

    /// <summary>
    /// ページ種別に応じた表示
    /// </summary>
    /// <param name="AENCAGDNLEO">ページ種別</param>
    public static void Show(PageKind AENCAGDNLEO)
    {
        // The page kind rides on a LayoutSetter into ShowMenuEntry14.
        var wrapper = new LayoutSetter();
        wrapper.kind = AENCAGDNLEO;

        CommonBehaviour<CommonUI>.Access(wrapper.ShowMenuEntry14);
    }

    /// <summary>
    /// クイックボタンを有効にする
    /// </summary>
    public static void EnableQuickButtons()
    {
        // Of the seven entries only index 1 is set to StonePlus; the other six keep ButtonKind's
        // zero value. The whole array is passed to SetButtonEnable with true.
        ButtonKind[] kinds = new ButtonKind[7];
        kinds[1] = ButtonKind.StonePlus;
        SetButtonEnable(true, kinds);
    }

    private void Start()
    {
        // Writes the key count directly at startup, before any SetKeyNum call.
        m_KeyNumText.text = NumberFormatter.Format(UserSession.KeyCount);

        // The delegate is cached statically, so every instance subscribes the same object, and a
        // -= with menuClickHandler would remove it.
        if (menuClickHandler == null) { menuClickHandler = new System.Action<int>(OnMenuButtonClicked); }
        m_ButtonGroup.onClickEvent += menuClickHandler;

        // Binds BPPlus to OpenBpRecoveryPopup.
        if (firstButtonCallback == null) { firstButtonCallback = new System.Action(OpenBpRecoveryPopup); }
        ButtonCallbacks[(int)ButtonKind.BPPlus] = firstButtonCallback;

        // These assignments overwrite any handlers registered for BPPlus or StonePlus before Start
        // ran.
        if (onShopOpen == null) { onShopOpen = new System.Action(ShopManager.OpenShop); }
        SetButtonCallback(ButtonKind.StonePlus, onShopOpen);

        // From here on, UserSession's status, sub and data refresh events call RefreshStatus,
        // RefreshQuartzCounts and RefreshStoneNum on this instance.
        UserSession.OnStatusRefresh += RefreshStatus;
        UserSession.OnSubRefresh += RefreshQuartzCounts;
        UserSession.OnDataRefresh += RefreshStoneNum;
    }

    /// <summary>
    /// BPゲージを増やす
    /// </summary>
    /// <param name="OIMCFGOJDLH">一分で計算した経過時間</param>
    /// <param name="EDOPIEAPNMD">BPゲージが加算する割合</param>
    public static void AddBP(long OIMCFGOJDLH, float EDOPIEAPNMD)
    {
        // Both arguments ride on a BpAddState, and SetBpGageValue13 receives the instance.
        var wrapper = new BpAddState();
        wrapper.BpTarget = OIMCFGOJDLH;
        wrapper.BpFraction = EDOPIEAPNMD;

        CommonBehaviour<CommonUI>.Access(wrapper.SetBpGageValue13);
    }

    /// <summary>
    /// BPゲージの値を取る
    /// </summary>
    /// <returns>BPゲージの値</returns>
    public static float BpGageFillRate()
    {
        // Reads the static gauge value shared by every instance; BpGageFillAmount returns the same
        // field.
        return bpGageFill;
    }

    /// <summary>
    /// BPゲージの値を取る
    /// </summary>
    /// <returns>BPゲージの値</returns>
    public static float BpGageFillAmount()
    {
        return bpGageFill;
    }

    /// <summary>
    /// タップガードを非表示
    /// </summary>
    public static void HideTapGuard()
    {
        CommonBehaviour<CommonUI>.Access((CommonUI DAHCLHNODML) =>
        {
            // Only hides; there is no matching show method.
            DAHCLHNODML.m_TapGuard.SetActive(false);
        });
    }

    /// <summary>
    /// 右上のパネルのセット
    /// </summary>
    /// <param name="CLCJDJFBPCD">文字列</param>
    public static void ShowTerop(string CLCJDJFBPCD)
    {
    }

    /// <summary>
    /// 表示エリアをセットする
    /// </summary>
    /// <param name="JLNODPBOFKO">レイアウトタイプ</param>
    public static void ApplyLayout(LayoutKind JLNODPBOFKO)
    {
        // Every case makes six calls, one each for the BP, stone, key, SP, gacha-point and
        // magic-quartz groups, so a layout does not depend on the groups' previous visibility.
        switch (JLNODPBOFKO)
        {
            // BP is shown through ActivateBpRoot, while key and gacha point are hidden through
            // DisableKeyRootObject and DisableGachaPointRoot.
            case LayoutKind.LayoutA:
                ShowBP();
                InvokeShowStoneAlt();
                HideKeyRootObject();
                HideSp();
                DisableGachaPointDisplay();
                HideMagicQuartzItem();
                break;

            case LayoutKind.LayoutB:
                ShowBP();
                ShowGachaPoint();
                InvokeShowStoneAlt();
                HideKey();
                HideSp();
                InvokeHideMagicQuartz();
                break;

            // This is the only case that shows the key group, through ShowKey.
            case LayoutKind.LayoutC:
                ShowBP();
                ShowKey();
                InvokeShowStone();
                InvokeHideSp();
                HideGachaPoint();
                InvokeHideMagicQuartz();
                break;

            // Uses the alternate entry points ShowBpRootView and ActivateSpGauge, which share
            // their caches with ShowBP and ShowSp.
            case LayoutKind.LayoutD:
                ShowBpRootView();
                ActivateSpGauge();
                InvokeShowStoneAlt();
                HideKey();
                DisableGachaPointDisplay();
                HideMagicQuartzItem();
                break;

            // HideBP, HideStone, HideKey and DisableGachaPointLayout each deactivate their root,
            // which leaves the quartz group as the only one switched on here.
            case LayoutKind.LayoutE:
                InvokeShowMagicQuartz();
                HideBP();
                HideStone();
                HideKey();
                HideSp();
                DisableGachaPointLayout();
                break;

            // Any other LayoutKind value, including one with no case of its own, hides BP and key
            // and shows stone through ShowStoneRootFallback.
            default:
                HideBP();
                ShowStone();
                HideKey();
                InvokeHideSp();
                ShowGachaPoint();
                HideMagicQuartzItem();
                break;
        }
    }
}
