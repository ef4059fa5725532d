using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ガチャ確定排出率上詳述クラス
/// </summary>
public class GachaDisChargeExplain : MonoBehaviour
{
	#region SerializeField
	[SerializeField]
	private Text m_ExplainLbl;
	#endregion

	#region Public
	/// <summary>
	/// 説明文を設定
	/// </summary>
	/// <param name="str"></param>
	public void Init(string str)
	{
		// Init only replaces the text; it does not change whether the label is shown.
		m_ExplainLbl.text = str;
	}
	#endregion
}
