/*
 * Shows one event banner with its sprite, button number and an optional NEW marker. Init shows or
 * hides the marker and stops it, and MoveNew later blinks the marker while it is active and the
 * item is new.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuEventSelectItem : MonoBehaviour
{
	[SerializeField] Image m_Bunner;
	[SerializeField] UtilObjectMove m_NewObj;
	[SerializeField] MenuButtonContents m_Button;

	bool m_IsNew;

	// 初期化
	public void Init(int num,Sprite sp, bool isNew)
	{
		Show();
		m_Bunner.sprite = sp;
		m_IsNew = isNew;
		m_Button.buttonNum = num ;
		if(m_NewObj != null)
		{
			m_NewObj.gameObject.SetActive(m_IsNew);
			m_NewObj.StopMove();
		}
	}

	// 表示
	public void Show()
	{
		this.gameObject.SetActive(true);
	}

	// 非表示
	public void Hide()
	{
		this.gameObject.SetActive(false);
	}

	// ================================
	//
	//
	// 処理
	//
	//
	// ================================
	// new文言を動かす
	public void MoveNew()
	{
		// m_NewObj is optional, so items without a marker skip the blink.
		if ((m_NewObj != null) && m_NewObj.isActiveAndEnabled && m_IsNew)
		{
			m_NewObj.Blink( 0.5f);
		}
	}
}
