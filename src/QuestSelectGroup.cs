using System;
using UnityEngine;

// クエスト一覧 (one row per area of the opened chapter; a row's detail button reports its index)
public class QuestSelectGroup : MonoBehaviour
{
	[SerializeField]
	private GameObject[] m_Rows;
	private Action<int> m_OnDetail;

	public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }

	public void Show(QuestChapter chapter, Action<int> onDetail)
	{
		m_OnDetail = onDetail;
		gameObject.SetActive(true);
		for (int i = 0; i < m_Rows.Length; i++)
		{
			m_Rows[i].SetActive(i < chapter.Areas.Count);
		}
	}

	public YieldInstruction Hide()
	{
		gameObject.SetActive(false);
		return null;
	}

	public void OnDetail(int index)
	{
		m_OnDetail(index);
	}
}
