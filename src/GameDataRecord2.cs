/*
 * Holds one row of info data, such as an id, type, icon, image path, title, link, start time and a
 * new flag, read from a raw object by key. LoadRawValue runs the base loader and then copies each
 * keyed value into a property. Each value sits in a private field behind a property, and many
 * alias methods read or write that same field with no checks of their own. The row index can be
 * read by anyone but changed only by this class or a subclass, and LoadRawValue never sets it.
 */
using System;
using System.Diagnostics;

/// <summary>
/// Each getter alias returns the field as it stands, and each setter alias overwrites it. None of
/// them validate, convert or raise events, so an alias has the same effect as the matching
/// property.
/// </summary>
public class GameDataRecord2 : DataReader {
	/// <summary>
	/// The backing fields are hidden from the debugger's variable view, so only the public
	/// properties show there and each value is not listed twice.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint mstInfoId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint infoType;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint infoIcon;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string imagePath;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string title;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string linkUrl;

	/// <summary>
	/// Holds DateTime's default (MinValue) until a value is assigned, either by LoadRawValue or
	/// through a setter.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private DateTime startTime;

	/// <summary>
	/// Kept as a raw byte rather than a bool, so a value above 1 read from "new_flg" is stored as
	/// it is.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private byte newFlag;

	/// <summary>
	/// Never filled from the raw data; it stays 0 unless this class or a subclass sets it through
	/// the protected setter or one of the protected alias methods.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int rowIndex;

	/// <summary>
	/// Leaves every field at its default: zero, null strings and DateTime.MinValue. LoadRawValue
	/// can fill them later.
	/// </summary>
	public GameDataRecord2()
	{
	}

	/// <summary>
	/// Passes the raw object to the base constructor. Nothing here reads the values into fields, so
	/// whether they are filled at this point depends on the base class.
	/// </summary>
	public GameDataRecord2(object data) : base(data)
	{
	}

	public uint MstInfoId
	{
		get
		{
			return mstInfoId;
		}
		set
		{
			mstInfoId = value;
		}
	}

	public uint ReadMstInfoId()
	{
		return mstInfoId;
	}

	public uint FetchMstInfoId()
	{
		return mstInfoId;
	}

	public void AssignMstInfoId(uint value)
	{
		mstInfoId = value;
	}

	public void SaveMstInfoId(uint value)
	{
		mstInfoId = value;
	}

	public void KeepMstInfoId(uint value)
	{
		mstInfoId = value;
	}

	public uint WatchMstInfoId()
	{
		return mstInfoId;
	}

	/// <summary>
	/// Filled from the "info_image_path" key, not from one named after the property, so renaming
	/// either side breaks the link between them.
	/// </summary>
	public string ImagePath
	{
		get
		{
			return imagePath;
		}
		set
		{
			imagePath = value;
		}
	}

	/// <summary>
	/// This alias and the ones that follow it for ImagePath accept null or empty strings as they
	/// are.
	/// </summary>
	public void StoreImagePath(string value)
	{
		imagePath = value;
	}

	public void AssignImagePath(string value)
	{
		imagePath = value;
	}

	public void WriteImagePath(string value)
	{
		imagePath = value;
	}

	public void PutImagePath(string value)
	{
		imagePath = value;
	}

	public void AssignImagePathValue(string value)
	{
		imagePath = value;
	}

	public void StampImagePath(string value)
	{
		imagePath = value;
	}

	public void RecordImagePath(string value)
	{
		imagePath = value;
	}

	public string PeekImagePath()
	{
		return imagePath;
	}

	public string ViewImagePath()
	{
		return imagePath;
	}

	public string WatchImagePath()
	{
		return imagePath;
	}

	public string LoadImagePath()
	{
		return imagePath;
	}

	public string CopyImagePath()
	{
		return imagePath;
	}

	public void CommitImagePath(string value)
	{
		imagePath = value;
	}

	public string CheckImagePath()
	{
		return imagePath;
	}

	public string ReadImagePath()
	{
		return imagePath;
	}

	/// <summary>
	/// Filled from the "info_type" key. The numbers it holds are not interpreted anywhere in this
	/// class.
	/// </summary>
	public uint InfoType
	{
		get
		{
			return infoType;
		}
		set
		{
			infoType = value;
		}
	}

	public void WriteInfoType(uint value)
	{
		infoType = value;
	}

	public void CommitInfoType(uint value)
	{
		infoType = value;
	}

	public uint WatchInfoType()
	{
		return infoType;
	}

	public void PinInfoType(uint value)
	{
		infoType = value;
	}

	public void StampInfoTypeValue(uint value)
	{
		infoType = value;
	}

	public void StoreInfoType(uint value)
	{
		infoType = value;
	}

	public void AssignInfoType(uint value)
	{
		infoType = value;
	}

	public void SaveInfoType(uint value)
	{
		infoType = value;
	}

	public void WriteInfoTypeValue(uint value)
	{
		infoType = value;
	}

	public void StampInfoType(uint value)
	{
		infoType = value;
	}

	public void PinInfoTypeNow(uint value)
	{
		infoType = value;
	}

	public uint ViewInfoType()
	{
		return infoType;
	}

	public void HoldInfoType(uint value)
	{
		infoType = value;
	}

	public void KeepInfoType(uint value)
	{
		infoType = value;
	}

	public uint SnapshotInfoType()
	{
		return infoType;
	}

	public uint ShowInfoTypeNow()
	{
		return infoType;
	}

	public uint LoadInfoType()
	{
		return infoType;
	}

	public uint FetchInfoType()
	{
		return infoType;
	}

	public uint PeekInfoType()
	{
		return infoType;
	}

	public uint GetInfoType()
	{
		return infoType;
	}

	public uint ReadInfoTypeLatest()
	{
		return infoType;
	}

	public uint ReadInfoType()
	{
		return infoType;
	}

	public uint ReadInfoTypeCopy()
	{
		return infoType;
	}

	public uint InfoIcon
	{
		get
		{
			return infoIcon;
		}
		set
		{
			infoIcon = value;
		}
	}

	public void AssignInfoIcon(uint value)
	{
		infoIcon = value;
	}

	public uint ReadInfoIcon()
	{
		return infoIcon;
	}

	public void RecordInfoIcon(uint value)
	{
		infoIcon = value;
	}

	public uint ViewInfoIcon()
	{
		return infoIcon;
	}

	public void StoreInfoIcon(uint value)
	{
		infoIcon = value;
	}

	public void CommitInfoIcon(uint value)
	{
		infoIcon = value;
	}

	public uint CopyInfoIcon()
	{
		return infoIcon;
	}

	public uint ShowInfoIconValue()
	{
		return infoIcon;
	}

	public void WriteInfoIcon(uint value)
	{
		infoIcon = value;
	}

	/// <summary>
	/// Read from the "info_title" key. This alias group, like the others, stores exactly what it is
	/// given.
	/// </summary>
	public string Title
	{
		get
		{
			return title;
		}
		set
		{
			title = value;
		}
	}

	public void WriteTitle(string value)
	{
		title = value;
	}

	public string CopyTitle()
	{
		return title;
	}

	public void RecordTitle(string value)
	{
		title = value;
	}

	public void StampTitle(string value)
	{
		title = value;
	}

	public void HoldTitle(string value)
	{
		title = value;
	}

	public void StoreTitle(string value)
	{
		title = value;
	}

	public string FetchTitle()
	{
		return title;
	}

	public void AssignTitleValue(string value)
	{
		title = value;
	}

	public void CommitTitle(string value)
	{
		title = value;
	}

	public void AssignTitle(string value)
	{
		title = value;
	}

	public string ReadTitle()
	{
		return title;
	}

	public string ShowTitle()
	{
		return title;
	}

	public void SaveTitle(string value)
	{
		title = value;
	}

	public string WatchTitle()
	{
		return title;
	}

	public void PutTitle(string value)
	{
		title = value;
	}

	public string TrackTitle()
	{
		return title;
	}

	/// <summary>
	/// Taken as a plain string from "link_url". It is not parsed or checked as a URI here.
	/// </summary>
	public string LinkUrl
	{
		get
		{
			return linkUrl;
		}
		set
		{
			linkUrl = value;
		}
	}

	public string ReadLinkUrl()
	{
		return linkUrl;
	}

	public void AssignLinkUrl(string value)
	{
		linkUrl = value;
	}

	public string FetchLinkUrl()
	{
		return linkUrl;
	}

	public string PeekLinkUrl()
	{
		return linkUrl;
	}

	public void StoreLinkUrl(string value)
	{
		linkUrl = value;
	}

	public string SnapshotLinkUrl()
	{
		return linkUrl;
	}

	public string CopyLinkUrl()
	{
		return linkUrl;
	}

	public string ReadLinkUrlNow()
	{
		return linkUrl;
	}

	public string ShowLinkUrl()
	{
		return linkUrl;
	}

	public void WriteLinkUrl(string value)
	{
		linkUrl = value;
	}

	/// <summary>
	/// Whatever kind of DateTime (local, UTC or unspecified) GetValue returns is stored unchanged.
	/// No time zone conversion happens here.
	/// </summary>
	public System.DateTime StartTime
	{
		get
		{
			return startTime;
		}
		set
		{
			startTime = value;
		}
	}

	public void StampStartTime(System.DateTime value)
	{
		startTime = value;
	}

	public void AssignStartTime(System.DateTime value)
	{
		startTime = value;
	}

	public void StoreStartTime(System.DateTime value)
	{
		startTime = value;
	}

	public void PutStartTime(System.DateTime value)
	{
		startTime = value;
	}

	public System.DateTime ViewStartTimeNow()
	{
		return startTime;
	}

	public System.DateTime ViewStartTime()
	{
		return startTime;
	}

	public System.DateTime SnapshotStartTime()
	{
		return startTime;
	}

	public System.DateTime ShowStartTime()
	{
		return startTime;
	}

	public System.DateTime ReadStartTimeNow()
	{
		return startTime;
	}

	public System.DateTime FetchStartTime()
	{
		return startTime;
	}

	public System.DateTime ReadStartTime()
	{
		return startTime;
	}

	public System.DateTime PeekStartTime()
	{
		return startTime;
	}

	/// <summary>
	/// Despite its name, this only returns the stored value and does not change it.
	/// </summary>
	public System.DateTime PinStartTime()
	{
		return startTime;
	}

	/// <summary>
	/// Read from the "new_flg" key, whose spelling differs from the property name.
	/// </summary>
	public byte NewFlag
	{
		get
		{
			return newFlag;
		}
		set
		{
			newFlag = value;
		}
	}

	public void WriteNewFlagValue(byte value)
	{
		newFlag = value;
	}

	public void CommitNewFlag(byte value)
	{
		newFlag = value;
	}

	public byte ReadNewFlagValue()
	{
		return newFlag;
	}

	public byte ViewNewFlag()
	{
		return newFlag;
	}

	public byte PinNewFlag()
	{
		return newFlag;
	}

	public byte PeekNewFlagRaw()
	{
		return newFlag;
	}

	public byte FetchNewFlag()
	{
		return newFlag;
	}

	public byte ReadNewFlagLatest()
	{
		return newFlag;
	}

	public byte SnapshotNewFlag()
	{
		return newFlag;
	}

	public byte WatchNewFlag()
	{
		return newFlag;
	}

	public byte PeekNewFlag()
	{
		return newFlag;
	}

	public void StoreNewFlag(byte value)
	{
		newFlag = value;
	}

	public void AssignNewFlag(byte value)
	{
		newFlag = value;
	}

	public void PutNewFlag(byte value)
	{
		newFlag = value;
	}

	public void KeepNewFlag(byte value)
	{
		newFlag = value;
	}

	public void StampNewFlag(byte value)
	{
		newFlag = value;
	}

	public void RecordNewFlag(byte value)
	{
		newFlag = value;
	}

	public void AssignNewFlagValue(byte value)
	{
		newFlag = value;
	}

	public void WriteNewFlag(byte value)
	{
		newFlag = value;
	}

	/// <summary>
	/// The setter is protected, so outside code can only read this value. The protected Stamp,
	/// Assign, Shift, Nudge and Hold methods all overwrite it directly, even where their names
	/// suggest an adjustment.
	/// </summary>
	public int RowIndex
	{
		get
		{
			return rowIndex;
		}
		protected set
		{
			rowIndex = value;
		}
	}

	public int ReadRowIndex()
	{
		return rowIndex;
	}

	public int TallyRowIndex()
	{
		return rowIndex;
	}

	public int CopyRowIndex()
	{
		return rowIndex;
	}

	public int ShowRowIndex()
	{
		return rowIndex;
	}

	public int TrackRowIndex()
	{
		return rowIndex;
	}

	public int WatchRowIndex()
	{
		return rowIndex;
	}

	protected void StampRowIndex(int value)
	{
		rowIndex = value;
	}

	protected void AssignRowIndex(int value)
	{
		rowIndex = value;
	}

	/// <summary>
	/// Replaces the index with the given value instead of adding to it. For example, an index of 5
	/// followed by ShiftRowIndex(2) leaves it at 2.
	/// </summary>
	protected void ShiftRowIndex(int value)
	{
		rowIndex = value;
	}

	protected void NudgeRowIndex(int value)
	{
		rowIndex = value;
	}

	protected void HoldRowIndex(int value)
	{
		rowIndex = value;
	}

	public int PinRowIndex()
	{
		return rowIndex;
	}

	public int PeekRowIndex()
	{
		return rowIndex;
	}

	public int FetchRowIndex()
	{
		return rowIndex;
	}

	/// <summary>
	/// Refills the record from a new raw object. The base call comes first, so the keyed reads
	/// below go through GetValue after the base class has handled the same data. Any field whose
	/// key is read here is overwritten on every call, and rowIndex is left as it was.
	/// </summary>
	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		// Each read assigns through the public property, which is equivalent to calling any of
		// that field's setter aliases. How a missing key or a mismatched type turns out depends on
		// the inherited GetValue.
		MstInfoId = GetValue<uint>("mst_info_id");
		InfoType = GetValue<uint>("info_type");
		InfoIcon = GetValue<uint>("info_icon");
		ImagePath = GetValue<string>("info_image_path");
		Title = GetValue<string>("info_title");
		LinkUrl = GetValue<string>("link_url");
		StartTime = GetValue<DateTime>("start_time");
		NewFlag = GetValue<byte>("new_flg");
	}
}
