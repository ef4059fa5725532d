/// <summary>
/// Holds one friend entry read from a raw data object: user and card ids, name, levels, friend
/// flag, deck, power, help points, item and friend type. LoadRawValue runs the base load, then
/// reads every key with no presence checks. It converts friendFlg through ReadBoolFlagC and wraps
/// deckData in a new DeckData. All property setters are private, so after construction the values
/// change only when LoadRawValue runs again. The Get/Read/Fetch methods return the same fields as
/// the matching properties.
/// </summary>
public class FriendProfile : DataReader {
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint userId;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint cardId;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string userName;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int userLevel;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int cardLevel;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private bool isFriend;

	/// <summary>
	/// Replaced by a new DeckData on every load rather than updated in place, so a reference taken
	/// earlier keeps the old deck.
	/// </summary>
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private DeckData deck;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int totalPower;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int helpPoint;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint itemId;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint friendType;

	public DeckData Deck
	{
		get
		{
			return deck;
		}
		private set
		{
			deck = value;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetCardId()
	{
		return cardId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public DeckData GetDeck()
	{
		return deck;
	}

	public FriendProfile()
	{
	}

	public int UserLevel
	{
		get
		{
			return userLevel;
		}
		private set
		{
			userLevel = value;
		}
	}

	public int HelpPoint
	{
		get
		{
			return helpPoint;
		}
		private set
		{
			helpPoint = value;
		}
	}

	/// <summary>
	/// Passes rawData straight to the DataReader base constructor and adds no work of its own.
	/// </summary>
	public FriendProfile(object rawData) : base(rawData)
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetItemId()
	{
		return itemId;
	}

	/// <summary>
	/// Returns the same isFriend field as the IsFriend getter.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public bool IsFriendFlagged()
	{
		return isFriend;
	}

	public int CardLevel
	{
		get
		{
			return cardLevel;
		}
		private set
		{
			cardLevel = value;
		}
	}

	public uint ItemId
	{
		get
		{
			return itemId;
		}
		private set
		{
			itemId = value;
		}
	}

	public int TotalPower
	{
		get
		{
			return totalPower;
		}
		private set
		{
			totalPower = value;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetUserName()
	{
		return userName;
	}

	/// <summary>
	/// ReadCardId, FetchCardId, GetCardId and the CardId getter all return cardId.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public uint ReadCardId()
	{
		return cardId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int GetTotalPower()
	{
		return totalPower;
	}

	public bool IsFriend
	{
		get
		{
			return isFriend;
		}
		private set
		{
			isFriend = value;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint FetchCardId()
	{
		return cardId;
	}

	public override void LoadRawValue(object rawData)
	{
		// The base load runs first, and every read below goes through base methods on this object.
		base.LoadRawValue(rawData);
		UserId = this.GetValue<uint>("userID");
		CardId = this.GetValue<uint>("mstCardID");
		UserName = this.GetValue<string>("userName");
		CardLevel = this.GetValue<int>("cardLevel");
		// The flag goes through ReadBoolFlagC instead of GetValue<bool>, so how the raw friendFlg
		// value becomes true or false is decided in the base.
		IsFriend = ReadBoolFlagC("friendFlg");
		UserLevel = this.GetValue<int>("userLevel");
		// The raw deckData object is passed as is to the DeckData constructor. How a missing or
		// null entry is handled is up to DeckData.
		Deck = new DeckData(this.GetValue<object>("deckData"));
		TotalPower = this.GetValue<int>("totalPower");
		HelpPoint = this.GetValue<int>("helpPoint");
		ItemId = this.GetValue<uint>("mstItemID");
		// friendType is stored as the raw uint, with no mapping or range check here.
		FriendType = this.GetValue<uint>("friendType");
	}

	public uint CardId
	{
		get
		{
			return cardId;
		}
		private set
		{
			cardId = value;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint ReadItemId()
	{
		return itemId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetUserId()
	{
		return userId;
	}

	public uint FriendType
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
	public int GetHelpPoint()
	{
		return helpPoint;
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

	public string UserName
	{
		get
		{
			return userName;
		}
		private set
		{
			userName = value;
		}
	}
}
