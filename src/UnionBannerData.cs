/// <summary>
/// Holds a banner's title, body, button text and union ID, which LoadRawValue reads by key from raw
/// data.
/// </summary>
public class UnionBannerData : DataReader
{
	public string Title { get; private set; }

	public string Body { get; private set; }

	public uint UnionId { get; private set; }

	public string ButtonText { get; private set; }

	public UnionBannerData()
	{
	}

	public UnionBannerData(object data) : base(data)
	{
	}

	public override void LoadRawValue(object data)
	{
		// The base class loads the raw data before the four keyed reads below.
		base.LoadRawValue(data);
		Title = this.GetValue<string>("correlationTitle");
		Body = this.GetValue<string>("correlationTxt");
		UnionId = this.GetValue<uint>("mstUnionID");
		ButtonText = this.GetValue<string>("buttonTxt");
	}
}
