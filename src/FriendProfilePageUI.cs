using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The other-user part of ProfilePageMenu: labels, friend-type mark and the follow buttons
/// (images and labels by button index).
/// </summary>
public class FriendProfilePageUI : MonoBehaviour
{
	public Text m_UserNameLbl;
	public Text m_UserLevelLbl;
	public Text m_LastLoginLbl;
	public Image m_FriendTypeImg;
	public Image[] m_BtnImgs = new Image[3];
	public Text[] m_Labels = new Text[3];
}
