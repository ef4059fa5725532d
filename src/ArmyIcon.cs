/*
 * Shows one army tab icon: Init sets the button number and loads the off and on sprites from the
 * atlas by army ID, then SetSellect switches between the two images and IsOn reads the current
 * state back from the on image.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// アイコン
/// </summary>
public class ArmyIcon : MonoBehaviour
{
	#region SerializeField
	
	/// <summary>
	/// キャラ画像
	/// </summary>
	[Header("--キャラ画像")]
	[SerializeField] private Image m_CharaImage;

	/// <summary>
	/// 選択ボタン画像
	/// </summary>
	[Header("選択中画像")]
	[SerializeField] private Image m_ActiveImage;

	/// <summary>
	/// アトラス
	/// </summary>
	[SerializeField]
	[Header("アトラス")]
	private UnityUIAtlas m_Atlas;

	[SerializeField]
	[Header("--ボタンコンテンツ")]
	private MenuButtonContents m_Button;

	#endregion SerializeField

	private const string ARMY_ICON_ON_FORMAT = "com_btn_tab_on_{0}";
	private const string ARMY_ICON_OFF_FORMAT = "com_btn_tab_off_{0}";

	#region Public Function

	//--------------------------------------------------------------------------
	// パブリック関数
	//--------------------------------------------------------------------------

	/// <summary>
	/// 部隊IDを指定しての初期化処理
	/// </summary>
	/// <param name="_num">ボタン番号</param>
	/// <param name="_armyID">部隊ID</param>
    public void Init(int _num, uint _armyID)
    {
        m_Button.buttonNum = _num;
        // The ID is zero-padded to at least three digits, so army ID 7 gives
        // "com_btn_tab_off_007", while 1234 stays "1234".
        m_CharaImage.sprite = m_Atlas.GetSprite(string.Format(ARMY_ICON_OFF_FORMAT, _armyID.ToString("000")));
        m_ActiveImage.sprite = m_Atlas.GetSprite(string.Format(ARMY_ICON_ON_FORMAT, _armyID.ToString("000")));
    }

	/// <summary>
	/// 選択表示を行う
	/// </summary>
	/// <param name="isSelect">true = 選択中</param>
	public void SetSellect(bool isSelect)
	{
		m_ActiveImage.enabled = isSelect;
		m_CharaImage.enabled = !isSelect;
		// The button is disabled while its tab is selected, so the current tab cannot be clicked
		// again.
		m_Button.button.enabled = !isSelect;
	}

	/// <summary>
	/// 自分が選択中か
	/// </summary>
	/// <returns>true = 選択中の部隊</returns>
	public bool IsOn()
	{
		// No separate flag is kept, so this reflects the last SetSellect call, or the image's
		// initial enabled state before any call.
		return m_ActiveImage.enabled; 
	}

	#endregion Public Funtion
}
