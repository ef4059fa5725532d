/*
 * Holds one card's master data, read from a JSON record, and the table that stores every card
 * under its card ID. LoadFromJson turns each element of a JSON array into a CardMaster through the
 * object constructor, which reads each field by key and then forces the weapon style into an
 * accepted set. The static GetCardsByCharaId scans the loaded table for one character's cards. The
 * remaining members are read-only views over the stored fields, some of them under several names.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// カードデータベース
/// </summary>
public class CardMaster : MasterTable<CardMaster>
{
	// 武器の振り方
	public enum AttackStyle {
		Slash01		= 1, 							//袈裟切り	
		Slash02		= 2, 							//袈裟切り
		Slash03		= 3, 							//袈裟切り
		Slash10		= 10, 							//袈裟切り
		Claw01		= 11, 							//突く
		Claw10		= 20, 							//突く
		Strike01	= 21, 							//殴る
		Strike10	= 30 							//殴る
	}

	// カードID
	private uint	m_m_cardID							{ get; set; }
	public uint		CardId								{ get { return m_m_cardID; } }

	// カードNo
	private uint	m_cardNo							{ get; set; }
	public uint		CardNo								{ get { return m_cardNo; } }

	// カードレア度	
	private int		m_cardRare							{ get; set; }
	public int		Rarity								{ get { return m_cardRare; } }
	
	// 属性
	private int		m_elementID							{ get; set; }
	public int 		ElementId							{ get { return m_elementID; } }
	
	// キャラID
	private uint	m_characterID						{ get; set; }
	public uint		CharaId								{ get { return m_characterID; } }
	public uint GetCharaId() { return CharaId; }
	public uint GetCardNo() { return CardNo; }
	/// <summary>
	/// Returns the raw attack type number; for a card built from JSON this is the value after the
	/// constructor's style check.
	/// </summary>
	public uint CAPJHPGGPKE { get { return m_atkType; } }
	public uint MGBAJCPJNDD { get { return SkillEffectId; } }
	public float eye_pos { get { return EyePosition; } }
	public string ENBFBEOLFGF() { return CardName; }
	public string GPOIFOICIMI() { return CardName; }
	
	// 進化なら、進化先のカードID
	private uint	m_evolutionCardID					{ get; set; }
	public uint		EvolutionCardId						{ get { return m_evolutionCardID; } }
	
	// 進化している状態か
	private int		m_evolutionType						{ get; set; }
	public int		EvolutionType						{ get { return m_evolutionType; } }
	
	// カードのニックネーム
	private string	m_cardNickname						{ get; set; }
	public string 	Nickname							{ get { return m_cardNickname; } }
	
	// カードの名前
	private string	m_cardName							{ get; set; }
	public string 	CardName							{ get { return m_cardName; } }

	// カードの説明
	private string	m_cardDescription					{ get; set; }
	public string 	Description							{ get { return m_cardDescription; } }
	
	// スキルID	
	private uint	m_skillID							{ get; set; }
	public uint 	SkillId								{ get { return m_skillID; } }
	
	// スキルエフェクトID
	private uint	m_skillSkillEffectID				{ get; set; }
	public uint 	SkillEffectId						{ get { return m_skillSkillEffectID; } }
	
	// スキル名
	private string	m_skillSkillName					{ get; set; }
	public string 	SkillName							{ get { return m_skillSkillName; } }
	
	// 次のカード進化に必要なこのカードのNo
	private int		m_needCount							{ get; set; }
	public int 		SelfSaleCount						{ get { return m_needCount; } }

	// 次のカード進化に必要なアイテム
	private List<int>	m_needItems						{ get; set; }
	public List<int> SaleItemIds						{ get { return m_needItems; } }
	
	// 攻撃目線の位置
	private float	m_atkEyePos							{ get; set; }
	public float 	EyePosition							{ get { return m_atkEyePos; } }

	// パワー
	private int		m_hp								{ get; set; }
	public int 		Hp									{ get { return m_hp; } }
	
	// スピード
	private int		m_spd								{ get; set; }
	public int 		Speed								{ get { return m_spd; } }
	
	// 攻撃力
	private int		m_atk								{ get; set; }
	public int 		Attack								{ get { return m_atk; } }
	
	// 防御力
	private int		m_def								{ get; set; }
	public int 		Defense								{ get { return m_def; } }
	
	// 武器の振り方 AttackStyleを参照
	private uint	m_atkType							{ get; set; }
	public AttackStyle AttackType						{ get { return (AttackStyle)m_atkType; } }

	// チョビットキャラを描いた人
	private string	m_cardIllustrator					{ get; set; }
	public string 	Illustrator							{ get { return m_cardIllustrator; } }
	
	// IMiniJSON()解析時にコール
	protected override bool LoadFromJson(string a_json)
	{
		// Each element of the top-level array becomes one card, stored in data under its card ID
		// as decimal text, so ID 105 is stored under "105". The method returns true once every
		// element has been added.
		List<object> l_list = Json.Deserialize(a_json) as List<object>;
		for(int j=0; j<l_list.Count; j++)
		{
			object l_obj = l_list[j];
			CardMaster l_instance = new CardMaster(l_obj);
			data.Add(l_instance.CardId.ToString(), l_instance);
		}
		return true;		
	}

	// コンストラクタ
	public CardMaster()
	{
		// Only these fields are set here, while the evolution fields, sale count, item list, stats
		// and attack type keep their type defaults of 0 or null.
		m_m_cardID						= 0;
		m_cardNo						= 0;
		m_characterID					= 0;
		m_cardRare						= 0;
		m_elementID						= 0;
		m_cardNickname					= string.Empty;
		m_cardName						= string.Empty;
		m_cardDescription				= string.Empty;
		m_skillID						= 0;
		m_atkEyePos						= 0f;
		m_skillSkillName				= string.Empty;
		m_skillSkillEffectID			= 0;
		m_cardIllustrator				= string.Empty;
	}
	
	// コンストラクタ
	public CardMaster(object a_object) : base()
	{
		// Set must run first, because the Get calls below read their keys from the object passed
		// in here.
		Set(a_object) ;

		// データを取得して設定
		m_m_cardID 						= Get<uint>("mst_card_id");
		m_cardNo						= Get<uint>("card_no");
		m_characterID					= Get<uint>("mst_chara_id");
		
		m_cardRare						= Get<int>("card_rare");
		m_evolutionCardID				= Get<uint>("evolution_card_id");
		
		m_elementID						= Get<int>("element_id");
		
		m_cardNickname					= Get<string>("card_nickname");
		m_cardName						= Get<string>("card_name");
		m_cardDescription				= Get<string>("card_description");

		m_skillID 						= Get<uint>("mst_card_skill_id");
		
		m_needCount						= Get<int>("self_sale_count");
		// The sale items arrive as a single string under sale_item_count, and GetArray turns that
		// string into the int list.
		m_needItems						= GetArray(Get<string>("sale_item_count"));

		m_atkEyePos						= Get<float>("card_eye_pos");

		m_skillSkillName 				= Get<string>("card_skill_name");
		m_skillSkillEffectID 			= Get<uint>("mst_skill_effect_id");

		m_hp 							= Get<int>("hp");
		m_spd 							= Get<int>("spd");
		m_atk 							= Get<int>("atk");
		m_def 							= Get<int>("def");
		m_atkType						= Get<uint>("atk_type");
		m_evolutionType					= Get<int>("evolution_type");
	
		m_cardIllustrator				= Get<string>("card_illustrator"); 

		// Only styles 1, 2, 3, 11 and 21 are kept. Any other value is replaced with Slash01 below,
		// including the enum's own 10, 20 and 30, so a record with atk_type 10 ends with
		// AttackType Slash01.
		uint[] acceptAtkTypes = new uint[] {
			(uint)AttackStyle.Slash01,
			(uint)AttackStyle.Slash02,
			(uint)AttackStyle.Slash03,
			(uint)AttackStyle.Claw01,
			(uint)AttackStyle.Strike01
		};

		List<uint> list = new List<uint>(acceptAtkTypes);
		if(!list.Contains(m_atkType)){
			// 1に修正
			m_atkType = (uint)CardMaster.AttackStyle.Slash01;
		}
	}

	public static List<CardMaster> GetCardsByCharaId(uint charaId)
	{
		List<CardMaster> result = new List<CardMaster>() ;
		// Copies the table's values into a list, then checks every card's character ID in turn. If
		// no card matches, an empty list is returned.
		List<CardMaster> allCards = new List<CardMaster> (CardMaster.Instance.data.Values) ;
		for(int j = 0; j < allCards.Count; j++)
		{
			// キャラIDを使って探す場合
			if(allCards[j].CharaId == charaId)
			{
				result.Add(allCards[j]);
			}
		}
		
		// Orders the cards by ascending card ID. The uint difference wraps and the int cast
		// restores its sign: 3 - 5 wraps to 4294967294, which casts to -2, so card 3 sorts before
		// card 5.
		result.Sort((lhs, rhs) => (int) (lhs.CardId - rhs.CardId)) ;
		return result;
	}

	protected override string GetResourcePath(string name)
	{
		// Adds the card folder in front of the name, so "x" becomes "card/x".
		return "card/" + name ;
	}

	public string GetBracketedName()
	{
		// With nickname "A" and name "B" this returns "[A]B". A null or empty nickname returns
		// just the name.
		if(string.IsNullOrEmpty(m_cardNickname) == false)
		{
			return string.Format("[{0}]{1}", m_cardNickname, m_cardName);
		}
		else
		{
			return m_cardName ;
		}
	}
}
