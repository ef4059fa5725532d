/// <summary>
/// Reads one union gacha entry: its id from mst_union_id, and its single and multi data as
/// GachaDetail objects. The property and accessor members below each return one of those three
/// loaded values.
/// </summary>
public class UnionItemInfo : DataReader {
	public uint ItemId { get; private set; }

	public GachaDetail PrimaryData { get; private set; }

	public GachaDetail SecondaryData { get; private set; }

	// Other names the gacha screens read them by: the id, the single ("Primary") and the multi ("Secondary") draw.
	public uint GetItemId() => ItemId;
	public uint ReadItemId() => ItemId;
	public uint ReadItemIdCopy() => ItemId;
	public uint ReadItemIdCopy2() => ItemId;
	public GachaDetail GetPrimaryData() => PrimaryData;
	public GachaDetail ReadPrimaryData() => PrimaryData;
	public GachaDetail ReadPrimaryDataCopy() => PrimaryData;
	public GachaDetail ReadPrimaryDataCopy2() => PrimaryData;
	/// <summary>
	/// HEMNPGACAJF and NOABIEOJFIA are properties, while the other aliases are methods, so callers
	/// use them without parentheses.
	/// </summary>
	public GachaDetail HEMNPGACAJF => PrimaryData;
	public GachaDetail HAKALDKINLN() => PrimaryData;
	public GachaDetail AECBAJIJOAH() => PrimaryData;
	public GachaDetail NOABIEOJFIA => SecondaryData;
	public GachaDetail OCDACILOKCK() => SecondaryData;
	public GachaDetail ANMKFJEKIDC() => SecondaryData;
	public GachaDetail GJMMOMEMNND() => SecondaryData;

	public UnionItemInfo() {
	}

	public UnionItemInfo(object dict) : base(dict) {
	}

	public override void LoadRawValue(object dict) {
		base.LoadRawValue(dict);
		ItemId = this.GetValue<uint>("mst_union_id");
		// Unlike GachaInfo, neither key is checked with HasDataKey, so both GachaDetail objects
		// are constructed on every load.
		PrimaryData = new GachaDetail(this.GetValue<object>("single"));
		SecondaryData = new GachaDetail(this.GetValue<object>("multi"));
	}
}
