/*
 * Shows a localized popup with one button. Each public Open variant passes a localized title and a
 * callback to the base Open, then fills the message and button labels from localization keys. The
 * callbacks go through OnClickOk or OnClickRank into OnButtonPressed with index 0 or 1. The
 * override plays the same sound and closes the popup whatever the index, so both paths end the
 * same way.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupOptionSnsRecieved : PopupBase
{
	/// <summary>
	/// These keys are used only by the parameterless Open; the other variants pass their keys
	/// inline.
	/// </summary>
	private const string TITLE = "option_sns_popuptitle";
	private const string MESSAGE = "option_sns_getting";
	private const string BUTTON = "common_ok";

	[SerializeField, Header("--メッセージ")]
	private Text m_TextMessage;

	[SerializeField, Header("--ボタンテキスト")]
	private Text m_TextButton;

	/// <summary>
	/// The labels are written right after base Open. Every variant follows this order, so a new
	/// variant should also set both labels itself.
	/// </summary>
	public void OpenForCharaForm()
	{
		this.Open(TextLocalizer.GetText("chara_form", string.Empty), () => OnClickOk());
		this.m_TextMessage.text = TextLocalizer.GetText("MenuPrefabs/WebviewCommon", string.Empty);
		this.m_TextButton.text = TextLocalizer.GetText("mstEventRaidID", string.Empty);
	}

	public void OpenReceipt()
	{
		this.Open(TextLocalizer.GetText("receipt", string.Empty), () => OnClickOk());
		this.m_TextMessage.text = TextLocalizer.GetText("cardstory_title", string.Empty);
		this.m_TextButton.text = TextLocalizer.GetText("id", string.Empty);
	}

	public void OpenSignature()
	{
		this.Open(TextLocalizer.GetText("signature", string.Empty), () => OnClickRank());
		this.m_TextMessage.text = TextLocalizer.GetText("item", string.Empty);
		this.m_TextButton.text = TextLocalizer.GetText("unitedit_addalbum_popup_title", string.Empty);
	}

	public void OpenMaintenance()
	{
		this.Open(TextLocalizer.GetText("maintenance", string.Empty), () => OnClickOk());
		this.m_TextMessage.text = TextLocalizer.GetText("voice_union", string.Empty);
		this.m_TextButton.text = TextLocalizer.GetText("unitedit_addalbum_popup_text", string.Empty);

	}

	/// <summary>
	/// Passes index 1, but OnButtonPressed ignores the index, so this closes the popup exactly as
	/// OnClickOk does.
	/// </summary>
	private void OnClickRank()
	{
		this.OnButtonPressed(1);
	}

	private void OnClickOk()
	{
		this.OnButtonPressed(0);
	}

	public void OpenMaxLevel()
	{
		this.Open(TextLocalizer.GetText("maxLevel", string.Empty), () => OnClickRank());
		this.m_TextMessage.text = TextLocalizer.GetText("coop_allpoint_point_text", string.Empty);
		this.m_TextButton.text = TextLocalizer.GetText("common_card_exp", string.Empty);
	}

	public void OpenZeroPrompt()
	{
		this.Open(TextLocalizer.GetText("0.00", string.Empty), () => OnClickOk());
		this.m_TextMessage.text = TextLocalizer.GetText("\n", string.Empty);
		this.m_TextButton.text = TextLocalizer.GetText("stillstory_non_text", string.Empty);
	}

	public void Open()
	{
		this.Open(TextLocalizer.GetText(TITLE, string.Empty), () => OnClickOk());
		this.m_TextMessage.text = TextLocalizer.GetText(MESSAGE, string.Empty);
		this.m_TextButton.text = TextLocalizer.GetText(BUTTON, string.Empty);
	}

	//
	// オーバーライド
	//

	protected void OnYesSelected(int idx)
	{
		// Each of these handlers plays its own sound label before Close.
		SoundManager.PlaySE(Define.SoundLabel.SE_MENU_PRESSED, true);
		this.Close();
	}

	protected void OnNoSelected(int idx)
	{
		SoundManager.PlaySE(Define.SoundLabel.SE_MENU_PRESSED, true);
		this.Close();
	}

	protected void OnCloseSelected(int idx)
	{
		SoundManager.PlaySE(Define.SoundLabel.SE_MENU_CANCEL, false);
		this.Close();
	}

	protected void OnOptionFourSelected(int idx)
	{
		SoundManager.PlaySE(Define.SoundLabel.SE_MENU_SELECT, false);
		this.Close();
	}

	protected void OnOptionThreeSelected(int idx)
	{
		SoundManager.PlaySE(Define.SoundLabel.SE_MENU_ENTER, false);
		this.Close();
	}

	/// <summary>
	/// Every Open variant's callback ends here. An idx of 0 or 1 changes neither the sound nor the
	/// outcome.
	/// </summary>
	protected override void OnButtonPressed(int idx)
	{
		SoundManager.PlaySE(Define.SoundLabel.SE_MENU_BACK, false);
		this.Close();
	}
}
