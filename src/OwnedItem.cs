/// <summary>
/// Turns one raw record into unsigned fields: once the base loader has taken the data, each
/// property is read by its key, with mst_item_id giving ItemId and user_id giving UserId.
/// </summary>
public class OwnedItem : DataReader {
    public uint Id { get; private set; }

    public uint UserId { get; private set; }

    public uint ItemId { get; private set; }

    public uint Count { get; private set; }

    public OwnedItem() {
    }

    public OwnedItem(object data) : base(data) {
    }

    public override void LoadRawValue(object data) {
        base.LoadRawValue(data);
        this.Id = base.GetValue<uint>("id");
        this.UserId = base.GetValue<uint>("user_id");
        this.ItemId = base.GetValue<uint>("mst_item_id");
        this.Count = base.GetValue<uint>("count");
    }
}
