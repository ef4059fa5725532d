/*
 * Holds the parsed reply to a raid quest: quest and area IDs, the player's level-up result, wave
 * and area rewards, mission data, a card list, helper data, the raid boss, event data and an event
 * raid ID. LoadRawValue fills these from keyed entries through the DataReader helpers. It builds
 * nested objects for single entries and uses GetObjectList for lists. The private setters are
 * written only by LoadRawValue and the parameterless constructor.
 */
using System.Collections.Generic;
using System.Diagnostics;

public class RaidQuestResponse : DataReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint questId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint areaId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private LevelUpResult user;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<RewardPresentEntry> waveRewards;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private ScreenData2 mission;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<LevelUpInfo> cards;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private HelpUserData helpUser;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public RaidBossData raidBoss;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<RewardPresentEntry> areaRewards;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private EventData eventData;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint mstEventRaidId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isEnabled;

	public LevelUpResult User
	{
		get
		{
			return user;
		}
		private set
		{
			user = value;
		}
	}

	public uint QuestId
	{
		get
		{
			return questId;
		}
		set
		{
			questId = value;
		}
	}

	public List<RewardPresentEntry> WaveRewards
	{
		get
		{
			return waveRewards;
		}
		set
		{
			waveRewards = value;
		}
	}

	public ScreenData2 Mission
	{
		get
		{
			return mission;
		}
		private set
		{
			mission = value;
		}
	}

	public List<LevelUpInfo> Cards
	{
		get
		{
			return cards;
		}
		set
		{
			cards = value;
		}
	}

	public HelpUserData HelpUser
	{
		get
		{
			return helpUser;
		}
		set
		{
			helpUser = value;
		}
	}

	public RaidBossData RaidBoss
	{
		get
		{
			return raidBoss;
		}
		set
		{
			raidBoss = value;
		}
	}

	public List<RewardPresentEntry> AreaRewards
	{
		get
		{
			return areaRewards;
		}
		set
		{
			areaRewards = value;
		}
	}

	public EventData Event
	{
		get
		{
			return eventData;
		}
		private set
		{
			eventData = value;
		}
	}

	public uint MstEventRaidId
	{
		get
		{
			return mstEventRaidId;
		}
		private set
		{
			mstEventRaidId = value;
		}
	}

	public uint AreaId
	{
		get
		{
			return areaId;
		}
		set
		{
			areaId = value;
		}
	}

	public bool IsEnabled
	{
		get
		{
			return isEnabled;
		}
		set
		{
			isEnabled = value;
		}
	}

	// The names the decompiled raid loaders reach the raid boss under
	public RaidBossData CFIFEBDMEJN { get { return raidBoss; } }
	/// <summary>
	/// These four methods and the property above all return the same raidBoss field, so assigning
	/// RaidBoss changes what every one of them returns.
	/// </summary>
	public RaidBossData EALJEPFHJAO() { return raidBoss; }
	public RaidBossData MHPIBPINILD() { return raidBoss; }
	public RaidBossData JJKLCJIEGEP() { return raidBoss; }
	public RaidBossData AMIGIMIAHFE() { return raidBoss; }

	/// <summary>
	/// Clears six reference properties; AreaRewards and RaidBoss are left at their default null.
	/// </summary>
	public RaidQuestResponse()
	{
		User = null;
		WaveRewards = null;
		Mission = null;
		Cards = null;
		HelpUser = null;
		Event = null;
	}

	public override void LoadRawValue(object rawValue)
	{
		base.LoadRawValue(rawValue);
		// Clearing first means that a reused instance whose new data lacks a key ends up with null
		// rather than the previous response's value.
		User = null;
		WaveRewards = null;
		Mission = null;
		Cards = null;
		HelpUser = null;
		AreaRewards = null;
		Event = null;
		// QuestId and AreaId are overwritten on every load, whether or not their keys are present.
		QuestId = GetValue<uint>("questID");
		AreaId = GetValue<uint>("areaID");
		// These four blocks need both the key and a non-null value before building an object, so a
		// key mapped to null leaves the property null.
		if (HasDataKey("userInfo"))
		{
			object a = GetValue<object>("userInfo");
			if (a != null)
			{
				User = new LevelUpResult(a);
			}
		}
		if (HasDataKey("missionInfo"))
		{
			object b = GetValue<object>("missionInfo");
			if (b != null)
			{
				Mission = new ScreenData2(b);
			}
		}
		if (HasDataKey("cardDataList"))
		{
			object c = GetValue<object>("cardDataList");
			if (c != null)
			{
				Cards = GetObjectList<LevelUpInfo>("cardDataList", null);
			}
		}
		if (HasDataKey("helpUserData"))
		{
			object e = GetValue<object>("helpUserData");
			if (e != null)
			{
				HelpUser = new HelpUserData(e);
			}
		}
		// The wave and area rewards check only that the key exists, then pass null as the second
		// argument to GetObjectList.
		if (HasDataKey("waveReward"))
		{
			WaveRewards = GetObjectList<RewardPresentEntry>("waveReward", null);
		}
		if (HasDataKey("areaReward"))
		{
			AreaRewards = GetObjectList<RewardPresentEntry>("areaReward", null);
		}
		// The raid boss entry is read without a HasDataKey check. Both branches assign, so an
		// earlier RaidBoss is replaced even though the block above does not clear it.
		object g = GetValue<object>("raidBossData");
		if (g != null)
		{
			RaidBoss = new RaidBossData(g);
		}
		else
		{
			RaidBoss = null;
		}
		// Only the key's presence is tested, so a null value is passed straight into the EventData
		// constructor.
		if (HasDataKey("eventData"))
		{
			Event = new EventData(GetValue<object>("eventData"));
		}
		MstEventRaidId = GetValue<uint>("mstEventRaidID");
	}

	/// <summary>
	/// Hands rawValue only to the base constructor; this body sets no fields.
	/// </summary>
	public RaidQuestResponse(object rawValue)
		: base(rawValue)
	{
	}
}
