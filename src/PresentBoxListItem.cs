using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the present box: icon, name, count, message and date of a present. The receive
/// button shows only in the present list (eLook), not in the history.
/// </summary>
public class PresentBoxListItem : MonoBehaviour
{
	[SerializeField] Image m_Icon;
	[SerializeField] Text m_Name;
	[SerializeField] Text m_Count;
	[SerializeField] Text m_Message;
	[SerializeField] Text m_Date;
	[SerializeField] Button m_ReceiveButton;

	PresentBoxListItemData m_Data;

	public void Set(PresentBoxListItemData data, PresentBoxList.ListMode mode)
	{
		m_Data = data;
		m_Icon.sprite = data.sprIcon;
		m_Name.text = data.txtName;
		m_Count.text = data.txtCount;
		m_Message.text = data.txtMassage;
		m_Date.text = data.txtDate;
		m_ReceiveButton.gameObject.SetActive(mode == PresentBoxList.ListMode.eLook);
	}

	/// <summary>Receive button: hands the present id to the list's receive action.</summary>
	public void OnClickReceive()
	{
		if (m_Data.btnAction != null) m_Data.btnAction(m_Data.presetnId);
	}
}
