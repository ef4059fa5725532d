/*
 * Fills three serialized UI texts from one EnemyUserInfo: its user name, level and deck total
 * power, each set once per Init call.
 */
using UnityEngine;
using UnityEngine.UI;

// 情報窓 (name, level and deck power of one side)
public class PvPInfoWindow : MonoBehaviour
{
	[SerializeField]
	private Text m_NameText;
	[SerializeField]
	private Text m_LevelText;
	[SerializeField]
	private Text m_PowerText;

	public void Init(EnemyUserInfo userData, MenuPvPBattleConfirm.PvPSide side)
	{
		m_NameText.text = userData.UserName;
		m_LevelText.text = userData.UserLevel.ToString();
		// The "#,0" format groups thousands and shows no decimals, so 1234567 becomes "1,234,567"
		// under a culture that groups with commas.
		m_PowerText.text = userData.Deck.TotalPower.ToString("#,0");
	}
}
