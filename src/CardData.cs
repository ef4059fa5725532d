/*
 * Turns a raw card record into typed properties: identity, rarity, names and character id come
 * from a nested cardData object, while personal value, sub-character ids and story records come
 * from the outer record. Passing data to the constructor fills the properties at once through
 * LoadRawValue, and several getters return the same stored values.
 */
using System.Collections.Generic;

public class CardData : DataReader
{
	public uint CardId { get; private set; }

	public uint CardNo { get; private set; }

	public int CardRare { get; private set; }

	public string Nickname { get; private set; }

	public string CardName { get; private set; }

	public uint CharaId { get; private set; }

	public float Personal { get; private set; }

	public List<uint> SubCharaIds { get; private set; }

	public List<CardStoryRecord> CardStories { get; private set; }

	public uint IJPNDJHMKIM { get { return CardId; } }

	public uint FCFBANOOEGD() { return CardId; }

	public uint LHIEBEKINMB() { return CardId; }

	public uint GetCardId() { return CardId; }

	public int GetCardRare3() { return CardRare; }

	public string GetNickname() { return Nickname; }

	public string GetCardName2() { return CardName; }

	public List<uint> GetSubCharaIds4() { return SubCharaIds; }

	public CardData()
	{
	}

	public CardData(object data)
		: base(data)
	{
		LoadRawValue(data);
	}

	public override void LoadRawValue(object data)
	{
		// Base load runs before any field is read.
		base.LoadRawValue(data);
		// Card identity fields use a separate reader over the nested cardData value rather than
		// this reader.
		DataReader cardReader = new DataReader(GetValue<object>("cardData"));
		CardId = cardReader.GetValue<uint>("mst_card_id");
		CardNo = cardReader.GetValue<uint>("card_no");
		CardRare = cardReader.GetValue<int>("card_rare");
		Nickname = cardReader.GetValue<string>("card_nickname");
		CardName = cardReader.GetValue<string>("card_name");
		CharaId = cardReader.GetValue<uint>("mst_chara_id");
		Personal = GetValue<float>("personal");
		SubCharaIds = GetUintsFromComma("subCharaList");
		CardStories = GetObjectList<CardStoryRecord>("cardStoryList", null);
	}
}
