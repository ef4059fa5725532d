/*
 * Fills the troop-selection panel's title and both button labels with localized text once, at
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;
public class TroopItem2 : MonoBehaviour
{
	private const string TEXT_ID_UNITORGANIZE = "battlemenu_troopselect_unitorganize_title";

	private const string TEXT_ID_BUTTON_RECOMMENDED = "battlemenu_troopselect_recommended";

	[Header("--タイトル")]
	[SerializeField]
	private Text m_Title;

	[SerializeField]
	[Header("--ユニット編成ボタンテキスト")]
	private Text m_BtnUnitOrganize;

	[Header("--オススメ編成ボタンテキスト")]
	[SerializeField]
	private Text m_BtnRecommendedOrganize;

	private void Start()
	{
		// This one string serves as both the panel title and the unit-organize button label.
		string title = TextLocalizer.GetText("battlemenu_troopselect_unitorganize_title", string.Empty);
		m_Title.text = title;
		m_BtnUnitOrganize.text = title;
		m_BtnRecommendedOrganize.text = TextLocalizer.GetText("battlemenu_troopselect_recommended", string.Empty);
	}
}
