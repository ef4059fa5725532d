/*
 * Keeps one list of GameDataRecord2 entries, filled from data handed to DataReader. Each load
 * handler first passes the incoming object to a base-class method. It then replaces the list with
 * what GetObjectList returns for one fixed key. Every SetItems* method and the InfoList setter
 * write the same field, and every GetItems* method returns it, so whichever handler or setter ran
 * last decides what all getters see.
 */
using System.Collections.Generic;
using System.Diagnostics;

public class GameDataLoader : DataReader
{
	/// <summary>
	/// Backing field shared by every getter and setter. Callers get this same List reference, so
	/// changes made through one getter show through all the others.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<GameDataRecord2> infoList;

	public void SetItemsPrimary(List<GameDataRecord2> items)
	{
		infoList = items;
	}

	public List<GameDataRecord2> GetItemsPrimary()
	{
		return infoList;
	}

	public GameDataLoader()
	{
		// Starts with an empty list, so getters return a non-null list before any load has run.
		InfoList = new List<GameDataRecord2>();
	}

	public virtual void OnGachaExecLoaded(object data)
	{
		base.ReplaceRawValue(data);
		// Overwrites whatever list an earlier handler stored; the previous reference is dropped,
		// not merged.
		SetItemsGacha(GetObjectList<GameDataRecord2>("gacha/gachaExec", null));
	}

	public List<GameDataRecord2> GetItemsCache()
	{
		return infoList;
	}

	public virtual void OnChapterTitleLoaded(object data)
	{
		base.SetRawContent(data);
		// SetItemsChapter is just another writer of infoList; the name does not route the list
		// anywhere separate.
		SetItemsChapter(GetObjectList<GameDataRecord2>("chapter_title", null));
	}

	public List<GameDataRecord2> InfoList
	{
		get
		{
			return infoList;
		}
		set
		{
			infoList = value;
		}
	}

	public List<GameDataRecord2> GetItemsBuffer()
	{
		return infoList;
	}

	public virtual void OnBillingFinishLoaded(object data)
	{
		base.SetRawData(data);
		SetItemsBilling(GetObjectList<GameDataRecord2>("billing_finish", null));
	}

	public void SetItemsCache(List<GameDataRecord2> items)
	{
		infoList = items;
	}

	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		// Override: the base implementation handles the raw object first, and only then is the
		// list read from the "infoList" key.
		InfoList = GetObjectList<GameDataRecord2>("infoList", null);
	}

	public virtual void OnCoopItemReceived(object data)
	{
		base.SetRawBody(data);
		SetItemsCache(GetObjectList<GameDataRecord2>("coop_item_receive_notachieve", null));
	}

	public virtual void OnNotApplicableLoaded(object data)
	{
		base.LoadRawValue(data);
		// Uses the same LoadRawValue base call as the override above, but reads a different key
		// and stores through SetItemsGacha.
		SetItemsGacha(GetObjectList<GameDataRecord2>("not applicable", null));
	}

	public virtual void OnGachaEmissionsLoaded(object data)
	{
		base.SetRawPayload(data);
		SetItemsBilling(GetObjectList<GameDataRecord2>("gacha/gachaEmissions", null));
	}

	public List<GameDataRecord2> GetItemsList()
	{
		return infoList;
	}

	public virtual void OnRootPathLoaded(object data)
	{
		base.SetRawData(data);
		// Reads the key "/" and, like OnGachaExecLoaded, stores the result through SetItemsGacha
		// into the one shared field.
		SetItemsGacha(GetObjectList<GameDataRecord2>("/", null));
	}

	public List<GameDataRecord2> GetItemsPending()
	{
		return infoList;
	}

	public void SetItemsBuffer(List<GameDataRecord2> items)
	{
		infoList = items;
	}

	public void SetItemsMessage(List<GameDataRecord2> items)
	{
		infoList = items;
	}

	public void SetItemsQueue(List<GameDataRecord2> items)
	{
		infoList = items;
	}

	public virtual void OnBattleComebackLoaded(object data)
	{
		base.SetRawContent(data);
		SetItemsBattle(GetObjectList<GameDataRecord2>("battle/battleComeback", null));
	}

	public virtual void OnMessageBodyLoaded(object data)
	{
		base.SetRawData(data);
		// The key passed here, " MB", begins with a space and is used exactly as written.
		SetItemsMessage(GetObjectList<GameDataRecord2>(" MB", null));
	}

	public List<GameDataRecord2> GetItemsActive()
	{
		return infoList;
	}

	public List<GameDataRecord2> GetItemsSnapshot()
	{
		return infoList;
	}

	public void SetItemsChapter(List<GameDataRecord2> items)
	{
		infoList = items;
	}

	public void SetItemsBattle(List<GameDataRecord2> items)
	{
		infoList = items;
	}

	/// <summary>
	/// Does not assign the list itself, unlike the parameterless constructor, which creates an
	/// empty one.
	/// </summary>
	public GameDataLoader(object data)
		: base(data)
	{
	}

	public List<GameDataRecord2> GetItemsRecord()
	{
		return infoList;
	}

	public void SetItemsBilling(List<GameDataRecord2> items)
	{
		infoList = items;
	}

	public void SetItemsGacha(List<GameDataRecord2> items)
	{
		infoList = items;
	}

	public List<GameDataRecord2> GetItemsRaw()
	{
		return infoList;
	}

	public void SetItemsRaw(List<GameDataRecord2> items)
	{
		infoList = items;
	}
}
