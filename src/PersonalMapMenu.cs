/*
 * Drives a five-axis parameter map panel. It fills category labels, per-category bonus
 * percentages, flags and descriptions from master tables, draws the parameters as a polygon on two
 * deformable images, and opens a detail window when a category button is pressed. Init or
 * InitUpdate must run first, because they build the category lists, clear the update flag and
 * record the starting parameters. UpdateStart then morphs the second image from those values to
 * new ones while fading its color, and MapUpdateSkip can cut that short by snapping to the final
 * shape. The stored close callback gets false when a detail window opens and true when it closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PersonalMapMenu : MonoBehaviour
{
	//画像が点滅するスピード
	private const float BLINK_SPEED = 0.05f;

	//画像拡大のスピード
	private const float EXTEND_SPEED = 0.15f;

	[SerializeField]
	private DeformationalImage m_personalMap;

	[SerializeField]
	private DeformationalImage m_AfterPersonalMap;
	/// <summary>
	/// Category names in master-table order for the card, indexed by button type; the first
	/// m_TextLbls.Length entries label the buttons.
	/// </summary>
	private List<string> m_CategoryStrList;
	//UI
	[SerializeField]
	private Text[] m_TextLbls;

	[SerializeField]
	private Image[] m_CategoryBtnImgs;

	[SerializeField]
	private Button[] m_CategoryButtons;

	[SerializeField]
	private PersonalParameterCategory m_PersonalMapParameterCategory;

	/// <summary>
	/// Parameters the map starts from; UpdateStart morphs away from these.
	/// </summary>
	private List<int> m_ParameterBeforeList;

	/// <summary>
	/// Target parameters, set only by UpdateStart; MapUpdateSkip copies this list, so it throws
	/// ArgumentNullException if UpdateStart has not started yet.
	/// </summary>
	private List<int> m_ParameterAfterList;

	//表示用
	private List<int> m_ValueList;

	[SerializeField]
	private PersonalCategoryWindow m_PersonalCategoryWindow;

	[SerializeField]
	private UnityUIAtlas m_SkinShipAtlas;

	//マップAfterアニメーション
	[SerializeField]
	private AnimationCurve m_MapCurve;

	//カラーAfterアニメーション
	[SerializeField]
	private AnimationCurve m_ColorCurve;

	//カテゴリー
	private List<List<int>> m_CategoryValue;
	/// <summary>
	/// Per category, one flag per bonus row, true when that bonus ID appears among the schema's
	/// HJKNEDACGEB IDs.
	/// </summary>
	private List<List<bool>> m_CategoryDifference;
	private List<List<string>> m_CategoryDescription;

	//カテゴリボタン
	private Sprite[] m_CategoryBtnOnSpr = new Sprite[CATEGORY_MAX];
	private Sprite[] m_CategoryBtnOffSpr = new Sprite[CATEGORY_MAX];
	/// <summary>
	/// {0} is the 1-based index padded to two digits, e.g. category 0 gives "skp_btn_skpmap_01_on".
	/// </summary>
	private const string BTN_ON_SPR_STR = "skp_btn_skpmap_{0}_on";
	private const string BTN_OFF_SPR_STR = "skp_btn_skpmap_{0}_off";
	/// <summary>
	/// -1 means no category is selected; OnCategoryDown ignores a repeat press of the selected
	/// index.
	/// </summary>
	private int m_CategoryTypeNow = -1;
	//更新演出用のフラグ
	private bool m_IsPersonalUpdate;

	//アナボ後、数秒現状維持
	private const float AFTER_WAIT_TIME = 2f;

	private static readonly int CATEGORY_MAX = 5;
	/// <summary>
	/// Start and end colors of the after-map fade; MapUpdateSkip jumps straight to NEW_COLOR.
	/// </summary>
	private static readonly Color32 OLD_COLOR = new Color32(255, 255, 255, 120);
	private static readonly Color32 NEW_COLOR = new Color32(255, 135, 135, 51);
	private const string STR_DIGIT_TWO = "00";
	private Action<bool> m_AllCloseAction = null;

	/// <summary>
	/// Builds category data and the map shape from the same schema, so both images show its
	/// parameters.
	/// </summary>
	public void Init(CardData4 _statusSchema, System.Action<bool> _action)
	{
		InitCategoryWeaponAparamAndDifference(_statusSchema);
		InitMapUpdate(_statusSchema);

		m_ValueList = _statusSchema.PFKLEMNBFAG;

		m_AllCloseAction = _action;

		m_PersonalMapParameterCategory.Init(m_ValueList, m_CategoryValue);
	}

	/// <summary>
	/// Labels, values and category data come from the first schema, but the map shape comes from
	/// the second, so a later UpdateStart morphs from _status2Schema's parameters.
	/// </summary>
	public void InitUpdate(CardData4 _statusSchema, CardData4 _status2Schema, System.Action<bool> _action)
	{
		InitCategoryWeaponAparamAndDifference(_statusSchema);
		InitMapUpdate(_status2Schema);
		m_ValueList = _statusSchema.PFKLEMNBFAG;

		m_AllCloseAction = _action;

		m_PersonalMapParameterCategory.Init(m_ValueList, m_CategoryValue);
	}

	/// <summary>
	/// weaponかシップの装備中Mapのリスト取得
	/// </summary>
	/// <param name="_statusSchema">CardData4スキーマ</param>
	private void InitMapUpdate(CardData4 _statusSchema)
	{
		//マップデータの設定
		m_ParameterBeforeList = _statusSchema.PFKLEMNBFAG;
		// MapAdjustmenValue works on a copy, so m_ParameterBeforeList keeps the unadjusted values
		// that UpdateStart reads.
		var MapData_ = new List<int>(m_ParameterBeforeList);
		PersonalMapConverter.MapAdjustmenValue(MapData_);
		List<Vector2> vertices = PersonalMapConverter.ConvertCoordinateList(MapData_, PersonalMapConverter.SKINSHIP_PERSONAL_MAP_RADIUS);
		// Both images get the same starting polygon; only m_AfterPersonalMap is animated
		// afterwards.
		m_personalMap.SetVertices(vertices);
		m_AfterPersonalMap.SetVertices(vertices);
	}

	public IEnumerator UpdateStart(CardData4 _statusSchema, System.Action _action = null)
	{
		var beforeMapData = m_ParameterBeforeList;
		m_ParameterAfterList = new List<int>(_statusSchema.PFKLEMNBFAG);

		var beforeVertices = new List<Vector2>();
		var afterVertices = new List<Vector2>();

		for (var i = 0; i < m_ParameterAfterList.Count; i++)
		{
			beforeVertices.Add(PersonalMapConverter.ConvertCoordinate(m_ParameterAfterList[i], i, PersonalMapConverter.SKINSHIP_PERSONAL_MAP_RADIUS, PersonalMapConverter.SKINSHIP_PERSONAL_MAP_POINT_ADJUST));
		}


		for (var i = 0; i < beforeMapData.Count; i++)
		{
			afterVertices.Add(PersonalMapConverter.ConvertCoordinate(beforeMapData[i], i, PersonalMapConverter.SKINSHIP_PERSONAL_MAP_RADIUS, PersonalMapConverter.SKINSHIP_PERSONAL_MAP_POINT_ADJUST));
		}
		float beginTime = Time.timeSinceLevelLoad;
		float duration = 2f;
		float animationTime = 0;

		m_AfterPersonalMap.color = OLD_COLOR;
		m_AfterPersonalMap.IsSetUpdate(true);
		// rate is elapsed time over 2 s, e.g. 0.5 s gives 0.25. The flag is checked after the
		// yield, so once time passes 2 s one more frame is drawn first. If MapUpdateSkip sets the
		// flag during a frame, the loop exits on resume without overwriting the shape it snapped
		// to.
		while (true)
		{
			animationTime = Time.timeSinceLevelLoad - beginTime;
			float rate = animationTime / duration;
			float shapeRate = m_MapCurve.Evaluate(rate);
			float colorRate = m_ColorCurve.Evaluate(rate);

			var m_afterVertices = new List<Vector2>();
			// The five Lerp calls assume exactly five vertices in both lists; fewer throws, extra
			// ones are dropped. The names are swapped: afterVertices holds the old values and
			// beforeVertices the new ones, so shapeRate at 0 draws the old shape.
			m_afterVertices.Add(Vector2.Lerp(afterVertices[0], beforeVertices[0], shapeRate));
			m_afterVertices.Add(Vector2.Lerp(afterVertices[1], beforeVertices[1], shapeRate));
			m_afterVertices.Add(Vector2.Lerp(afterVertices[2], beforeVertices[2], shapeRate));
			m_afterVertices.Add(Vector2.Lerp(afterVertices[3], beforeVertices[3], shapeRate));
			m_afterVertices.Add(Vector2.Lerp(afterVertices[4], beforeVertices[4], shapeRate));
			m_AfterPersonalMap.SetVerticesNoUpdate(m_afterVertices);
			m_AfterPersonalMap.color = Color.Lerp(OLD_COLOR, NEW_COLOR, colorRate);
			if (animationTime > duration)
			{
				m_IsPersonalUpdate = true;
			}

			yield return null;

			if (m_IsPersonalUpdate)
			{
				SoundManager.PlaySE(SoundTable.GameSystem.thr_sys_status_poup, false);
				m_AfterPersonalMap.IsSetUpdate(false);
				// Holds for one second after the sound before the optional callback runs.
				yield return new WaitForSeconds(1f);
				break;
			}
		}


		if (_action != null) _action();
	}

	/// <summary>
	/// Ends a running UpdateStart on its next resume and shows the final polygon and color at once.
	/// </summary>
	public void MapUpdateSkip()
	{
		//アナボアニメーション等をスキップする場合はこれをたたく
		m_IsPersonalUpdate = true;
		List<int> MapData = new List<int>(m_ParameterAfterList);
		PersonalMapConverter.MapAdjustmenValue(MapData);
		List<Vector2> vertices = PersonalMapConverter.ConvertCoordinateList(MapData, PersonalMapConverter.SKINSHIP_PERSONAL_MAP_RADIUS);
		m_AfterPersonalMap.SetVertices(vertices);
		m_AfterPersonalMap.color = NEW_COLOR;
	}

	/// <summary>
	/// カテゴリボタンを押した時
	/// </summary>
	/// <param name="_type">押したのがどれか</param>
	public void OnCategoryDown(int _type)
	{
		if (m_CategoryTypeNow == _type)
		{
			return;
		}
		// The type is recorded and the sound played before the empty check, so with no category
		// data a second press of the same button does nothing at all.
		m_CategoryTypeNow = _type;
		SoundManager.PlaySE(SoundTable.Menu.thr_menu_fleetlist_next, false);
		//aparamがないとき抜ける
		if (m_CategoryValue.Count == 0)
		{
			return;
		}
		if (m_AllCloseAction != null)
		{
			m_AllCloseAction.Invoke(false);
		}
		// The chosen button shows its on sprite and is disabled so it cannot be pressed again.
		// m_CategoryButtons and both sprite arrays must be at least as long as m_CategoryBtnImgs.
		for (var i = 0; i < m_CategoryBtnImgs.Length; ++i)
		{
			if (i == _type)
			{
				ImageHelper.SetAtlasSprite(m_CategoryBtnImgs[i], m_CategoryBtnOnSpr[i], false);
				m_CategoryButtons[i].enabled = false;
			}
			else
			{
				ImageHelper.SetAtlasSprite(m_CategoryBtnImgs[i], m_CategoryBtnOffSpr[i], false);
				m_CategoryButtons[i].enabled = true;
			}
		}
		// _type must be a valid index into every per-category list. The window's callback
		// deselects all buttons and reports true to the close callback.
		m_PersonalCategoryWindow.Init(m_CategoryStrList[_type], m_ValueList[_type], m_CategoryValue[_type], m_CategoryDescription[_type], m_CategoryDifference[_type], () =>
		{
			MapBtnInit();
			if (m_AllCloseAction != null) m_AllCloseAction.Invoke(true);
		});

		m_PersonalCategoryWindow.gameObject.SetActive(true);
	}

	/// <summary>
	/// 各カテゴリのボタン初期化
	/// </summary>
	private void MapBtnInit()
	{
		m_CategoryTypeNow = -1;
		for (var i = 0; i < m_CategoryBtnImgs.Length; ++i)
		{
			ImageHelper.SetAtlasSprite(m_CategoryBtnImgs[i], m_CategoryBtnOffSpr[i], false);
			m_CategoryButtons[i].enabled = true;
		}
	}

	public void CategoryWindowClose()
	{
		m_PersonalCategoryWindow.WindowClose(false);
	}

	/// <summary>
	/// Rebuilds all per-category lists from the PersonalMaster, PersonalBonus and PersonalStatus
	/// tables, filtered by the schema's APIBBMNFNDC card ID, and resets the button state.
	/// </summary>
	private void InitCategoryWeaponAparamAndDifference(CardData4 _statusSchema)
	{
		// Cleared here so a finished update does not end the next UpdateStart after one frame.
		m_IsPersonalUpdate = false;
		m_CategoryValue = new List<List<int>>();
		m_CategoryDifference = new List<List<bool>>();
		m_CategoryDescription = new List<List<string>>();

		for (var i = 0; i < CATEGORY_MAX; ++i)
		{
			//カテゴリーボタンの画像取得
			m_CategoryBtnOnSpr[i] = m_SkinShipAtlas.GetSprite(string.Format(BTN_ON_SPR_STR, (i + 1).ToString(STR_DIGIT_TWO)));
			m_CategoryBtnOffSpr[i] = m_SkinShipAtlas.GetSprite(string.Format(BTN_OFF_SPR_STR, (i + 1).ToString(STR_DIGIT_TWO)));
		}

		//カテゴリの文字取得
		m_CategoryStrList = new List<string>();

		var mstSkinShip_categoryValues = MasterTable<PersonalMaster>.MKAGBBKBKHC();
		for (var i = 0; i < mstSkinShip_categoryValues.Length; ++i)
		{
			if (mstSkinShip_categoryValues[i].CardId != _statusSchema.APIBBMNFNDC) continue;
			m_CategoryStrList.Add(mstSkinShip_categoryValues[i].PersonalName);
		}

		// Each label takes the name at its index, so there must be at least as many matching rows
		// as labels.
		if (m_CategoryStrList.Count != 0)
		{
			for (var i = 0; i < m_TextLbls.Length; ++i)
			{
				m_TextLbls[i].text = m_CategoryStrList[i];
			}
		}
		//カテゴリの数値取得
		var targetIDs = new List<uint>(_statusSchema.HJKNEDACGEB);
		var categoryIDs = new List<uint>();
		var mstCategoryCountValues = new List<int>();
		for (var i = 0; i < mstSkinShip_categoryValues.Length; ++i)
		{
			if (mstSkinShip_categoryValues[i].CardId != _statusSchema.APIBBMNFNDC) continue;
			categoryIDs.Add(mstSkinShip_categoryValues[i].PersonalId);
			mstCategoryCountValues.Add(mstSkinShip_categoryValues[i].PersonalMaxValue);
		}
		//幅のrateを計算
		var categoryStatusList = new List<List<uint>>();
		var mstCategoryStatus = new List<List<uint>>();
		var mstSkinShip_statusValues = MasterTable<PersonalBonus>.MKAGBBKBKHC();
		for (var i = 0; i < categoryIDs.Count; ++i)
		{
			var valueList = new List<int>();
			var statusIdList = new List<uint>();
			var mstStatusList = new List<uint>();
			for (var j = 0; j < mstSkinShip_statusValues.Length; ++j)
			{
				if (categoryIDs[i] != mstSkinShip_statusValues[j].PersonalId) continue;
				// Bonus as a percentage of the category maximum. With bonus 2 and maximum 3,
				// 66.666… rounds to 66.7 and is then floored to 66. A maximum of 0 throws
				// DivideByZeroException from the decimal division.
				decimal value_ = (decimal)mstSkinShip_statusValues[j].PersonalBonusValue / (decimal)mstCategoryCountValues[i] * 100;
				decimal MathValue = Math.Round(value_, 1, MidpointRounding.ToEven);
				int myvalue = Mathf.FloorToInt((float)MathValue);
				valueList.Add(myvalue);
				statusIdList.Add(mstSkinShip_statusValues[j].PersonalStatusId);
				mstStatusList.Add(mstSkinShip_statusValues[j].PersonalBonusId);
			}
			m_CategoryValue.Add(valueList);
			categoryStatusList.Add(statusIdList);
			mstCategoryStatus.Add(mstStatusList);
		}
		//差分判定を格納
		for (var i = 0; i < mstCategoryStatus.Count; ++i)
		{
			var differenceList = new List<bool>();
			for (var j = 0; j < mstCategoryStatus[i].Count; ++j)
			{
				var difFlag = false;
				// Linear search of the schema's IDs for this bonus ID; duplicates still give a
				// single true.
				for (var k = 0; k < targetIDs.Count; ++k)
				{
					if (mstCategoryStatus[i][j] != targetIDs[k]) continue;
					difFlag = true;
					break;
				}
				differenceList.Add(difFlag);
			}
			m_CategoryDifference.Add(differenceList);
		}
		//説明文
		var mstSkinShip_statusDiscriptionValues = MasterTable<PersonalStatus>.MKAGBBKBKHC();
		for (var i = 0; i < categoryStatusList.Count; i++)
		{
			var descriptionList = new List<string>();
			for (var j = 0; j < categoryStatusList[i].Count; j++)
			{
				for (var k = 0; k < mstSkinShip_statusDiscriptionValues.Length; k++)
				{
					// Every PersonalStatus row with a matching ID adds a name, so a status ID with
					// no match adds nothing and the list can end up shorter than the value list.
					if (categoryStatusList[i][j] != mstSkinShip_statusDiscriptionValues[k].Id) continue;
					descriptionList.Add(mstSkinShip_statusDiscriptionValues[k].Name);
				}
			}
			m_CategoryDescription.Add(descriptionList);
		}

		// Leaves every button deselected and the detail window hidden until a category is pressed.
		MapBtnInit();
		m_PersonalCategoryWindow.gameObject.SetActive(false);
	}
}
