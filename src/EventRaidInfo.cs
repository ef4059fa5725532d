/*
 * Holds one event raid's settings read from a DataReader. The constructor pulls every value by
 * key, and since the setters are private and only the constructor uses them, the fields do not
 * change afterwards. The many Get methods and the short-named properties are alternative read-only
 * views of the same fields, so several names return one value. The rule image list is the one
 * mutable part: every accessor hands out the same List instance, and it stays null when the source
 * has no rule_image key.
 */
using System;
using System.Collections.Generic;

public class EventRaidInfo
{
	/// <summary>
	/// Read from the eventPeriodType key in the constructor. Member order sets the underlying
	/// values, Befor = 0 through End = 3, so reordering changes what any numeric source value maps
	/// to.
	/// </summary>
	public enum EventPeriodType
	{
		Befor,
		Start,
		View,
		End
	}

	private uint raidId;

	private string raidName;

	private string raidDescription;

	private int raidItemType;

	private uint raidItemValue;

	private string backgroundImage;

	private string bannerImage;

	private uint gachaDisplayId;

	/// <summary>
	/// Null unless the source had a rule_image key; otherwise it gets one entry for each piece the
	/// reader splits out.
	/// </summary>
	private List<string> ruleImages;

	private DateTime startTime;

	private DateTime endTime;

	private DateTime rankingDeliveryTime;

	private DateTime viewEndTime;

	private string eventTimeText;

	private EventPeriodType periodType;

	private bool openEventStory;

	public uint RaidId
	{
		get
		{
			return raidId;
		}
		private set
		{
			raidId = value;
		}
	}

	public string RaidName
	{
		get
		{
			return raidName;
		}
		private set
		{
			raidName = value;
		}
	}

	public string RaidDescription
	{
		get
		{
			return raidDescription;
		}
		private set
		{
			raidDescription = value;
		}
	}

	public int RaidItemType
	{
		get
		{
			return raidItemType;
		}
		private set
		{
			raidItemType = value;
		}
	}

	public uint RaidItemValue
	{
		get
		{
			return raidItemValue;
		}
		private set
		{
			raidItemValue = value;
		}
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

	public string BannerImage
	{
		get
		{
			return bannerImage;
		}
		private set
		{
			bannerImage = value;
		}
	}

	public uint GachaDisplayId
	{
		get
		{
			return gachaDisplayId;
		}
		private set
		{
			gachaDisplayId = value;
		}
	}

	public List<string> RuleImages
	{
		get
		{
			return ruleImages;
		}
		private set
		{
			ruleImages = value;
		}
	}

	public DateTime StartTime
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

	public DateTime EndTime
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

	public DateTime RankingDeliveryTime
	{
		get
		{
			return rankingDeliveryTime;
		}
		private set
		{
			rankingDeliveryTime = value;
		}
	}

	public DateTime ViewEndTime
	{
		get
		{
			return viewEndTime;
		}
		private set
		{
			viewEndTime = value;
		}
	}

	public string EventTimeText
	{
		get
		{
			return eventTimeText;
		}
		private set
		{
			eventTimeText = value;
		}
	}

	public EventPeriodType PeriodType
	{
		get
		{
			return periodType;
		}
		private set
		{
			periodType = value;
		}
	}

	public bool OpenEventStory
	{
		get
		{
			return openEventStory;
		}
		private set
		{
			openEventStory = value;
		}
	}

	// Names the coop top screen reads them by.
	public string NANEGLMPPOD => EventTimeText;
	public string MKOGHOJBNKL => BackgroundImage;
	public string AELNEMINFHN => BannerImage;
	public bool ONLKJJCGLLH => OpenEventStory;

	/// <summary>
	/// Several of the following methods return one field under different names: raidId has three,
	/// raidDescription four and eventTimeText three. Changing a field's meaning therefore changes
	/// every one of them.
	/// </summary>
	public string GetBannerImage()
	{
		return bannerImage;
	}

	public string GetBackgroundImage()
	{
		return backgroundImage;
	}

	/// <summary>
	/// Returns the live list, not a copy, so a caller's edits are seen by all other readers; it is
	/// null when rule_image was absent.
	/// </summary>
	public List<string> GetRuleImageList()
	{
		return ruleImages;
	}

	public string GetEventTime()
	{
		return eventTimeText;
	}

	public uint GetRaidItemValue()
	{
		return raidItemValue;
	}

	public uint GetRaidId()
	{
		return raidId;
	}

	public DateTime GetRankingDeliveryTime()
	{
		return rankingDeliveryTime;
	}

	public bool GetOpenEventStory()
	{
		return openEventStory;
	}

	public EventPeriodType GetPeriodType()
	{
		return periodType;
	}

	public uint GetRaidItemValueAlt()
	{
		return raidItemValue;
	}

	public bool IsOpenEventStory()
	{
		return openEventStory;
	}

	public uint GetRaidIdValue()
	{
		return raidId;
	}

	public DateTime GetEndTime()
	{
		return endTime;
	}

	public uint GetRaidIdNumber()
	{
		return raidId;
	}

	public List<string> GetRuleImages()
	{
		return ruleImages;
	}

	public EventPeriodType GetPeriodTypeValue()
	{
		return periodType;
	}

	public int GetRaidItemTypeValue()
	{
		return raidItemType;
	}

	public string GetRaidDescription()
	{
		return raidDescription;
	}

	public string GetRaidDescriptionText()
	{
		return raidDescription;
	}

	public string GetRaidNameText()
	{
		return raidName;
	}

	public string GetRaidNameLabel()
	{
		return raidName;
	}

	public string GetBackgroundImageValue()
	{
		return backgroundImage;
	}

	public uint GetGachaDisplayIdValue()
	{
		return gachaDisplayId;
	}

	public DateTime GetRankingTime()
	{
		return rankingDeliveryTime;
	}

	public string GetEventTimeText()
	{
		return eventTimeText;
	}

	public string GetRaidDescriptionLabel()
	{
		return raidDescription;
	}

	public bool GetOpenEventStoryFlag()
	{
		return openEventStory;
	}

	public EventPeriodType GetPeriodTypeLabel()
	{
		return periodType;
	}

	public string GetBackgroundImageName()
	{
		return backgroundImage;
	}

	public int GetRaidItemTypeCode()
	{
		return raidItemType;
	}

	public string GetEventTimeValue()
	{
		return eventTimeText;
	}

	public DateTime GetViewEndTimeValue()
	{
		return viewEndTime;
	}

	public string GetRaidDescriptionAlt()
	{
		return raidDescription;
	}

	/// <summary>
	/// Reads each value from source by key, one after another. Only rule_image and
	/// open_event_story_flg are checked with HasDataKey first, so what any other missing key yields
	/// depends on DataReader.GetValue.
	/// </summary>
	public EventRaidInfo(DataReader source)
	{
		RaidId = source.GetValue<uint>("mst_event_raid_id");
		RaidName = source.GetValue<string>("event_raid_name");
		RaidDescription = source.GetValue<string>("event_raid_desc");
		RaidItemType = source.GetValue<int>("raid_item_type");
		RaidItemValue = source.GetValue<uint>("raid_item_value");
		BannerImage = source.GetValue<string>("banner_image");
		GachaDisplayId = source.GetValue<uint>("mst_gacha_display_id");
		// RuleImages is created only when the key exists, so code reading it must handle null.
		if (source.HasDataKey("rule_image"))
		{
			RuleImages = new List<string>();
			// The delegate appends each piece the reader passes to it, so the list gets one entry
			// for each call.
			source.SplitByCommaInvoke("rule_image", delegate(string image)
			{
				RuleImages.Add(image);
			});
		}
		StartTime = source.GetValue<DateTime>("start_time");
		EndTime = source.GetValue<DateTime>("end_time");
		RankingDeliveryTime = source.GetValue<DateTime>("ranking_delivery_time");
		ViewEndTime = source.GetValue<DateTime>("view_end_time");
		// The raw name first goes through FormatAssetName; any extension is cut off at the end of
		// the constructor.
		BackgroundImage = NumberFormatter.FormatAssetName(source.GetValue<string>("background_image"));
		EventTimeText = source.GetValue<string>("event_time");
		PeriodType = source.GetValue<EventPeriodType>("eventPeriodType");
		// A missing flag defaults to true, so the event story counts as open unless the data says
		// otherwise.
		if (source.HasDataKey("open_event_story_flg"))
		{
			OpenEventStory = source.ReadBoolFlagC("open_event_story_flg");
		}
		else
		{
			OpenEventStory = true;
		}
		// Cuts at the first dot. For example, "bg_raid.png" becomes "bg_raid" and "a.b.png"
		// becomes "a"; a name without a dot is kept whole.
		if (BackgroundImage.Contains("."))
		{
			BackgroundImage = BackgroundImage.Substring(0, BackgroundImage.IndexOf("."));
		}
	}
}
