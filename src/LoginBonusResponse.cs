/*
 * Holds three login-bonus lists (rookie, normal and event), which LoadRawValue reads from a raw
 * response, each under its own data key. Every other member is a read path to one of those three
 * lists, so a caller gets the same list object whichever accessor it uses. The setters are public,
 * so code outside the class can replace a list after loading.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public class LoginBonusResponse : DataReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<MasterDataRecord2> rookieLoginBonusList;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<MasterDataRecord2> normalLoginBonusList;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<MasterDataRecord2> eventLoginBonusList;

	public List<MasterDataRecord2> NormalLoginBonusList
	{
		get
		{
			return normalLoginBonusList;
		}
		set
		{
			normalLoginBonusList = value;
		}
	}
	public List<MasterDataRecord2> RookieLoginBonusList
	{
		get
		{
			return rookieLoginBonusList;
		}
		set
		{
			rookieLoginBonusList = value;
		}
	}
	/// <summary>
	/// Each call overwrites all three lists, so a second load replaces the results of the first
	/// instead of merging with them.
	/// </summary>
	public override void LoadRawValue(object rawValue)
	{
		base.LoadRawValue(rawValue);
		RookieLoginBonusList = GetObjectList<MasterDataRecord2>("rookieLoginBonusDataList", null);
		NormalLoginBonusList = GetObjectList<MasterDataRecord2>("normalLoginBonusDataList", null);
		EventLoginBonusList = GetObjectList<MasterDataRecord2>("eventLoginBonusDataList", null);
	}
	public List<MasterDataRecord2> EventLoginBonusList
	{
		get
		{
			return eventLoginBonusList;
		}
		set
		{
			eventLoginBonusList = value;
		}
	}
	/// <summary>
	/// Passes the raw value to DataReader; only LoadRawValue fills the lists.
	/// </summary>
	public LoginBonusResponse(object rawValue)
		: base(rawValue)
	{
	}
	// The lists read under other names.
	public List<MasterDataRecord2> CNHAOILPGGG { get { return RookieLoginBonusList; } }
	public List<MasterDataRecord2> GMFAOHBAONK { get { return NormalLoginBonusList; } }
	public List<MasterDataRecord2> LPGDEMCPPNA { get { return EventLoginBonusList; } }
	/// <summary>
	/// Seven methods return the rookie list, three the normal list and five the event list. None of
	/// them copies or filters, so a change made through one is visible through all the others.
	/// </summary>
	public List<MasterDataRecord2> GetRookieList() { return RookieLoginBonusList; }
	public List<MasterDataRecord2> FetchRookieList() { return RookieLoginBonusList; }
	public List<MasterDataRecord2> ReadRookieList() { return RookieLoginBonusList; }
	public List<MasterDataRecord2> ResolveRookieList() { return RookieLoginBonusList; }
	public List<MasterDataRecord2> CollectRookieList() { return RookieLoginBonusList; }
	public List<MasterDataRecord2> QueryRookieList() { return RookieLoginBonusList; }
	public List<MasterDataRecord2> LoadRookieList() { return RookieLoginBonusList; }
	public List<MasterDataRecord2> GetNormalList() { return NormalLoginBonusList; }
	public List<MasterDataRecord2> ReadNormalList() { return NormalLoginBonusList; }
	public List<MasterDataRecord2> FetchNormalList() { return NormalLoginBonusList; }
	public List<MasterDataRecord2> GetEventList() { return EventLoginBonusList; }
	public List<MasterDataRecord2> LoadEventList() { return EventLoginBonusList; }
	public List<MasterDataRecord2> RetrieveEventList() { return EventLoginBonusList; }
	public List<MasterDataRecord2> FetchEventList() { return EventLoginBonusList; }
	public List<MasterDataRecord2> ReadEventList() { return EventLoginBonusList; }

	/// <summary>
	/// Sets no list itself, so each reads as null until LoadRawValue or a setter assigns it.
	/// </summary>
	public LoginBonusResponse()
	{
	}
}
