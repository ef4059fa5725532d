/*
 * Holds one list of ScreenParameters read from data handed to DataReader. Each handler passes the
 * incoming object to a base-class method, then runs a base key check. Only when that check passes
 * does it replace the list with what GetObjectList returns for a key, which is often not the key
 * that was checked. When the check fails, the list keeps its previous value. All Set* methods and
 * the UserItems setter are private, so outside code changes the list only through the handlers and
 * LoadRawValue, while every Get* method returns the same reference.
 */
using System.Collections.Generic;
using System.Diagnostics;

public class UserDataLoader : DataReader
{
	/// <summary>
	/// The single list behind every getter; all private setters and UserItems write here, so the
	/// latest successful load wins.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<ScreenParameters> userItems;

	public virtual void OnCardStoryLoaded(object data)
	{
		base.ReplaceRawValue(data);
		// Returning here leaves userItems as an earlier handler set it, though the raw data has
		// already been passed to the base. The key that is checked, "cardStoryList", differs from
		// the key that is read, "name".
		if (!HasKeyOrFalse("cardStoryList"))
		{
			return;
		}
		SetCardStoryList(GetObjectList<ScreenParameters>("name", null));
	}

	public List<ScreenParameters> GetCardStoryItems()
	{
		return userItems;
	}

	public virtual void OnGcmManagerChecked(object data)
	{
		base.SetRawValue(data);
		if (!HasDataKeyOrFalse("jp.clinks.lib.gcm.GcmManager"))
		{
			return;
		}
		// Stored through SetCharaList, which OnGachaResultLoaded also uses; both write the same
		// field.
		SetCharaList(GetObjectList<ScreenParameters>("mst_chara_id", null));
	}

	public List<ScreenParameters> GetGcmItems()
	{
		return userItems;
	}

	public virtual void OnTextConfirmLoaded(object data)
	{
		base.SetRawBody(data);
		// The guard checks "text/" but the list is read from a different key; a failed check skips
		// the read entirely.
		if (!IsNullOrHasKey("text/"))
		{
			return;
		}
		SetTextList(GetObjectList<ScreenParameters>("確認", null));
	}

	public virtual void OnLoginHashLoaded(object data)
	{
		base.SetRawBody(data);
		// The list is loaded only when HasDataKey reports "errorCode"; it is then read from
		// "loginHash".
		if (!HasDataKey("errorCode"))
		{
			return;
		}
		SetLoginList(GetObjectList<ScreenParameters>("loginHash", null));
	}

	public List<ScreenParameters> GetTextItems()
	{
		return userItems;
	}

	public virtual void OnUnitIconLoaded(object data)
	{
		base.ReplaceRawValue(data);
		if (!HasKeyOrFalse("/"))
		{
			return;
		}
		// Assigns through the private UserItems setter instead of a Set method; the target field
		// is the same.
		UserItems = GetObjectList<ScreenParameters>("btl_unit_icon_off", null);
	}

	private void SetRewardCountList(List<ScreenParameters> items)
	{
		userItems = items;
	}

	/// <summary>
	/// Creates no list, so getters return the field unchanged until a handler or LoadRawValue
	/// assigns it.
	/// </summary>
	public UserDataLoader()
	{
	}

	private void SetTextList(List<ScreenParameters> items)
	{
		userItems = items;
	}

	public List<ScreenParameters> GetLoginItems()
	{
		return userItems;
	}

	public List<ScreenParameters> GetUnitIconItems()
	{
		return userItems;
	}

	private void SetUnitList(List<ScreenParameters> items)
	{
		userItems = items;
	}

	public List<ScreenParameters> GetGachaResultItems()
	{
		return userItems;
	}

	public virtual void OnGachaResultLoaded(object data)
	{
		base.SetRawContent(data);
		// The list is replaced only when this check on the literal key passes; otherwise the
		// earlier list stays.
		if (!IsKeyMissingOrTrue("（前半）"))
		{
			return;
		}
		SetCharaList(GetObjectList<ScreenParameters>("gachaResultList", null));
	}

	public List<ScreenParameters> GetRewardItems()
	{
		return userItems;
	}

	public List<ScreenParameters> GetMenuItems()
	{
		return userItems;
	}

	public List<ScreenParameters> GetRaidItems()
	{
		return userItems;
	}

	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		// Override: the base load runs first, and the list is replaced only if "userItemList" is
		// found, so a reload without that key keeps the old list.
		if (!HasDataKey("userItemList"))
		{
			return;
		}
		UserItems = GetObjectList<ScreenParameters>("userItemList", null);
	}

	public List<ScreenParameters> GetUserItemsSnapshot()
	{
		return userItems;
	}

	public virtual void OnSingleLockChecked(object data)
	{
		base.SetRawPayload(data);
		// Gated by IsEmptyOrHasKey, a different check from the other handlers; the list itself
		// comes from "single".
		if (!IsEmptyOrHasKey("lock_flg"))
		{
			return;
		}
		SetUnitList(GetObjectList<ScreenParameters>("single", null));
	}

	private void SetCenterList(List<ScreenParameters> items)
	{
		userItems = items;
	}

	private void SetLoginList(List<ScreenParameters> items)
	{
		userItems = items;
	}

	public List<ScreenParameters> GetSingleItems()
	{
		return userItems;
	}

	public List<ScreenParameters> GetUnitEditItems()
	{
		return userItems;
	}

	public List<ScreenParameters> GetCenterItems()
	{
		return userItems;
	}

	public virtual void OnUnitEditLoaded(object data)
	{
		base.ReplaceRawValue(data);
		if (!IsKeyMissingOrTrue("id_token"))
		{
			return;
		}
		// SetUnitList is shared with OnSingleLockChecked, so a unit edit load overwrites a single
		// lock load and vice versa.
		SetUnitList(GetObjectList<ScreenParameters>("unitedit", null));
	}

	private void SetCharaList(List<ScreenParameters> items)
	{
		userItems = items;
	}

	private void SetRaidSprList(List<ScreenParameters> items)
	{
		userItems = items;
	}

	public List<ScreenParameters> GetPeriodItems()
	{
		return userItems;
	}

	public virtual void OnBackMenuLoaded(object data)
	{
		base.SetRawContent(data);
		if (!HasDataKeyOrFalse("back_menu"))
		{
			return;
		}
		// Checks "back_menu" but reads "setSystemUiVisibility"; both names are used exactly as
		// written.
		SetMenuVisibilityList(GetObjectList<ScreenParameters>("setSystemUiVisibility", null));
	}

	public virtual void OnRewardCountLoaded(object data)
	{
		base.ReplaceRawValue(data);
		if (!HasDataKey("reward_count"))
		{
			return;
		}
		// OnRewardCountLoaded and OnRaidSprLoaded both read the key "#,0" into the same field, so
		// whichever passes its check later decides the contents.
		SetRewardCountList(GetObjectList<ScreenParameters>("#,0", null));
	}

	public List<ScreenParameters> GetRewardCountItems()
	{
		return userItems;
	}

	public List<ScreenParameters> GetMenuVisibilityItems()
	{
		return userItems;
	}

	public List<ScreenParameters> GetNameItems()
	{
		return userItems;
	}

	private void SetMenuVisibilityList(List<ScreenParameters> items)
	{
		userItems = items;
	}

	private void SetCardStoryList(List<ScreenParameters> items)
	{
		userItems = items;
	}

	public List<ScreenParameters> GetRaidSprItems()
	{
		return userItems;
	}

	public UserDataLoader(object data)
		: base(data)
	{
	}

	public List<ScreenParameters> GetStoryItems()
	{
		return userItems;
	}

	public virtual void OnRaidSprLoaded(object data)
	{
		base.SetRawContent(data);
		if (!HasKeyOrFalse("raid_spr"))
		{
			return;
		}
		SetRaidSprList(GetObjectList<ScreenParameters>("#,0", null));
	}

	/// <summary>
	/// Public read with a private write, so outside callers cannot replace the list, though they
	/// can still change the List they are given.
	/// </summary>
	public List<ScreenParameters> UserItems
	{
		get
		{
			return userItems;
		}
		private set
		{
			userItems = value;
		}
	}

	public virtual void OnCenterPeriodLoaded(object data)
	{
		base.SetRawBody(data);
		if (!IsNullOrHasKey("userID"))
		{
			return;
		}
		// The key "centerPriod" is spelled this way in the code and must match the source data
		// exactly.
		SetCenterList(GetObjectList<ScreenParameters>("centerPriod", null));
	}
}
