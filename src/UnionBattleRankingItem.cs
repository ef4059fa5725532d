/*
 * Fills one ranking row by picking the rank icon, showing the union name and formatting the total
 * points into a localized template.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnionBattleRankingItem : MonoBehaviour
{
	[SerializeField]
	[Header("--ランクアイコン切り替えオブジェ")]
	private SwitchMultiObject m_RankIconMultiSwitch;

	[SerializeField]
	[Header("--軍名ラベル")]
	private Text m_UnionNameLbl;

	[Header("--総獲得ポイントラベル")]
	[SerializeField]
	private Text m_TotalPointLbl;

	public void Init(int rank, string unionName, string totalPoint)
	{
		// Rank is 1-based, so rank 1 selects switch index 0.
		m_RankIconMultiSwitch.Switch(rank - 1);
		m_UnionNameLbl.text = unionName;
		m_TotalPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.UnionBattleTotalPoint, string.Empty), totalPoint);
	}
}
