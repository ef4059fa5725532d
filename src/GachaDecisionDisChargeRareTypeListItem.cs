/*
 * Fills one row of a rate list with percentage strings. Init resets every normal rate label to
 * "0%". DecisionInit hides all guaranteed name and value labels, and SetDecisionRateLbl writes one
 * value and re-shows that pair. Callers pass a 1-based index, so index 1 addresses element 0.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 排出率リスト1行
/// </summary>
public class GachaDecisionDisChargeRareTypeListItem : MonoBehaviour
{
	#region SerializeField
	[SerializeField]
	private Text m_ExplinLbl;
	[SerializeField]
	private GachaDisChargeRareTypeLbl m_DecisionRareTypeLbls;
	[SerializeField]
	private GachaDisChargeRareTypeLbl m_RareTypeLbls;
	#endregion

	#region Constant
	const string INIT_RATE = "0%";
	#endregion

	#region Public
	/// <summary>
	/// パーセントの文字列を指定のラベルにセット
	/// </summary>
	/// <param name="index">星の数(キャラは1)</param>
	/// <param name="lblstr">パーセントの文字列</param>
	public void SetNormalRateLbl(int index, string lblstr)
	{
		// An index of 0 or one past the array length throws IndexOutOfRangeException.
		m_RareTypeLbls.m_RareValueLbls[index-1].text = lblstr;
	}

	/// <summary>
	/// パーセントの文字列を指定のラベルにセット
	/// </summary>
	/// <param name="index">星の数(キャラは1)</param>
	/// <param name="lblstr">パーセントの文字列</param>
	public void SetDecisionRateLbl(int index, string lblstr)
	{
		m_DecisionRareTypeLbls.m_RareValueLbls[index-1].text = lblstr;
		// This re-shows the pair that DecisionInit hid, so after DecisionInit only the rates set
		// here stay visible.
		m_DecisionRareTypeLbls.m_RareNameLbls[index-1].gameObject.SetActive(true);
		m_DecisionRareTypeLbls.m_RareValueLbls[index-1].gameObject.SetActive(true);
	}

	/// <summary>
	/// 説明文を設定
	/// </summary>
	/// <param name="str"></param>
	public void SetExplain(string str)
	{
		m_ExplinLbl.text = str;
	}
	#endregion

	#region DisChargeRateContents
	/// <summary>
	/// 初期化
	/// </summary>
	public void Init()
	{
		//通常排出率
		for (int i = 0; i < m_RareTypeLbls.m_RareValueLbls.Length; i++) {
			m_RareTypeLbls.m_RareValueLbls[i].text = INIT_RATE;
		}
	}

	/// <summary>
	/// 非表示
	/// </summary>
	public void DecisionInit()
	{
		//確定排出率
		for (int i = 0; i < m_DecisionRareTypeLbls.m_RareNameLbls.Length; i++) {
			// The loop bound comes from the name array but also indexes the value array, so the
			// value array needs at least as many entries.
			m_DecisionRareTypeLbls.m_RareNameLbls[i].gameObject.SetActive(false);
			m_DecisionRareTypeLbls.m_RareValueLbls[i].gameObject.SetActive(false);
		}
	}
	#endregion
}

/// <summary>
/// ラベルクラス
/// </summary>
[System.Serializable]
public class GachaDisChargeRareTypeLbl
{
	/// <summary>
	/// Name and value labels are paired by array index.
	/// </summary>
	public Text[] m_RareNameLbls;
	public Text[] m_RareValueLbls;	
}
