/*
 * Holds one rarity tier of emission data, made of an integer rarity, its rate text and a list of
 * CardRewardRecord entries, all read from the same raw object.
 */
using System.Diagnostics;
using System.Collections.Generic;

public class RareEmissionRecord : DataReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int rare;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string rareRate;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<CardRewardRecord> emissionsList;

	public int Rare
	{
		get
		{
			return rare;
		}
		private set
		{
			rare = value;
		}
	}

	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		Rare = GetValue<int>("rare");
		// The rate is kept as the raw string found under "rare_rate", and no number is parsed from
		// it here.
		RareRate = GetValue<string>("rare_rate");
		// Each element of "emissions_list" is loaded as its own CardRewardRecord.
		EmissionsList = GetObjectList<CardRewardRecord>("emissions_list");
	}

	public RareEmissionRecord(object data)
		: base(data)
	{
	}

	public RareEmissionRecord()
	{
	}

	public List<CardRewardRecord> EmissionsList
	{
		get
		{
			return emissionsList;
		}
		private set
		{
			emissionsList = value;
		}
	}

	public string RareRate
	{
		get
		{
			return rareRate;
		}
		private set
		{
			rareRate = value;
		}
	}
}
