/*
 * Holds a pair of unsigned values, Start and End, that only code inside the class can set: the
 * two-value constructor or one of the Load methods. Each Load method hands the json to a
 * base-class method and then reads exactly two uint entries with GetValue, the first into Start
 * and the second into End. A later Load call therefore overwrites both values. The many getter
 * methods and lettered accessors are aliases that return the same two fields unchanged.
 */
using System.Diagnostics;

public class DisplayRangeRecord : DataReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint _start;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint _end;

	/// <summary>
	/// Leaves Start and End at the uint default of 0 until a Load method runs.
	/// </summary>
	public DisplayRangeRecord()
	{
	}

	/// <summary>
	/// Passes json to the DataReader constructor; this constructor itself assigns neither Start nor
	/// End.
	/// </summary>
	public DisplayRangeRecord(object json)
		: base(json)
	{
	}

	/// <summary>
	/// No ordering is checked between the two values, so (5, 2) is stored exactly as given.
	/// </summary>
	public DisplayRangeRecord(uint start, uint end)
	{
		Start = start;
		End = end;
	}

	/// <summary>
	/// The setter is private, so outside code can read the range but changes it only through a
	/// constructor or a Load call.
	/// </summary>
	public uint Start
	{
		get
		{
			return _start;
		}
		private set
		{
			_start = value;
		}
	}

	public uint End
	{
		get
		{
			return _end;
		}
		private set
		{
			_end = value;
		}
	}

	// The range read under the names the ranking list uses.
	public uint ACGJFBECODO { get { return Start; } }
	public uint LPCKIMMGAEG { get { return End; } }
	public uint BHFMOFKKHFP() { return Start; }
	public uint DHOKFMGAOGF() { return Start; }
	public uint DKAMLEHIAKD() { return Start; }
	public uint DKIELEGGCHL() { return Start; }
	public uint KMBBFPDKMGJ() { return Start; }
	public uint OBBLFCPNJGO() { return Start; }
	public uint PJNFDJHEOJP() { return Start; }
	public uint OCLMKBLBMDL() { return End; }
	public uint CLDONJGLLLN() { return End; }
	public uint CFKMOBOOIAB() { return End; }

	/// <summary>
	/// GetStart through ReadStartId all return the raw Start field, with no conversion even where
	/// the name ends in Value, Flag or Id.
	/// </summary>
	public uint GetStart()
	{
		return _start;
	}

	public uint ReadStart()
	{
		return _start;
	}

	public uint FetchStart()
	{
		return _start;
	}

	public uint ObtainStart()
	{
		return _start;
	}

	public uint PeekStart()
	{
		return _start;
	}

	public uint ReadStartValue()
	{
		return _start;
	}

	public uint GetStartValue()
	{
		return _start;
	}

	public uint LoadStartValue()
	{
		return _start;
	}

	public uint PeekStartValue()
	{
		return _start;
	}

	public uint ObtainStartValue()
	{
		return _start;
	}

	public uint GetStartFlag()
	{
		return _start;
	}

	public uint FetchStartFlag()
	{
		return _start;
	}

	public uint ReadStartFlag()
	{
		return _start;
	}

	public uint ObtainStartFlag()
	{
		return _start;
	}

	public uint PeekStartFlag()
	{
		return _start;
	}

	public uint ReadStartId()
	{
		return _start;
	}

	/// <summary>
	/// GetEnd through FetchEndFlag likewise return the raw End field as stored.
	/// </summary>
	public uint GetEnd()
	{
		return _end;
	}

	public uint FetchEnd()
	{
		return _end;
	}

	public uint PeekEnd()
	{
		return _end;
	}

	public uint ReadEndValue()
	{
		return _end;
	}

	public uint GetEndValue()
	{
		return _end;
	}

	public uint ObtainEndValue()
	{
		return _end;
	}

	public uint GetEndFlag()
	{
		return _end;
	}

	public uint ReadEndFlag()
	{
		return _end;
	}

	public uint ObtainEndFlag()
	{
		return _end;
	}

	public uint FetchEndFlag()
	{
		return _end;
	}

	/// <summary>
	/// Every loader below follows one order: the base call takes the json first, then Start is
	/// read, then End.
	/// </summary>
	public virtual void LoadEvoRaidData(object json)
	{
		base.SetRawPayload(json);
		Start = GetValue<uint>("#,0");
		End = GetValue<uint>("evo_raid_spr");
	}

	public virtual void LoadMenuSelect(object json)
	{
		base.SetRawValue(json);
		Start = GetValue<uint>("MenuBattleSelect");
		End = GetValue<uint>("battlemenu_troopselect_missiondetails");
	}

	public virtual void LoadTimeArea(object json)
	{
		base.SetRawContent(json);
		Start = GetValue<uint>("time");
		End = GetValue<uint>("areaID");
	}

	public virtual void LoadRankingList(object json)
	{
		base.SetRawValue(json);
		Start = GetValue<uint>("(\\<color=.*\\>|</color>|\\<size=.n\\>|</size>|<b>|</b>|<i>|</i>)");
		End = GetValue<uint>("rankingList");
	}

	public virtual void LoadGachaDisplay(object json)
	{
		base.SetRawContent(json);
		Start = GetValue<uint>("mst_gacha_display_id");
		End = GetValue<uint>("tipsType");
	}

	public virtual void LoadUnionMission(object json)
	{
		base.SetRawContent(json);
		Start = GetValue<uint>("mst_union_id");
		End = GetValue<uint>("mst_mission_requirement");
	}

	public virtual void LoadQuestData(object json)
	{
		base.SetRawContent(json);
		Start = GetValue<uint>("*");
		End = GetValue<uint>("quest/");
	}

	/// <summary>
	/// Calls ReplaceRawValue rather than the Set methods the other loaders use.
	/// </summary>
	public virtual void LoadStoryData(object json)
	{
		base.ReplaceRawValue(json);
		Start = GetValue<uint>("story/");
		End = GetValue<uint>("se_play");
	}

	/// <summary>
	/// LoadNameData and LoadStartData read End under the same key and differ only in the key used
	/// for Start.
	/// </summary>
	public virtual void LoadNameData(object json)
	{
		base.SetRawBody(json);
		Start = GetValue<uint>("name");
		End = GetValue<uint>("00");
	}

	/// <summary>
	/// This is the one loader that overrides DataReader; it runs the base LoadRawValue first and
	/// then reads the keys start and end.
	/// </summary>
	public override void LoadRawValue(object json)
	{
		base.LoadRawValue(json);
		Start = GetValue<uint>("start");
		End = GetValue<uint>("end");
	}

	public virtual void LoadStartData(object json)
	{
		base.SetRawBody(json);
		Start = GetValue<uint>("Start");
		End = GetValue<uint>("00");
	}

	/// <summary>
	/// As in the other loaders, a missing key yields whatever GetValue returns for it, and that
	/// value replaces the previous one.
	/// </summary>
	public virtual void LoadFirstRewards(object json)
	{
		base.SetRawContent(json);
		Start = GetValue<uint>("first_rewards");
		End = GetValue<uint>("_");
	}
}
