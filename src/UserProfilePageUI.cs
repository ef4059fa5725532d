using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The own-profile part of ProfilePageMenu: labels, name and nickname inputs and their buttons.
/// </summary>
public class UserProfilePageUI : MonoBehaviour
{
	public Text m_UserLevelLbl;
	public Text m_LastLoginLbl;
	public Text m_UserBirthDayLbl;
	public InputField m_UserNameInput;
	public Button m_UserNameChangeBtn;
	public Image m_UserNameChangeBtnImg;
	public Text m_UserNameChangeBtnlbl;
	public InputField m_UserNickNameInput;
	public Button m_UserNickNameChangeBtn;
	public Image m_UserNickNameChangeBtnImg;
	public Text m_UserNickNameChangeBtnlbl;
}
