/*
 * Turns a raw response object into typed lists: base DataReader loading runs first, then
 * "gachaList" entries become GachaInfo objects in StringList and "itemList" entries become
 * UserItem objects in ItemList.
 */
using System.Collections.Generic;

public class UserDataResponse2 : DataReader
{
	public enum LimitBreakState
	{
		None,
		New,
		LimitBreak,
		MaxLimitBreak
	}

	public enum RewardType
	{
		UNKNOWN,
		NORMAL,
		POINT,
		UNION,
		EVENT,
		PAY
	}

	public List<GachaInfo> StringList { get; private set; }

	public List<UserItem> ItemList { get; private set; }

	public UserDataResponse2()
	{
	}

	public UserDataResponse2(object rawData) : base(rawData)
	{
	}

	public override void LoadRawValue(object rawData)
	{
		base.LoadRawValue(rawData);
		// Both lists are reassigned on every load, so calling this again drops the earlier
		// contents.
		StringList = GetObjectList<GachaInfo>("gachaList", null);
		ItemList = GetObjectList<UserItem>("itemList", null);
	}
}
