/*
 * Holds one reward-and-present record read from raw data: LoadRawValue runs the base loader, then
 * fills six numeric fields by key through GetValue. Reward fields stay publicly settable and are
 * also exposed through alias getters, while present fields can only be set from inside the class;
 * Image and Text are never loaded here and must be assigned by callers.
 */
using UnityEngine;

public class RewardPresentEntry : DataReader
{
	private int rewardType;

	private uint rewardValue;

	private int rewardCount;

	private int presentType;

	private uint presentValue;

	private int presentCount;

	private Sprite image;

	private string text;

	public int RewardType
	{
		get
		{
			return rewardType;
		}
		set
		{
			rewardType = value;
		}
	}

	public uint RewardValue
	{
		get
		{
			return rewardValue;
		}
		set
		{
			rewardValue = value;
		}
	}

	public int RewardCount
	{
		get
		{
			return rewardCount;
		}
		set
		{
			rewardCount = value;
		}
	}

	public int PresentType
	{
		get
		{
			return presentType;
		}
		// Private setter, so only this class, through LoadRawValue, changes the present fields.
		private set
		{
			presentType = value;
		}
	}

	public uint PresentValue
	{
		get
		{
			return presentValue;
		}
		private set
		{
			presentValue = value;
		}
	}

	public int PresentCount
	{
		get
		{
			return presentCount;
		}
		private set
		{
			presentCount = value;
		}
	}

	public Sprite Image
	{
		get
		{
			return image;
		}
		set
		{
			image = value;
		}
	}

	public string Text
	{
		get
		{
			return text;
		}
		set
		{
			text = value;
		}
	}

	// The reward read under the names the mission items use.
	public int Type { get { return RewardType; } }
	public int Category { get { return RewardType; } }
	public uint Id { get { return RewardValue; } }
	public int Num { get { return RewardCount; } }
	public int Count { get { return RewardCount; } }
	/// <summary>
	/// These three repeat the value, type and count getters under further names.
	/// </summary>
	public uint DLAFFDHBLEC { get { return RewardValue; } }
	public int OBFANKHCJHM { get { return RewardType; } }
	public int PNCFEDPNHFI { get { return RewardCount; } }

	public RewardPresentEntry(object data)
		: base(data)
	{
	}

	/// <summary>
	/// Leaves every field at its default, zero or null, until LoadRawValue runs.
	/// </summary>
	public RewardPresentEntry()
	{
	}

	public override void LoadRawValue(object data)
	{
		// Base processing comes first; the reward value comes from the reward_type_value key.
		base.LoadRawValue(data);
		RewardType = GetValue<int>("reward_type");
		RewardValue = GetValue<uint>("reward_type_value");
		RewardCount = GetValue<int>("reward_count");
		PresentType = GetValue<int>("present_type");
		PresentValue = GetValue<uint>("present_value");
		PresentCount = GetValue<int>("present_count");
	}
}
