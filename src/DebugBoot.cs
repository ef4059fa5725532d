/*
 * On Start, shows the session server code followed by "Start" in the assigned Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugBoot : MonoBehaviour
{
	public DebugBoot()
	{
	}

	public Text m_UserText;

	public string GetServerCdText()
	{
		return UserSession.ServerCd.ToString();
	}

	public void Start()
	{
		this.m_UserText.text = this.GetServerCdText() + "\nStart";
	}
}
