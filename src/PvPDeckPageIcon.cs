using UnityEngine;

// 部隊ページのマーク (one mark per deck; the shown page is lit)
public class PvPDeckPageIcon : MonoBehaviour
{
	[SerializeField]
	private GameObject[] m_Icons;
	[SerializeField]
	private GameObject[] m_OnIcons;

	public void Init(int count)
	{
		for (int i = 0; i < m_Icons.Length; i++)
		{
			m_Icons[i].SetActive(i < count);
		}
	}

	public void PageSet(int page)
	{
		for (int i = 0; i < m_OnIcons.Length; i++)
		{
			m_OnIcons[i].SetActive(i == page);
		}
	}
}
