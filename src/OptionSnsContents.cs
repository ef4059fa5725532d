/*
 * Fills two labels with localized messages, and shows a stamp image only when Init is told it was
 * received.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionSnsContents : MonoBehaviour
{

	[Header("--外部テキスト")]
	[SerializeField]
	private Text[] m_Texts;

	[SerializeField]
	[Header("--受取済スタンプ")]
	private Image m_ImgStamp;

	private static readonly string[] MessageKeys = new string[2]
	{
		"option_sns_message1",
		"option_sns_message2"
	};

	public void Init(bool isReceived)
	{
		for (int i = 0; i < MessageKeys.Length; i++)
		{
			// Key i fills label i, so m_Texts needs at least two entries.
			m_Texts[i].text = TextLocalizer.GetText(MessageKeys[i], string.Empty);
		}
		m_ImgStamp.gameObject.SetActive(isReceived);
	}
}
