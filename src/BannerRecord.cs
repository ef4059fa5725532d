using System;

/// <summary>
/// Holds one banner row read from a keyed payload; LoadRawValue fills all seven fields after the
/// base class has taken the payload, and every getter below just hands one of those fields back.
/// </summary>
public class BannerRecord : DataReader
{
	public enum BannerPosition
	{
		/// <summary>
		/// The explicit values start at 1, so an int left at zero matches neither member.
		/// </summary>
		BOTTOM=1,
		TOP=2
	}

	/// <summary>
	/// Setters are private, so values change only through the read methods in this class.
	/// </summary>
	public uint BannerId
	{
		get
		{
			return this.bannerId;
		}
		private set
		{
			this.bannerId = value;
		}
	}

	public int BannerType
	{
		get
		{
			return this.bannerType;
		}
		private set
		{
			this.bannerType = value;
		}
	}

	public int SortNo
	{
		get
		{
			return this.sortNo;
		}
		private set
		{
			this.sortNo = value;
		}
	}

	public string ImagePath
	{
		get
		{
			return this.imagePath;
		}
		private set
		{
			this.imagePath = value;
		}
	}

	public string LinkUrl
	{
		get
		{
			return this.linkUrl;
		}
		private set
		{
			this.linkUrl = value;
		}
	}

	/// <summary>
	/// Holds default(DateTime), which is DateTime.MinValue, when the payload had no start time; a
	/// payload that really carried MinValue cannot be told apart from that case.
	/// </summary>
	public DateTime StartDateTime
	{
		get
		{
			return this.startDateTime;
		}
		private set
		{
			this.startDateTime = value;
		}
	}

	public DateTime EndDateTime
	{
		get
		{
			return this.endDateTime;
		}
		private set
		{
			this.endDateTime = value;
		}
	}

	/// <summary>
	/// Each Get method below returns one backing field with no side effects, so calling one before
	/// any read yields zero, null or default(DateTime).
	/// </summary>
	public uint GetBannerIdOf()
	{
		return this.bannerId;
	}

	public string GetLinkUrlFromBanner()
	{
		return this.linkUrl;
	}

	public int GetBannerTypeFromBanner()
	{
		return this.bannerType;
	}

	public DateTime GetStartDateTimeFromRead()
	{
		return this.startDateTime;
	}

	public string GetLinkUrlFromRead()
	{
		return this.linkUrl;
	}

	public DateTime GetStartDateTimeValue()
	{
		return this.startDateTime;
	}

	public string GetLinkUrlOf()
	{
		return this.linkUrl;
	}

	public int GetBannerTypeFromRecord()
	{
		return this.bannerType;
	}

	public int GetSortNoFromRecord()
	{
		return this.sortNo;
	}

	public string GetImagePathOf4()
	{
		return this.imagePath;
	}

	public DateTime GetStartDateTimeOf2()
	{
		return this.startDateTime;
	}

	public uint GetBannerIdValue()
	{
		return this.bannerId;
	}

	public string GetImagePath()
	{
		return this.imagePath;
	}

	public string GetImagePathOf()
	{
		return this.imagePath;
	}

	public int GetBannerTypeOf2()
	{
		return this.bannerType;
	}

	public int GetBannerTypeOf3()
	{
		return this.bannerType;
	}

	public uint GetBannerIdFromRecord()
	{
		return this.bannerId;
	}

	public DateTime GetStartDateTimeOf3()
	{
		return this.startDateTime;
	}

	public int GetBannerTypeFromRead()
	{
		return this.bannerType;
	}

	public DateTime GetEndDateTimeOf2()
	{
		return this.endDateTime;
	}

	public DateTime GetEndDateTimeFromSource()
	{
		return this.endDateTime;
	}

	public DateTime GetEndDateTimeOf4()
	{
		return this.endDateTime;
	}

	public DateTime GetStartDateTimeOf()
	{
		return this.startDateTime;
	}

	public DateTime GetEndDateTimeOf5()
	{
		return this.endDateTime;
	}

	public DateTime GetStartDateTimeOf4()
	{
		return this.startDateTime;
	}

	public DateTime GetStartDateTimeFromRecord()
	{
		return this.startDateTime;
	}

	public string GetLinkUrlAgain()
	{
		return this.linkUrl;
	}

	public string GetLinkUrlOf4()
	{
		return this.linkUrl;
	}

	public int GetSortNoOf3()
	{
		return this.sortNo;
	}

	public int GetBannerType()
	{
		return this.bannerType;
	}

	public string GetImagePathOf2()
	{
		return this.imagePath;
	}

	public int GetBannerTypeOf4()
	{
		return this.bannerType;
	}

	public string GetLinkUrlOf2()
	{
		return this.linkUrl;
	}

	public string GetLinkUrlOf3()
	{
		return this.linkUrl;
	}

	public string GetImagePathFromRead()
	{
		return this.imagePath;
	}

	public DateTime GetEndDateTimeFromRecord()
	{
		return this.endDateTime;
	}

	public DateTime ReadEndDateTime()
	{
		return this.endDateTime;
	}

	public DateTime GetEndDateTimeOf()
	{
		return this.endDateTime;
	}

	public int GetBannerTypeOf()
	{
		return this.bannerType;
	}

	public DateTime GetEndDateTime()
	{
		return this.endDateTime;
	}

	public DateTime GetEndDateTimeValue()
	{
		return this.endDateTime;
	}

	public string GetLinkUrlValue()
	{
		return this.linkUrl;
	}

	public string GetLinkUrlFromRecord()
	{
		return this.linkUrl;
	}

	public string GetLinkUrlOfValue()
	{
		return this.linkUrl;
	}

	/// <summary>
	/// Backing fields start as zero, null and default(DateTime) until a read method assigns them.
	/// </summary>
	private uint bannerId;

	private int bannerType;

	private int sortNo;

	private string imagePath;

	private string linkUrl;
	
	private DateTime startDateTime;

	private DateTime endDateTime;

	/// <summary>
	/// The payload goes to the DataReader constructor; this body sets none of the fields itself.
	/// </summary>
	public BannerRecord(object payload) : base(payload)
    {
	}

	/// <summary>
	/// Leaves every field at its default until a read method is called.
	/// </summary>
	public BannerRecord()
	{
	}

	/// <summary>
	/// Fills the fields in the same order as LoadRawValue but with its own keys, and hands the
	/// payload to the base through SetRawPayload rather than LoadRawValue before reading.
	/// </summary>
	public virtual void ReadPopupFields(object payload)
	{
		base.SetRawPayload(payload);
		this.BannerId = this.GetValue<uint>("PopupStillFilter");
		this.BannerType = this.GetValue<int>("Base Layer.PersonalMAP");
		this.SortNo = this.GetValue<int>("id_token");
		this.ImagePath = this.GetValue<string>("getDecorView");
		this.LinkUrl = this.GetValue<string>("abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789<>=/().,");
		// Each date is read only when its guard passes; otherwise it is reset to
		// default(DateTime), so a reused record does not keep a date from an earlier payload.
		if (this.IsEmptyOrHasKey("option_gameoption_off"))
		{
			this.StartDateTime = this.GetValue<DateTime>("wait");
		}
		else
		{
			this.StartDateTime = default(DateTime);
		}
		if (this.IsKeyMissingOrTrue("voiceDownloadData"))
		{
			this.EndDateTime = this.GetValue<DateTime>("charaVoiceFileName");
		}
		else
		{
			this.EndDateTime = default(DateTime);
		}
	}

	/// <summary>
	/// Another keyed variant of the same read; the payload goes through base.LoadRawValue, not this
	/// class's override, so the standard keys are not read first.
	/// </summary>
	public virtual void ReadTipsFields(object payload)
	{
		base.LoadRawValue(payload);
		this.BannerId = this.GetValue<uint>("tips_desc");
		this.BannerType = this.GetValue<int>("common_revieve_popup_msg");
		this.SortNo = this.GetValue<int>("000000000");
		this.ImagePath = this.GetValue<string>("十");
		this.LinkUrl = this.GetValue<string>("0000");
		// Same guard-then-reset pattern as above, with a different base check for each of the two
		// dates.
		if (this.HasKeyOrFalse("Up"))
		{
			this.StartDateTime = this.GetValue<DateTime>("id");
		}
		else
		{
			this.StartDateTime = default(DateTime);
		}
		if (this.IsNullOrHasKey("access_token"))
		{
			this.EndDateTime = this.GetValue<DateTime>("battle_result_eventpoint_text");
		}
		else
		{
			this.EndDateTime = default(DateTime);
		}
	}

	/// <summary>
	/// The base call runs first so that GetValue reads from the new payload; each key is then read
	/// in turn.
	/// </summary>
	public override void LoadRawValue(object payload)
	{
		base.LoadRawValue(payload);
		// The mst_banner_id key maps to BannerId; the other keys match their property names.
		this.BannerId = this.GetValue<uint>("mst_banner_id");
		this.BannerType = this.GetValue<int>("banner_type");
		this.SortNo = this.GetValue<int>("sort_no");
		this.ImagePath = this.GetValue<string>("image_path");
		this.LinkUrl = this.GetValue<string>("link_url");
		// Dates are optional: with no start_datetime key, StartDateTime becomes default(DateTime)
		// instead of keeping the old value. For example, a payload with only end_datetime gives a
		// MinValue start and a real end.
		if (this.HasDataKey("start_datetime"))
		{
			this.StartDateTime = this.GetValue<DateTime>("start_datetime");
		}
		else
		{
			this.StartDateTime = default(DateTime);
		}
		// The end date follows the same rule on its own key, so either date can be missing
		// independently.
		if (this.HasDataKey("end_datetime"))
		{
			this.EndDateTime = this.GetValue<DateTime>("end_datetime");
		}
		else
		{
			this.EndDateTime = default(DateTime);
		}
	}
}
