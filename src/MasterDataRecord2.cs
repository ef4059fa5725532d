/*
 * Holds one login bonus entry: LoadRawValue copies the name, description, background, count and
 * nested bonus list out of the keyed data, and six accessors all return the background value.
 */
using System.Collections.Generic;

public class MasterDataRecord2 : DataReader {
	public string PrimaryLabel { get; set; }

	public string Description { get; set; }

	public string Background { get; set; }
	// the background image path under the names the login bonus screens use
	public string ObtainExtraText() { return Background; }
	public string ReadExtra() { return Background; }
	public string RetrieveExtraText() { return Background; }
	public string LookupExtraText() { return Background; }
	public string ExamineExtraText() { return Background; }
	public string ReadExtraValue() { return Background; }

	public int LoginBonusCount { get; set; }

	public List<LoadedSettings> BonusList { get; set; }

	public MasterDataRecord2()
	{
	}

	public MasterDataRecord2(object data) : base(data)
	{
	}

	public override void LoadRawValue(object data)
	{
		// The base loader runs first, then every property is overwritten on each call.
		base.LoadRawValue(data);
		PrimaryLabel = GetValue<string>("loginBonusName");
		Description = GetValue<string>("description");
		Background = GetValue<string>("backgroundImage");
		LoginBonusCount = GetValue<int>("loginBonusCount");
		// Each entry under bonusDataList becomes a LoadedSettings object.
		BonusList = GetObjectList<LoadedSettings>("bonusDataList", null);
	}
}
