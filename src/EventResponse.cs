/*
 * Unpacks a raw response object into typed fields for an event screen: character messages,
 * banners, mission data, several boolean flags, background and script names, and optional movie
 * data. LoadRawValue reads each key through the DataReader helpers and stores it through private
 * setters, so outside code can only read the results. The favourite character id is kept in
 * UserSession rather than on the instance, so loading a response changes that shared value.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public class EventResponse : DataReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<CharacterRecord> charaMessages;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<BannerRecord> bannerDataList;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private ScreenDataRecord missionData;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isLoginBonus;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isInfoFlag;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isPresentFlag;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isBathTime;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<EventInfo> itemList;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string bgName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string biteMarkScript;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private EventNotice eventMovieData;

	public List<BannerRecord> BannerDataList
	{
		get
		{
			return bannerDataList;
		}
		private set
		{
			bannerDataList = value;
		}
	}
	public string BgName
	{
		get
		{
			return bgName;
		}
		private set
		{
			bgName = value;
		}
	}
	public string BiteMarkScript
	{
		get
		{
			return biteMarkScript;
		}
		private set
		{
			biteMarkScript = value;
		}
	}
	public bool IsInfoFlag
	{
		get
		{
			return isInfoFlag;
		}
		private set
		{
			isInfoFlag = value;
		}
	}
	public bool IsBathTime
	{
		get
		{
			return isBathTime;
		}
		private set
		{
			isBathTime = value;
		}
	}
	public EventNotice EventMovieData
	{
		get
		{
			return eventMovieData;
		}
		private set
		{
			eventMovieData = value;
		}
	}
	/// <summary>
	/// Hands the raw value to the DataReader constructor; the fields declared here are assigned
	/// only by LoadRawValue.
	/// </summary>
	public EventResponse(object rawValue)
		: base(rawValue)
	{
	}
	/// <summary>
	/// Sets no field itself, so until LoadRawValue runs, lists and strings read as null and flags
	/// as false.
	/// </summary>
	public EventResponse()
	{
	}
	public bool IsLoginBonus
	{
		get
		{
			return isLoginBonus;
		}
		private set
		{
			isLoginBonus = value;
		}
	}
	public bool IsPresentFlag
	{
		get
		{
			return isPresentFlag;
		}
		private set
		{
			isPresentFlag = value;
		}
	}
	public ScreenDataRecord MissionData
	{
		get
		{
			return missionData;
		}
		private set
		{
			missionData = value;
		}
	}
	public List<EventInfo> ItemList
	{
		get
		{
			return itemList;
		}
		private set
		{
			itemList = value;
		}
	}
	/// <summary>
	/// Reads and writes UserSession instead of a field of this object, so all EventResponse
	/// instances share one value and the most recent load decides it.
	/// </summary>
	public uint FavoriteCharaId
	{
		get
		{
			return UserSession.FavoriteCharaId;
		}
		private set
		{
			// one storage with the correlation chart's favourite
			UserSession.FavoriteCharaId = value;
		}
	}
	public override void LoadRawValue(object rawValue)
	{
		base.LoadRawValue(rawValue);
		// Movie data is replaced only when the key is present; otherwise the value from an earlier
		// load, or null, remains.
		if (HasDataKey("eventMovieData"))
		{
			EventMovieData = new EventNotice(GetValue<object>("eventMovieData"));
		}
		CharaMessages = GetObjectList<CharacterRecord>("charaMessageList", null);
		BannerDataList = GetObjectList<BannerRecord>("bannerDataList", null);
		// A new ScreenDataRecord is built on every load, whatever the key holds.
		MissionData = new ScreenDataRecord(GetValue<object>("missionDataList"));
		IsLoginBonus = GetValue<bool>("isLoginBonusFlg");
		IsInfoFlag = GetValue<bool>("isInfoFlg");
		FavoriteCharaId = GetValue<uint>("favorite_chara_id");
		IsPresentFlag = GetValue<bool>("isPresentFlg");
		IsBathTime = GetValue<bool>("isBathTime");
		// Like the movie data, a missing bgName keeps the earlier name instead of clearing it,
		// while biteMarkScript below is read without such a check.
		if (HasDataKey("bgName"))
		{
			BgName = GetValue<string>("bgName");
		}
		BiteMarkScript = GetValue<string>("biteMarkScript");
	}
	public List<CharacterRecord> CharaMessages
	{
		get
		{
			return charaMessages;
		}
		private set
		{
			charaMessages = value;
		}
	}
}
