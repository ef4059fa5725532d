/*
 * Shows a popup with body text and a grid of buttons, and reports which button was pressed. Open
 * uses the dedicated No/Yes buttons when given exactly two labels and otherwise fills the grid
 * from a template button, while OpenYesNo supplies localized No/Yes labels. Both first call
 * PlayOpenSE, which opens the base popup, stores the callback and sets the text. On a press the
 * index and a close action go to the callback, and without a callback the popup closes directly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// マルチセレクトするタイプのポップアップ
/// </summary>
public class PopupMultiSelect : PopupBase
{
	[SerializeField, Header("--本文")]
	private Text m_Text;
	[SerializeField, Header("--ボタングリッド")]
	private GridLayoutGroup m_ButtonGrid;
	[Header("--ボタングリッドTrans"), SerializeField]
	private RectTransform m_ButtonGridTrans;
	[SerializeField, Header("--複製元ボタン")]
	private MenuButtonContents m_BaseButtonContent;
	[SerializeField, Header("--ボタンRect")]
	private RectTransform m_BaseButtonRect;

	[SerializeField, Header("--Yesボタン")]
	RectTransform m_YesButton;
	[SerializeField, Header("--Noボタン")]
	RectTransform m_NoButton;

	[SerializeField, Header("--スクロールバー")]
	private Scrollbar m_ScrollBar;
	[SerializeField, Header("--スクロールバーSE")]
	private UtilScrollRectSe m_ScrollSe;

	/// <summary>
	/// Incremented in Awake and decremented in OnDestroy, so it counts existing instances, whether
	/// visible or not.
	/// </summary>
	static private int s_PopupFlg =  0; // ポップアップが表示されているのかどうかのフラグ

	static public bool AnyPopupOpen
	{
		get { return s_PopupFlg > 0; }
	}

	private System.Action<int, System.Action> m_Callback;

	private const float OFFSET_W_BUTTON = 50f;

	private const int BUTTON_COUNT_HARIGATARI = 2;

	private const string CONSTANT_YES = "common_yes";
	private const string CONSTANT_NO = "common_no";



	private void Awake()
	{
		s_PopupFlg++;
	}

	protected override void OnDestroy()
	{
        base.OnDestroy();
		s_PopupFlg--;
    }

	/// <summary>
	/// Waits one frame after setting IsVisible before reading the grid width, then widens
	/// WindowSize only when the grid plus margins is wider; the window is never narrowed.
	/// </summary>
	protected override IEnumerator OpenRoutine2()
    {
		IsVisible = true;
		yield return null;

		float width = GetButtonGridWidth();
		if(width > WindowSize.x){
			WindowSize = new Vector2(width, WindowSize.y);
		}
		yield return base.OpenRoutine2();
    }

	/// <summary>
	/// Margins are added on both sides, so a grid 300 wide gives 400.
	/// </summary>
	private float GetButtonGridWidth()
	{
		return m_ButtonGridTrans.sizeDelta.x + OFFSET_W_BUTTON * 2;
	}

	/// <summary>
	/// With a callback, the popup stays open until the callback invokes the close action it
	/// receives.
	/// </summary>
	protected override void OnButtonPressed(int idx)
    {
		base.OnButtonPressed(idx);

		m_ScrollSe.ScrollEnabled = false;

		if(m_Callback != null){
			m_Callback(idx, ()=>Close());
		}else{
			Close();
		}
	}

	public override void OpenEnd()
	{
		base.OpenEnd();
		m_ScrollSe.ScrollEnabled = true;
	}

	public void Open(string title, string text, System.Action<int, System.Action> callback, params string[] button)
    {
		// Scroll sound stays off until OpenEnd enables it again.
		m_ScrollSe.ScrollEnabled = false;
		PlayOpenSE(title, text, callback);
		// With two labels, label 0 goes to No and label 1 to Yes.
		if(button.Length == BUTTON_COUNT_HARIGATARI){
			SetButtonMenu_Default(button);
		}
		else{
			m_YesButton.gameObject.SetActive(false);
			m_NoButton.gameObject.SetActive(false);
			SetButton(button);
		}
	}

	public void OpenYesNo(string title, string text, System.Action<int, System.Action> callback)
    {
		m_ScrollSe.ScrollEnabled = false;

		PlayOpenSE(title, text, callback);

		// Order sets the indices: pressing No reports 0 and Yes reports 1.
		string[] buttons = new string[]{
			TextLocalizer.GetText(CONSTANT_NO,""),
			TextLocalizer.GetText(CONSTANT_YES,"")
		};
		SetButtonMenu_Default(buttons);
    }

	private void PlayOpenSE(string title, string text, System.Action<int, System.Action> callback)
    {
        // Closing through the base popup is reported as a press of button 0.
        Open(title, () => OnButtonPressed(0));

		m_Callback = callback;

		m_Text.text = text;

		m_ScrollBar.value = 1;
	}

	/// <summary>
	/// Hides the template, moves No and then Yes into the grid, and sizes grid cells to the Yes
	/// button.
	/// </summary>
	private void SetButtonMenu_Default(params string[] CONST_STR)
    {
		m_BaseButtonContent.gameObject.SetActive(false);
		m_NoButton.gameObject.SetActive(true);
		m_NoButton.transform.SetParent(m_ButtonGridTrans, false);
		m_NoButton.GetComponent<MenuButtonContents>().buttonText = CONST_STR[0];

		m_YesButton.gameObject.SetActive(true);
		m_YesButton.transform.SetParent(m_ButtonGridTrans, false);
		m_YesButton.GetComponent<MenuButtonContents>().buttonText = CONST_STR[1];

		var size = m_ButtonGrid.cellSize;
		size.Set(m_YesButton.sizeDelta.x, m_YesButton.sizeDelta.y);
		m_ButtonGrid.cellSize = size;

		ButtonGroup.ResetChildReference();
	}

	private void SetButton(string[] CONST_STR)
    {
		for (int i = 0; i < CONST_STR.Length; i++) {
			// The template itself becomes button 0 and later buttons are clones; an empty array
			// places no buttons but still shows the grid.
			MenuButtonContents buttonobj = (i == 0) ? m_BaseButtonContent : GameObject.Instantiate(m_BaseButtonContent);

			buttonobj.transform.SetParent(m_ButtonGridTrans, false);
			buttonobj.buttonText = CONST_STR[i];
			buttonobj.buttonNum = i;
		}

		Vector2 scale = m_ButtonGrid.cellSize;
		scale.Set(m_BaseButtonRect.sizeDelta.x, m_BaseButtonRect.sizeDelta.y);
		m_ButtonGrid.cellSize = scale;

		m_ButtonGridTrans.gameObject.SetActive(true);

		ButtonGroup.ResetChildReference();
	}
}
