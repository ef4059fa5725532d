/*
 * Drives one gacha selection tab in the UI. SetActiveImg switches the tab between selected and
 * unselected looks, SetNewIcon shows or hides the NEW badge and records that state in IsNew, and
 * SetBtn puts the gacha's name on either the normal label or the event label.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ガチャ選択ボタン.
/// </summary>
public class GachaGroupBtn : MonoBehaviour
{
	//=============================
	// ■ member
	//=============================
	
	/// <summary>ガチャの名称.</summary>
	[SerializeField]
	private Text m_GachaNameLbl;
	
	/// <summary>イベントガチャの名称.</summary>
	[SerializeField]
	private Text m_GachaEventNameLbl;
	
	/// <summary>NEWアイコン.</summary>
	[SerializeField]
	private GameObject m_NewIcon;
	
	/// <summary>ボタン画像.</summary>
	[SerializeField]
	private Image m_BtnImg;
	
	/// <summary>ボタン.</summary>
	[SerializeField]
	private Button m_BtnComponent;
	
	/// <summary>ガチャ関連UI用Atlas.</summary>
	[SerializeField]
	private UnityUIAtlas m_GachaUIAtlas;
	
	/// <summary>ボタン画像名.</summary>
	private string m_BtnName = null;
	
	/// <summary>ボタン画像のstring.</summary>
	private const string BTN_IMG_NAME = "gch_btn_tab_{0}";

	/// <summary>On状態.</summary>
	private const string ON_STATE = "on";

	/// <summary>Off状態.</summary>
	private const string OFF_STATE = "off";
	
	/// <summary>NEW表示判定.</summary>
	public bool IsNew { get; private set; }
	

	//=======================================
	// ■ method
	//=======================================

	/// <summary>
	/// ボタンの画像描画を付ける.
	/// </summary>
	public void SetActiveImg(bool is_active)
	{
		// While the tab is selected it shows the "on" sprite and cannot be clicked. When it is
		// unselected it shows the "off" sprite and becomes clickable again.
		if (is_active)
		{
			// The sprite name comes from BTN_IMG_NAME, so passing ON_STATE looks up gch_btn_tab_on
			// in m_GachaUIAtlas.
			ImageHelper.SetAtlasSprite(m_BtnImg, m_GachaUIAtlas, string.Format(BTN_IMG_NAME, ON_STATE), false);
			// Disabling only the Button component stops clicks but leaves the image visible.
			m_BtnComponent.enabled = false;
		}
		else
		{
			ImageHelper.SetAtlasSprite(m_BtnImg, m_GachaUIAtlas, string.Format(BTN_IMG_NAME, OFF_STATE), false);
			m_BtnComponent.enabled = true;
		}
	}
	
	/// <summary>
	/// NEWアイコンの表示/非表示をセットする.
	/// </summary>
	/// <param name="visible">表示フラグ.</param>
	public void SetNewIcon(bool visible)
	{
		// 表示部分
		m_NewIcon.SetActive(visible);
		// 表示を外から変更可能なように
		IsNew = visible;
	}

	/// <summary>
	/// ガチャの名称を設定する.
	/// </summary>
	/// <param name="name">ガチャ名.</param>
	/// <param name="is_e">イベントガチャか.</param>
	public void SetBtn(string name, bool is_e = false)
	{
		// 非表示にすべきもの
		m_GachaNameLbl.gameObject.SetActive(!is_e);
		// Exactly one label is visible at a time. The hidden label keeps whatever text it had
		// before.
		m_GachaEventNameLbl.gameObject.SetActive(is_e);
		// イベント用名称かそうでないか
		if (is_e)
		{
			m_GachaEventNameLbl.text = name;
		}
		else
		{
			m_GachaNameLbl.text = name;
		}
	}
}
