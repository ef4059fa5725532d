/*
 * Holds one record pairing a user id with a master item id and a count, plus its own id.
 * LoadRawValue fills all four fields from keyed values through the DataReader base. The setters
 * are private, so nothing outside the class changes them, and the properties and Get methods
 * return the same fields.
 */
using System.Runtime.CompilerServices;
using System.Diagnostics;

public class UserItem : DataReader
{
	public enum ItemType
	{
		/// <summary>
		/// Values are explicit where they jump: Stone is 1, PayStone 2, Key 3, GachaPoint 4, then
		/// MagicQuarts1 restarts at 10, so MagicQuarts4 is 13.
		/// </summary>
		Stone = 1,
		PayStone,
		Key,
		GachaPoint,
		MagicQuarts1 = 10,
		MagicQuarts2,
		MagicQuarts3,
		MagicQuarts4
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint id;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint userId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint mstItemId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int count;

	public uint Id
	{
		get
		{
			return id;
		}
		private set
		{
			id = value;
		}
	}

	public uint UserId
	{
		get
		{
			return userId;
		}
		private set
		{
			userId = value;
		}
	}

	public uint MstItemId
	{
		get
		{
			return mstItemId;
		}
		private set
		{
			mstItemId = value;
		}
	}

	public int Count
	{
		get
		{
			return count;
		}
		private set
		{
			count = value;
		}
	}

	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		Id = GetValue<uint>("id");
		UserId = GetValue<uint>("user_id");
		MstItemId = GetValue<uint>("mst_item_id");
		Count = GetValue<int>("count");
	}

	public UserItem()
	{
	}

	public UserItem(object data)
		: base(data)
	{
	}

	public uint GetId()
	{
		return id;
	}

	public uint GetUserId()
	{
		return userId;
	}

	public uint GetMstItemId()
	{
		return mstItemId;
	}

	public int GetCountCopy()
	{
		return count;
	}

	public int GetCount()
	{
		return count;
	}
}
