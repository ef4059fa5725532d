// 回復の応答 (the new battle log from the heal turn on, and the heal's cost)
public class HealResponse : DataReader
{
	/// <summary>
	/// Holds only the heal's cost, read as an int from the cost key.
	/// </summary>
	public class HealInfo : DataReader
	{
		public HealInfo(object rawValue) : base(rawValue) { }
		public int Cost { get; private set; }

		public override void LoadRawValue(object rawValue)
		{
			base.LoadRawValue(rawValue);
			Cost = GetValue<int>("cost");
		}
	}

	public HealResponse(object rawValue) : base(rawValue) { }
	public BattleSetupData BattleData { get; private set; }
	public HealInfo HealData { get; private set; }

	public override void LoadRawValue(object rawValue)
	{
		base.LoadRawValue(rawValue);
		// BattleData is built from whatever the lookup returns, while HealData is left null when
		// healData is absent, so callers must check HealData before reading Cost.
		BattleData = new BattleSetupData(GetValue<object>("battleData"));
		object heal = GetValue<object>("healData");
		HealData = heal != null ? new HealInfo(heal) : null;
	}
}
