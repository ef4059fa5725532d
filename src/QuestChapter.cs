/// <summary>
/// Holds one quest chapter read from raw data: its id, its list image name and a list of GameRecord
/// areas built from areaList. LoadRawValue runs the base load and sets all three through private
/// setters, so only a load changes them. The Get/Read/Fetch methods return the same fields as the
/// properties.
/// </summary>
public class QuestChapter : DataReader {
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint questId;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private System.Collections.Generic.List<GameRecord> areas;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string listImage;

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

	[System.Runtime.CompilerServices.SpecialName]
	public string GetListImage()
	{
		return listImage;
	}

	public override void LoadRawValue(object rawData)
	{
		base.LoadRawValue(rawData);
		QuestId = this.GetValue<uint>("questID");
		// Areas is reassigned to whatever GetObjectList returns for areaList, with null as its
		// second argument.
		Areas = this.GetObjectList<GameRecord>("areaList", null);
		ListImage = this.GetValue<string>("listImage");
	}

	public QuestChapter(object rawData) : base(rawData)
	{
	}

	public System.Collections.Generic.List<GameRecord> Areas
	{
		get
		{
			return areas;
		}
		private set
		{
			areas = value;
		}
	}

	public QuestChapter()
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetQuestId()
	{
		return questId;
	}

	/// <summary>
	/// ReadQuestId, FetchQuestId, GetQuestId and the QuestId getter all return questId.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public uint ReadQuestId()
	{
		return questId;
	}

	/// <summary>
	/// Returns the stored list itself, as ReadAreas and Areas also do, so changes made by a caller
	/// alter this chapter's areas.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<GameRecord> GetAreas()
	{
		return areas;
	}

	public uint QuestId
	{
		get
		{
			return questId;
		}
		private set
		{
			questId = value;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint FetchQuestId()
	{
		return questId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<GameRecord> ReadAreas()
	{
		return areas;
	}
}
