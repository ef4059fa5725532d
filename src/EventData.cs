/*
 * Parses an event payload into an optional point summary and an optional reward list, each read
 * through the DataReader helpers only when its key is present.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventData : DataReader
{
	public EventPointData eventPoint;

	public List<RewardData> eventRewards;

	public EventData(object rawValue)
		: base(rawValue)
	{
	}

	public EventData()
	{
		this.EventRewards = null;
		this.EventPoint = null;
	}

	public override void LoadRawValue(object rawValue)
	{
		base.LoadRawValue(rawValue);
		// Both are cleared first so reloading a payload that lacks a key leaves null rather than
		// the previous load's value.
		this.EventRewards = null;
		this.EventPoint = null;
		if (base.HasDataKey("eventPoint"))
		{
			this.EventPoint = new EventPointData(base.GetValue<object>("eventPoint"));
		}
		if (base.HasDataKey("eventReward"))
		{
			this.EventRewards = base.GetObjectList<RewardData>("eventReward", null);
		}
	}

	public List<RewardData> EventRewards
	{
		get
		{
			return this.eventRewards;
		}
		set
		{
			this.eventRewards = value;
		}
	}

	public EventPointData EventPoint
	{
		get
		{
			return this.eventPoint;
		}
		set
		{
			this.eventPoint = value;
		}
	}
}
