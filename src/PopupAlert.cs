/*
 * Shows a message alert with a row of buttons and reports the pressed button's index through a
 * callback. Open resets the text and scroll state, then either places the dedicated Yes/No buttons
 * when exactly two names are given or copies a template button once per name into a grid. The open
 * coroutine waits a frame so the grid can be laid out, then widens the window to fit it. Pressing
 * a button closes the popup before running the callback, and a static counter tracks how many
 * alerts exist.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

// 通知ポップアップクラス
public class PopupAlert : PopupBase
{
	#region 定数

	private const float SCROLL_SPEED = 50f;
	private const int MAX_INSTANCE_NUM = 2;

	private const string YES_BUTTON_TEXT = "common_yes";
	private const string NO_BUTTON_TEXT = "common_no";

	#endregion

	[Header( "--本文" )]
	[SerializeField] private Text m_Text;			// 本文
	[Header( "--ボタングリッド" )]
	[SerializeField] private GridLayoutGroup m_ButtonGrid;		// ボタンのグリッド
	[Header( "--ボタングリッドTrans" )]
	[SerializeField] private RectTransform m_ButtonGridTrans;	// ボタンのグリッドのRectTransform
	[Header( "--複製元ボタン" )]
	[SerializeField] private MenuButtonContents m_BaseButtonContent;
	[Header( "--ボタンRect" )]
	[SerializeField] private RectTransform m_BaseButtonRect;	// 複製元ボタンのRectTransform
	
	[Header( "--Yesボタン" )]
	[SerializeField] private RectTransform m_YesButton;	// Yesボタン ( Yes - No の構造用 )
	[Header( "--Noボタン" )]
	[SerializeField] private RectTransform m_NoButton;	// Noボタン ( Yes - No の構造用 )

	[Header( "--スクロールバー" )]
	[SerializeField] private Scrollbar m_ScrollBar;	// スクロールバー
	[Header( "--スクロールバーSE" )]
	[SerializeField] private UtilScrollRectSe m_ScrollSe;	// スクロールバーに付けるScrollRectSe

	/// <summary>
	/// Set fresh on every open in InitOpen, so a callback from an earlier open is replaced rather
	/// than chained.
	/// </summary>
	private System.Action<int> m_DelegateCallback;	// ボタンが押された時に呼ばれるデリゲート ( int : 押されたボタンの番号 )

	private int m_CurrentNum = 0;	// 現在選択している番号

	/// <summary>
	/// Shared by all instances: it is incremented in Awake and decremented in OnDestroy, so it
	/// counts alerts that exist, not only visible ones.
	/// </summary>
	private static int m_InstantiateNum = 0;	// インスタンス数

	/// <summary>
	/// インスタンスが存在するかどうか
	/// </summary>
	public static bool IsOpen {
		get {
			return ( m_InstantiateNum > 0 );
		}
	}

	/// <summary>True while another alert is still open.</summary>
	public static bool HasNestedPopups() { return IsOpen; }

	// the same opening under the names the other openers use
	public void ShowThreeButtonPopup( string title, string message, System.Action<int> callback, params string[] buttonNames ) { Open( title, message, callback, buttonNames ); }
	/// <summary>
	/// Like the method above, this passes its arguments unchanged to Open, so the layout depends
	/// only on how many button names are given.
	/// </summary>
	public void ShowThreeButtonPopupB( string title, string message, System.Action<int> callback, params string[] buttonNames ) { Open( title, message, callback, buttonNames ); }
	public void ShowFourButtonPopup( string title, string message, System.Action<int> callback, params string[] buttonNames ) { Open( title, message, callback, buttonNames ); }
	public void ShowConfirmPopup( string title, string message, System.Action<int> callback, params string[] buttonNames ) { Open( title, message, callback, buttonNames ); }

	/// <summary>
	/// 通知ポップアップを開く
	/// </summary>
	/// <param name="message">本文</param>
	/// <param name="callback">ボタンが押された時に呼ばれるコールバック</param>
	/// <param name="buttonNames">ボタン名配列 (null不可)</param>
	public void Open( string pageRequest, string message, System.Action<int> callback, params string[] buttonNames )
	{
		SkipScreenLock = true;
		// Scroll sound stays off during the open animation; OpenEnd switches it back on once
		// opening has finished.
		m_ScrollSe.ScrollEnabled = false;
		this.InitOpen( pageRequest, message, callback );
		// Exactly two names take the Yes/No layout; any other count, including zero, goes through
		// the copying path in SetButton.
		if( buttonNames.Length == 2 )
		{
			this.SetButton_YesNo( buttonNames );
		}
		else
		{
			m_YesButton.gameObject.SetActive( false );
			m_NoButton.gameObject.SetActive( false );
			this.SetButton( buttonNames );
		}
	}

	/// <summary>
	/// ボタン押下時の処理
	/// </summary>
	/// <param name="num">押したボタン番号</param>
	protected override void OnButtonPressed( int num )
	{
		m_CurrentNum = num;
		base.OnButtonPressed( m_CurrentNum );
		m_ScrollSe.ScrollEnabled = false;
		// Close runs before the callback, so anything the callback opens starts after this alert
		// has begun closing.
		Close();
		if ( m_DelegateCallback != null ) {
			// The callback gets the same index passed to the base class; closing through the
			// action set in InitOpen reports 0.
			m_DelegateCallback( m_CurrentNum );
		}
	}

	#region オープン系

	// --------------------------------------------------
	// オープン完了時
	// --------------------------------------------------
	public override void OpenEnd() {
		base.OpenEnd();
		m_ScrollSe.ScrollEnabled = true;
	}

	// ------------------------------------------------------------
	// 初期化 ( スクロールバーもここで戻す )
	// ------------------------------------------------------------
	private void InitOpen( string pageRequest, string message, System.Action<int> callback )
	{
		// The two-argument Open takes a close action; sending it to OnButtonPressed(0) makes
		// closing behave like pressing button 0.
		Open( pageRequest, () => {
			OnButtonPressed( 0 );
		} );
		m_DelegateCallback = callback;
		m_Text.text = message;
		m_CurrentNum = 0;
		// Resetting the value here keeps a scroll position from a previous message from carrying
		// over to the new one.
		m_ScrollBar.value = 1;
	}

	#endregion

	#region ボタン生成系

	// ------------------------------------------------------------
	// Yes - Noボタンだった場合
	// ------------------------------------------------------------
	void SetButton_YesNo( string[] buttonNames)
	{
		// 複製元ボタンは非表示、Noボタンを表示してグリッドに入れる
		m_BaseButtonContent.gameObject.SetActive( false );
		m_NoButton.gameObject.SetActive( true );
		// The No button is reparented first, so it comes before Yes in the grid, and it shows name
		// 0 while Yes shows name 1.
		m_NoButton.SetParent(m_ButtonGridTrans, false);
		m_NoButton.GetComponent<MenuButtonContents>().buttonText = buttonNames[0];

		// Yesボタンを表示してグリッドに入れる
		m_YesButton.gameObject.SetActive( true );
		m_YesButton.SetParent(m_ButtonGridTrans, false);
		m_YesButton.GetComponent<MenuButtonContents>().buttonText = buttonNames[1];

		Vector2 cellSize = m_ButtonGrid.cellSize;
		// The grid cell takes the Yes button's size, and the No button is laid out in a cell of
		// that size.
		cellSize.Set(m_YesButton.sizeDelta.x, m_YesButton.sizeDelta.y);
		m_ButtonGrid.cellSize = cellSize;

		// グリッド内のレイアウトを更新させる
		ButtonGroup.ResetChildReference();
	}
	
	// ------------------------------------------------------------
	// ボタン生成
	// ------------------------------------------------------------
	void SetButton( string[] buttonNames)
	{
		// ボタン名配列の長さ分生成する
		for( int i=0; i<buttonNames.Length; ++i )
		{
			// 最初は複製元ボタンをそのまま使い、以降は複製する
			MenuButtonContents button = ( i == 0 ) ? m_BaseButtonContent : Instantiate( m_BaseButtonContent );
			// With three names, the template is button 0 and two copies become buttons 1 and 2;
			// the false argument keeps their local layout values instead of their world position.
			button.transform.SetParent(m_ButtonGridTrans, false);
			button.buttonText   = buttonNames[i];		// ボタン名
			button.buttonNum    = i;		// 配列の番号
		}
		
		// ボタン用グリッドの各要素のサイズを変える
		Vector2 cellSize = m_ButtonGrid.cellSize;
		cellSize.Set(m_BaseButtonRect.sizeDelta.x, m_BaseButtonRect.sizeDelta.y);
		m_ButtonGrid.cellSize = cellSize;
		m_ButtonGridTrans.gameObject.SetActive( true );
		
		// グリッド内のレイアウトを更新させる
		ButtonGroup.ResetChildReference();
	}

	// ------------------------------------------------------------
	// ボタングリッドに必要なウィンドウ幅
	// ------------------------------------------------------------
	private float GetRequiredWindowWidth()
	{
		// Adds a fixed margin of 100 to the grid width, so a grid 500 wide needs a window 600
		// wide.
		return this.m_ButtonGridTrans.sizeDelta.x + 100f;
	}

	#endregion

	#region override

	// ------------------------------------------------------------
	// 開く処理 ( ボタングリッドが収まるようにウィンドウ幅を広げる )
	// ------------------------------------------------------------
	protected override IEnumerator OpenRoutine2() {
		IsVisible = true;
		// Waiting one frame gives the layout time to size the grid before its width is read.
		yield return null;

		float requiredWidth = GetRequiredWindowWidth();
		// The window only ever grows here; a window already wider than required keeps its width.
		if ( requiredWidth > WindowSize.x ) {
			WindowSize = new Vector2( requiredWidth, WindowSize.y );
		}
		yield return base.OpenRoutine2();
	}

	private void Awake()
	{
		m_InstantiateNum++;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		m_InstantiateNum--;
	}

	#endregion
}
