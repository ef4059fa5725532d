/// <summary>
/// Parses a battle opponent's details from raw data into an EnemyUserInfo plus a battle state
/// number. LoadRawValue runs the base load and then, only when the data has an "enemyUserID" key,
/// creates a fresh EnemyUserInfo and fills it through private setters that write straight into that
/// object. Most opponent accessors dereference OpponentInfo, so without such a load they find it
/// null. The many getters repeat the same few reads.
/// </summary>
public class EnemyUserInfo
{
	public uint UserId;

	public string UserName;

	public uint UserLevel;

	public DeckData Deck;

	public uint ExtraCode;
}

public class BattleOpponentResponse : DataReader
{
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private EnemyUserInfo opponentInfo;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint battleState;
	public uint BattleState
	{
		get
		{
			return battleState;
		}
		private set
		{
			battleState = value;
		}
	}

	public EnemyUserInfo OpponentInfo
	{
		get
		{
			return opponentInfo;
		}
		private set
		{
			opponentInfo = value;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public DeckData JLPFFKDFKJA { get { return Deck; } }
	public EnemyUserInfo IJFEAAFJFAJ { get { return OpponentInfo; } }

	public DeckData GetOpponentDeck()
	{
		return OpponentInfo.Deck;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetOpponentUserName()
	{
		return GetOpponentInfo().UserName;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public EnemyUserInfo GetOpponentInfo()
	{
		return opponentInfo;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetOpponentUserLevel()
	{
		return OpponentInfo.UserLevel;
	}

	/// <summary>
	/// The user id, name, level and deck properties keep no fields of their own. They read and
	/// write the matching member of OpponentInfo, so their setters only work once OpponentInfo is
	/// assigned.
	/// </summary>
	public uint EnemyUserId
	{
		get
		{
			return OpponentInfo.UserId;
		}
		private set
		{
			OpponentInfo.UserId = value;
		}
	}
	public DeckData Deck
	{
		get
		{
			return OpponentInfo.Deck;
		}
		private set
		{
			OpponentInfo.Deck = value;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetUserId()
	{
		return GetOpponentInfoAlt().UserId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public EnemyUserInfo GetOpponentInfoRef()
	{
		return opponentInfo;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public EnemyUserInfo GetOpponentInfoAlt()
	{
		return opponentInfo;
	}

	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		if (!HasDataKey("enemyUserID"))
		{
			return;
		}
		// This must come before the setters below, which store into this object. Each successful
		// load replaces the earlier object rather than updating it.
		OpponentInfo = new EnemyUserInfo();
		EnemyUserId = GetValue<uint>("enemyUserID");
		EnemyUserName = GetValue<string>("enemyUserName");
		EnemyUserLevel = GetValue<uint>("enemyUserLevel");
		Deck = new DeckData(GetValue<object>("deckDataList"));
		// battleState lives on the response itself, not in OpponentInfo. When "enemyUserID" is
		// missing, the early return leaves it holding whatever it held before.
		BattleState = GetValue<uint>("battleState");
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetOpponentName()
	{
		return GetOpponentInfo().UserName;
	}

	public BattleOpponentResponse(object data)
		: base(data)
	{
	}

	public BattleOpponentResponse()
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetBattleState()
	{
		return battleState;
	}

	public string EnemyUserName
	{
		get
		{
			return OpponentInfo.UserName;
		}
		private set
		{
			OpponentInfo.UserName = value;
		}
	}

	public uint EnemyUserLevel
	{
		get
		{
			return OpponentInfo.UserLevel;
		}
		private set
		{
			OpponentInfo.UserLevel = value;
		}
	}
}
