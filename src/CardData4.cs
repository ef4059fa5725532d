/*
 * Holds one owned card read from a reply through DataReader. LoadRawValue fills each stored value
 * from its reply key, and the accessors below it return those same values under other names
 * without storing anything more. A card built from stats alone sets only level, hp, attack,
 * defense and speed; the other values keep their defaults, so lists are null and numbers are zero.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One card the user owns, read from a server reply (userCardData, userCardList, ...).
/// Callers read the same values under several names; each value has one storage.
/// </summary>
public class CardData4 : DataReader, IRequestDataSource
{
	public uint UserCardId { get; private set; }
	public uint MstCardId { get; private set; }
	public uint BaseCardId { get; private set; }
	public int Level { get; private set; }
	public int MaxLevel { get; private set; }
	public int LimitBreak { get; private set; }
	public int LimitBreakMax { get; private set; }
	public int TotalExp { get; private set; }
	public int Hp { get; private set; }
	public int Attack { get; private set; }
	public int Defense { get; private set; }
	public int Speed { get; private set; }
	public int Rarity { get; private set; }
	public int power { get; private set; }
	public float Friendship { get; private set; }
	public DateTime GetTime { get; private set; }
	public string SpecialSkill { get; private set; }
	public string SkillDescription { get; private set; }
	public List<int> PersonalMapIds { get; private set; }
	public float PersonalEvolutionBonus { get; private set; }
	public List<int> PersonalCategoryValues { get; private set; }
	public float IHBONHMJNKN { get; private set; }
	public int EvolutionState { get; private set; }
	public bool IsLock { get; private set; }
	public int OCDJCFHEPJE { get; private set; }
	public int AELDHLNJCOH { get; private set; }
	public int StatusKind { get; private set; }
	public List<ItemStack> ConvertItems { get; private set; }

	public CardData4() { }

	public CardData4(object data) : base(data) { }

	/// <summary>A card built from stats alone (no reply), as the tutorial shows one.</summary>
	public CardData4(int level, int hp, int attack, int defense, int speed)
	{
		// Nothing is read from a reply, so UserCardId, MstCardId and the rest stay zero or null.
		Level = level; Hp = hp; Attack = attack; Defense = defense; Speed = speed;
	}

	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		UserCardId = GetValue<uint>("user_card_id");
		MstCardId = GetValue<uint>("mst_card_id");
		// Without base_mst_card_id, the base card is the card itself: a reply with only
		// mst_card_id 1200 gives BaseCardId 1200.
		BaseCardId = HasDataKey("base_mst_card_id") ? GetValue<uint>("base_mst_card_id") : MstCardId;
		Level = GetValue<int>("level");
		MaxLevel = GetValue<int>("max_level");
		LimitBreak = GetValue<int>("limit_break");
		LimitBreakMax = GetValue<int>("limit_break_max");
		TotalExp = GetValue<int>("total_exp");
		Hp = GetValue<int>("hp");
		Attack = GetValue<int>("atk");
		Defense = GetValue<int>("def");
		Speed = GetValue<int>("spd");
		Rarity = GetValue<int>("card_rare");
		power = GetValue<int>("power");
		Friendship = GetValue<float>("friendship");
		// get_time is in Unix seconds and is shown in the device's local time; a value outside
		// DateTimeOffset's range makes FromUnixTimeSeconds throw.
		GetTime = DateTimeOffset.FromUnixTimeSeconds(GetValue<long>("get_time")).LocalDateTime;
		SpecialSkill = GetValue<string>("special_skill");
		SkillDescription = GetValue<string>("skill_description");
		PersonalMapIds = GetIntsFromComma("personal_map_ids");
		PersonalEvolutionBonus = GetValue<float>("personal_evolution_bonus");
		PersonalCategoryValues = GetIntsFromComma("personal_value_list");
		IHBONHMJNKN = GetValue<float>("personal_total");
		EvolutionState = GetValue<int>("evolution_state");
		// Only a lock_flg of exactly 1 counts as locked; 0, 2 or any other value reads as
		// unlocked.
		IsLock = GetValue<int>("lock_flg") == 1;
		OCDJCFHEPJE = GetValue<int>("breakaway_state");
		AELDHLNJCOH = GetValue<int>("story_count");
		StatusKind = GetValue<int>("status_kind");
		ConvertItems = GetObjectList<ItemStack>("convert_item_list");
	}

	/// <summary>
	/// The accessors from here on store nothing: each reads one of the properties above on every
	/// call.
	/// </summary>
	public uint mstCardId { get { return MstCardId; } }
	public uint masterCardId { get { return MstCardId; } }
	public uint CardId { get { return MstCardId; } }
	public uint MasterId { get { return MstCardId; } }
	public uint Id { get { return MstCardId; } }
	public uint APIBBMNFNDC { get { return MstCardId; } }
	public uint GetMasterId() { return MstCardId; }
	public uint ODBNHEMDKKG() { return MstCardId; }
	public uint GetBaseCardId() { return BaseCardId; }
	public uint userCardID { get { return UserCardId; } }
	public int LimitBreakCount { get { return LimitBreak; } }
	public int MaxLimitBreakCount { get { return LimitBreakMax; } }
	/// <summary>
	/// UniqueId returns the value read from card_rare, the same as Rarity.
	/// </summary>
	public int UniqueId { get { return Rarity; } }
	public int HHDJBLPDFGF { get { return power; } }
	public string SpecialSkillDescription { get { return SpecialSkill; } }
	public bool DBDPNCPCJAC { get { return IsLock; } }
	/// <summary>
	/// SkinState returns the breakaway_state value stored in OCDJCFHEPJE.
	/// </summary>
	public int SkinState { get { return OCDJCFHEPJE; } }
	public int DCAOMOLPNFG { get { return Level; } }
	public List<int> PFKLEMNBFAG { get { return PersonalCategoryValues; } }
	/// <summary>
	/// Builds a new list on every call, casting each id without a range check, so an id of -1
	/// becomes 4294967295. It needs a non-null PersonalMapIds, which the stats-only constructor
	/// leaves unset.
	/// </summary>
	public List<uint> HJKNEDACGEB { get { return PersonalMapIds.ConvertAll(id => (uint)id); } }
}
