/*
 * Turns a raw ranking payload into typed properties. LoadRawValue hands the raw object to the base
 * reader, then fills the entries, update text, the user's record id and rank, and the sort
 * choices. Until it runs, the lists are null and the numbers zero.
 */
using System.Collections.Generic;

public class RecordLoader : DataReader
{
	public uint PrimaryValue { get; private set; }

	// Names the ranking list copies read the user's record id by.
	public uint FINBHLCFBJK => PrimaryValue;
	/// <summary>
	/// Each of these methods, like the property above, returns PrimaryValue unchanged.
	/// </summary>
	public uint BBOPFICNJNO() => PrimaryValue;
	public uint BMNGJBFONGK() => PrimaryValue;
	public uint FCAIDJEDCPB() => PrimaryValue;
	public uint FOMJNDGGOFO() => PrimaryValue;
	public uint GNLNKNFKCJO() => PrimaryValue;
	public uint HCKPKCBCLMI() => PrimaryValue;
	public uint IOOJKLFPMBK() => PrimaryValue;

	public List<DisplayRangeRecord> Choices { get; private set; }

	public string Label { get; private set; }

	public uint SecondaryValue { get; private set; }

	public List<EventRaidRanking> Items { get; private set; }

	public override void LoadRawValue(object IKBIJCEGAAI)
	{
		base.LoadRawValue(IKBIJCEGAAI);
		this.Items = this.GetObjectList<EventRaidRanking>("rankingList", null);
		this.Label = this.GetValue<string>("lastUpdateTime");
		this.PrimaryValue = this.GetValue<uint>("userRecordID");
		this.SecondaryValue = this.GetValue<uint>("userRank");
		this.Choices = new List<DisplayRangeRecord>();
		// A (0, 0) entry is placed first, so the "sortList" entries start at index 1.
		this.Choices.Add(new DisplayRangeRecord(0u, 0u));
		this.Choices.AddRange(this.GetObjectList<DisplayRangeRecord>("sortList", null).ToArray());
	}

	public RecordLoader()
	{
	}

	public RecordLoader(object IKBIJCEGAAI) : base(IKBIJCEGAAI)
	{
	}
}
