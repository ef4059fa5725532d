/// <summary>
/// Turns raw response data into typed lists: LoadRawValue lets the base reader load first, then
/// reads the "mainStory" entry into ValueList and, while the tutorial is unfinished, copies
/// "mstUnionID" into the tutorial manager's current step.
/// </summary>
public class DataResponseHandler : DataReader
{
	public System.Collections.Generic.List<StillData> ItemList { get; set; }

	public System.Collections.Generic.List<MenuData> ValueList { get; set; }
	// the main story list (one entry per army) under the names its readers use
	public System.Collections.Generic.List<MenuData> MainStoryMenus { get { return ValueList; } set { ValueList = value; } }
	/// <summary>
	/// Armies and unions return the same list object as ValueList, so changes made through any of
	/// these names are shared.
	/// </summary>
	public System.Collections.Generic.List<MenuData> Armies { get { return ValueList; } }
	public System.Collections.Generic.List<MenuData> unions { get { return ValueList; } }

	public System.Collections.Generic.List<EventStoryRecord> EntryList { get; set; }

	public DataResponseHandler(object rawData)
		: base(rawData)
	{
	}

	public DataResponseHandler()
	{
	}

	public override void LoadRawValue(object rawData)
	{
		base.LoadRawValue(rawData);
		ValueList = this.GetObjectList<MenuData>("mainStory", null);
		// Checking the key first means the step is set only when "mstUnionID" is present and the
		// tutorial has not ended.
		if (HasDataKey("mstUnionID") && TutorialManager.IsNotEnded)
		{
			global::SingletonMonoBehaviour<global::TutorialManager>.Instance.CurrentStepId = this.GetValue<uint>("mstUnionID");
		}
	}
}
