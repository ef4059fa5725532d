/*
 * Shows or hides the menu button and opens the battle menu popup no more than once at a time.
 */
using UnityEngine;

// バトルメニュー (the menu button; an open menu pauses the battle)
public class BattleMenu : MonoBehaviour
{
	[SerializeField]
	private GameObject m_MenuButton;
	private BattleManager.BattleType m_BattleType;
	private bool m_IsActive;
	private bool m_IsOpenMenu;

	public void Init(BattleManager manager, BattleManager.BattleType battleType)
	{
		m_BattleType = battleType;
		m_IsOpenMenu = false;
	}

	public void ChangeActive(bool isActive)
	{
		m_IsActive = isActive;
		m_MenuButton.SetActive(isActive);
	}

	public bool IsActiveMenu()
	{
		return m_IsOpenMenu;
	}

	// メニューボタン・バックキー
	public void OnMenu()
	{
		// Ignored while inactive or already open; the popup's close callback clears the flag so
		// the next call can open it again.
		if (!m_IsActive || m_IsOpenMenu)
		{
			return;
		}
		m_IsOpenMenu = true;
		PopupManager.ShowPopupBattleMenu(m_BattleType, () => m_IsOpenMenu = false, OnMenu);
	}
}
