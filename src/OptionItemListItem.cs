using UnityEngine;
using UnityEngine.UI;

/// <summary>One row of the option item list: icon, name, detail and count of an owned item.</summary>
public class OptionItemListItem : MonoBehaviour
{
	[SerializeField] Image m_Icon;
	[SerializeField] Text m_Name;
	[SerializeField] Text m_Detail;
	[SerializeField] Text m_Count;

	public void Set(ItemListView data)
	{
		m_Icon.sprite = data.Icon;
		m_Name.text = data.Caption;
		m_Detail.text = data.GetDetail();
		m_Count.text = data.Label;
	}
}
