/*
 * Holds one card-level master row (level id, level, rarity, total experience) and loads a JSON
 * array of such rows into a table keyed by level id. Each array element goes through the object
 * constructor, which reads the four fields by their JSON keys.
 */
using System.Collections.Generic;

public class CardData2 : MasterTable<CardData2>
{
	private uint mstCardLevelId;

	private uint cardLevel;

	private uint cardRarity;

	private uint totalExp;

	public uint CardRarity
	{
		get
		{
			return cardRarity;
		}
		private set
		{
			cardRarity = value;
		}
	}

	public uint TotalExp
	{
		get
		{
			return totalExp;
		}
		private set
		{
			totalExp = value;
		}
	}

	public uint MstCardLevelId
	{
		get
		{
			return mstCardLevelId;
		}
		private set
		{
			mstCardLevelId = value;
		}
	}

	public CardData2(object data)
	{
		// FAJPLCNAFAE receives the element before any of the four keyed reads below.
		FAJPLCNAFAE(data);
		MstCardLevelId = MasterTable<CardData2>.OHKLMINIGFA<uint>("mst_card_level_id");
		CardLevel = MasterTable<CardData2>.OHKLMINIGFA<uint>("card_lv");
		CardRarity = MasterTable<CardData2>.OHKLMINIGFA<uint>("card_rare");
		TotalExp = MasterTable<CardData2>.OHKLMINIGFA<uint>("total_exp");
	}

	public CardData2()
	{
		MstCardLevelId = 0u;
		CardLevel = 0u;
		CardRarity = 0u;
		TotalExp = 0u;
	}

	protected override bool ImportByMstLevelOverride(string json)
	{
		// If the JSON is not an array, the cast gives null and the Count access throws.
		List<object> list = MiniJSON.Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			object item = list[i];
			CardData2 cardData = new CardData2(item);
			// The key is the id's decimal text, so id 1203 is stored under "1203".
			GINDJFDGICB.Add(cardData.MstCardLevelId.ToString(), cardData);
		}
		return true;
	}

	public uint CardLevel
	{
		get
		{
			return cardLevel;
		}
		private set
		{
			cardLevel = value;
		}
	}

	protected override string BuildCardPath(string path)
	{
		// Prefixes the folder, so "levels" becomes "card/levels".
		return "card/" + path;
	}
}
