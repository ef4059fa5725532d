/*
 * Holds a notice's title and its start and end dates, read by key from a raw source in
 * LoadRawValue; the setters are private, so only a load changes them.
 */
using System;

public class NoticeInfo : DataReader
{
	private string title;

	private DateTime startDate;

	private DateTime endDate;

	public NoticeInfo()
	{
	}

	public NoticeInfo(object source) : base(source)
	{
	}

	public override void LoadRawValue(object source)
	{
		base.LoadRawValue(source);
		this.Title = this.GetValue<string>("title");
		// These date keys are snake_case (start_time, end_time), unlike the startTime key that
		// EventInfo reads.
		this.StartDate = this.GetValue<DateTime>("start_time");
		this.EndDate = this.GetValue<DateTime>("end_time");
	}

	public string Title
	{
		get
		{
			return this.title;
		}
		private set
		{
			this.title = value;
		}
	}

	public DateTime StartDate
	{
		get
		{
			return this.startDate;
		}
		private set
		{
			this.startDate = value;
		}
	}

	public DateTime EndDate
	{
		get
		{
			return this.endDate;
		}
		private set
		{
			this.endDate = value;
		}
	}
}
