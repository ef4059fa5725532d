/// <summary>
/// Holds one event story entry read from a keyed raw record. LoadRawValue hands the raw object to
/// the base reader, then pulls each column by name into the backing fields. Every property has a
/// private setter, so LoadRawValue is the only code in this class that changes a field. The many
/// Get, Peek, Fetch, Read, Query and Current methods add no logic: each one returns one of those
/// fields as it stands.
/// </summary>
public class EventStoryRecord : DataReader {
	private uint eventStoryId;

	private string eventDescription;

	private uint storyId;

	private string backgroundImage;

	private string listImage;

	private string storyTitle;

	private string storySubTitle;

	private System.DateTime startTime;

	private System.DateTime endTime;

	private bool isNew;

	private string eventTime;

	/// <summary>
	/// Call this before reading any value, because until then the fields keep their type defaults.
	/// Calling it again overwrites every field with the new record's columns.
	/// </summary>
	public override void LoadRawValue(object IKBIJCEGAAI)
	{
		base.LoadRawValue(IKBIJCEGAAI);
		EventStoryId = GetValue<uint>("mst_event_story_id");
		EventDescription = GetValue<string>("event_desc");
		StoryId = GetValue<uint>("story_id");
		BackgroundImage = GetValue<string>("background_image");
		ListImage = GetValue<string>("list_image");
		StoryTitle = GetValue<string>("story_title");
		StorySubTitle = GetValue<string>("story_sub_title");
		// start_time and end_time are read as DateTime values. event_time, read below, is a
		// separate string column and is not built from them.
		StartTime = GetValue<System.DateTime>("start_time");
		EndTime = GetValue<System.DateTime>("end_time");
		// The new flag alone goes through ReadBoolFlagC instead of GetValue, so its conversion
		// rule belongs to the base class.
		IsNew = ReadBoolFlagC("new_flg");
		EventTime = GetValue<string>("event_time");
	}

	// The story id read under the names the story handlers use.
	public uint StoryData { get { return StoryId; } }
	/// <summary>
	/// These three return the same StoryId with no lookup, so "first", "latest" and "current"
	/// always agree for a record.
	/// </summary>
	public uint GetFirstStory() { return StoryId; }
	public uint GetLatestStory() { return StoryId; }
	public uint GetCurrentStory() { return StoryId; }

	public string GetBackgroundImage()
	{
		return backgroundImage;
	}

	public string PeekBackgroundImage()
	{
		return backgroundImage;
	}

	public string BackgroundImage
	{
		get
		{
			return backgroundImage;
		}
		private set
		{
			backgroundImage = value;
		}
	}

	public System.DateTime StartTime
	{
		get
		{
			return startTime;
		}
		private set
		{
			startTime = value;
		}
	}

	public string FetchBackgroundImage()
	{
		return backgroundImage;
	}

	public string GetEventDescription()
	{
		return eventDescription;
	}

	public string GetEventDescriptionText()
	{
		return eventDescription;
	}

	public string GetStoryTitle()
	{
		return storyTitle;
	}

	public string StoryTitle
	{
		get
		{
			return storyTitle;
		}
		private set
		{
			storyTitle = value;
		}
	}

	public System.DateTime EndTime
	{
		get
		{
			return endTime;
		}
		private set
		{
			endTime = value;
		}
	}

	public uint ReadEventStoryId()
	{
		return eventStoryId;
	}

	public uint GetEventStoryId()
	{
		return eventStoryId;
	}

	public System.DateTime GetStartTime()
	{
		return startTime;
	}

	public bool GetNewFlag()
	{
		return isNew;
	}

	public uint QueryStoryId()
	{
		return storyId;
	}

	public uint CurrentStoryId()
	{
		return storyId;
	}

	public string StorySubTitle
	{
		get
		{
			return storySubTitle;
		}
		private set
		{
			storySubTitle = value;
		}
	}

	public string PeekEventDescription()
	{
		return eventDescription;
	}

	public string ReadEventDescription()
	{
		return eventDescription;
	}

	public string ReadListImage()
	{
		return listImage;
	}

	public string FetchListImage()
	{
		return listImage;
	}

	public string CurrentListImage()
	{
		return listImage;
	}

	/// <summary>
	/// DateTime is a value type, so this and GetEndTime, PeekEndTime and GetEndTimeValue all return
	/// the same independent copy of endTime.
	/// </summary>
	public System.DateTime GetEndTimeCopy()
	{
		return endTime;
	}

	public System.DateTime GetEndTime()
	{
		return endTime;
	}

	public System.DateTime PeekEndTime()
	{
		return endTime;
	}

	public uint EventStoryId
	{
		get
		{
			return eventStoryId;
		}
		private set
		{
			eventStoryId = value;
		}
	}

	public System.DateTime GetEndTimeValue()
	{
		return endTime;
	}

	public uint PeekStoryId()
	{
		return storyId;
	}

	public uint FetchStoryId()
	{
		return storyId;
	}

	public uint ReadStoryId()
	{
		return storyId;
	}

	public uint GetStoryId()
	{
		return storyId;
	}

	public bool QueryNewFlag()
	{
		return isNew;
	}

	public string GetListImage()
	{
		return listImage;
	}

	public string QueryEventDescription()
	{
		return eventDescription;
	}

	public uint FetchEventStoryId()
	{
		return eventStoryId;
	}

	/// <summary>
	/// Without a later LoadRawValue call, the ids stay 0, the strings stay null, the times stay
	/// DateTime.MinValue and IsNew stays false.
	/// </summary>
	public EventStoryRecord()
	{
	}

	/// <summary>
	/// This constructor only forwards the raw object to the base constructor and reads no columns
	/// itself.
	/// </summary>
	public EventStoryRecord(object IKBIJCEGAAI)
		: base(IKBIJCEGAAI)
	{
	}

	public string EventDescription
	{
		get
		{
			return eventDescription;
		}
		private set
		{
			eventDescription = value;
		}
	}

	public uint StoryId
	{
		get
		{
			return storyId;
		}
		private set
		{
			storyId = value;
		}
	}

	public bool IsNew
	{
		get
		{
			return isNew;
		}
		private set
		{
			isNew = value;
		}
	}

	public string EventTime
	{
		get
		{
			return eventTime;
		}
		private set
		{
			eventTime = value;
		}
	}

	public string ListImage
	{
		get
		{
			return listImage;
		}
		private set
		{
			listImage = value;
		}
	}
}
