/*
 * Builds a popup where the player toggles preferred armies and elements, then picks five cards
 * sorted by a weight that favours those choices. Start adds one army button per
 * FilterPopupBase.Hashes entry, collects the army and element switches, and restores earlier
 * toggle states. OnButtonPressed saves the states and closes. Only index 1 runs ExecAutoEdit,
 * which sorts the user's cards and hands five entries to the callback given to Open.
 */
using UnityEngine;

using System.Collections.Generic;
using System.Linq;

public class PopupAutoUnitEdit : FilterPopupBase
{
	[SerializeField, Header("--重視する軍ボタン管理")]
	private MenuButtonGroup m_ArmyButtonGroup;

	[SerializeField, Header("--重視する属性ボタン管理")]
	private MenuButtonGroup m_ElementButtonGroup;

	[SerializeField, Header("--軍ボタン")]
	private FilterButtonItem	m_UnionButton;

	[Header("--軍ボタン親")]
	[SerializeField]
	private Transform			m_UnionButtonParent;


	SwitchObject[] m_ArmyIndex;		//重視する軍配列・非表示含む
	SwitchObject[] m_ElementIndex;  //重視する属性配列・非表示含む

	/// <summary>
	/// Static, so the toggle states outlive this popup and are restored in Start the next time one
	/// opens.
	/// </summary>
	static bool[] m_ArmyOnIndex;		//重視する軍のオンオフ保持
	static bool[] m_ElementOnIndex;	//重視する属性のオンオフ保持

	System.Action<List<CardData4>> m_OkCallback;
	private const string TITLE_KEY = "popup_autoedit_title";

	private void Start()
	{
		m_ArmyButtonGroup.onClickEvent += new System.Action<int>(OnArmyButtonClick);
		m_ElementButtonGroup.onClickEvent += new System.Action<int>(OnElementButtonClick);
		
		//軍隊追加(SelectArmyButton参照)
		for (var n = 0; n < FilterPopupBase.Hashes.Length; ++n)
		{
			var buttonObj = Instantiate(m_UnionButton, m_UnionButtonParent, true);
			// Each clone gets id n + 1, matching GetSelectedArmyIds, which maps switch n to
			// Hashes[n - 1].
			buttonObj.Init(n + 1, FilterPopupBase.Names[n]);
		}

		//自軍とスキンシップは同一キー
		m_UnionButton.Init(0, TextLocalizer.GetText(TextKeys.AHEECKFEMNO));

		//オンオフ切り替えに必要な情報取得
		m_ArmyButtonGroup.ResetChildReference();
		ListSwitches(m_ArmyButtonGroup, out m_ArmyIndex);
		ListSwitches(m_ElementButtonGroup, out m_ElementIndex);

		//初期化後にオンオフを再設定(非表示のものは取得されないので注意)

		//重視する軍
		if (m_ArmyOnIndex == null)
		{
			// First open: everything starts off, and the switches keep their default state.
			m_ArmyOnIndex = new bool[m_ArmyIndex.Length];
		}
		else
		{
			for (var i = 0; i < m_ArmyIndex.Length; ++i)
			{
				m_ArmyIndex[i].HEMABLEMLCB = m_ArmyOnIndex[i];
			}
		}

		//重視する属性
		if (m_ElementOnIndex == null)
		{
			m_ElementOnIndex = new bool[m_ElementIndex.Length];
		}
		else
		{
			for (var i = 0; i < m_ElementIndex.Length; ++i)
			{
				m_ElementIndex[i].HEMABLEMLCB = m_ElementOnIndex[i];
			}
		}
	}

	private void OnArmyButtonClick( int index )
	{
		SoundManager.PlaySE( 1u );
		ApplyToggleGroup( m_ArmyIndex, index );
	}

	private void OnElementButtonClick( int index )
	{
		SoundManager.PlaySE( 1u );
		ApplyToggleGroup( m_ElementIndex, index );
	}

	public void Open( System.Action<List<CardData4>> okCallback )
	{
		// The close action calls OnButtonPressed(0), so closing this way counts as cancel but
		// still saves the toggles.
		base.Open( TextLocalizer.GetText( TITLE_KEY ), () => OnButtonPressed( 0 ) );
		m_OkCallback = okCallback;
	}

	//重視する軍ボタン処理
	System.Collections.Generic.List<uint> GetSelectedArmyIds()
	{
		System.Collections.Generic.List<uint> a_retList = new System.Collections.Generic.List<uint>();

		// The loop starts at 1, so switch 0 never adds an id.
		for( uint n = 1u; n < m_ArmyIndex.Length; n += 1u )
		{
			if( m_ArmyIndex[n].HEMABLEMLCB )
			{
				a_retList.Add( FilterPopupBase.Hashes[n - 1u] );
			}
		}
		
		return a_retList;
	}

	System.Collections.Generic.List<int> GetSelectedElementIds()
	{
		System.Collections.Generic.List<int> a_retList = new System.Collections.Generic.List<int>();
		
		for( uint n = 1u; n < m_ElementIndex.Length; ++n )
		{
			if( m_ElementIndex[n].HEMABLEMLCB )
			{//1-5を送る
				a_retList.Add( ( int )n );
			}
		}
		
		return a_retList;
	}

	bool IsSelectedArmy( uint armyId )
	{
		bool b_filterFlag = true;

		// Any selected id of 100 matches every armyId of 100 or more. The comparison with true
		// changes nothing.
		return GetSelectedArmyIds().Any( x => x == armyId || ( x == 100u && armyId >= 100u ) ) == b_filterFlag;
	}

	int CompareAutoEditWeight( CardData4 left, CardData4 right )
	{
		// Right minus left sorts by weight, highest first.
		return CalcAutoEditWeight( right ) - CalcAutoEditWeight( left );
	}

	int CalcAutoEditWeight( CardData4 card )
	{//重み計算
		var pieceSixCode = new CardMaster();
		var retMeg = card.HHDJBLPDFGF;
		pieceSixCode = MasterTable<CardMaster>.Lookup( card.APIBBMNFNDC.ToString() );
		var pieceAtkType = MasterTable<CharaMaster>.Lookup( pieceSixCode.CharaId.ToString() ).JLHDKGIMEGA;
		if( IsSelectedArmy( pieceAtkType ) )
		{//重み付け
			// The army bonus is twice the element bonus. If base weights stay under 10,000,000, an
			// army match always outranks an element-only match. For example, 5,000 + 20,000,000
			// beats 9,000 + 10,000,000.
			retMeg += 20000000;
		}
		if( GetSelectedElementIds().Any( x => x == pieceSixCode.ElementId ) )
		{//重み付け
			retMeg += 10000000;
		}
		return retMeg;
	}

	protected override void OnButtonPressed( int index )
	{
		base.OnButtonPressed( index );
		if( index == 1 )
		{//並び替え
			SoundManager.PlaySE( 2u );
			ExecAutoEdit();
		}
		else
		{//キャンセル
			SoundManager.PlaySE( 3u );
		}
		// Saved after both confirm and cancel, so toggles changed before cancelling are also kept.
		m_ArmyOnIndex = m_ArmyIndex.Select( x => x.HEMABLEMLCB ).ToArray();
		m_ElementOnIndex = m_ElementIndex.Select( x => x.HEMABLEMLCB ).ToArray();
		Close();
	}

	void ExecAutoEdit()
	{
		var sixCodeList = UserSession.MFMKHNGIGBL.ToArray();
		System.Array.Sort( sixCodeList, CompareAutoEditWeight );
		var returnList = new List<CardData4>();
		for( int i = 0, max = Mathf.Min( 5, sixCodeList.Length ); i < max; i += 1 )
		{
			returnList.Add( sixCodeList[i] );
		}
		// Pads with empty CardData4 so the callback always gets exactly five entries. For example,
		// 3 cards plus 2 blanks.
		for( int i = 0, max = 5 - returnList.Count; i < max; i += 1 )
		{
			returnList.Add( new CardData4() );
		}
		if( m_OkCallback != null )
		{
			m_OkCallback( returnList );
		}
	}

}
