/*
 * Holds one row of the master table at "story/mst_correlation_txt". Each row is built from one
 * deserialized JSON object, which fills six private fields that are exposed through read-only
 * properties and many Read* accessors. The loader methods each parse a JSON array string, build
 * one entry per element with the object constructor, and add it to the inherited GINDJFDGICB
 * collection under the entry's id as a string. The loaders differ only in whether they start at
 * index 0 or 1 and in which bool they return. The other hooks return fixed strings and ignore
 * their argument.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

public class CorrelationEntry : MasterTable<CorrelationEntry>
{
	/// <summary>
	/// Every loader keys its entry by this value, converted with ToString, so an id of 42 is stored
	/// under "42".
	/// </summary>
	private uint id;
	private uint correlationId;
	private int textNo;
	private string title;
	private string text;
	private uint unionId;

	/// <summary>
	/// The setters are private, so after construction these values change only from inside this
	/// class.
	/// </summary>
	public string Text {
		get { return text; }
		private set { text = value; }
	}
	public uint Id {
		get { return id; }
		private set { id = value; }
	}
	public uint CorrelationId {
		get { return correlationId; }
		private set { correlationId = value; }
	}
	public string Title {
		get { return title; }
		private set { title = value; }
	}
	public uint UnionId {
		get { return unionId; }
		private set { unionId = value; }
	}
	public int TextNo {
		get { return textNo; }
		private set { textNo = value; }
	}

	/// <summary>
	/// Each hook from here to RewardFormat ignores its id parameter and returns a constant.
	/// TableFilePath is the only one that overrides a base member; the others are declared virtual
	/// here.
	/// </summary>
	virtual protected string Separator(string id)
	{
		return " ";
	}
	override protected string TableFilePath(string id)
	{
		return "story/mst_correlation_txt";
	}
	virtual protected string DefaultKey(string id)
	{
		return "1";
	}
	virtual protected string ResourcePath(string id)
	{
		return "path";
	}
	virtual protected string ActivityKey(string id)
	{
		return "currentActivity";
	}
	virtual protected string ButtonName(string id)
	{
		return "skinship_cardstory_btn";
	}
	virtual protected string RewardFormat(string id)
	{
		return "result_reward_cammaformat";
	}
	/// <summary>
	/// The loop starts at index 1, so the first array element is never added. A three-element array
	/// yields two entries, and the method returns true.
	/// </summary>
	virtual protected bool LoadEntriesByIdFifth(string keyResult)
	{
		// If the text does not deserialize to a list, the "as" cast gives null and list.Count
		// throws a NullReferenceException.
		List<object> list = Json.Deserialize(keyResult) as List<object>;
		for(int i=1; i<list.Count; i++){
			object item = list[i];
			CorrelationEntry data = new CorrelationEntry(item);
			GINDJFDGICB.Add(data.ReadIdFourth().ToString(), data);
		}
		return true;
	}
	/// <summary>
	/// Starts at index 0, so every element is added; the method returns false.
	/// </summary>
	virtual protected bool LoadEntriesByIdAlt(string keyResult)
	{
		List<object> list = Json.Deserialize(keyResult) as List<object>;
		for(int i=0; i<list.Count; i++){
			object item = list[i];
			CorrelationEntry data = new CorrelationEntry(item);
			GINDJFDGICB.Add(data.ReadIdAlt().ToString(), data);
		}
		return false;
	}
	virtual protected bool LoadEntriesByIdSeventh(string keyResult)
	{
		List<object> list = Json.Deserialize(keyResult) as List<object>;
		for(int i=0; i<list.Count; i++){
			object item = list[i];
			CorrelationEntry data = new CorrelationEntry(item);
			GINDJFDGICB.Add(data.Id.ToString(), data);
		}
		return false;
	}
	/// <summary>
	/// Same as LoadEntriesByIdFifth except for the accessor used for the key. ReadIdSecond and
	/// ReadIdFourth both return id, so the keys come out identical.
	/// </summary>
	virtual protected bool LoadEntriesByIdFourth(string keyResult)
	{
		List<object> list = Json.Deserialize(keyResult) as List<object>;
		for(int i=1; i<list.Count; i+=1){
			object item = list[i];
			CorrelationEntry data = new CorrelationEntry(item);
			GINDJFDGICB.Add(data.ReadIdSecond().ToString(), data);
		}
		return true;
	}
	virtual protected bool LoadEntriesByIdSecond(string keyResult)
	{
		List<object> list = Json.Deserialize(keyResult) as List<object>;
		for(int i=0; i<list.Count; i+=1){
			object item = list[i];
			CorrelationEntry data = new CorrelationEntry(item);
			GINDJFDGICB.Add(data.ReadId().ToString(), data);
		}
		return true;
	}
	virtual protected bool LoadEntriesByIdSixth(string keyResult)
	{
		List<object> list = Json.Deserialize(keyResult) as List<object>;
		for(int i=0; i<list.Count; i++){
			object item = list[i];
			CorrelationEntry data = new CorrelationEntry(item);
			GINDJFDGICB.Add(data.ReadIdFourth().ToString(), data);
		}
		return true;
	}
	virtual protected bool LoadEntriesByIdTwelfth(string keyResult)
	{
		List<object> list = Json.Deserialize(keyResult) as List<object>;
		for(int i=1; i<list.Count; i+=1){
			object item = list[i];
			CorrelationEntry data = new CorrelationEntry(item);
			GINDJFDGICB.Add(data.ReadIdSecond().ToString(), data);
		}
		return true;
	}
	virtual protected bool LoadEntriesById(string keyResult)
	{
		List<object> list = Json.Deserialize(keyResult) as List<object>;
		for(int i=0; i<list.Count; i++){
			object item = list[i];
			CorrelationEntry data = new CorrelationEntry(item);
			GINDJFDGICB.Add(data.ReadIdThird().ToString(), data);
		}
		return false;
	}
	virtual protected bool LoadEntriesByIdTenth(string keyResult)
	{
		List<object> list = Json.Deserialize(keyResult) as List<object>;
		for(int i=0; i<list.Count; i++){
			object item = list[i];
			CorrelationEntry data = new CorrelationEntry(item);
			GINDJFDGICB.Add(data.ReadIdAlt().ToString(), data);
		}
		return true;
	}
	/// <summary>
	/// Skips element 0 and returns false. An empty array gives no entries, and a one-element array
	/// also gives none.
	/// </summary>
	virtual protected bool LoadEntriesByIdThirteenth(string keyResult)
	{
		List<object> list = Json.Deserialize(keyResult) as List<object>;
		for(int i=1; i<list.Count; i++){
			object item = list[i];
			CorrelationEntry data = new CorrelationEntry(item);
			GINDJFDGICB.Add(data.Id.ToString(), data);
		}
		return false;
	}
	virtual protected bool LoadEntriesByIdFourteenth(string keyResult)
	{
		List<object> list = Json.Deserialize(keyResult) as List<object>;
		for(int i=1; i<list.Count; i+=1){
			object item = list[i];
			CorrelationEntry data = new CorrelationEntry(item);
			GINDJFDGICB.Add(data.ReadIdAlt().ToString(), data);
		}
		return false;
	}
	/// <summary>
	/// Matches LoadEntriesByIdThirteenth exactly: both skip index 0, key by Id and return false.
	/// </summary>
	virtual protected bool LoadEntriesByIdThird(string keyResult)
	{
		List<object> list = Json.Deserialize(keyResult) as List<object>;
		for(int i=1; i<list.Count; i+=1){
			object item = list[i];
			CorrelationEntry data = new CorrelationEntry(item);
			GINDJFDGICB.Add(data.Id.ToString(), data);
		}
		return false;
	}
	virtual protected bool LoadEntriesByIdEighth(string keyResult)
	{
		List<object> list = Json.Deserialize(keyResult) as List<object>;
		for(int i=0; i<list.Count; i+=1){
			object item = list[i];
			CorrelationEntry data = new CorrelationEntry(item);
			GINDJFDGICB.Add(data.ReadIdThird().ToString(), data);
		}
		return true;
	}
	virtual protected bool LoadEntriesByIdNinth(string keyResult)
	{
		List<object> list = Json.Deserialize(keyResult) as List<object>;
		for(int i=0; i<list.Count; i+=1){
			object item = list[i];
			CorrelationEntry data = new CorrelationEntry(item);
			GINDJFDGICB.Add(data.ReadId().ToString(), data);
		}
		return true;
	}
	/// <summary>
	/// This is the only loader that overrides a base member. It adds every element from index 0,
	/// keys by Id and returns true.
	/// </summary>
	override protected bool LoadEntriesByIdEleventh(string keyResult)
	{
		List<object> list = Json.Deserialize(keyResult) as List<object>;
		for(int i=0; i<list.Count; i++){
			object item = list[i];
			CorrelationEntry data = new CorrelationEntry(item);
			GINDJFDGICB.Add(data.Id.ToString(), data);
		}
		return true;
	}
	public CorrelationEntry()
	{
	}
	/// <summary>
	/// FAJPLCNAFAE receives the JSON object before any of the typed reads below. Each OHKLMINIGFA
	/// call takes a snake_case key and a target type, for example the uint under
	/// "mst_correlation_txt_id" becomes Id.
	/// </summary>
	public CorrelationEntry(object jsonObject)
	{
		FAJPLCNAFAE(jsonObject);
		Id = OHKLMINIGFA<uint>("mst_correlation_txt_id");
		CorrelationId = OHKLMINIGFA<uint>("mst_correlation_id");
		// TextNo is read as int, while the three id fields are read as uint.
		TextNo = OHKLMINIGFA<int>("correlation_txt_no");
		Title = OHKLMINIGFA<string>("correlation_title");
		Text = OHKLMINIGFA<string>("correlation_txt");
		UnionId = OHKLMINIGFA<uint>("mst_union_id");
	}
    /// <summary>
    /// Each Read* method returns its backing field unchanged. Several names exist for the same
    /// field, such as ReadId through ReadIdFourth all returning id, so callers get identical values
    /// whichever one they use.
    /// </summary>
    public uint ReadUnionId()
    {
        return unionId;
    }
    public string ReadTitle()
    {
        return title;
    }
    public string ReadText()
    {
        return text;
    }
    public int ReadTextNo()
    {
        return textNo;
    }
    public uint ReadId()
    {
        return id;
    }
    public uint ReadIdAlt()
    {
        return id;
    }
    public uint ReadIdSecond()
    {
        return id;
    }
    public string ReadTitleAlt()
    {
        return title;
    }
    public string ReadTitleSecond()
    {
        return title;
    }
    public int ReadTextNoAlt()
    {
        return textNo;
    }
    public uint ReadIdThird()
    {
        return id;
    }
    public uint ReadCorrelationId()
    {
        return correlationId;
    }
    public int ReadTextNoSecond()
    {
        return textNo;
    }
    public int ReadTextNoThird()
    {
        return textNo;
    }
    public string ReadTitleFourth()
    {
        return title;
    }
    public uint ReadUnionIdAlt()
    {
        return unionId;
    }
    public uint ReadCorrelationIdAlt()
    {
        return correlationId;
    }
    public uint ReadCorrelationIdSecond()
    {
        return correlationId;
    }
    public uint ReadCorrelationIdThird()
    {
        return correlationId;
    }
    public uint ReadUnionIdSecond()
    {
        return unionId;
    }
    public uint ReadIdFourth()
    {
        return id;
    }
    public string ReadTitleFifth()
    {
        return title;
    }
    public uint ReadUnionIdThird()
    {
        return unionId;
    }
    public string ReadTitleSixth()
    {
        return title;
    }
    public uint ReadUnionIdFourth()
    {
        return unionId;
    }
    public string ReadTextFourth()
    {
        return text;
    }
    /// <summary>
    /// This is the fifth alternate name for correlationId and returns the same value as
    /// CorrelationId and ReadCorrelationId.
    /// </summary>
    public uint ReadCorrelationIdFifth()
    {
        return correlationId;
    }
}
