/*
 * Keeps card filter choices (army and element toggles) in static bool arrays that outlive the
 * popup, and narrows card ID lists to cards whose chara's union and whose element match them.
 * Start builds one army button per Hashes entry plus an "all" button, collects the switches, then
 * either seeds the static arrays from them or restores the switches from the arrays. Open stores
 * the ID list and callback. The index 1 (or index 0 in OnResetPressed) branch of a button handler
 * copies the switch states into the static arrays, filters the stored list, passes the result to
 * the callback, and closes the popup. The static filter methods also work without a popup.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

/// <summary>
/// Popup card filter.
/// </summary>
public class PopupCardFilter : FilterPopupBase
{
	//  --------- Fields ---------

	[SerializeField]
	[Header("--重視する軍ボタン管理")]
	private MenuButtonGroup m_ArmyButtonGroup;

	[SerializeField]
	[Header("--重視する属性ボタン管理")]
	private MenuButtonGroup m_ElementButtonGroup;

	[Header("--軍ボタン")]
	[SerializeField] private FilterButtonItem		 m_UnionButton;
	[SerializeField][Header("--軍ボタン親")] private Transform					 m_UnionButtonParent;

	/// <summary>
	/// Built from the button groups in Start; slot i lines up with slot i of the matching static
	/// array.
	/// </summary>
	private SwitchObject[] m_ArmySwitchArray;
	private SwitchObject[] m_ElementSwitchArray;

	//  絞り込み用データ
	private List<uint> m_UnionIDList;
	private System.Action<List<uint>> m_FilterAction;

	//  このフィルターを使用するのは１つなのでstaticでOK
	static bool[] s_ArmySwitch;
	/// <summary>
	/// Index 0 is the all switch; index i from 1 selects element ID i.
	/// </summary>
	static bool[] s_ElementSwitch;

	//  --------- Operation ---------

	/// <summary>
	/// 開く
	/// </summary>
	public void Open(List<uint> IDList,System.Action<List<uint>> Func)
	{
		// The callback given to the base Open calls OnButtonPressed(0), which takes the branch
		// that only plays a sound and closes.
		Open(TextLocalizer.GetText(HelpTextKind.Menu,"common_filter",string.Empty),()=>
		{
			OnButtonPressed(0);
		});

		// Stored after the base Open; read only when a handler's filtering branch runs.
		m_UnionIDList = IDList;
		m_FilterAction = Func;
	}

	protected void OnClearPressed(int _index)
	{
		base.OnButtonPressed(_index);
		switch(_index)
		{
			case 1:
				SoundManager.PlaySE(0);
				CommitFilterValue();
				// Runs the same army-and-element test as Filtering on the stored list.
				List<uint> IDList = ApplyCardFilterForArmy(m_UnionIDList);
				if(m_FilterAction != null) m_FilterAction(IDList);
				break;
			default:
			SoundManager.PlaySE(1);
			break;
		}
		Close();
	}

	protected void OnConfirmPressed(int _index)
	{
		base.OnButtonPressed(_index);
		switch(_index)
		{
			case 1:
				SoundManager.PlaySE(5);
				CommitFilterValue();
				List<uint> IDList = Filtering(m_UnionIDList);
				if(m_FilterAction != null) m_FilterAction(IDList);
				break;
			default:
				SoundManager.PlaySE(1);
				break;
		}
		Close();
	}

	protected void OnResetPressed(int _index)
	{
		base.OnButtonPressed(_index);
		switch(_index)
		{
			//  絞り込み解除
			case 0:
				SoundManager.PlaySE(0,true);
				// Reads CheckIsOn and PeekIsOn instead of On, unlike CommitFilterValue.
				StoreSwitchValue();
				List<uint> IDList =ApplyCardFilterForArmy(m_UnionIDList);
				if(m_FilterAction != null) m_FilterAction(IDList);
				break;
			default:
				SoundManager.PlaySE(5);
				break;
		}
		Close();
	}

	protected override void OnButtonPressed(int _index)
	{
		base.OnButtonPressed(_index);
		switch(_index)
		{
			// Index 1 commits the toggles and delivers the filtered list; any other index only
			// plays a sound. Close runs in both cases.
			case 1:
				SoundManager.PlaySE(2);
				CommitFilterValue();
				List<uint> IDList = Filtering(m_UnionIDList);
				if(m_FilterAction != null) m_FilterAction(IDList);
				break;
			default:
				SoundManager.PlaySE(3);
				break;
		}
		Close();
	}

	private void CommitFilterValue()
	{
		// The static arrays must be at least as long as the switch arrays, or the write throws
		// IndexOutOfRangeException.
		for(uint i=0; i<m_ArmySwitchArray.Length; ++i)
		{
			 s_ArmySwitch[i] = m_ArmySwitchArray[i].On;
		}
		for(uint i=0; i<m_ElementSwitchArray.Length; ++i)
		{
			 s_ElementSwitch[i] = m_ElementSwitchArray[i].On;
		}
	}

	private void StoreSwitchValue()
	{
		for(uint i=0; i<m_ArmySwitchArray.Length; ++i)
		{
			 s_ArmySwitch[i] = m_ArmySwitchArray[i].CheckIsOn();
		}
		for(uint i=0; i<m_ElementSwitchArray.Length; ++i)
		{
			 s_ElementSwitch[i] = m_ElementSwitchArray[i].PeekIsOn();
		}
	}

	/// <summary>
	/// フィルタリング処理
	/// </summary>
	/// <param name="list">対象となるデータリスト（カードID）</param>
	/// <returns>対象リスト（カードID）</returns>
	public static List<uint> Filtering(List<uint> list)
	{
		// Until both static arrays exist, the input list itself is returned, not a copy.
		if(s_ArmySwitch == null ||
		   s_ElementSwitch == null)
		{
			return list;
		}
		// Builds a new list that keeps the input order.
		return list.Where(c => IsTargetCard(c)).ToList();
	}
	public static List<uint> ApplyCardFilterForArmy(List<uint> list)
	{
		if(s_ArmySwitch == null ||
		   s_ElementSwitch == null)
		{
			return list;
		}
		return list.Where(c => IsTargetCard(c)).ToList();
	}
	public static List<uint> ApplyCardFilterForElement(List<uint> list)
	{
		if(s_ArmySwitch == null ||
		   s_ElementSwitch == null)
		{
			return list;
		}
		return list.Where(c => IsTargetCard(c)).ToList();
	}

	/// <summary>
	/// 絞り込み条件のリセット
	/// </summary>
	public static void SetDefaultStatus()
	{
		//  Swich数
		s_ArmySwitch	 = new bool[FilterPopupBase.Hashes.Length + 1];
		// Index 0 is the "all" switch, set on below.
		s_ElementSwitch  = new bool[5];
		//  全解除
		s_ArmySwitch[0] = true;
		// With only the two all switches on, the selection lists are empty, so IsUnion and
		// IsElement pass every card.
		s_ElementSwitch[0] = true;
	}
	/// <summary>
	/// 絞り込み条件の初期化
	/// </summary>
	public static void ResetFilterFlags()
	{
		//  Swich数
		s_ArmySwitch	 = new bool[FilterPopupBase.GetHashes().Length + 1];
		s_ElementSwitch  = new bool[5];

		// No army switch is on, index 0 included, so IsUnion returns false for every card; element
		// 1 is the only selected element.
		s_ArmySwitch[0] = false;
		s_ElementSwitch[1] = true;
	}

	//  リストの取得
	private static List<uint> GetArmyIDList()
	{
		List<uint> IDList = new List<uint>();
		if(s_ArmySwitch == null)
		{
			return IDList;
		}
		// Example: switches [false, true, false, true] give Hashes[0] and Hashes[2]; index 0 is
		// skipped.
		for(uint i=1; i<s_ArmySwitch.Length; ++i)
		{
			if(true == s_ArmySwitch[i])
			{
				IDList.Add(FilterPopupBase.Hashes[i - 1]);
			}
		}
		return IDList;
	}
	private static List<int> GetElementIDList()
	{
		List<int> IDList = new List<int>();
		if(s_ElementSwitch == null)
		{
			return IDList;
		}
		for(uint i=1; i<s_ElementSwitch.Length; ++i)
		{
			if(true == s_ElementSwitch[i])
			{
				// The switch index is the element ID, so a five-slot array yields IDs 1 to 4.
				IDList.Add((int)i);
			}
		}
		return IDList;
	}
	
	//  フィルタリング対象チェック
	private static bool IsTargetCard(uint CardID)
	{
		// Resolves card to chara to union through two master lookups keyed by the ID's decimal
		// string.
		CardMaster CardBase = MasterTable<CardMaster>.Lookup(CardID.ToString());
		//  キャラから軍を検索
		uint UnionID = MasterTable<CharaMaster>.Lookup(CardBase.CharaId.ToString()).UnionId;
		
		return IsUnion(UnionID) && IsElement(CardBase.ElementId);
	}
	private static bool IsUnion(uint UnionID)
	{
		// Rebuilt from the static switches on each call, so once per card being filtered.
		List<uint> ArmyIDList = GetArmyIDList();
		// With no army selected, every card passes when the "all armies" switch is on, and none
		// passes otherwise.
		if(ArmyIDList.Count == 0)
		{
			return s_ArmySwitch[0];
		}

		bool AllCheck = true;
		// A selected value of 100 also matches any union ID of 100 or more; comparing with
		// AllCheck, which is true, leaves the result of Any unchanged.
		return ArmyIDList.Any(i => i == UnionID || (i == 100 && UnionID >= 100)) == AllCheck;
	}
	
	private static bool IsElement(int elementID)
	{
		List<int> ElementIDList = GetElementIDList();
		// With no element selected, the "all" switch decides, as with armies.
		if(ElementIDList.Count == 0)
		{
			return s_ElementSwitch[0];
		}
		bool AllCheck = true;
		return ElementIDList.Any(i => i == elementID) == AllCheck;
	}

	private void Start()
	{
		if(m_ArmyButtonGroup != null)
		{
			//  配列中の文字列で、ボタンを動的に作成
			m_ArmyButtonGroup.onClickEvent += OnClickArmyButton;
			for(int i=0; i<Hashes.Length; ++i)
			{
				// Each copy goes under m_UnionButtonParent with index i + 1, matching s_ArmySwitch
				// slot i + 1. The template itself then becomes index 0, the all button.
				var UnionButton = GameObject.Instantiate(m_UnionButton,m_UnionButtonParent,true);
				UnionButton.Init(i+1,Names[i]);
			}
			m_UnionButton.Init(0,TextLocalizer.GetText(TextKeys.FilterAllArmy,string.Empty));

			m_ArmyButtonGroup.ResetChildReference();

			ListSwitches(m_ArmyButtonGroup,out m_ArmySwitchArray);
		}
		if(m_ElementButtonGroup != null)
		{
			m_ElementButtonGroup.onClickEvent += OnClickElementButton;
			ListSwitches(m_ElementButtonGroup,out m_ElementSwitchArray);
		}

		//  保持状態を復帰
		if(s_ArmySwitch == null && m_ArmySwitchArray != null)
		{
			// This array is replaced at once by the one ToArray builds from the switches' On
			// values.
			s_ArmySwitch = new bool[m_ArmySwitchArray.Length];
			s_ArmySwitch = m_ArmySwitchArray.Select(item => item.On).ToArray();
		}
		else
		{
			// Otherwise the stored state is pushed back into the freshly built switches. For that,
			// s_ArmySwitch must be at least as long as m_ArmySwitchArray.
			for(int i=0; i<m_ArmySwitchArray.Length; ++i)
			{
				m_ArmySwitchArray[i].On = s_ArmySwitch[i];
			}
		}

		if(s_ElementSwitch == null && m_ElementSwitchArray != null)
		{
			s_ElementSwitch = new bool[m_ElementSwitchArray.Length];
			s_ElementSwitch = m_ElementSwitchArray.Select(item => item.On).ToArray();
		}
		else
		{
			for(int i=0; i<m_ElementSwitchArray.Length; ++i)
			{
				m_ElementSwitchArray[i].On = s_ElementSwitch[i];
			}
		}
	}
	private void OnClickArmyButton(int _index)
	{
		SoundManager.PlaySE(1);
		// The clicked index goes to ApplyToggleGroup together with the switch array built in
		// Start.
		ApplyToggleGroup(m_ArmySwitchArray,_index);
	}
	private void OnClickElementButton(int _index)
	{
		SoundManager.PlaySE(1);
		ApplyToggleGroup(m_ElementSwitchArray,_index);
	}
}
