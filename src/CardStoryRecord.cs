/*
 * Holds one card story entry built from raw data. The rawData constructor hands the object to the
 * base and then calls LoadRawValue, which copies each keyed value into a private field through
 * private setters, so callers can only read them. The fields are hidden from the debugger's
 * variable view, so only the properties show there.
 */
using System.Diagnostics;

public class CardStoryRecord : DataReader
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ulong storyId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string storyName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool isOpen;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string necessaryPersonal;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int storyNumber;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string listImage;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool isNew;

    public bool IsOpen
    {
        get
		{
            return isOpen;
        }
        private set
		{
            isOpen = value;
        }
    }

    public ulong StoryId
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

    /// <summary>
    /// Runs LoadRawValue once the base constructor has finished.
    /// </summary>
    public CardStoryRecord(object rawData) : base(rawData)
    {
        LoadRawValue(rawData);
    }

    public string NecessaryPersonal
    {
        get
		{
            return necessaryPersonal;
        }
        private set
		{
            necessaryPersonal = value;
        }
    }

    public override void LoadRawValue(object rawData)
    {
        // The base load runs before any of the keyed reads below.
        base.LoadRawValue(rawData);
        StoryId = this.GetValue<ulong>("mst_card_story_id");
        StoryName = this.GetValue<string>("card_story_name");
        // Both flags are read with ReadBoolFlagC rather than GetValue<bool>.
        IsOpen = ReadBoolFlagC("open_flg");
        NecessaryPersonal = this.GetValue<string>("necessary_personal");
        StoryNumber = this.GetValue<int>("card_story_number");
        ListImage = this.GetValue<string>("list_image");
        IsNew = ReadBoolFlagC("new_flg");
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

    public string StoryName
    {
        get
		{
            return storyName;
        }
        private set
		{
            storyName = value;
        }
    }

    public int StoryNumber
    {
        get
		{
            return storyNumber;
        }
        private set
		{
            storyNumber = value;
        }
    }

    /// <summary>
    /// Returns the same value as StoryId.
    /// </summary>
    public ulong JINPNBMGCCF { get { return StoryId; } }

    /// <summary>
    /// Leaves every field at its default: ids and numbers 0, flags false, strings null.
    /// </summary>
    public CardStoryRecord()
    {
    }
}
