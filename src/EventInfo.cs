/*
 * Holds one event record, filled from a raw source object by LoadRawValue, which reads each value
 * by its key through the inherited DataReader helpers. Every property has a private setter, so
 * outside code can only read what the last load stored.
 */
using System;

public class EventInfo : DataReader
{
	private uint eventId;

	private int eventType;

	private string bannerImage;

	private bool isNewFlag;

	private DateTime startTime;

	private long sortOrder;

	private string eventName;

	public EventInfo()
	{
	}

	public EventInfo(object source) : base(source)
	{
	}

	public int EventType
	{
		get
		{
			return this.eventType;
		}
		private set
		{
			this.eventType = value;
		}
	}

	public override void LoadRawValue(object source)
	{
		// The base load runs first; each line after it copies one keyed value from the source into
		// a property, and the ID comes from the mstEventID key.
		base.LoadRawValue(source);
		this.EventId = this.GetValue<uint>("mstEventID");
		this.EventType = this.GetValue<int>("eventType");
		this.BannerImage = this.GetValue<string>("bannerImage");
		// The new flag is read with ReadBoolFlagC rather than GetValue<bool>, so that helper
		// decides how the stored value becomes a bool.
		this.IsNewFlag = this.ReadBoolFlagC("newflag");
		this.StartTime = this.GetValue<DateTime>("startTime");
		this.SortOrder = this.GetValue<long>("sort");
		this.EventName = this.GetValue<string>("eventName");
	}

	public string BannerImage
	{
		get
		{
			return this.bannerImage;
		}
		private set
		{
			this.bannerImage = value;
		}
	}

	public bool IsNewFlag
	{
		get
		{
			return this.isNewFlag;
		}
		private set
		{
			this.isNewFlag = value;
		}
	}

	public DateTime StartTime
	{
		get
		{
			return this.startTime;
		}
		private set
		{
			this.startTime = value;
		}
	}

	public long SortOrder
	{
		get
		{
			return this.sortOrder;
		}
		private set
		{
			this.sortOrder = value;
		}
	}

	public string EventName
	{
		get
		{
			return this.eventName;
		}
		private set
		{
			this.eventName = value;
		}
	}

	public uint EventId
	{
		get
		{
			return this.eventId;
		}
		private set
		{
			this.eventId = value;
		}
	}
}
