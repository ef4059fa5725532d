/// <summary>
/// Reads an item id and its count from a raw record, after the base DataReader load runs.
/// </summary>
public class ItemStack : DataReader
{
	public uint ItemId { get; private set; }

	public int Count { get; private set; }

	public ItemStack()
	{
	}

	public ItemStack(object data)
		: base(data)
	{
	}

	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		ItemId = GetValue<uint>("mst_item_id");
		Count = GetValue<int>("count");
	}
}
