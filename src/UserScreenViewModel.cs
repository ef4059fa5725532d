public class UserScreenViewModel : ScreenViewModel
{
	public uint UserId { get; private set; }
	/// <summary>The beginner mission detail id (UserId) as the mission menu names it.</summary>
	public uint EFDLJBMENOF { get { return UserId; } }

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
