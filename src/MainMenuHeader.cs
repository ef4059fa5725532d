using UnityEngine;
using UnityEngine.UI;

/// <summary>Header of the main menu: the user's name and level, stamina (SP/BP) and stone count.</summary>
public class MainMenuHeader : MonoBehaviour
{
	[SerializeField] Text m_UserName;
	[SerializeField] Text m_Level;
	[SerializeField] Text m_Sp;
	[SerializeField] Text m_Bp;
	[SerializeField] Text m_StoneCount;

	public void HeaderItemUpdate()
	{
		m_Sp.text = UserSession.sp + "/" + UserSession.spMax;
		m_Bp.text = UserSession.bp + "/" + UserSession.bpMax;
	}

	public void OnUpdateUserData()
	{
		m_UserName.text = UserSession.UserName;
		m_Level.text = UserSession.Level.ToString();
	}

	public void OnUpdateStoneCount()
	{
		m_StoneCount.text = UserSession.StoneCount.ToString();
	}
}
