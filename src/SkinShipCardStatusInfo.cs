using UnityEngine;
using UnityEngine.UI;

/// <summary>Skinship card status: level, the four stats and the friendship of the user card.</summary>
public class SkinShipCardStatusInfo : MonoBehaviour
{
	[SerializeField] Text m_Level;
	[SerializeField] Text m_Hp;
	[SerializeField] Text m_Attack;
	[SerializeField] Text m_Defense;
	[SerializeField] Text m_Speed;
	[SerializeField] Text m_Friendship;

	public void Init(CardData4 card)
	{
		m_Level.text = card.Level + "/" + card.MaxLevel;
		m_Hp.text = card.Hp.ToString();
		m_Attack.text = card.Attack.ToString();
		m_Defense.text = card.Defense.ToString();
		m_Speed.text = card.Speed.ToString();
		m_Friendship.text = card.Friendship.ToString();
	}
}
