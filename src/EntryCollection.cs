/*
 * Turns raw album data into a three-level object tree. EntryCollection reads the "albumList" array
 * and builds one ListEntry2 for each element, passing in that element's position. Each ListEntry2
 * reads its character id and subhead, then uses GetObjectList to build its CardData3 list. All
 * properties are set only during loading, through private setters.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

public class CardData3 : DataReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint cardMasterId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint cardNumber;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isInAlbum;

	// the ids under the names the costume select uses
	public uint DFKIEODKANJ { get { return CardMasterId; } }
	public uint PPPDIFCNPMN { get { return CardNumber; } }

	public uint CardMasterId
	{
		[CompilerGenerated]
		get
		{
			return cardMasterId;
		}
		[CompilerGenerated]
		private set
		{
			cardMasterId = value;
		}
	}

	public CardData3(object rawData)
		: base(rawData)
	{
	}

	public uint CardNumber
	{
		[CompilerGenerated]
		get
		{
			return cardNumber;
		}
		[CompilerGenerated]
		private set
		{
			cardNumber = value;
		}
	}

	public bool IsInAlbum
	{
		[CompilerGenerated]
		get
		{
			return isInAlbum;
		}
		[CompilerGenerated]
		private set
		{
			isInAlbum = value;
		}
	}

	public override void LoadRawValue(object rawData)
	{
		base.LoadRawValue(rawData);
		CardMasterId = GetValue<uint>("mstCardID");
		CardNumber = GetValue<uint>("cardNo");
		// The flag is read as an int, and only exactly 1 counts as being in the album; 0, 2 or any
		// other value gives false.
		IsInAlbum = GetValue<int>("albumFlg") == 1;
	}

	public CardData3()
	{
	}
}
public class ListEntry2 : DataReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint entryId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string subhead;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<CardData3> userCards;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int index;

	public int Index
	{
		[CompilerGenerated]
		get
		{
			return index;
		}
		[CompilerGenerated]
		private set
		{
			index = value;
		}
	}

	public string Subhead
	{
		[CompilerGenerated]
		get
		{
			return subhead;
		}
		[CompilerGenerated]
		private set
		{
			subhead = value;
		}
	}

	public ListEntry2(object rawData)
		: base(rawData)
	{
	}

	public uint EntryId
	{
		[CompilerGenerated]
		get
		{
			return entryId;
		}
		[CompilerGenerated]
		private set
		{
			entryId = value;
		}
	}

	public void LoadEntryFields(object rawData, int entryIndex)
	{
		// The base load runs first so the GetValue calls below read fields from this rawData.
		base.LoadRawValue(rawData);
		// Index is the element's position in the source albumList, null slots included, so it
		// matches the entry's slot in AlbumEntries.
		Index = entryIndex;
		EntryId = GetValue<uint>("mstCharaID");
		Subhead = GetValue<string>("subheadName");
		UserCards = GetObjectList<CardData3>("userCardList", null);
	}

	public List<CardData3> UserCards
	{
		[CompilerGenerated]
		get
		{
			return userCards;
		}
		[CompilerGenerated]
		private set
		{
			userCards = value;
		}
	}

	public ListEntry2()
	{
	}
}
public class EntryCollection : DataReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<ListEntry2> albumEntries;

	public EntryCollection(object rawData)
		: base(rawData)
	{
	}

	public EntryCollection()
	{
	}

	public override void LoadRawValue(object rawData)
	{
		base.LoadRawValue(rawData);
		// A new list is made on every load, so reloading drops earlier entries, and a missing
		// albumList leaves an empty list rather than null.
		AlbumEntries = new List<ListEntry2>();
		List<object> list = GetValue<List<object>>("albumList");
		if (list == null)
		{
			return;
		}
		for (int i = 0; i < list.Count; i++)
		{
			// Null source elements stay as null slots, so callers must null-check; [a, null, b]
			// yields entries with Index 0 and 2 and a null between them.
			ListEntry2 entry = null;
			if (list[i] != null)
			{
				entry = new ListEntry2();
				entry.LoadEntryFields(list[i], i);
			}
			AlbumEntries.Add(entry);
		}
	}

	public List<ListEntry2> AlbumEntries
	{
		[CompilerGenerated]
		get
		{
			return albumEntries;
		}
		[CompilerGenerated]
		private set
		{
			albumEntries = value;
		}
	}
}
