/// <summary>
/// Holds a progress record whose entry id, count and maximum count are read by key in LoadRawValue,
/// after the base class loads the data.
/// </summary>
public class MasterRecord : ScreenViewModel
{
	public uint EntryId { get; private set; }

	public int Count { get; private set; }

	public int MaxCount { get; private set; }

	public MasterRecord(object data) : base(data)
	{
	}

	public MasterRecord()
	{
	}

	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		EntryId = GetValue<uint>("mst_daily_mission_detail_id");
		Count = GetValue<int>("count");
		MaxCount = GetValue<int>("maxCount");
	}
}
