public class UserScreenViewModel : ScreenViewModel
{
	public uint UserId { get; private set; }

	public UserScreenViewModel()
	{
	}

	public UserScreenViewModel(object data)
		: base(data)
	{
	}

	public override void LoadRawValue(object data)
	{
		// Base fields load first, so this reads only the detail record identifier.
		base.LoadRawValue(data);
		UserId = this.GetValue<uint>("mst_beginner_mission_detail_id");
	}
}
