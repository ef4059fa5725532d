/*
 * Reads five string fields of an event's point result from a raw payload, storing each under a
 * property name that differs from its source key, such as "befPoint" into BeforePoint. Read-only
 * aliases then expose the same five values under further names.
 */
using UnityEngine;

public class EventPointData : DataReader
{
	private string getPointText;

	private string getBeforePointText;

	private string multipleText;

	private string beforePoint;

	private string afterPoint;

	public override void LoadRawValue(object rawValue)
	{
		// Every key is read without a presence check, unlike EventData, so each load overwrites
		// all five fields.
		base.LoadRawValue(rawValue);
		this.GetPointText = base.GetValue<string>("getPointText");
		this.GetBeforePointText = base.GetValue<string>("getBefPointText");
		this.MultipleText = base.GetValue<string>("multipleText");
		this.BeforePoint = base.GetValue<string>("befPoint");
		this.AfterPoint = base.GetValue<string>("aftPoint");
	}

	public string MultipleText
	{
		get
		{
			return this.multipleText;
		}
		private set
		{
			this.multipleText = value;
		}
	}

	// The names the result page reads them under
	public string DeltaPoint { get { return GetPointText; } }
	/// <summary>
	/// Each alias only forwards to a backing property, so EventId yields the "getBefPointText" text
	/// and totalPoint the "aftPoint" text.
	/// </summary>
	public string EventId { get { return GetBeforePointText; } }
	public string masterId { get { return MultipleText; } }
	public string Point { get { return BeforePoint; } }
	public string totalPoint { get { return AfterPoint; } }

	public EventPointData()
	{
	}

	public EventPointData(object rawValue)
		: base(rawValue)
	{
	}

	public string GetBeforePointText
	{
		get
		{
			return this.getBeforePointText;
		}
		private set
		{
			this.getBeforePointText = value;
		}
	}

	public string GetPointText
	{
		get
		{
			return this.getPointText;
		}
		private set
		{
			this.getPointText = value;
		}
	}

	public string BeforePoint
	{
		get
		{
			return this.beforePoint;
		}
		private set
		{
			this.beforePoint = value;
		}
	}

	public string AfterPoint
	{
		get
		{
			return this.afterPoint;
		}
		private set
		{
			this.afterPoint = value;
		}
	}
}
