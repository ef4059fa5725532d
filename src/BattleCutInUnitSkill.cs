/*
 * Plays a battle cut-in that lines up character cards and then announces one or more unit skills.
 * FirstInitialize must run first, since it creates the card list and the reused end and skill-name
 * effects. Initialize reads its inputs from the hashtable and builds one card per slot. TimeLine
 * then slides the cards in, and for each skill entry it lights the listed slots and darkens the
 * rest. It then plays a voice and shows the skill name, and finally destroys the cards, runs the
 * end callback and hides. The shared counter `count`, which the `cont` callbacks decrement, makes
 * each step wait until its card animations report back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;




/// <summary>
/// 3D表示用カットインユニットスキル
/// </summary>
public class BattleCutInUnitSkill : BattleCutInBase
{
	/// <summary>
	/// Pause between the end callback and Hide.
	/// </summary>
	private const float CONST_DELAY_TIME = 0.2f;

	[SerializeField]
	private GridLayoutGroup m_GridLayout; //	GridLayout  

	[SerializeField]
	private CanvasGroup m_WhileOitGroup; //	ホワイトのグループ	 

	[Header("エフェクトのプレハブ")]
	[SerializeField]
	private GameObject m_EndEffPref;

	//	カットインカードプレハブ
	[SerializeField]
	protected CutInUnitSkillCharaCard m_CutInCardPref;

	//	カットインスキル名プレハブ
	[SerializeField]
	protected GameObject m_CutInSkillNamePref;

	private CutInChild m_CutInChild_Card; //	カットインボールの子

	private GameObject m_ImpactEff; //	インパクトエフェクト

	private GameObject m_EndEff; //	エンドエフェクト

	private List<PlayerDataResponse> m_UnitskillDataList; //	スキルデータリスト

	private GameObject m_CutInSkillNameEff; //	カットインスキル名エフェクト

	private uint[] mstCharaIdList; //	カットインに登場するキャラのmstCharaIdのリスト

	private List<CutInUnitSkillCharaCard> m_UnitSkillCharaCardList;

	/// <summary>
	/// 起動時初期化
	/// </summary>
	public override void FirstInitialize()
	{
		// Both effects are built once here, kept inactive, and reused by every run of TimeLine.
		m_EndEff = Instantiate<GameObject>( m_EndEffPref );
		UtilBattle.AttachObject( m_EndEff, base.transform );
		m_EndEff.SetActive( false );
		m_UnitSkillCharaCardList = new List<CutInUnitSkillCharaCard>();
		m_CutInSkillNameEff = Instantiate<GameObject>( m_CutInSkillNamePref );
		UtilBattle.AttachObject( m_CutInSkillNameEff, base.transform );
		m_CutInSkillNameEff.SetActive( false );
		mstCharaIdList = new uint[0];
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public override void Initialize( Hashtable hash, System.Action endCallback = null )
	{
		// Every key must be present with exactly these types, and the card and eye lists need at
		// least `num` entries.
		int num = ( int )hash[ "num" ];
		Sprite[] charaCardList = ( Sprite[] )hash[ "charaCardList" ];
		m_UnitskillDataList = ( List<PlayerDataResponse> )hash[ "unitskillDaraList" ];
		float[] eyePosList = ( float[] )hash[ "eyePosList" ];
		mstCharaIdList = ( uint[] )hash[ "mstCharaIdList" ];
		Vector2 size = new Vector2( 0f, 750f );
		// Card width splits 1334 across `num` cells after spacing, e.g. num=3, spacing 10 gives
		// (1334-30)/3 ≈ 434.7.
		size.x = ( ( 1334f - m_GridLayout.spacing.x * ( float )num ) / ( float )num );
		m_GridLayout.cellSize = size;
		// Cards are built last slot first and then reversed at the end, so list index i matches
		// slot i.
		for ( int i = ( num - 1 ); i >= 0; i-- ) {
			CutInUnitSkillCharaCard item = Instantiate<CutInUnitSkillCharaCard>( m_CutInCardPref );
			Transform transform = item.transform;
			transform.SetParent( m_GridLayout.transform );
			transform.localPosition = Vector3.zero;
			transform.localScale = Vector3.one;
			// Centers the row on x=0, e.g. width 400, num 3 places slots at -400, 0 and 400.
			item.SetPosition( new Vector3( ( ( ( -( size.x * ( float )num ) / 2f ) + ( size.x / 2f ) ) + ( size.x * ( float )i ) ), 0f, 0f ) );
			item.SetMaskSize( size );
			item.SetChara( charaCardList[ i ], eyePosList[ i ] );
			m_UnitSkillCharaCardList.Add( item );
		}
		m_UnitSkillCharaCardList.Reverse();
		base.Initialize( hash, endCallback );
	}

	/// <summary>
	/// 表示
	/// </summary>
	public override void Display()
	{
		base.Display();
		// The grid stays hidden until TimeLine shows it after its first wait.
		m_GridLayout.gameObject.SetActive( false );
	}

	/// <summary>
	/// hide
	/// </summary>
	public override void Hide()
	{
		base.Hide();
	}

	/// <summary>
	/// Clearing the list matters because Initialize appends to it rather than replacing it.
	/// </summary>
	private void DestroyCardObj()
	{
		for ( int i = 0; i < m_UnitSkillCharaCardList.Count; i++ ) {
			Destroy( m_UnitSkillCharaCardList[ i ].gameObject );
		}
		m_UnitSkillCharaCardList.Clear();
	}

	/// <summary>
	/// 共通ユニットスキルのnameの表示タイムライン
	/// </summary>
	protected override IEnumerator TimeLine()
	{
		//	初登場位置に来るまで待つ。
		yield return UtilBattle.CreateWaitForSeconds( 0.3f );
		//全てのカードを出す
		m_GridLayout.gameObject.SetActive( true );
		int count = 0;
		System.Action cont = delegate() {
			count--;
		};
		// Each MoveIn reports once through `cont`, so the loop below ends when every card has
		// arrived.
		count = m_UnitSkillCharaCardList.Count;
		for ( int i = 0; i < m_UnitSkillCharaCardList.Count; i++ ) {
			m_UnitSkillCharaCardList[ i ].Init();
			// Each card starts 0.05s after the previous one.
			m_UnitSkillCharaCardList[ i ].MoveIn( i, 0.05f * ( float )i, cont );
		}
		while ( count > 0 ) {
			yield return null;
		}
		SoundManager.PlaySE( 25u, false );
		yield return UtilBattle.CreateWaitForSeconds( 0.03f );
		//切り取り
		CutInChild cardChild = m_CutInSkillNameEff.GetComponent<CutInChild>();
		for ( int j = 0; j < m_UnitskillDataList.Count; j++ ) {
			//	絵を表示する場所
			List<int> openList = m_UnitskillDataList[ j ].PositionIds;
			UnitSkill data = MasterTable<UnitSkill>.Lookup( m_UnitskillDataList[ j ].MenuRanking.ToString() );
			//	なんのボイスを再生するか
			List<uint> voiceMstCharaIdList = new List<uint>();
			BattleConfig.VoiceCue bossVoiceID;
			// VoiceType 1 selects the attack cue, and any other value selects the defense cue.
			if ( data.VoiceType == 1 ) {
				bossVoiceID = BattleConfig.VoiceCue.UnitSkill_Atk;
			} else {
				bossVoiceID = BattleConfig.VoiceCue.UnitSkill_Def;
			}
			// Every card gets exactly one fade, either black for slots not in PositionIds or white
			// for listed ones.
			count = m_UnitSkillCharaCardList.Count;
			//	残りのキャラを落とす
			for ( int k = 0; k < m_UnitSkillCharaCardList.Count; k++ ) {
				//	表示する場所にいるキャラを上から表示
				if ( !openList.Contains( k ) ) {
					m_UnitSkillCharaCardList[ k ].FadeBlackColor( cont );
				} else {
					m_UnitSkillCharaCardList[ k ].FadeWhiteColor( cont );
					voiceMstCharaIdList.Add( mstCharaIdList[ k ] );
				}
			}
			// The int overload of Random.Range excludes the upper bound, so any lit character's id
			// can be picked.
			uint chracterId = voiceMstCharaIdList[ Random.Range( 0, voiceMstCharaIdList.Count ) ];
			// do-while yields at least one frame even if all fades have already reported.
			do {
				yield return null;
			} while ( count > 0 );
			// Only the lit cards move, so the count to wait for is the size of the position list.
			count = openList.Count;
			for ( int l = 0; l < openList.Count; l++ ) {
				m_UnitSkillCharaCardList[ openList[ l ] ].Move2( cont );
			}
			cardChild.Message = data.Name;
			cardChild.Message2 = data.Description;
			// Deactivating and reactivating restarts the name effect for each skill.
			m_CutInSkillNameEff.SetActive( false );
			m_CutInSkillNameEff.SetActive( true );
			SoundManager.PlaySE( 26u, false );
			UtilBattle.PlayVoice( bossVoiceID, chracterId, null );
			do {
				yield return null;
			} while ( count > 0 );
			// The end effect appears only after the last skill entry.
			if ( j == ( m_UnitskillDataList.Count - 1 ) ) {
				m_EndEff.SetActive( true );
			}
		}
		yield return UtilBattle.CreateWaitForSeconds( 0.3f );
		m_GridLayout.gameObject.SetActive( false );
		m_CutInSkillNameEff.SetActive( false );
		yield return UtilBattle.CreateWaitForSeconds( 0.1f );
		//全てのカードを削除する
		DestroyCardObj();
		//	コールバックを呼ぶ
		if ( m_endCallback != null ) {
			// The callback runs after the cards are destroyed but before Hide.
			m_endCallback();
		}
		yield return UtilBattle.CreateWaitForSeconds( CONST_DELAY_TIME );
		//	自らを破棄
		Hide();
	}
}
