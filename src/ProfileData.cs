/*
 * Holds one reward-status record read through DataReader. It stores rank, point and next-reward
 * point as strings, plus an edition phase, a present type, a present value, a count kept in
 * serverId, and two flags. LoadRawValue, LoadProfile and LoadWindowData each pass the raw object
 * to the base class first. Each then fills all nine fields from its own set of keys, so whichever
 * loader ran last decides every value. Every public getter, property and short-named method only
 * returns one of these fields, and many names read the same field.
 */
using System.Diagnostics;

/// <summary>
/// Before any loader runs, the strings are null, the numbers are zero and the flags are false.
/// editionType is 0 at that point, which matches neither TimingPhase member.
/// </summary>
public class ProfileData : DataReader {
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string rank;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string nextRewardPoint;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string point;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int presentType;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private TimingPhase editionType;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool eventBattleFlag;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool userRewardBadge;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint presentValue;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint serverId;
	
	/// <summary>
	/// The setters are private, so only this class's loaders can change a value, and outside code
	/// sees every property as read-only.
	/// </summary>
	public bool EventBattleFlag
	{
		get
		{
			return eventBattleFlag;
		}
		
		private set
		{
			eventBattleFlag = value;
		}
	}
	
	public bool UserRewardBadge
	{
		get
		{
			return userRewardBadge;
		}
		
		private set
		{
			userRewardBadge = value;
		}
	}
	
	public uint ServerId
	{
		get
		{
			return serverId;
		}
		
		private set
		{
			serverId = value;
		}
	}
	
	public uint PresentValue
	{
		get
		{
			return presentValue;
		}
		
		private set
		{
			presentValue = value;
		}
	}
	
	public TimingPhase EditionType
	{
		get
		{
			return editionType;
		}
		
		private set
		{
			editionType = value;
		}
	}
	
	public int PresentType
	{
		get
		{
			return presentType;
		}
		
		private set
		{
			presentType = value;
		}
	}
	
	public string Point
	{
		get
		{
			return point;
		}
		
		private set
		{
			point = value;
		}
	}
	
	public string NextRewardPoint
	{
		get
		{
			return nextRewardPoint;
		}
		
		private set
		{
			nextRewardPoint = value;
		}
	}
	
	public string Rank
	{
		get
		{
			return rank;
		}
		
		private set
		{
			rank = value;
		}
	}
	
	/// <summary>
	/// Each private Set method writes its field exactly as the matching private property setter
	/// does. The loaders mix both forms, and either one has the same effect.
	/// </summary>
	private void SetRank(string value)
	{
		rank = value;
	}
	
	private void SetNextRewardPoint(string value)
	{
		nextRewardPoint = value;
	}
	
	private void SetServerId(uint value)
	{
		serverId = value;
	}
	
	private void SetPresentValue(uint value)
	{
		presentValue = value;
	}
	
	private void SetPoint(string value)
	{
		point = value;
	}
	
	private void SetEditionType(TimingPhase value)
	{
		editionType = value;
	}
	
	/// <summary>
	/// SetEditionKind and SetEditionType both write editionType. LoadProfile uses the first of
	/// these and LoadWindowData uses the second.
	/// </summary>
	private void SetEditionKind(TimingPhase value)
	{
		editionType = value;
	}
	
	private void SetPresentType(int value)
	{
		presentType = value;
	}
	
	private void SetUserRewardBadge(bool value)
	{
		userRewardBadge = value;
	}
	
	// The reward read under the names the union battle menu uses.
	public int IECEFPDLGPL { get { return PresentType; } }
	public uint OCFCAFLBOGB { get { return ServerId; } }   // the reward count (read from "presentCount")
	public uint NKCDDJNPBKJ { get { return PresentValue; } }
	/// <summary>
	/// Each of these methods returns the current PresentType or PresentValue and does nothing else.
	/// </summary>
	public int JFBBIEFBAPH() { return PresentType; }
	public int MCAAIDCGDKF() { return PresentType; }
	public int EIFJDMLCFHD() { return PresentType; }
	public int BPMMGGPJGFN() { return PresentType; }
	public int JNCHHMLGOCH() { return PresentType; }
	public uint OMOPPHAOLOM() { return PresentValue; }
	public uint GCHDDKIHFLJ() { return PresentValue; }
	public uint KJOPFILHPKH() { return PresentValue; }
	public uint HGDEOMPINCG() { return PresentValue; }
	public uint AKOMOPOLNEA() { return PresentValue; }
	public uint EHONNKPHPKF() { return PresentValue; }

	public string GetRank()
	{
		return rank;
	}
	
	public bool GetEventBattleFlag()
	{
		return eventBattleFlag;
	}
	
	public string GetRankName()
	{
		return rank;
	}
	
	public bool GetUserRewardBadge()
	{
		return userRewardBadge;
	}
	
	/// <summary>
	/// This writes presentValue, the same field SetPresentValue writes; LoadWindowData uses it.
	/// </summary>
	private void SetPresentAmount(uint value)
	{
		presentValue = value;
	}
	
	public bool GetEventBattleFlagState()
	{
		return eventBattleFlag;
	}
	
	public bool GetEventFlagValue()
	{
		return eventBattleFlag;
	}
	
	/// <summary>
	/// Primes the base class with SetRawContent, where the other two loaders use LoadRawValue, and
	/// then reads all nine fields from its own keys. PresentType is set through the property and
	/// the rest through Set methods, which lands in the same fields. Being virtual, a subclass can
	/// replace the whole key set.
	/// </summary>
	public virtual void LoadProfile(object data)
	{
		base.SetRawContent(data);
		SetRank(GetValue<string>("JPY"));
		SetPoint(GetValue<string>("mstCardID"));
		SetNextRewardPoint(GetValue<string>("speed"));
		SetEditionType(GetValue<TimingPhase>(" "));
		PresentType = GetValue<int>("tutorial/progress");
		SetPresentValue(GetValue<uint>("mstUnionID"));
		SetServerId(GetValue<uint>("{0:#,0}"));
		SetUserRewardBadge(ReadBoolFlagF("unionDisplayIndex"));
		SetEventBattleFlag(ReadBoolFlagC("friend/followExec"));
	}
	
	public string GetRankValue()
	{
		return rank;
	}
	
	public string GetRankLabel()
	{
		return rank;
	}
	
	public string GetPointLabel()
	{
		return point;
	}
	
	public bool GetUnionFlag()
	{
		return userRewardBadge;
	}
	
	public uint GetServerValue()
	{
		return serverId;
	}
	
	public int GetPresentType()
	{
		return presentType;
	}
	
	public int GetPresentKind()
	{
		return presentType;
	}
	
	public uint GetPresentAmount()
	{
		return presentValue;
	}
	
	public uint GetServerIdValue()
	{
		return serverId;
	}
	
	public string GetRankTextValue()
	{
		return rank;
	}
	
	public string GetNextRewardText()
	{
		return nextRewardPoint;
	}
	
	public string GetWindowTextValue()
	{
		return nextRewardPoint;
	}
	
	public string GetWindowValue()
	{
		return nextRewardPoint;
	}
	
	public uint GetServerId()
	{
		return serverId;
	}
	
	/// <summary>
	/// Returns presentType, not the value held in serverId.
	/// </summary>
	public int GetPresentCount()
	{
		return presentType;
	}
	
	public TimingPhase GetEditionType()
	{
		return editionType;
	}
	
	public TimingPhase GetEditionKind()
	{
		return editionType;
	}
	
	public uint GetServerIdCode()
	{
		return serverId;
	}
	
	public TimingPhase GetTimingPhase()
	{
		return editionType;
	}
	
	public TimingPhase GetPhaseKind()
	{
		return editionType;
	}
	
	/// <summary>
	/// Runs the base loader before reading any key. It then maps each key onto the like-named
	/// property, for example "nextRewardNecessaryPoint" into NextRewardPoint and "eventBattleFlg"
	/// into EventBattleFlag. Both flags are read through ReadBoolFlagC. Each line writes its own
	/// field, so the reads can be reordered among themselves.
	/// </summary>
	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		Rank = GetValue<string>("rank");
		Point = GetValue<string>("point");
		NextRewardPoint = GetValue<string>("nextRewardNecessaryPoint");
		EditionType = GetValue<TimingPhase>("editionType");
		PresentType = GetValue<int>("presentType");
		PresentValue = GetValue<uint>("presentValue");
		ServerId = GetValue<uint>("presentCount");
		UserRewardBadge = ReadBoolFlagC("userRewardBadge");
		EventBattleFlag = ReadBoolFlagC("eventBattleFlg");
	}
	
	/// <summary>
	/// Returns presentType, which LoadWindowData fills from the "applicationLayer" key.
	/// </summary>
	public int GetApplicationLayer()
	{
		return presentType;
	}
	
	public bool GetEventBattleState()
	{
		return eventBattleFlag;
	}
	
	public string GetRewardText()
	{
		return nextRewardPoint;
	}
	
	public string GetPointText()
	{
		return point;
	}
	
	public uint GetPresentValue()
	{
		return presentValue;
	}
	
	public bool HasEventBattle()
	{
		return eventBattleFlag;
	}
	
	/// <summary>
	/// Leaves every field at its default until one of the loaders is called.
	/// </summary>
	public ProfileData()
	{
	}
	
	/// <summary>
	/// Hands data to the DataReader constructor; no loader of this class is called directly here.
	/// </summary>
	public ProfileData(object data)
		: base(data)
	{
	}
	
	/// <summary>
	/// Like LoadRawValue, this calls base.LoadRawValue first, then fills the same nine fields from
	/// different keys. The reward badge is read through ReadByteFlag and the event flag through
	/// ReadBoolFlagD.
	/// </summary>
	public virtual void LoadWindowData(object data)
	{
		base.LoadRawValue(data);
		Rank = GetValue<string>("getWindow");
		Point = GetValue<string>("appear_enemy_count");
		SetNextRewardPoint(GetValue<string>("vsChara"));
		SetEditionKind(GetValue<TimingPhase>("TempBillingData_ProductCode"));
		SetPresentType(GetValue<int>("applicationLayer"));
		SetPresentAmount(GetValue<uint>("cardDataList"));
		ServerId = GetValue<uint>("Server");
		SetUserRewardBadge(ReadByteFlag("user_follow"));
		SetEventBattleState(ReadBoolFlagD("GroupRoot"));
	}
	
	public int GetPresentTypeValue()
	{
		return presentType;
	}
	
	public int GetPresentTypeCode()
	{
		return presentType;
	}
	
	public bool GetUnionDisplayFlag()
	{
		return userRewardBadge;
	}
	
	public bool GetUnionRewardFlag()
	{
		return userRewardBadge;
	}
	
	public bool GetEventState()
	{
		return eventBattleFlag;
	}
	
	private void SetEventBattleFlag(bool value)
	{
		eventBattleFlag = value;
	}
	
	private void SetEventBattleState(bool value)
	{
		eventBattleFlag = value;
	}
	
	/// <summary>
	/// The members start at 1, so default(TimingPhase), which is 0, is not a named value. Code that
	/// switches on EditionType needs a branch for it.
	/// </summary>
	public enum TimingPhase
	{
		BEFORE = 1,
		AFTER = 2
	}
}
