using UnityEngine;
using UnityEngine.UI;

// 対戦相手の行 (name, level and the first card of the opponent's deck)
public class PvPListItem : MonoBehaviour
{
	[SerializeField]
	private Text m_NameText;
	[SerializeField]
	private Text m_LevelText;
	[SerializeField]
	private Image m_CardImage;
	public int Index { get; private set; }

	public void Init(BattleOpponentResponse enemy, Sprite cardSprite, int index)
	{
		Index = index;
		GetComponent<MenuButtonContents>().buttonNum = index;   // the row reports its index to the list's button group
		m_NameText.text = enemy.GetOpponentUserName();
		m_LevelText.text = enemy.GetOpponentUserLevel().ToString();
		m_CardImage.sprite = cardSprite;
	}
}
