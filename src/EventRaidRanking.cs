/*
 * Holds one row of an event raid ranking: ids, a point value kept as a string, rank, user name and
 * level, card id, an up-limit flag, a record id and an icon sprite. LoadRawValue and LoadEventData
 * each pass the json to a base method and then fill the ten data fields through GetValue, reading
 * the flag with ReadBoolFlagC. The icon never comes from json; callers set it through Icon or
 * SetIcon. The getter methods and lettered members return the stored fields unchanged, and Profile
 * returns the row itself.
 */
using System.Diagnostics;

public class EventRaidRanking : DataReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint _rankingId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint _raidId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint _userId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string _point;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint _rank;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string _userName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int _userLevel;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint _cardId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool _upLimitEnabled;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint _recordId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private UnityEngine.Sprite _icon;

	/// <summary>
	/// Leaves every field at its default: 0 for the numbers, false for the flag, and null for the
	/// strings and the icon.
	/// </summary>
	public EventRaidRanking()
	{
	}

	public EventRaidRanking(object json)
		: base(json)
	{
	}

	public uint RankingId
	{
		get
		{
			return _rankingId;
		}
		private set
		{
			_rankingId = value;
		}
	}

	public uint RaidId
	{
		get
		{
			return _raidId;
		}
		private set
		{
			_raidId = value;
		}
	}

	public uint UserId
	{
		get
		{
			return _userId;
		}
		private set
		{
			_userId = value;
		}
	}

	public string Point
	{
		get
		{
			return _point;
		}
		private set
		{
			_point = value;
		}
	}

	public uint Rank
	{
		get
		{
			return _rank;
		}
		private set
		{
			_rank = value;
		}
	}

	public string UserName
	{
		get
		{
			return _userName;
		}
		private set
		{
			_userName = value;
		}
	}

	/// <summary>
	/// UserLevel is the only signed number here; all ids and the rank are uint.
	/// </summary>
	public int UserLevel
	{
		get
		{
			return _userLevel;
		}
		private set
		{
			_userLevel = value;
		}
	}

	public uint CardId
	{
		get
		{
			return _cardId;
		}
		private set
		{
			_cardId = value;
		}
	}

	public bool UpLimitEnabled
	{
		get
		{
			return _upLimitEnabled;
		}
		private set
		{
			_upLimitEnabled = value;
		}
	}

	public uint RecordId
	{
		get
		{
			return _recordId;
		}
		private set
		{
			_recordId = value;
		}
	}

	/// <summary>The row's profile view: its icon is the row's card; the row carries no stamp (0 = none).</summary>
	public EventRaidRanking Profile => this;
	// Names the ranking list copies read the rank, the up-limit flag and the record id by.
	public uint CCNFNGOPEKC => Rank;
	public uint FBIEMAMJMED() => Rank;
	public bool IIIEKKKJHJL => UpLimitEnabled;
	public bool BGHDLNDINAL() => UpLimitEnabled;
	public bool FFNFHNDNFFC() => UpLimitEnabled;
	public bool OHKJIGHPIPC() => UpLimitEnabled;
	public uint GPLKPDLHDCN => RecordId;
	public uint AOOECMMDGFP() => RecordId;
	public uint IconId => CardId;
	/// <summary>
	/// Neither loader assigns StampId, so any value other than 0 comes from a caller's set.
	/// </summary>
	public uint StampId { get; set; }

	/// <summary>
	/// Unlike the loaded fields, Icon has a public setter; SetIcon writes the same backing field.
	/// </summary>
	public UnityEngine.Sprite Icon
	{
		get
		{
			return _icon;
		}
		set
		{
			_icon = value;
		}
	}

	/// <summary>
	/// These methods are plain aliases of the properties above, each returning its backing field as
	/// stored.
	/// </summary>
	public uint GetRankingId()
	{
		return _rankingId;
	}

	public uint FetchRankingId()
	{
		return _rankingId;
	}

	public uint ObtainRankingId()
	{
		return _rankingId;
	}

	public uint LoadRankingId()
	{
		return _rankingId;
	}

	public uint GetUserId()
	{
		return _userId;
	}

	public uint ReadUserId()
	{
		return _userId;
	}

	public string GetPoint()
	{
		return _point;
	}

	public uint GetRank()
	{
		return _rank;
	}

	public string GetUserName()
	{
		return _userName;
	}

	public string ReadUserName()
	{
		return _userName;
	}

	public uint GetCardId()
	{
		return _cardId;
	}

	public uint ReadCardId()
	{
		return _cardId;
	}

	public uint ObtainCardId()
	{
		return _cardId;
	}

	public bool IsUpLimitEnabled()
	{
		return _upLimitEnabled;
	}

	public bool ReadUpLimitEnabled()
	{
		return _upLimitEnabled;
	}

	public bool ReadUpLimitFlag()
	{
		return _upLimitEnabled;
	}

	public uint GetRecordId()
	{
		return _recordId;
	}

	public void SetIcon(UnityEngine.Sprite icon)
	{
		_icon = icon;
	}

	/// <summary>
	/// Has the same shape as LoadRawValue below, but reads every field under a different key.
	/// Whichever of the two loaders runs last decides the values.
	/// </summary>
	public virtual void LoadEventData(object json)
	{
		base.SetRawContent(json);
		RankingId = GetValue<uint>("end_time");
		RaidId = GetValue<uint>("cad_icon_type_{0}");
		UserId = GetValue<uint>("beginner_mission_receive_type");
		Point = GetValue<string>("mst_area_mission");
		Rank = GetValue<uint>("0.00");
		UserName = GetValue<string>("targetsData");
		UserLevel = GetValue<int>("select_army_id");
		CardId = GetValue<uint>("filterList");
		// The flag goes through ReadBoolFlagC instead of GetValue<bool>, so how the entry becomes
		// true or false is left to that base helper.
		UpLimitEnabled = ReadBoolFlagC("Tutorial_Start_Message");
		RecordId = GetValue<uint>("千");
	}

	/// <summary>
	/// Overrides DataReader.LoadRawValue: the base runs first with the json, then each field is
	/// read under the key that names it, for example rank into Rank and up_limit into
	/// UpLimitEnabled.
	/// </summary>
	public override void LoadRawValue(object json)
	{
		base.LoadRawValue(json);
		RankingId = GetValue<uint>("trn_event_raid_ranking_id");
		RaidId = GetValue<uint>("mst_event_raid_id");
		UserId = GetValue<uint>("user_id");
		// Point is read as a string, not a number, so it is kept in whatever form the payload
		// gives; ordering rows by it needs a parse first.
		Point = GetValue<string>("point");
		Rank = GetValue<uint>("rank");
		UserName = GetValue<string>("user_name");
		UserLevel = GetValue<int>("user_level");
		CardId = GetValue<uint>("mst_card_id");
		UpLimitEnabled = ReadBoolFlagC("up_limit");
		RecordId = GetValue<uint>("recordID");
	}
}
