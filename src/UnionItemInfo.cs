public class UnionItemInfo : DataReader {
	public uint ItemId { get; private set; }

	public GachaDetail PrimaryData { get; private set; }

	public GachaDetail SecondaryData { get; private set; }

	public UnionItemInfo() {
	}

	public UnionItemInfo(object dict) : base(dict) {
	}

	public override void LoadRawValue(object dict) {
		base.LoadRawValue(dict);
		// Both keys are read without a HasDataKey check, unlike GachaInfo. "single" maps to
		// PrimaryData and "multi" maps to SecondaryData.
		ItemId = this.GetValue<uint>("mst_union_id");
		PrimaryData = new GachaDetail(this.GetValue<object>("single"));
		SecondaryData = new GachaDetail(this.GetValue<object>("multi"));
	}
}
