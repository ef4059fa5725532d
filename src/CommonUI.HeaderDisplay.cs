/*
 * Keeps the shared header (stone, SP, BP, key, gacha point and magic quartz counters, title,
 * home/back buttons, tap guard) in step with UserSession and with the calling screen. Almost every
 * public static method packs its arguments into a small context object, or a cached delegate, and
 * passes a CommonUI action to Access, so callers never hold the instance. Show/hide delegates are
 * created on first use, stored in static fields and reused. Several of these fields are shared by
 * more than one method, so whichever method runs first decides the stored target. InitButtonGroup
 * wires the instance to UserSession events, whose handlers push fresh counts back through these
 * setters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 共通UI
/// ■ヘッダー
/// 　ヘッダーは上部に表示される共通要素
/// 　通貨や、メニュー遷移に使用するホーム、戻るボタンなど
/// ■フッター
/// 　フッターは下部に表示される要素
/// </summary>
public partial class CommonUI : CommonBehaviour<CommonUI>
{
    #region 定義
    /// <summary>
    /// エリア判別タイプ
    /// </summary>
    /// <remarks>
    /// インデックスと、共通UIのリソース名に依存しているので配列に記述した順序は
    /// 変更しないでください！
    /// </remarks>
    private static readonly string[] AreaIconNames = new string[]{																 //リソース参照先
																	"com_icon_areadisplay_battle",								 //バトル
																	"com_icon_areadisplay_gacha",								 //ガチャ
																	"com_icon_areadisplay_other",								 //その他
																	"com_icon_areadisplay_relation",							 //絆 
																	"com_icon_areadisplay_story",								 //ストーリー
																	};

	/// <summary>
	/// Maps title text keys to area icon resource names by index into AreaIconNames: index 4 is the
	/// story icon and 0 the battle icon. Reordering AreaIconNames silently changes which icon each
	/// title gets.
	/// </summary>
	private readonly static KeyValueEntry[] TitleEntries = new KeyValueEntry[]
	{
		new KeyValueEntry("menu_com_title_story",			AreaIconNames[4]),
		new KeyValueEntry("menu_com_title_mainstory",		AreaIconNames[4]),
		new KeyValueEntry("menu_com_title_skinship",		AreaIconNames[4]),
		new KeyValueEntry("menu_com_title_battle",		AreaIconNames[0]),
		new KeyValueEntry("menu_com_title_pvpselect",		AreaIconNames[0]),
		new KeyValueEntry("menu_com_title_pvpconfirmation",		AreaIconNames[0]),
	};

	/// <summary>
	/// Holds five button actions; of the code here, only InitButtonGroup writes to it, and it fills
	/// slot 0 only.
	/// </summary>
	private static Action[] ButtonCallbacks = new Action[5];

	/// <summary>
	/// Static, so one tap-guard action is shared by all callers. It stays set until ShowTapGuard is
	/// called again with a non-null action.
	/// </summary>
	private static Action tapGuardCallback = null;
    #endregion

    #region フィールド
	/// <summary>
	/// SP回復残り時間
	/// </summary>
	public static TimeSpan SpTimeSpan
	{
		// Reads and writes the same static field as SetSpTimeSpan, so either path changes what
		// SpTimeSpan returns.
		get { return spRecoveryTime; }
		private set { spRecoveryTime = value; }
	}

	/// <summary>
	/// Read-only outside the class; the private setter is the only writer through this property.
	/// </summary>
	public static TimeSpan AuxTimeSpan
	{
		get { return auxTimeSpan; }
		private set { auxTimeSpan = value; }
	}

	/// <summary>
	/// Exposes the BP gauge fill value, which is stored in the static field bpGageFill.
	/// </summary>
	public static float TimerValue
	{
		get { return bpGageFill; }
		private set { bpGageFill = value; }
	}
	#endregion

	/// <summary>
	/// Packs the alpha into an AlphaApplier so that ApplyCanvasAlpha can be handed to Access as a
	/// method group together with its captured value.
	/// </summary>
	public static void AccessWithFloat(float alpha)
	{
		AlphaApplier applier = new AlphaApplier();
		applier.Alpha = alpha;
		Access(applier.ApplyCanvasAlpha);
	}

	public static void NoOpA()
	{
	}

	/// <summary>
	/// Static helpers whose signature matches the Action&lt;CommonUI&gt; shape passed to Access;
	/// each deactivates only its own root object.
	/// </summary>
	private static void HideStoneObject(CommonUI ui) => ui.m_StoneRoot.SetActive(false);
	private static void HideSpObject(CommonUI ui) => ui.m_SPRoot.SetActive(false);

	public static void HideTerop()
	{
	}

	#region 共通情報
	private void RefreshSupporterBp()
	{
		// The BP value and maximum are passed twice: once as numbers for the gauge and once
		// formatted into the localized label text.
		SetBP(UserSession.LLJEGAKCLLC, UserSession.FOPPBBJHFFB, string.Format(TextLocalizer.GetText("mstEventSupporterID", string.Empty), UserSession.LLJEGAKCLLC, UserSession.FOPPBBJHFFB));
		SetSpRecoveryDisplay(UserSession.EAJAAHNCPKH);
		// Stops any running recovery coroutine before starting a new one, so repeated session
		// refreshes leave at most one BpRecoveryRoutine started from here.
		if (refreshCoroutine != null)
		{
			StopCoroutine(refreshCoroutine);
		}
		refreshCoroutine = StartCoroutine(BpRecoveryRoutine());
	}

    /// <summary>
    /// 魔結晶数を設定
    /// </summary>
    /// <param name="count">魔結晶4の数</param>
    public static void SetMagicQuartz4(int count)
	{
		// The count is stored on the context first, because Access receives only the
		// SetQuartz4Text32 method and not the number.
		MagicQuartzContext context = new MagicQuartzContext();
		context.Quartz4Value = count;
		Access(context.SetQuartz4Text32);
	}

	/// <summary>
	/// Returns string.Empty unless CaptureSpTimeText15 writes CapturedTimeText; the empty default
	/// is set before Access runs.
	/// </summary>
	public static string GetTimeTextByDefault()
	{
		GachaTextCapture capture = new GachaTextCapture();
		capture.CapturedTimeText = string.Empty;
		Access(capture.CaptureSpTimeText15);
		return capture.CapturedTimeText;
	}

	/// <summary>
	/// SP回復までの残り時間を設定
	/// </summary>
	private static void SetSpTimeSpan(TimeSpan value)
	{
		// Writes the same backing field that SpTimeSpan reads.
		spRecoveryTime = value;
	}

	/// <summary>
	/// SP回復までの残り時間を取得
	/// </summary>
	public static string GetSPTimeText()
	{
		GachaTextCapture capture = new GachaTextCapture();
		capture.CapturedTimeText = string.Empty;
		Access(capture.CaptureSpTimeText19);
		return capture.CapturedTimeText;
	}
	#endregion

	/// <summary>
	/// The delegate is built once and then reused. ShowSpWithCallback also swaps the StonePlus
	/// button callback, so showing SP here changes that button as well.
	/// </summary>
	public static void ShowSpAndCallback()
	{
		if (onShowSpRoot == null)
		{
			onShowSpRoot = ShowSpWithCallback;
		}
		Access(onShowSpRoot);
	}

	#region ボタンレイアウト
	/// <summary>
	/// layoutを設定
	/// </summary>
	/// <param name="layout"></param>
	public static void SetButtonLayout(LayoutKind layout)
	{
		// Every case sets all six elements (BP, stone, key, SP, gacha point, magic quartz item),
		// so the result never depends on the previous layout. For example, LayoutE leaves only the
		// magic quartz item visible.
		switch (layout)
		{
			case LayoutKind.LayoutA :
				ShowBP();
				ShowStone();
				HideKey();
				HideSp();
				HideGachaPoint();
				HideMagicQuartzItem();
				break;
			
			case LayoutKind.LayoutB :
				ShowBP();
				ShowGachaPoint();
				ShowStone();
				HideKey();
				HideSp();
				HideMagicQuartzItem();
				break;
			
			case LayoutKind.LayoutC :
				ShowBP();
				ShowKey();
				ShowStone();
				HideSp();
				HideGachaPoint();
				HideMagicQuartzItem();
				break;
			
			case LayoutKind.LayoutD :
				ShowBP();
				ShowSp();
				ShowStone();
				HideKey();
				HideGachaPoint();
				HideMagicQuartzItem();
				break;

			case LayoutKind.LayoutE:
				ShowMagicQuartzItem();
				HideBP();
				HideStone();
				HideKey();
				HideSp();
				HideGachaPoint();
				break;
			
			case LayoutKind.Default :
			// Values that match no case fall through to the Default arrangement: BP hidden, stone
			// and gacha point shown.
			default:
				HideBP();
				ShowStone();
				HideKey();
				HideSp();
				ShowGachaPoint();
				HideMagicQuartzItem();
				break;
		}
	}
    #endregion

    #region タップガード制御
    /// <summary>
    /// ◆タップガード使用時の終了時の処理
    /// </summary>
    public void TapGuardOnClick()
	{
		// Does nothing when no tap-guard action has been registered, because of the
		// null-conditional call.
		Access(ui => tapGuardCallback?.Invoke());
	}
	#endregion

	#region デフォルトボタン配置
	public static void SetDefaultButtonLayout()
	{
		// Turns on the back, top and stone-plus buttons; it does not turn other buttons off.
		SetButtonEnable(true, ButtonKind.Back, ButtonKind.Top, ButtonKind.StonePlus);
	}
	#endregion

	public static void ShowTimerCallback()
	{
		// Uses its own handler rather than onShowHeaderRoot, which ShowHeader caches as
		// ShowHeaderHideHome.
		Access(HideHeaderAndHome);
	}

	public static void ShowTimerCallbackAlt()
	{
		Access(HideHeaderAndHome);
	}

	/// <summary>
	/// hideHomeCallback is shared with HideHome, InvokeHideHomeAlt and InvokeHideHomeB; all four
	/// store HideHomeRoot2, so the order in which they run does not matter.
	/// </summary>
	public static void InvokeHideHome()
	{
		if (hideHomeCallback == null)
		{
			hideHomeCallback = HideHomeRoot2;
		}
		Access(hideHomeCallback);
	}

	private static void ShowMagicQuartzObject(CommonUI ui)
	{
		ui.m_MagicQuartzItem.SetActive(true);
	}

	/// <summary>
	/// 魔結晶数を設定
	/// </summary>
	/// <param name="count">魔結晶1の数</param>
	public static void SetMagicQuartz1(int count)
	{
		// MagicQuartzCountContext is also used by SetMagicQuartzPreview, but a different refresh
		// method is passed here.
		MagicQuartzCountContext context = new MagicQuartzCountContext();
		context.ActiveCount = count;
		Access(context.RefreshMagicQuartzText18);
	}

	public static string GetMenuTextAlt()
	{
		GachaTextCapture capture = new GachaTextCapture();
		capture.CapturedTimeText = string.Empty;
		Access(capture.CaptureSpTimeText20);
		return capture.CapturedTimeText;
	}

	#region 石UIの制御
	/// <summary>
	/// 石UIを表示
	/// </summary>
	public static void InvokeShowStone()
	{
		// onShowStoneRoot is shared with InvokeShowStoneAlt. Whichever method runs first stores
		// its handler, and both handlers activate m_StoneRoot.
		if (onShowStoneRoot == null)
		{
			onShowStoneRoot = ShowStoneRootFallback;
		}
		Access(onShowStoneRoot);
	}
	#endregion

	/// <summary>
	/// 魔結晶数を設定
	/// </summary>
	/// <param name="count">魔結晶2の数</param>
	public static void SetMagicQuartz2(int count)
	{
		MagicQuartzGrantContext context = new MagicQuartzGrantContext();
		context.Quartz2Value = count;
		Access(context.SetQuartz2Text13);
	}

	/// <summary>
	/// ガチャポイントの表示
	/// </summary>
	public static void ShowGachaPoint()
	{
		// Builds a lambda on each call instead of a cached delegate; the effect is the same as the
		// cached show methods.
		Access(ui => ui.m_GachaPoint.SetActive(true));
	}

	/// <summary>
	/// Shares onShowQuartzRoot with InvokeShowMagicQuartzAlt and ShowMagicQuartzItem, and all three
	/// store ShowMagicQuartzRoot.
	/// </summary>
	public static void InvokeShowMagicQuartz()
	{
		if (onShowQuartzRoot == null)
		{
			onShowQuartzRoot = ShowMagicQuartzRoot;
		}
		Access(onShowQuartzRoot);
	}

	/// <summary>
	/// Uses BpTextCapture rather than GachaTextCapture, and returns string.Empty unless
	/// CaptureBpTimeText16 fills it.
	/// </summary>
	public static string GetSupporterText()
	{
		BpTextCapture capture = new BpTextCapture();
		capture.CapturedTimeText = string.Empty;
		Access(capture.CaptureBpTimeText16);
		return capture.CapturedTimeText;
	}

	#region タップガードの表示・非表示
	/// <summary>
	/// タップガードの表示
	/// </summary>
	/// <param name="onTap">Tapガード有効化中にガード押下時に呼び出す処理</param>
	public static void ShowTapGuard(Action onTap = null)
	{
		// A null argument keeps the previously registered action, so one guard can be shown again
		// without having to pass its handler.
		if (onTap != null)
		{
			tapGuardCallback = onTap;
		}
		Access(ui => ui.m_TapGuard.SetActive(true));
	}
	#endregion

	/// <summary>
	/// Stores the count on the updater so that RefreshKeyNumberText44 can read it when it is run
	/// through Access.
	/// </summary>
	public static void SetTapCount(int count)
	{
		KeyNumberUpdater updater = new KeyNumberUpdater();
		updater.ActiveCount = count;
		Access(updater.RefreshKeyNumberText44);
	}

	#region SP UIの制御
	/// <summary>
	/// SP UIを非表示にする
	/// </summary>
	public static void HideSp()
	{
		// hideSpCallback is shared with InvokeHideSp, and both store HideSpRoot.
		if (hideSpCallback == null)
		{
			hideSpCallback = HideSpRoot;
		}
		Access(hideSpCallback);
	}
	#endregion

	public static void InvokeBjiCallback()
	{
		Access(ShowHeaderHideHome);
	}

	public static void InvokeShowMagicQuartzAlt()
	{
		if (onShowQuartzRoot == null)
		{
			onShowQuartzRoot = ShowMagicQuartzRoot;
		}
		Access(onShowQuartzRoot);
	}

	/// <summary>
	/// ActivateSpItemsFromSecond reads ActiveCount from the context; the count is set before the
	/// method is handed to Access.
	/// </summary>
	public static void SetCountDisplay(int count)
	{
		CountDisplayContext context = new CountDisplayContext();
		context.ActiveCount = count;
		Access(context.ActivateSpItemsFromSecond);
	}

	#region SP UIの制御
	/// <summary>
	/// SP UIを非表示にする
	/// </summary>
	public static void InvokeHideSp()
	{
		if (hideSpCallback == null)
		{
			hideSpCallback = HideSpRoot;
		}
		Access(hideSpCallback);
	}
	#endregion

	/// <summary>
	/// Caches DisableGachaPointRoot in onHideGachaPointRoot on first use.
	/// </summary>
	public static void InvokeSpareCallback()
	{
		if (onHideGachaPointRoot == null)
		{
			onHideGachaPointRoot = DisableGachaPointRoot;
		}
		Access(onHideGachaPointRoot);
	}

	private void RefreshMagicQuartzCounts()
	{
		// Runs as a UserSession.OnSubRefresh handler and pushes each session value through its
		// public setter, so the labels update through the same Access path that callers use.
		SetGachaPointNum(UserSession.CMLJKNCLGIP);
		SetKeyNumLabel(UserSession.BKIIMMODFHP);
		SetMagicQuartz1(UserSession.HGOMHKEEMNC);
		SetMagicQuartzDisplayValue(UserSession.EGGNAPOHKJI());
		SetMagicQuartz3(UserSession.FLNJCDDKIPA());
		SetMagicQuartz4Label(UserSession.CEKICGECHMJ);
	}

	private static string FormatTimeSpanText(TimeSpan span)
	{
		// Uses only the Minutes and Seconds parts of the span, so 1:02:05 formats with 2 and 5 and
		// the hour is not passed.
		return string.Format(TextLocalizer.GetText(TimeSpanFormatKey, string.Empty), span.Minutes, span.Seconds);
	}

	private static void ShowSpAndSetLayout(CommonUI ui)
	{
		ui.m_SPRoot.SetActive(true);
		// afterSpCallback is also set by ShowSpWithCallback, to OpenSpRecoveryPopup. Whichever of
		// these two methods runs first fixes the delegate that both of them then pass on.
		if (afterSpCallback == null)
		{
			afterSpCallback = OpenBpPopup;
		}
		FHPEMDCGKKP(ButtonKind.BP, afterSpCallback);
	}

	private void InitButtonGroup()
	{
		// Writes the key count straight to the text field, because this is an instance method and
		// needs no Access.
		m_KeyNumText.text = NumberFormatter.NCLBKHLNDNG(UserSession.BKIIMMODFHP);
		if (menuClickHandler == null)
		{
			menuClickHandler = OnMenuButtonClicked;
		}
		// Each call adds another subscription, here and on the three UserSession events below, so
		// every call makes the handlers run one more time per event.
		m_ButtonGroup.onClickEvent += menuClickHandler;
		if (firstButtonCallback == null)
		{
			firstButtonCallback = OpenBpRecoveryPopup;
		}
		// Slot 0 of the static array receives the BP recovery popup action, cached so that
		// repeated calls store the same delegate.
		ButtonCallbacks[ 0] = firstButtonCallback;
		if (onShopOpen == null)
		{
			onShopOpen = ShopManager.OpenShop;
		}
		FHPEMDCGKKP(ButtonKind.StonePlus, onShopOpen);
		// These three handlers keep the BP, quartz and stone displays following session changes
		// once this method has run.
		UserSession.BHFFDMLMOOA += RefreshSupporterBp;
		UserSession.OnSubRefresh += RefreshMagicQuartzCounts;
		UserSession.OnDataRefresh += RefreshStoneCount;
	}

	public static void InvokeShowStoneAlt()
	{
		if (onShowStoneRoot == null)
		{
			onShowStoneRoot = ShowStoneRootAlt;
		}
		Access(onShowStoneRoot);
	}

	private static void ShowStoneRoot(CommonUI ui)
	{
		ui.m_StoneRoot.SetActive(true);
	}

	public static string GetTitleText()
	{
		GachaTextCapture capture = new GachaTextCapture();
		capture.CapturedTimeText = string.Empty;
		Access(capture.CaptureSpTimeText05);
		return capture.CapturedTimeText;
	}

	#region アイコン名を出力
	/// <summary>
	/// アイコン名を出力
	/// </summary>
	/// <returns>アイコン名</returns>
	private static string GetTitleLabel(ContentCategory category)
	{
		// LabelText starts as the "other" area icon (index 2), so it comes back unchanged unless
		// SetLabelText01 replaces it for the category.
		TextLookup lookup = new TextLookup();
		lookup.LabelId = category;
		lookup.LabelText = AreaIconNames[2];
		Access(lookup.SetLabelText01);
		return lookup.LabelText;
	}
	#endregion

	/// <summary>
	/// 魔結晶=アイテムの表示
	/// </summary>
	public static void ShowMagicQuartzItem()
	{
		if (onShowQuartzRoot == null)
		{
			onShowQuartzRoot = ShowMagicQuartzRoot;
		}
		Access(onShowQuartzRoot);
	}

	#region タイトルのセット
	/// <summary>
	/// タイトルのセット
	/// </summary>
	public static void ShowTitle(ContentCategory category, string title)
	{
		// Both title and category go into the context, so ShowTitledIcon can set the text and pick
		// the icon in one step.
		TitleContext context = new TitleContext();
		context.Title = title;
		context.TitleId = category;
		Access(context.ShowTitledIcon);
	}
	#endregion

	/// <summary>
	/// Uses the same context type as SetMagicQuartz2, but a different text method
	/// (SetQuartz2Text21).
	/// </summary>
	public static void SetMagicQuartzDisplayValue(int count)
	{
		MagicQuartzGrantContext context = new MagicQuartzGrantContext();
		context.Quartz2Value = count;
		Access(context.SetQuartz2Text21);
	}

	public static void InvokeShowKeyRoot()
	{
		if (onShowKeyRoot == null)
		{
			onShowKeyRoot = ShowKeyRoot;
		}
		Access(onShowKeyRoot);
	}

	private void RefreshStoneNum()
	{
		SetStoneNum(UserSession.HCNICIEDCKE);
	}

	/// <summary>
	/// Has the same effect as ShowStoneRoot and ShowStoneRootAlt; it exists as a separate method
	/// that can be cached in onShowStoneRoot.
	/// </summary>
	private static void ShowStoneRootFallback(CommonUI ui)
	{
		ui.m_StoneRoot.SetActive(true);
	}

	/// <summary>
	/// アイコン名を出力
	/// </summary>
	/// <returns>アイコン名</returns>
	private static string GetAreaLabel(ContentCategory category)
	{
		TextLookup lookup = new TextLookup();
		lookup.LabelId = category;
		lookup.LabelText = AreaIconNames[2];
		Access(lookup.SetLabelText01);
		return lookup.LabelText;
	}

	/// <summary>
	/// Carries a target value and a fraction to SetBpGageValue27; this method does not check the
	/// range of the fraction.
	/// </summary>
	public static void SetTimeAndRatio(long value, float fraction)
	{
		BpAddState state = new BpAddState();
		state.BpTarget = value;
		state.BpFraction = fraction;
		Access(state.SetBpGageValue27);
	}

	/// <summary>
	/// 共通ヘッダー非表示
	/// </summary>
	public static void HideHeader()
	{
		// The lambda is cached on first use, so later calls reuse the same delegate.
		if (hideHeaderCallback == null)
		{
			hideHeaderCallback = ui => ui.m_Header.SetActive(false);
		}
		Access(hideHeaderCallback);
	}

	private static void HideHomeRoot2(CommonUI ui)
	{
		ui.m_Home.SetActive(false);
	}

	public static void NoOpB()
	{
	}

	public static void InvokeBjiCallbackAlt()
	{
		Access(HideHeaderAndHome);
	}

	public static void NoOpC()
	{
	}

	/// <summary>
	/// Returns a state object as an IEnumerator, with owner set so that it can reach this
	/// instance's fields while it runs.
	/// </summary>
	private IEnumerator CreateRefreshRoutine()
	{
		BpRecoveryState state = new BpRecoveryState();
		state.owner = this;
		return state;
	}

	/// <summary>
	/// ホーム非表示
	/// </summary>
	public static void HideHome()
	{
		if (hideHomeCallback == null)
		{
			hideHomeCallback = HideHomeRoot2;
		}
		Access(hideHomeCallback);
	}

	private static void ShowMagicQuartzRoot(CommonUI ui)
	{
		ui.m_MagicQuartzItem.SetActive(true);
	}

	#region SP UIの制御
	/// <summary>
	/// SP UIを表示する
	/// </summary>
	private static void ShowSpWithCallback(CommonUI ui)
	{
		ui.m_SPRoot.SetActive(true);
		// Stores OpenSpRecoveryPopup only if ShowSpAndSetLayout has not already stored
		// OpenBpPopup, and binds it to StonePlus rather than the BP button.
		if (afterSpCallback == null)
		{
			afterSpCallback = OpenSpRecoveryPopup;
		}
		SetButtonCallback(ButtonKind.StonePlus, afterSpCallback);
	}
	#endregion

	public static void SetMagicQuartzPreview(int count)
	{
		MagicQuartzCountContext context = new MagicQuartzCountContext();
		context.ActiveCount = count;
		Access(context.RefreshMagicQuartzText6);
	}

	/// <summary>
	/// 魔結晶=アイテムの非表示
	/// </summary>
	public static void HideMagicQuartzItem()
	{
		// hideMagicQuartzCallback is shared with InvokeHideMagicQuartz, and both store
		// HideMagicQuartzRoot.
		if (hideMagicQuartzCallback == null)
		{
			hideMagicQuartzCallback = HideMagicQuartzRoot;
		}
		Access(hideMagicQuartzCallback);
	}

	private static void ShowStoneRootAlt(CommonUI ui)
	{
		ui.m_StoneRoot.SetActive(true);
	}

	#region 配置2の更新
	private void RefreshKeyCount()
	{
		SetStoneCountDisplay(UserSession.DDEFPHBIGEO());
	}
	#endregion

	/// <summary>
	/// Deactivates m_Root. The per-element methods in this file only change their own objects; none
	/// of them reactivates m_Root.
	/// </summary>
	public static void Hide()
	{
		if (hideRootCallback == null)
		{
			hideRootCallback = ui => ui.m_Root.SetActive(false);
		}
		Access(hideRootCallback);
	}

	/// <summary>
	/// GachaPointUpdater keeps the count for RefreshGachaPointNumberText22, which is passed to
	/// Access as a method group.
	/// </summary>
	public static void SetGachaPointNum(int count)
	{
		GachaPointUpdater updater = new GachaPointUpdater();
		updater.ActiveCount = count;
		Access(updater.RefreshGachaPointNumberText22);
	}

	private static void ShowKeyRoot(CommonUI ui)
	{
		ui.m_KeyRoot.SetActive(true);
	}

	/// <summary>
	/// Same behaviour as the lambda in TapGuardOnClick, written as a static method that matches the
	/// Access shape.
	/// </summary>
	private static void InvokeTapGuardCallback(CommonUI ui)
	{
		tapGuardCallback?.Invoke();
	}

	public static void InvokeHideMagicQuartz()
	{
		if (hideMagicQuartzCallback == null)
		{
			hideMagicQuartzCallback = HideMagicQuartzRoot;
		}
		Access(hideMagicQuartzCallback);
	}

	public static void InvokeHideHomeAlt()
	{
		if (hideHomeCallback == null)
		{
			hideHomeCallback = HideHomeRoot2;
		}
		Access(hideHomeCallback);
	}

	private static void HideMagicQuartzRoot(CommonUI ui)
	{
		ui.m_MagicQuartzItem.SetActive(false);
	}

	private static void HideSpRoot(CommonUI ui)
	{
		ui.m_SPRoot.SetActive(false);
	}

	private static void HideStoneRoot(CommonUI ui)
	{
		ui.m_StoneRoot.SetActive(false);
	}

	/// <summary>
	/// The value, maximum and label go into one context, so InitializeBpGage06 sets the whole gauge
	/// in a single Access call.
	/// </summary>
	public static void SetBP(long value, long maximum, string label)
	{
		BpContext context = new BpContext();
		context.BpValue = value;
		context.BpMaximum = maximum;
		context.BpLabel = label;
		Access(context.InitializeBpGage06);
	}

	/// <summary>
	/// ホーム非表示
	/// </summary>
	public static void InvokeHideHomeB()
	{
		if (hideHomeCallback == null)
		{
			hideHomeCallback = HideHomeRoot2;
		}
		Access(hideHomeCallback);
	}

	public static void HideFooter()
	{
	}

	private static void ShowHeaderObject(CommonUI ui)
	{
		ui.m_Header.SetActive(true);
	}

	private static void ShowHeaderObjectAlt(CommonUI ui)
	{
		ui.m_Header.SetActive(true);
	}

	/// <summary>
	/// params lets callers list any number of buttons; an empty list passes an empty array with the
	/// visibility flag.
	/// </summary>
	public static void SetButtonEnable(bool isVisible, params ButtonKind[] buttonIds)
	{
		ButtonEnableContext context = new ButtonEnableContext();
		context.ButtonIds = buttonIds;
		context.IsVisible = isVisible;
		Access(context.ApplyButtonStateAllShowHome);
	}

	public static void NoOpD()
	{
	}

	private partial struct KeyValueEntry
	{
		private string key;
		private string iconName;

		/// <summary>
		/// Every GetTitle method returns key, and every GetIconName method, like the IconName
		/// property, returns iconName. The setters are private, so only code inside the struct can
		/// change an entry.
		/// </summary>
		public string GetTitleA() { return key; }
		public string GetIconNameA() { return iconName; }
		public string GetTitleB() { return key; }
		public string GetTitleC() { return key; }
		private void SetTitleA(string value) { key = value; }
		private void SetTitleB(string value) { key = value; }
		private void SetTitleC(string value) { key = value; }
		private void SetIconNameA(string value) { iconName = value; }
		public string GetIconNameB() { return iconName; }
		private void SetTitleD(string value) { key = value; }
		public string GetIconNameC() { return iconName; }
		private void SetIconNameB(string value) { iconName = value; }
		public string GetTitleD() { return key; }
		private void SetTitleE(string value) { key = value; }
		public string GetIconNameD() { return iconName; }
		private void SetTitleF(string value) { key = value; }
		public string GetIconNameE() { return iconName; }
		public string GetTitleE() { return key; }
		public string GetTitleF() { return key; }
		public string GetIconNameF() { return iconName; }
		private void SetIconNameC(string value) { iconName = value; }
		public string GetIconNameG() { return iconName; }
		public string GetIconNameH() { return iconName; }
		public string GetIconNameI() { return iconName; }
		public string GetIconNameJ() { return iconName; }
		public string GetTitleG() { return key; }
		public string GetIconNameK() { return iconName; }
		public string GetTitleH() { return key; }
		public string GetTitleI() { return key; }
		private void SetIconNameD(string value) { iconName = value; }
		private void SetIconNameE(string value) { iconName = value; }
		public string GetIconNameL() { return iconName; }
		public string GetIconNameM() { return iconName; }
		private void SetTitleG(string value) { key = value; }
		private void SetIconNameF(string value) { iconName = value; }
		private void SetIconNameG(string value) { iconName = value; }
		public string GetTitleJ() { return key; }
		public string GetTitleK() { return key; }
		public string GetIconNameN() { return iconName; }
		public string GetTitleL() { return key; }
		public string GetIconNameO() { return iconName; }
		private void SetIconNameH(string value) { iconName = value; }
		public string GetIconNameP() { return iconName; }

		/// <summary>
		/// Returns the same iconName field as the GetIconName methods.
		/// </summary>
		public string IconName
		{
			get { return iconName; }
			private set { iconName = value; }
		}

		public string GetTitleM() { return key; }
		private void SetIconNameI(string value) { iconName = value; }
		public string GetIconNameQ() { return iconName; }
		public string GetIconNameR() { return iconName; }
		private void SetIconNameJ(string value) { iconName = value; }
		public string GetIconNameS() { return iconName; }
		private void SetIconNameK(string value) { iconName = value; }
		public string GetTitleN() { return key; }
		private void SetTitleH(string value) { key = value; }
		private void SetTitleI(string value) { key = value; }
	}
}
