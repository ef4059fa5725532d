/*
 * Holds one rate label per rarity. Init resets every label to "0%", and SetRateLabel then
 * overwrites single entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaDisChargeRareTypeListItem : MonoBehaviour
{
	[SerializeField]
	private Text[] m_RareRateLbl;

	private const string DefaultRateText = "0%";

	public void SetRateLabel(int index, string rateText)
	{
		// Index is 1-based, so index 1 writes label 0.
		this.m_RareRateLbl[index - 1].text = rateText;
	}

	public void Init()
	{
		for (int i = 0; i < this.m_RareRateLbl.Length; i++)
		{
			this.m_RareRateLbl[i].text = GachaDisChargeRareTypeListItem.DefaultRateText;
		}
	}
}
