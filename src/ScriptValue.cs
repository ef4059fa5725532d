/// <summary>
/// The player's coop-event standing inside EventScriptData ("userPoint"): points, rank, reward
/// badges, the next reward and the event story to play. Several names read the same value.
/// </summary>
public class ScriptValue
{
	public ulong CurrentPoint { get; private set; }

	public ulong NextPoint { get; private set; }

	public ulong Rank { get; private set; }

	/// <summary>True while the ranking is being tallied and no rank can be shown.</summary>
	public bool IsOutOfRank { get; private set; }

	public bool HasPersonReward { get; private set; }

	public bool HasRankingReward { get; private set; }

	/// <summary>Event story to play before the screen (0: none).</summary>
	public uint ANKMNKFKGOE { get; private set; }

	private uint rewardId;

	private int rewardCategory;

	/// <summary>Count of the next reward (read beside its id and type).</summary>
	public int Count { get; private set; }

	public int ItemType => rewardCategory;

	public uint ItemId => rewardId;

	public ScriptValue(DataReader reader)
	{
		CurrentPoint = reader.GetValue<ulong>("point");
		NextPoint = reader.GetValue<ulong>("nextPoint");
		Rank = reader.GetValue<ulong>("rank");
		IsOutOfRank = reader.ReadBoolFlagC("aggregateFlg");
		HasPersonReward = reader.ReadBoolFlagC("pointRewardBadge");
		HasRankingReward = reader.ReadBoolFlagC("rankingRewardBadge");
		ANKMNKFKGOE = reader.GetValue<uint>("mstEventStoryID");
		rewardId = reader.GetValue<uint>("nextRewardID");
		rewardCategory = reader.GetValue<int>("nextRewardType");
		Count = reader.GetValue<int>("nextRewardCount");
	}

	public uint GetRewardId() => rewardId;

	public int GetRewardCategory() => rewardCategory;

	public bool HasNoRank() => IsOutOfRank;

	public ulong HPLGDFANCEK => CurrentPoint;

	public ulong GLCBFPPGKCI => NextPoint;

	public ulong CCNFNGOPEKC => Rank;

	public bool JLEKHCHNCAI => IsOutOfRank;

	public bool HEKFIBEIMJC => HasPersonReward;

	public bool LPHKFCCENOM => HasRankingReward;

	public uint GPNKCCEMOCG => rewardId;

	public int AENNAGEAFLL => rewardCategory;
}
