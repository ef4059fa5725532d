/*
 * Reads emission settings from raw data as two lists of RareEmissionRecord entries, one under the
 * "emissions" key and one under "decisionEmissions".
 */
using System.Diagnostics;
using System.Collections.Generic;

public class EmissionSettings : DataReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<RareEmissionRecord> emissions;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<RareEmissionRecord> decisionEmissions;

	public List<RareEmissionRecord> Emissions
	{
		get
		{
			return emissions;
		}
		private set
		{
			emissions = value;
		}
	}

	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		// Both lists are assigned only here because their setters are private, so the key strings
		// must match the raw data's field names exactly.
		Emissions = GetObjectList<RareEmissionRecord>("emissions");
		DecisionEmissions = GetObjectList<RareEmissionRecord>("decisionEmissions");
	}

	public EmissionSettings(object data)
		: base(data)
	{
	}

	public List<RareEmissionRecord> DecisionEmissions
	{
		get
		{
			return decisionEmissions;
		}
		private set
		{
			decisionEmissions = value;
		}
	}

	public EmissionSettings()
	{
	}
}
