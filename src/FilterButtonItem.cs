/*
 * Init copies one label onto every assigned Text and one button number onto every
 * MenuButtonContents, so all parts of this button share them.
 */
using UnityEngine;
using UnityEngine.UI;

public class FilterButtonItem : MonoBehaviour {

	[SerializeField, Header("--ボタンテキスト")]
	private UnityEngine.UI.Text[] m_Text;

	[SerializeField, Header("--ボタンコンテンツ")]
	private MenuButtonContents[] m_Button;

	public void Init (int buttonNum, string text) {
		for (int i = 0; i < m_Text.Length; i++) {
			m_Text[i].text = text;
		}
		for (int i = 0; i < m_Button.Length; i++) {
			m_Button[i].buttonNum = buttonNum;
		}
	}
}
