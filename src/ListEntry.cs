/// <summary>
/// Holds one list record (an id, a reward type, value and count, a message, a date and a date
/// colour), filled in by LoadRawValue from named fields read through GetValue; all setters are
/// private, so the values change only there.
/// </summary>
public class ListEntry : DataReader
{
	private const string DefaultDateColor = "AA630A";

	private uint id;
	private uint rewardType;
	private uint rewardTypeValue;
	private uint rewardCount;
	private string message;
	private string date;
	private string dateColor;

	public ListEntry()
	{
	}

	public string DateColor
	{
		get
		{
			return dateColor;
		}
		private set
		{
			dateColor = value;
		}
	}

	public uint RewardType
	{
		get
		{
			return rewardType;
		}
		private set
		{
			rewardType = value;
		}
	}

	public uint Id
	{
		get
		{
			return id;
		}
		private set
		{
			id = value;
		}
	}

	public override void LoadRawValue(object raw)
	{
		base.LoadRawValue(raw);
		// The four numeric fields arrive as strings and pass through uint.Parse, so a null,
		// negative or non-numeric value throws and stops loading partway, leaving the earlier
		// fields already assigned.
		Id = uint.Parse(GetValue<string>("ID"));
		RewardType = uint.Parse(GetValue<string>("rewardType"));
		RewardTypeValue = uint.Parse(GetValue<string>("rewardTypeValue"));
		RewardCount = uint.Parse(GetValue<string>("rewardCount"));
		Message = GetValue<string>("message");
		Date = GetValue<string>("date");
		DateColor = GetValue<string>("date_color");
		// A null or empty date_color falls back to DefaultDateColor; any non-empty value is kept
		// as given, with no check of its format.
		if (string.IsNullOrEmpty(DateColor))
		{
			DateColor = DefaultDateColor;
		}
	}

	public string Message
	{
		get
		{
			return message;
		}
		private set
		{
			message = value;
		}
	}

	public uint RewardTypeValue
	{
		get
		{
			return rewardTypeValue;
		}
		private set
		{
			rewardTypeValue = value;
		}
	}

	public string Date
	{
		get
		{
			return date;
		}
		private set
		{
			date = value;
		}
	}

	public ListEntry(object raw)
		: base(raw)
	{
	}

	public uint RewardCount
	{
		get
		{
			return rewardCount;
		}
		private set
		{
			rewardCount = value;
		}
	}
}
