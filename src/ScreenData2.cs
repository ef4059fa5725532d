/*
 * Reads a screen record from a raw object into two lists: ids, holding unsigned values, and
 * entries, holding RewardPresentEntry objects. Each Load method passes the raw object to a base
 * method and replaces ids with a new empty list. It then wraps one nested object in its own
 * DataReader, appends three values read from it, and sets entries from a list under another
 * top-level key. Every id accessor and every entries accessor reads or writes one of the same two
 * fields, so the three values land in one list in the order they are read.
 */
using System.Collections.Generic;
using System.Diagnostics;

public class ScreenData2 : DataReader
{
	/// <summary>
	/// This field is null until a Load method or a setter assigns it, so adding to it on a freshly
	/// constructed instance would throw.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<uint> ids;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<RewardPresentEntry> entries;

	public List<RewardPresentEntry> GetEntries()
	{
		return entries;
	}

	/// <summary>
	/// After this call, ids holds three values in read order: the nested 00, path and story_id
	/// values of MainMenu, even though they are added through different accessors.
	/// </summary>
	public virtual void LoadMainMenu(object raw)
	{
		base.SetRawContent(raw);
		// Replacing the list before the adds keeps values from an earlier load from piling up in
		// it.
		ResetIds(new List<uint>());
		// A separate DataReader makes the three keys below resolve inside the nested object rather
		// than at the top level.
		DataReader dataReader = new DataReader(GetValue<object>("MainMenu"));
		GetIds().Add(dataReader.GetValue<uint>("00"));
		GetPathIds().Add(dataReader.GetValue<uint>("path"));
		GetPathIds().Add(dataReader.GetValue<uint>("story_id"));
		Entries = GetObjectList<RewardPresentEntry>("bgm_play", null);
	}

	public void SetIds(List<uint> value)
	{
		ids = value;
	}

	public List<RewardPresentEntry> ReadEntries()
	{
		return entries;
	}

	public ScreenData2(object raw)
		: base(raw)
	{
	}

	public void SetEntries(List<RewardPresentEntry> value)
	{
		entries = value;
	}

	public List<uint> GetIds()
	{
		return ids;
	}

	public List<uint> ReadIds()
	{
		return ids;
	}

	/// <summary>
	/// This uses a different base method than LoadMainMenu to take the raw object. Entries are set
	/// through SetStorage, which writes the same field as the Entries property.
	/// </summary>
	public virtual void LoadRaidBoss(object raw)
	{
		base.SetRawValue(raw);
		SetIds(new List<uint>());
		DataReader dataReader = new DataReader(GetValue<object>("raid_boss_image"));
		GetAchieveIds().Add(dataReader.GetValue<uint>("000"));
		ReadIds().Add(dataReader.GetValue<uint>("userID"));
		GetDirectoryIds().Add(dataReader.GetValue<uint>("Directory not Exists["));
		SetStorage(GetObjectList<RewardPresentEntry>("select_army_id", null));
	}

	public void AssignEntries(List<RewardPresentEntry> value)
	{
		entries = value;
	}

	public List<RewardPresentEntry> FetchEntries()
	{
		return entries;
	}

	public List<RewardPresentEntry> CurrentEntries()
	{
		return entries;
	}

	public List<RewardPresentEntry> Entries
	{
		get
		{
			return entries;
		}
		set
		{
			entries = value;
		}
	}

	public List<RewardPresentEntry> PeekEntries()
	{
		return entries;
	}

	public ScreenData2()
	{
	}

	public virtual void LoadAlbum(object raw)
	{
		base.SetRawData(raw);
		ResetIds(new List<uint>());
		DataReader dataReader = new DataReader(GetValue<object>("albumFlag"));
		ReadIds().Add(dataReader.GetValue<uint>("time"));
		Ids.Add(dataReader.GetValue<uint>("00"));
		GetAchieveIds().Add(dataReader.GetValue<uint>("achieveType"));
		SetStorage(GetObjectList<RewardPresentEntry>("storage", null));
	}

	public void SetStorage(List<RewardPresentEntry> value)
	{
		entries = value;
	}

	public List<RewardPresentEntry> GetStorage()
	{
		return entries;
	}

	public void ResetIds(List<uint> value)
	{
		ids = value;
	}

	public List<uint> SnapshotIds()
	{
		return ids;
	}

	public List<uint> Ids
	{
		get
		{
			return ids;
		}
		set
		{
			ids = value;
		}
	}

	/// <summary>
	/// For example, if the nested achievement object holds 10, 20 and 30 under keys 1, 2 and 3, Ids
	/// ends as [10, 20, 30].
	/// </summary>
	public override void LoadRawValue(object raw)
	{
		base.LoadRawValue(raw);
		Ids = new List<uint>();
		DataReader dataReader = new DataReader(GetValue<object>("achievement"));
		Ids.Add(dataReader.GetValue<uint>("1"));
		Ids.Add(dataReader.GetValue<uint>("2"));
		Ids.Add(dataReader.GetValue<uint>("3"));
		Entries = GetObjectList<RewardPresentEntry>("rewardInfo", null);
	}

	public virtual void LoadUserNickname(object raw)
	{
		base.SetRawContent(raw);
		Ids = new List<uint>();
		DataReader dataReader = new DataReader(GetValue<object>("user_nickname"));
		SnapshotIds().Add(dataReader.GetValue<uint>("union_battle_stay_button"));
		GetPathIds().Add(dataReader.GetValue<uint>("{0}/{1}"));
		GetIds().Add(dataReader.GetValue<uint>("achieveRewardList2"));
		SetEntries(GetObjectList<RewardPresentEntry>("PopupDataConfirm", null));
	}

	public List<uint> GetPathIds()
	{
		return ids;
	}

	public void ApplyEntries(List<RewardPresentEntry> value)
	{
		entries = value;
	}

	public void ApplyIds(List<uint> value)
	{
		ids = value;
	}

	public List<uint> GetAchieveIds()
	{
		return ids;
	}

	public virtual void LoadBattleMenu(object raw)
	{
		base.SetRawValue(raw);
		ApplyIds(new List<uint>());
		DataReader dataReader = new DataReader(GetValue<object>("battlemenu_ereainfo_spawninfo"));
		GetPathIds().Add(dataReader.GetValue<uint>("event/"));
		Ids.Add(dataReader.GetValue<uint>("ミッション達成"));
		GetIds().Add(dataReader.GetValue<uint>("open_menu"));
		SetEntries(GetObjectList<RewardPresentEntry>("targetState", null));
	}

	public List<RewardPresentEntry> GetTargetEntries()
	{
		return entries;
	}

	public List<uint> GetDirectoryIds()
	{
		return ids;
	}

	public void ApplyTargetEntries(List<RewardPresentEntry> value)
	{
		entries = value;
	}

	/// <summary>
	/// ApplyTargetEntries is one more alias for the entries field, so this leaves entries as the
	/// coopBattleData list.
	/// </summary>
	public virtual void LoadEventStory(object raw)
	{
		base.SetRawBody(raw);
		ApplyIds(new List<uint>());
		DataReader dataReader = new DataReader(GetValue<object>("eventstory_date_format"));
		Ids.Add(dataReader.GetValue<uint>("usrId"));
		GetAchieveIds().Add(dataReader.GetValue<uint>("story_title"));
		GetIds().Add(dataReader.GetValue<uint>("MainMenu"));
		ApplyTargetEntries(GetObjectList<RewardPresentEntry>("coopBattleData", null));
	}
}
