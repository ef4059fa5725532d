/// <summary>
/// Holds one reward entry: LoadRawValue wraps the "reward" value in a RewardPresentEntry on every
/// load, key present or not, and keeps "point" as a string.
/// </summary>
public class RewardData : DataReader
{
	private RewardPresentEntry reward;

	private string point;

	public RewardData()
	{
	}

	public string Point
	{
		get
		{
			return point;
		}
		private set
		{
			point = value;
		}
	}

	public RewardPresentEntry Reward
	{
		get
		{
			return reward;
		}
		private set
		{
			reward = value;
		}
	}

	public RewardData(object rawValue)
		: base(rawValue)
	{
	}

	public override void LoadRawValue(object rawValue)
	{
		base.LoadRawValue(rawValue);
		Reward = new RewardPresentEntry(GetValue<object>("reward"));
		Point = GetValue<string>("point");
	}
}
