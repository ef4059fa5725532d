/*
 * Init fills the name, the value and the status lines, and keeps the close callback. WindowClose
 * hides the window and then runs that callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// カテゴリ詳細ウィンドウ (a category's name, value and its status lines; changed lines are marked)
public class PersonalCategoryWindow : MonoBehaviour
{
	[SerializeField]
	private Text m_NameText;
	[SerializeField]
	private Text m_ValueText;
	[SerializeField]
	private Text[] m_LineTexts;
	[SerializeField]
	private GameObject[] m_DifferenceMarks;
	private Action m_OnClose;

	public void Init(string categoryName, int value, List<int> lineValues, List<string> descriptions, List<bool> differences, Action onClose)
	{
		m_OnClose = onClose;
		m_NameText.text = categoryName;
		m_ValueText.text = value.ToString();
		for (int i = 0; i < m_LineTexts.Length; i++)
		{
			bool used = i < descriptions.Count;
			m_LineTexts[i].gameObject.SetActive(used);
			m_DifferenceMarks[i].SetActive(used && differences[i]);
			if (used)
			{
				m_LineTexts[i].text = string.Format("{0} {1}%", descriptions[i], lineValues[i]);
			}
		}
	}

	// 閉じる (isSilent: no close sound)
	public void WindowClose(bool isSilent)
	{
		gameObject.SetActive(false);
		if (m_OnClose != null)
		{
			m_OnClose();
		}
	}
}
