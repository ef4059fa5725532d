/*
 * Holds one battle-log action. LoadRawValue reads keyed values out of the raw data through the
 * DataReader base helpers and stores them in private fields; everything else in the class reads
 * those fields back. Turn, team, action, critical, event and annihilation values are single uints.
 * Per-character damage, target state and HP values go into arrays of length
 * BattleConfig.s_READONLY_CHARA_MAX, filled from 1-based keys such as damage1 and targetState1.
 * Only IsSkipped has a public setter, and every array or list accessor returns the stored object
 * itself.
 */
using System;
using System.Collections.Generic;

public class BattleActionData : DataReader
{
	private uint battleTurn;

	private uint eventStatus;

	/// <summary>
	/// Null until LoadRawValue runs, so PlayerIds and the id-reading methods return null or throw
	/// on an instance built with the parameterless constructor.
	/// </summary>
	private List<int> playerIds;

	private uint playerTeam;

	private uint actionType;

	private uint actionTypeValue;

	private uint criticalType;

	private uint targetTeam;

	private List<uint> targetIds;

	private long[] damages;

	private List<long>[] damageLists;

	private uint[] targetStates;

	private uint[] userHps;

	private uint[] enemyHps;

	/// <summary>
	/// Written only when the raw data has an annihilationType key, so otherwise it keeps its
	/// earlier value, which is 0 on a fresh instance.
	/// </summary>
	private uint annihilationType;

	/// <summary>
	/// LoadRawValue never writes this flag, so it survives a reload and is set only through the
	/// skip setters below.
	/// </summary>
	private bool isSkipped;

	public BattleActionData()
	{
	}

	public BattleActionData(object rawData) : base(rawData)
	{
	}

	public uint BattleTurn
	{
		get
		{
			return this.battleTurn;
		}
		private set
		{
			this.battleTurn = value;
		}
	}

	public uint ReadBattleTurn()
	{
		return this.battleTurn;
	}

	public uint FetchBattleTurn()
	{
		return this.battleTurn;
	}

	public uint FetchBattleTurnValue()
	{
		return this.battleTurn;
	}

	public uint ReadBattleTurnValue()
	{
		return this.battleTurn;
	}

	/// <summary>
	/// Indexes position 0 of the loaded list, so it throws ArgumentOutOfRangeException when
	/// playerID produced an empty list.
	/// </summary>
	public int ReadFirstPlayerId()
	{
		return this.FetchPlayerIdList()[0];
	}

	public List<int> FetchPlayerIdList()
	{
		return this.playerIds;
	}

	public int FirstPlayerId
	{
		get
		{
			return this.PlayerIds[0];
		}
	}

	public List<int> PlayerIds
	{
		get
		{
			return this.playerIds;
		}
		private set
		{
			this.playerIds = value;
		}
	}

	public List<int> FetchPlayerIds()
	{
		return this.playerIds;
	}

	/// <summary>
	/// Needs at least two parsed player ids; with one id, index 1 throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public int ReadSecondPlayerIdFromList()
	{
		return this.FetchPlayerIds()[1];
	}

	public int ReadSecondPlayerId()
	{
		return this.FetchPlayerIdList()[1];
	}

	public uint FetchCriticalType()
	{
		return this.criticalType;
	}

	public uint ReadCriticalType()
	{
		return this.criticalType;
	}

	public uint ReadCriticalTypeValue()
	{
		return this.criticalType;
	}

	public uint ReadCriticalTypeRaw()
	{
		return this.criticalType;
	}

	public uint ActionTypeValue
	{
		get
		{
			return this.actionTypeValue;
		}
		private set
		{
			this.actionTypeValue = value;
		}
	}

	public uint FetchActionTypeValue()
	{
		return this.actionTypeValue;
	}

	public uint ReadActionTypeValue()
	{
		return this.actionTypeValue;
	}

	public uint ReadActionTypeSnapshot()
	{
		return this.actionTypeValue;
	}

	public uint FetchActionType()
	{
		return this.actionType;
	}

	public uint ReadTargetTeam()
	{
		return this.targetTeam;
	}

	public uint ReadPlayerTeamRaw()
	{
		return this.playerTeam;
	}

	public List<uint> FetchTargetIds()
	{
		return this.targetIds;
	}

	public List<uint> ReadTargetIds()
	{
		return this.targetIds;
	}

	public long[] GetDamages()
	{
		return this.damages;
	}

	public long[] Damages
	{
		get
		{
			return this.damages;
		}
		private set
		{
			this.damages = value;
		}
	}

	public List<long>[] DamageLists
	{
		get
		{
			return this.damageLists;
		}
		private set
		{
			this.damageLists = value;
		}
	}

	public List<long>[] ReadDamageLists()
	{
		return this.damageLists;
	}

	public List<long>[] FetchDamageLists()
	{
		return this.damageLists;
	}

	public List<long>[] FetchDamageListArray()
	{
		return this.damageLists;
	}

	/// <summary>
	/// Despite the name, returns the stored array, so any change a caller makes to it or to its
	/// lists is seen by every other accessor.
	/// </summary>
	public List<long>[] ReadDamageListCopy()
	{
		return this.damageLists;
	}

	public List<long>[] ReadDamageListSnapshot()
	{
		return this.damageLists;
	}

	public List<long>[] FetchDamageListCopy()
	{
		return this.damageLists;
	}

	public long[] ReadDamages()
	{
		return this.damages;
	}

	public long[] FetchDamages()
	{
		return this.damages;
	}

	public long[] ReadDamageValues()
	{
		return this.damages;
	}

	public long[] ReadDamageArray()
	{
		return this.damages;
	}

	public long[] FetchDamageValues()
	{
		return this.damages;
	}

	public List<uint> ReadTargetIdList()
	{
		return this.targetIds;
	}

	public List<uint> ReadTargetIdSnapshot()
	{
		return this.targetIds;
	}

	/// <summary>
	/// Returns the stored list, not a copy, like the other target id accessors.
	/// </summary>
	public List<uint> ReadTargetIdCopy()
	{
		return this.targetIds;
	}

	public uint[] ReadUserHps()
	{
		return this.userHps;
	}

	public uint[] FetchUserHps()
	{
		return this.userHps;
	}

	public uint[] UserHps
	{
		get
		{
			return this.userHps;
		}
		private set
		{
			this.userHps = value;
		}
	}

	public uint[] ReadEnemyHpList()
	{
		return this.enemyHps;
	}

	public uint[] FetchEnemyHpsRaw()
	{
		return this.enemyHps;
	}

	public uint[] ReadEnemyHpsValue()
	{
		return this.enemyHps;
	}

	/// <summary>
	/// Returns the stored enemy HP array, not a copy.
	/// </summary>
	public uint[] ReadEnemyHpCopy()
	{
		return this.enemyHps;
	}

	public uint[] FetchEnemyHps()
	{
		return this.enemyHps;
	}

	public uint[] FetchEnemyHpList()
	{
		return this.enemyHps;
	}

	public uint[] ReadEnemyHps()
	{
		return this.enemyHps;
	}

	public uint[] FetchEnemyHpSnapshot()
	{
		return this.enemyHps;
	}

	public uint[] EnemyHps
	{
		get
		{
			return this.enemyHps;
		}
		private set
		{
			this.enemyHps = value;
		}
	}

	public uint[] FetchTargetStates()
	{
		return this.targetStates;
	}

	public uint[] ReadTargetStates()
	{
		return this.targetStates;
	}

	public uint[] TargetStates
	{
		get
		{
			return this.targetStates;
		}
		private set
		{
			this.targetStates = value;
		}
	}

	public uint TargetTeam
	{
		get
		{
			return this.targetTeam;
		}
		private set
		{
			this.targetTeam = value;
		}
	}

	public uint CriticalType
	{
		get
		{
			return this.criticalType;
		}
		private set
		{
			this.criticalType = value;
		}
	}

	// 全滅 (this action ends the wave: one side is annihilated)
	public bool IsDead() { return annihilationType != (uint)BattleConfig.BattleLogResult.Alive; }
	/// <summary>
	/// DPOJBPNBECG, IsContinuousLog, CheckDirectorWork and DEEIMEPEOBL all return IsDead().
	/// IsDead() is true for any annihilationType other than Alive, so if the key was never loaded,
	/// the result depends on whether Alive equals the default 0.
	/// </summary>
	public bool DPOJBPNBECG { get { return IsDead(); } }
	/// <summary>
	/// IsSkip and skip are read-only views of IsSkipped.
	/// </summary>
	public bool IsSkip { get { return IsSkipped; } }
	public bool skip { get { return IsSkipped; } }
	public bool IsContinuousLog() { return IsDead(); }
	public bool CheckDirectorWork() { return IsDead(); }
	public bool DEEIMEPEOBL() { return IsDead(); }

	public uint FetchAnnihilationType()
	{
		return this.annihilationType;
	}

	public uint ReadAnnihilationTypeSnapshot()
	{
		return this.annihilationType;
	}

	public uint FetchAnnihilationTypeValue()
	{
		return this.annihilationType;
	}

	public uint ReadAnnihilationType()
	{
		return this.annihilationType;
	}

	public uint ReadAnnihilationTypeCopy()
	{
		return this.annihilationType;
	}

	public uint AnnihilationType
	{
		get
		{
			return this.annihilationType;
		}
		private set
		{
			this.annihilationType = value;
		}
	}

	public uint ReadActionTypeCopy()
	{
		return this.actionType;
	}

	public uint ActionType
	{
		get
		{
			return this.actionType;
		}
		private set
		{
			this.actionType = value;
		}
	}

	public uint ReadActionType()
	{
		return this.actionType;
	}

	public uint ReadTargetTeamValue()
	{
		return this.targetTeam;
	}

	public uint ReadTargetTeamCopy()
	{
		return this.targetTeam;
	}

	public uint FetchPlayerTeam()
	{
		return this.playerTeam;
	}

	public uint ReadCurrentPlayerTeam()
	{
		return this.playerTeam;
	}

	public uint ReadPlayerTeam()
	{
		return this.playerTeam;
	}

	public uint PlayerTeam
	{
		get
		{
			return this.playerTeam;
		}
		private set
		{
			this.playerTeam = value;
		}
	}

	public uint ReadTargetTeamSnapshot()
	{
		return this.targetTeam;
	}

	public uint ReadPlayerTeamValue()
	{
		return this.playerTeam;
	}

	public uint ReadPlayerTeamSnapshot()
	{
		return this.playerTeam;
	}

	public uint FetchTargetTeam()
	{
		return this.targetTeam;
	}

	public uint ReadEventStatusSnapshot()
	{
		return this.eventStatus;
	}

	public uint ReadEventStatusValue()
	{
		return this.eventStatus;
	}

	public uint ReadEventStatusRaw()
	{
		return this.eventStatus;
	}

	public uint FetchEventStatus()
	{
		return this.eventStatus;
	}

	public uint ReadTargetTeamRaw()
	{
		return this.targetTeam;
	}

	public uint EventStatus
	{
		get
		{
			return this.eventStatus;
		}
		private set
		{
			this.eventStatus = value;
		}
	}

	public List<uint> TargetIds
	{
		get
		{
			return this.targetIds;
		}
		private set
		{
			this.targetIds = value;
		}
	}

	public uint ReadEventStatus()
	{
		return this.eventStatus;
	}

	/// <summary>
	/// SetSkippedFlag and SetSkipped go through SetIsSkipped. The other setters assign IsSkipped or
	/// the field directly, and all of them end up writing isSkipped.
	/// </summary>
	public void SetSkippedFlag(bool skipped)
	{
		this.SetIsSkipped(skipped);
	}

	public void ApplyIsSkippedFlag(bool skipped)
	{
		this.IsSkipped = skipped;
	}

	public void ReplaceIsSkipped(bool skipped)
	{
		this.IsSkipped = skipped;
	}

	public void ApplyIsSkipped(bool skipped)
	{
		this.IsSkipped = skipped;
	}

	public void SetSkipped(bool skipped)
	{
		this.SetIsSkipped(skipped);
	}

	public bool ReadIsSkipped()
	{
		return this.isSkipped;
	}

	public bool IsSkipped
	{
		get
		{
			return this.isSkipped;
		}
		set
		{
			this.isSkipped = value;
		}
	}

	public void AssignIsSkipped(bool value)
	{
		this.isSkipped = value;
	}

	public void SetIsSkipped(bool value)
	{
		this.isSkipped = value;
	}

	public override void LoadRawValue(object rawData)
	{
		base.LoadRawValue(rawData);
		this.BattleTurn = this.GetValue<uint>("battleTurn");
		// EventStatus is filled from the key spelled "subButtleTurn". The string must match the
		// raw data exactly, or the value is not read from that key.
		this.EventStatus = this.GetValue<uint>("subButtleTurn");
		// Player ids arrive as one comma-separated playerID value. They are parsed by the base
		// helper, which is also given -1.
		this.PlayerIds = this.GetIntsFromCommaAlt("playerID", -1);
		this.PlayerTeam = this.GetValue<uint>("playerTeam");
		this.ActionType = this.GetValue<uint>("actionType");
		this.ActionTypeValue = this.GetValue<uint>("actionTypeValue");
		this.CriticalType = this.GetValue<uint>("criticalType");
		// The annihilationType and targetTeam reads are conditional, so an absent key leaves the
		// field as it was. A second load on the same object can therefore keep values from the
		// first load.
		if (this.HasDataKey("annihilationType"))
		{
			this.AnnihilationType = this.GetValue<uint>("annihilationType");
		}
		// Resetting to an empty list before the optional read means a missing targetID yields an
		// empty list instead of null or the previous load's ids.
		this.TargetIds = new List<uint>();
		if (this.HasDataKey("targetID"))
		{
			this.TargetIds = this.GetUintsFromComma("targetID");
		}
		if (this.HasDataKey("targetTeam"))
		{
			this.TargetTeam = this.GetValue<uint>("targetTeam");
		}
		// All five per-character arrays are reallocated on each load, so no entry from an earlier
		// load survives. Array index i corresponds to key suffix i + 1.
		this.Damages = new long[BattleConfig.s_READONLY_CHARA_MAX];
		this.DamageLists = new List<long>[BattleConfig.s_READONLY_CHARA_MAX];
		this.TargetStates = new uint[BattleConfig.s_READONLY_CHARA_MAX];
		this.UserHps = new uint[BattleConfig.s_READONLY_CHARA_MAX];
		this.EnemyHps = new uint[BattleConfig.s_READONLY_CHARA_MAX];
		for (int i = 0; i < BattleConfig.s_READONLY_CHARA_MAX; i++)
		{
			// For i = 0 this builds "damage1", and the last index builds "damage" followed by
			// s_READONLY_CHARA_MAX.
			string damageKey = "damage" + (i + 1).ToString();
			if (this.HasDataKey(damageKey))
			{
				BattleActionData.LongListParser parser = new BattleActionData.LongListParser();
				parser.values = new List<long>();
				// Each comma-separated piece of the damage value is passed to AppendParsedLong,
				// which appends it only if it parses as a long.
				this.SplitByCommaInvoke(damageKey, new Action<string>(parser.AppendParsedLong));
				this.DamageLists[i] = parser.values;
			}
			else
			{
				// A missing damage key stores the one-element list [0], so the lists in
				// DamageLists are never null after loading and Damages[i] becomes 0.
				List<long> list = new List<long>();
				list.Add(0L);
				this.DamageLists[i] = list;
			}
			// Damages[i] is the sum of that character's damage pieces. For example, "damage2" =
			// "120,30,x" gives DamageLists[1] = [120, 30] and Damages[1] = 150. If no piece
			// parses, the list is empty and the total is 0.
			long total = 0L;
			foreach (long part in this.DamageLists[i])
			{
				total += part;
			}
			this.Damages[i] = total;
			string targetStateKey = "targetState" + (i + 1).ToString();
			// Target state, user HP and enemy HP each fall back to 0 when their numbered key is
			// absent, so callers cannot tell a missing key from a real 0.
			if (this.HasDataKey(targetStateKey))
			{
				this.TargetStates[i] = this.GetValue<uint>(targetStateKey);
			}
			else
			{
				this.TargetStates[i] = 0u;
			}
			string userHpKey = "userHP" + (i + 1).ToString();
			if (this.HasDataKey(userHpKey))
			{
				this.UserHps[i] = this.GetValue<uint>(userHpKey);
			}
			else
			{
				this.UserHps[i] = 0u;
			}
			string enemyHpKey = "enemyHP" + (i + 1).ToString();
			if (this.HasDataKey(enemyHpKey))
			{
				this.EnemyHps[i] = this.GetValue<uint>(enemyHpKey);
			}
			else
			{
				this.EnemyHps[i] = 0u;
			}
		}
	}

	/// <summary>
	/// Carries the list that the SplitByCommaInvoke callback appends to. The values field must be
	/// assigned before AppendParsedLong runs, which LoadRawValue does right after construction.
	/// </summary>
	private sealed class LongListParser
	{
		internal List<long> values;

		internal void AppendParsedLong(string text)
		{
			long value = 0L;
			// A piece that fails to parse is dropped without notice, so the list can be shorter
			// than the number of comma-separated pieces.
			if (long.TryParse(text, out value))
			{
				this.values.Add(value);
			}
		}
	}
}
