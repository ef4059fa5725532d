/*
 * Fills one rarity row: sets the name label, shows as many rarity objects as the rarity value, and
 * inserts the rate into a localized format string for the rate label.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaDisChargeRareItem : MonoBehaviour
{
	[SerializeField]
	private Text m_RareLbl;

	[SerializeField]
	private Transform m_RareRoot;

	[SerializeField]
	private GameObject[] m_RareObjs;

	[SerializeField]
	private Text m_RareRateLbl;

	[SerializeField]
	private Image m_BackGroundImg;

	public void Init(string rareName, int rarity, string rate)
	{
		this.m_RareLbl.text = rareName;
		for (int i = 0; i < this.m_RareObjs.Length; i++)
		{
			// Objects up to index rarity-1 are shown. For example, rarity 3 activates indexes 0, 1
			// and 2 and hides the rest.
			this.m_RareObjs[i].SetActive(rarity - 1 >= i);
		}
		this.m_RareRateLbl.text = string.Format(TextLocalizer.GetText(TextKeys.GachaDisChargeRareRate, string.Empty), rate);
	}
}
