/*
 * Puts a given title string into its single label.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaDisChargeTitleItem : MonoBehaviour
{
	[SerializeField]
	private Text m_TitleLbl;

	public void Init(string title)
	{
		this.m_TitleLbl.text = title;
	}
}
