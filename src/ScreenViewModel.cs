/// <summary>
/// Reads a raw data object's reward data, receive type and mission name into typed, privately set
/// properties when loaded.
/// </summary>
public class ScreenViewModel : DataReader
{
	public RewardPresentEntry Label { get; private set; }

	public ClearStatus Mode { get; private set; }

	public string Title { get; private set; }

	public ScreenViewModel()
	{
	}

	public ScreenViewModel(object data)
		: base(data)
	{
	}

	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		Label = new RewardPresentEntry(this.GetValue<object>("rewardData"));
		// Casting an int to ClearStatus never checks its range, so an unlisted number stays an
		// unnamed enum value.
		Mode = (ClearStatus)this.GetValue<int>("receive_type");
		Title = this.GetValue<string>("mission_name");
	}
}
