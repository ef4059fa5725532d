/*
 * Holds one union ranking snapshot read through DataReader: a list of UnionMissionInfo rows, a
 * uint kept in startTime, a point string and a reward flag. Four loaders, LoadRawValue,
 * LoadCardstand, LoadOpenMenu and LoadCoopBattle, each prime the base class with the raw object.
 * Each then overwrites all four fields from its own keys, so the last loader called wins. Every
 * other public member returns one of the four fields, and every list-returning member hands back
 * the same List instance.
 */
using System.Collections.Generic;
using System.Diagnostics;

/// <summary>
/// Until a loader runs, ranking and unionPoint are null, startTime is 0 and the badge is false.
/// </summary>
public class UnionRankingData : DataReader {
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<UnionMissionInfo> ranking;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint startTime;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string unionPoint;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool unionRewardBadge;
	
	/// <summary>
	/// The getter returns the stored reference itself. A caller that adds or removes rows changes
	/// this object's ranking and what every list alias below returns.
	/// </summary>
	public List<UnionMissionInfo> Ranking
	{
		get
		{
			return ranking;
		}
		
		private set
		{
			ranking = value;
		}
	}
	
	public bool UnionRewardBadge
	{
		get
		{
			return unionRewardBadge;
		}
		
		private set
		{
			unionRewardBadge = value;
		}
	}
	
	public uint StartTime
	{
		get
		{
			return startTime;
		}
		
		private set
		{
			startTime = value;
		}
	}
	
	public string UnionPoint
	{
		get
		{
			return unionPoint;
		}
		
		private set
		{
			unionPoint = value;
		}
	}
	
	// Other names the union battle screen copies read the data by: the reward badge, the user's
	// union id (kept in StartTime, read from "mstUnionID"), the union point and the ranking rows.
	public bool IHOENCGLIEF => UnionRewardBadge;
	public bool HasRankingReward => UnionRewardBadge;
	public bool HasUnionRankingReward => UnionRewardBadge;
	public bool RankingRewardAvailable => UnionRewardBadge;
	public bool isUnionRankRewardReceive => UnionRewardBadge;
	public bool HPFIGCGFGHH() => UnionRewardBadge;
	public uint UnionId => StartTime;
	public uint CrestId => StartTime;
	public uint EmblemColorId => StartTime;
	public uint ClanBannerId => StartTime;
	public uint ABPDKBBMEBN => StartTime;
	public uint ILKHGEICCBI() => StartTime;
	public uint GBBPDMADMHP() => StartTime;
	public uint CGGJONLAABD() => StartTime;
	public uint GetCrestId() => StartTime;
	public uint GetCrestIconId() => StartTime;
	public uint GetCrestColorId() => StartTime;
	public uint GetSelectedUnionId() => StartTime;
	public uint GetEmblemId() => StartTime;
	public string Point => UnionPoint;
	public string TotalPoint => UnionPoint;
	public string OHLHGEINJIL => UnionPoint;
	public string LEJGIBKCAPB() => UnionPoint;
	public string KLLICMCOJBJ() => UnionPoint;
	public string GetPoint() => UnionPoint;
	public string GetUnionPoint() => UnionPoint;
	public string GetUnionPointTotal() => UnionPoint;
	public string GetScore() => UnionPoint;
	public List<UnionMissionInfo> RankingList => Ranking;
	public List<UnionMissionInfo> RankingDataList => Ranking;
	public List<UnionMissionInfo> ODNLCKLDNLP => Ranking;
	public List<UnionMissionInfo> BMHBNPAEKOI() => Ranking;
	public List<UnionMissionInfo> CNBNFNCDINN() => Ranking;
	public List<UnionMissionInfo> LAPLFJHFJAL() => Ranking;
	public List<UnionMissionInfo> LOGHNMGMNHL() => Ranking;
	public List<UnionMissionInfo> GetRankingDisplayList() => Ranking;
	public List<UnionMissionInfo> GetRankingInfo() => Ranking;
	public List<UnionMissionInfo> GetRankingPoints() => Ranking;
	public List<UnionMissionInfo> GetRankingRanks() => Ranking;
	public List<UnionMissionInfo> GetRankingRows() => Ranking;
	public List<UnionMissionInfo> GetRankingSummary() => Ranking;
	public List<UnionMissionInfo> GetRankingUnionList() => Ranking;
	public List<UnionMissionInfo> GetRankingUnions() => Ranking;

	public UnionRankingData()
	{
	}
	
	public UnionRankingData(object data)
		: base(data)
	{
	}
	
	/// <summary>
	/// Runs the base loader, then assigns Ranking from "unionRanking". This replaces the reference
	/// rather than adding to the old list, so callers still holding the earlier list keep its rows.
	/// </summary>
	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		Ranking = GetObjectList<UnionMissionInfo>("unionRanking", null);
		StartTime = GetValue<uint>("mstUnionID");
		UnionPoint = GetValue<string>("getUnionPoint");
		UnionRewardBadge = ReadBoolFlagC("unionRewardBadge");
	}
	
	/// <summary>
	/// Primes the base with SetRawContent and reads the list from "cardstand". The badge is read
	/// through ReadBoolFlagF.
	/// </summary>
	public virtual void LoadCardstand(object data)
	{
		base.SetRawContent(data);
		Ranking = GetObjectList<UnionMissionInfo>("cardstand", null);
		SetStartTime(GetValue<uint>("000000000"));
		SetUnionPoint(GetValue<string>("item_new"));
		SetUnionRewardBadge(ReadBoolFlagF("eventRaid/battleComeback"));
	}
	
	/// <summary>
	/// Uses base.SetRawValue, the third base entry point among these loaders. It is the only loader
	/// that reads the badge through ReadBoolFlagB.
	/// </summary>
	public virtual void LoadOpenMenu(object data)
	{
		base.SetRawValue(data);
		SetRanking(GetObjectList<UnionMissionInfo>("open_menu", null));
		StartTime = GetValue<uint>("start_time");
		UnionPoint = GetValue<string>("BeginnerMissionMenu");
		UnionRewardBadge = ReadBoolFlagB("targetUserID");
	}
	
	/// <summary>
	/// Primes the base with LoadRawValue as the override does, but writes through Set methods. The
	/// badge is read through ReadBoolFlagE.
	/// </summary>
	public virtual void LoadCoopBattle(object data)
	{
		base.LoadRawValue(data);
		SetRankingEntries(GetObjectList<UnionMissionInfo>("\r", null));
		SetStartTimeValue(GetValue<uint>("coopBattleData"));
		SetUnionPoint(GetValue<string>("mst_personal_bonus_id"));
		SetUnionRewardBadge(ReadBoolFlagE("mstEventID"));
	}
	
	public string GetUnionPointText()
	{
		return unionPoint;
	}
	
	public List<UnionMissionInfo> GetRankingList()
	{
		return ranking;
	}
	
	/// <summary>
	/// SetRanking and SetRankingEntries both only assign ranking; LoadOpenMenu uses the first and
	/// LoadCoopBattle the second.
	/// </summary>
	private void SetRanking(List<UnionMissionInfo> value)
	{
		ranking = value;
	}
	
	public uint GetStartTimeRaw()
	{
		return startTime;
	}
	
	public List<UnionMissionInfo> GetBattleEntries()
	{
		return ranking;
	}
	
	/// <summary>
	/// SetStartTime and SetStartTimeValue both write startTime.
	/// </summary>
	private void SetStartTime(uint value)
	{
		startTime = value;
	}
	
	public uint GetStartTimeValue()
	{
		return startTime;
	}
	
	public List<UnionMissionInfo> GetCardstandEntries()
	{
		return ranking;
	}
	
	/// <summary>
	/// Returns unionRewardBadge, which LoadCardstand fills from "eventRaid/battleComeback" and the
	/// other loaders fill from their own keys.
	/// </summary>
	public bool GetBattleComebackFlag()
	{
		return unionRewardBadge;
	}
	
	public List<UnionMissionInfo> GetRankingEntries()
	{
		return ranking;
	}
	
	public string GetUnionPointValue()
	{
		return unionPoint;
	}
	
	public uint GetUnionIdValue()
	{
		return startTime;
	}
	
	private void SetStartTimeValue(uint value)
	{
		startTime = value;
	}
	
	public uint GetUnionId()
	{
		return startTime;
	}
	
	private void SetUnionRewardBadge(bool value)
	{
		unionRewardBadge = value;
	}
	
	public List<UnionMissionInfo> GetCoopEntries()
	{
		return ranking;
	}
	
	private void SetRankingEntries(List<UnionMissionInfo> value)
	{
		ranking = value;
	}
	
	public uint GetStartTimeCode()
	{
		return startTime;
	}
	
	private void SetUnionPoint(string value)
	{
		unionPoint = value;
	}
}
