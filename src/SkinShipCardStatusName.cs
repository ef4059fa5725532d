using UnityEngine;
using UnityEngine.UI;

/// <summary>Skinship card name plate: card name, nickname and one star per rarity step.</summary>
public class SkinShipCardStatusName : MonoBehaviour
{
	[SerializeField] Text m_Name;
	[SerializeField] Text m_Nickname;
	[SerializeField] GameObject[] m_Stars;

	public void Init(CardData4 card)
	{
		CardMaster master = MasterTable<CardMaster>.Lookup(card.MstCardId.ToString());
		if (master != null)
		{
			m_Name.text = master.CardName;
			m_Nickname.text = master.Nickname;
		}
		for (int i = 0; i < m_Stars.Length; i++) m_Stars[i].SetActive(i < card.Rarity);
	}
}
