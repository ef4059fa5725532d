/// <summary>
/// Holds two integers, a result type and a friend type, read through the inherited
/// GetValue&lt;int&gt;. Each loader first passes the incoming object to a base method, then reads
/// two keys and overwrites both fields, so the values reflect whichever loader ran last. Several
/// public methods return the same field and can be used interchangeably.
/// </summary>
public class FriendListData : DataReader
{
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int resultType;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int friendType;

	public int ResultType
	{
		get
		{
			return resultType;
		}
		private set
		{
			resultType = value;
		}
	}

	public FriendListData()
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int GetFriendTypeValue()
	{
		return friendType;
	}

	public int FriendType
	{
		get
		{
			return friendType;
		}
		private set
		{
			friendType = value;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int GetResultTypeValue()
	{
		return resultType;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetFriendType(int value)
	{
		friendType = value;
	}

	/// <summary>
	/// Delegates to base.SetRawBody rather than base.SetRawData. The base.SetRawData call in
	/// LoadBackData reaches the inherited version, not this override.
	/// </summary>
	public override void SetRawData(object data)
	{
		base.SetRawBody(data);
		ResultType = GetValue<int>("{0:#,0}");
		SetFriendType(GetValue<int>("chara_name"));
	}

	public virtual void LoadPageInfo(object data)
	{
		base.SetRawContent(data);
		ResultType = GetValue<int>("page");
		SetFriendType(GetValue<int>("/ios"));
	}

	public virtual void LoadBackData(object data)
	{
		base.SetRawData(data);
		SetResultType(GetValue<int>("back_data"));
		SetFriendTypeB(GetValue<int>("com_btn_m_gray"));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int ReadResultType()
	{
		return resultType;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int ReadFriendType()
	{
		return friendType;
	}

	/// <summary>
	/// Reads the keys named after the two fields and assigns them through the property setters. The
	/// other loaders use the private setter methods, which write the same fields.
	/// </summary>
	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		ResultType = GetValue<int>("followResultType");
		FriendType = GetValue<int>("friendType");
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int ReadResultTypeB()
	{
		return resultType;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int ReadResultTypeC()
	{
		return resultType;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int ReadResultTypeD()
	{
		return resultType;
	}

	/// <summary>
	/// Passes data to the base constructor and assigns neither field itself.
	/// </summary>
	public FriendListData(object data)
		: base(data)
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetResultType(int value)
	{
		resultType = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetFriendTypeB(int value)
	{
		friendType = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int ReadFriendTypeB()
	{
		return friendType;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int ReadFriendTypeC()
	{
		return friendType;
	}
}
