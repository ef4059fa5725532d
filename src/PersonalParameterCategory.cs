/*
 * Writes values[i] into the i-th text, up to the shorter of the two. Texts beyond the values keep
 * their old text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// カテゴリ別の数値 (each category's value beside the chart)
public class PersonalParameterCategory : MonoBehaviour
{
	[SerializeField]
	private Text[] m_ValueTexts;

	public void Init(List<int> values, List<List<int>> categoryValues)
	{
		for (int i = 0; i < m_ValueTexts.Length && i < values.Count; i++)
		{
			m_ValueTexts[i].text = values[i].ToString();
		}
	}
}
