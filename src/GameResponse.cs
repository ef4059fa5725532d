/*
 * Holds a response parsed from raw data. LoadRawValue first hands the raw object to the DataReader
 * base, then copies the response type and any optional keys that are present into typed
 * properties. Numeric codes arrive as uint and are cast to the nested enums. UserId and BatchCount
 * are never filled by parsing, only through their setters.
 */
using System.Diagnostics;

public class GameResponse : DataReader
{
	public GameResponse.ResponseKind Kind
	{
		get
		{
			return this.kind;
		}
		set
		{
			this.kind = value;
		}
	}

	public uint UserId
	{
		get
		{
			return this.userId;
		}
		set
		{
			this.userId = value;
		}
	}

	public uint StoneCount
	{
		get
		{
			return this.stoneCount;
		}
		set
		{
			this.stoneCount = value;
		}
	}

	public uint BatchCount
	{
		get
		{
			return this.batchCount;
		}
		set
		{
			this.batchCount = value;
		}
	}

	public GameResponse.PhaseKind Phase
	{
		get
		{
			return this.phase;
		}
		set
		{
			this.phase = value;
		}
	}

	public ulong SettlementId
	{
		get
		{
			return this.settlementId;
		}
		set
		{
			this.settlementId = value;
		}
	}

	public GameResponse.PurchaseMode Mode
	{
		get
		{
			return this.mode;
		}
		set
		{
			this.mode = value;
		}
	}

	public override void LoadRawValue(object IKBIJCEGAAI)
	{
		base.LoadRawValue(IKBIJCEGAAI);
		// The response type is read without a key check, unlike the optional fields below.
		this.Kind = (GameResponse.ResponseKind)((int)this.GetValue<uint>("responseType"));
		// If an optional key is absent, its property keeps its earlier value, so reusing an
		// instance can leave stale data.
		if (this.HasDataKey("stoneCount"))
		{
			this.StoneCount = this.GetValue<uint>("stoneCount");
		}
		if (this.HasDataKey("settlementID"))
		{
			this.SettlementId = this.GetValue<ulong>("settlementID");
		}
		if (this.HasDataKey("status"))
		{
			this.Phase = (GameResponse.PhaseKind)((int)this.GetValue<uint>("status"));
		}
		if (this.HasDataKey("processType"))
		{
			this.Mode = (GameResponse.PurchaseMode)((int)this.GetValue<uint>("processType"));
		}
	}

	public GameResponse()
	{
	}

	public GameResponse(object IKBIJCEGAAI) : base(IKBIJCEGAAI)
	{
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private GameResponse.ResponseKind kind;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint userId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint stoneCount;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint batchCount;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private ulong settlementId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private GameResponse.PhaseKind phase;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private GameResponse.PurchaseMode mode;

	/// <summary>
	/// Codes map by position: 0 is Null and 3 is IsSettlement.
	/// </summary>
	public enum ResponseKind
	{
		Null,
		None,
		Error,
		IsSettlement
	}

	/// <summary>
	/// Numbering starts at 1, so the default 0 left when "status" is missing matches no named
	/// member.
	/// </summary>
	public enum PhaseKind
	{
		Start = 1,
		End
	}

	public enum PurchaseMode
	{
		Buy = 1,
		Use
	}
}
