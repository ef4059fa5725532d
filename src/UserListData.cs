/// <summary>
/// Stores two lists of UserProfile, a follow list and a follower list, each filled by the inherited
/// GetObjectList&lt;UserProfile&gt; with a key and a null second argument. Every loader hands the
/// incoming object to one of the base raw-data methods, then reads two keys. It assigns the first
/// result to followList and the second to followerList, through a private setter method or the
/// private property setter. Whichever loader ran last therefore decides both lists, and the many
/// public getters and properties all return one of these two references.
/// </summary>
public class UserListData : DataReader
{
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private System.Collections.Generic.List<UserProfile> followList;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private System.Collections.Generic.List<UserProfile> followerList;

	/// <summary>
	/// Calls base.SetRawData, which is the inherited implementation, so this class's SetRawData
	/// override and its two reads do not run here.
	/// </summary>
	public virtual void LoadBillingMessages(object data)
	{
		base.SetRawData(data);
		SetFollowList1(GetObjectList<UserProfile>("billing_untreated_finish_message", null));
		SetFollowerList1(GetObjectList<UserProfile>("。", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowerList1()
	{
		return followerList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowList1()
	{
		return followList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowList2()
	{
		return followList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowerList2()
	{
		return followerList;
	}

	/// <summary>
	/// Uses the same base.SetRawBody call as SetRawData, LoadLoginBonus and LoadPresentValue, but
	/// reads different keys.
	/// </summary>
	public virtual void LoadMoveFile(object data)
	{
		base.SetRawBody(data);
		SetFollowList2(GetObjectList<UserProfile>("y", null));
		SetFollowerList2(GetObjectList<UserProfile>("MoveFile", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetFollowerList1(System.Collections.Generic.List<UserProfile> value)
	{
		followerList = value;
	}

	public System.Collections.Generic.List<UserProfile> FollowList
	{
		get
		{
			return followList;
		}
		private set
		{
			followList = value;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetFollowList3(System.Collections.Generic.List<UserProfile> value)
	{
		followList = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowList3()
	{
		return followList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowerList3()
	{
		return followerList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowerList4()
	{
		return followerList;
	}

	/// <summary>
	/// Runs the inherited ReplaceRawValue first, then replaces both lists rather than merging into
	/// lists set by an earlier loader.
	/// </summary>
	public override void ReplaceRawValue(object data)
	{
		base.ReplaceRawValue(data);
		SetFollowList4(GetObjectList<UserProfile>("wave", null));
		SetFollowerList3(GetObjectList<UserProfile>("00", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetFollowList5(System.Collections.Generic.List<UserProfile> value)
	{
		followList = value;
	}

	public virtual void LoadAppearArmys(object data)
	{
		base.SetRawValue(data);
		SetFollowList6(GetObjectList<UserProfile>("Appear_armys", null));
		SetFollowerList4(GetObjectList<UserProfile>("000", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowList4()
	{
		return followList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetFollowerList5(System.Collections.Generic.List<UserProfile> value)
	{
		followerList = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowerList14()
	{
		return followerList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetFollowerList6(System.Collections.Generic.List<UserProfile> value)
	{
		followerList = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowerList15()
	{
		return followerList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetFollowList1(System.Collections.Generic.List<UserProfile> value)
	{
		followList = value;
	}

	/// <summary>
	/// Reads the keys named after the fields through the property setters. A later call to any
	/// other loader overwrites both results.
	/// </summary>
	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		FollowList = GetObjectList<UserProfile>("followList", null);
		FollowerList = GetObjectList<UserProfile>("followerList", null);
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetFollowList7(System.Collections.Generic.List<UserProfile> value)
	{
		followList = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetFollowerList3(System.Collections.Generic.List<UserProfile> value)
	{
		followerList = value;
	}

	public virtual void LoadLoginBonus(object data)
	{
		base.SetRawBody(data);
		SetFollowList7(GetObjectList<UserProfile>("normalLoginBonusDataList", null));
		SetFollowerList5(GetObjectList<UserProfile>("open_menu", null));
	}

	/// <summary>
	/// Forwards data to the base constructor and assigns neither list itself.
	/// </summary>
	public UserListData(object data)
		: base(data)
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowerList5()
	{
		return followerList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowerList6()
	{
		return followerList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowerList7()
	{
		return followerList;
	}

	/// <summary>
	/// Overrides SetRawData but delegates to base.SetRawBody. Loaders here that call
	/// base.SetRawData bypass this override.
	/// </summary>
	public override void SetRawData(object data)
	{
		base.SetRawBody(data);
		SetFollowList8(GetObjectList<UserProfile>("rewardDataList", null));
		SetFollowerList5(GetObjectList<UserProfile>("000", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowerList8()
	{
		return followerList;
	}

	/// <summary>
	/// Calls base.ReplaceRawValue directly, so the keys read by this class's ReplaceRawValue
	/// override are not read here.
	/// </summary>
	public virtual void LoadStaminaRecovery(object data)
	{
		base.ReplaceRawValue(data);
		SetFollowList3(GetObjectList<UserProfile>("common_stamina_recovery_title", null));
		SetFollowerList5(GetObjectList<UserProfile>("mst_union", null));
	}

	/// <summary>
	/// Fills followList from presentValue and followerList from the second key through
	/// SetFollowerList6.
	/// </summary>
	public virtual void LoadPresentValue(object data)
	{
		base.SetRawBody(data);
		SetFollowList4(GetObjectList<UserProfile>("presentValue", null));
		SetFollowerList6(GetObjectList<UserProfile>("https://cdn.example", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetFollowerList4(System.Collections.Generic.List<UserProfile> value)
	{
		followerList = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowerList9()
	{
		return followerList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowerList10()
	{
		return followerList;
	}

	/// <summary>
	/// Shares SetFollowList7 with LoadLoginBonus, and SetFollowerList5 with LoadLoginBonus,
	/// SetRawData and LoadStaminaRecovery. The setter chosen does not change which field is
	/// written.
	/// </summary>
	public virtual void LoadUserInfo(object data)
	{
		base.SetRawData(data);
		SetFollowList7(GetObjectList<UserProfile>("userInfo", null));
		SetFollowerList5(GetObjectList<UserProfile>("story/storyList", null));
	}

	public System.Collections.Generic.List<UserProfile> FollowerList
	{
		get
		{
			return followerList;
		}
		private set
		{
			followerList = value;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetFollowList2(System.Collections.Generic.List<UserProfile> value)
	{
		followList = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetFollowList4(System.Collections.Generic.List<UserProfile> value)
	{
		followList = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowerList11()
	{
		return followerList;
	}

	/// <summary>
	/// Writes the same fields as LoadAppearArmys, via SetFollowList6 and SetFollowerList4, but
	/// starts from base.SetRawData instead of base.SetRawValue.
	/// </summary>
	public virtual void LoadCoopTitle(object data)
	{
		base.SetRawData(data);
		SetFollowList6(GetObjectList<UserProfile>("coop_title", null));
		SetFollowerList4(GetObjectList<UserProfile>("selected_card_id", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowList5()
	{
		return followList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetFollowList8(System.Collections.Generic.List<UserProfile> value)
	{
		followList = value;
	}

	/// <summary>
	/// Reads the 00 key into followList, while ReplaceRawValue reads 00 into followerList. The same
	/// key therefore lands in a different list depending on which loader runs.
	/// </summary>
	public virtual void LoadUnityPlayer(object data)
	{
		base.SetRawValue(data);
		SetFollowList5(GetObjectList<UserProfile>("00", null));
		SetFollowerList6(GetObjectList<UserProfile>("com.unity3d.player.UnityPlayer", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetFollowerList7(System.Collections.Generic.List<UserProfile> value)
	{
		followerList = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowerList16()
	{
		return followerList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowList6()
	{
		return followList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowerList13()
	{
		return followerList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetFollowList6(System.Collections.Generic.List<UserProfile> value)
	{
		followList = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowerList12()
	{
		return followerList;
	}

	/// <summary>
	/// followApplied and MGIKPMANIPK both return the FollowList reference. Changes made to the list
	/// through one are visible through the other and through every follow getter.
	/// </summary>
	public System.Collections.Generic.List<UserProfile> followApplied { get { return FollowList; } }

	public System.Collections.Generic.List<UserProfile> MGIKPMANIPK { get { return FollowList; } }

	/// <summary>
	/// Returns the same reference as FollowerList.
	/// </summary>
	public System.Collections.Generic.List<UserProfile> followIn { get { return FollowerList; } }

	/// <summary>
	/// Assigns neither list itself, so both stay unset by this class until a loader runs.
	/// </summary>
	public UserListData()
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	private void SetFollowerList2(System.Collections.Generic.List<UserProfile> value)
	{
		followerList = value;
	}

	/// <summary>
	/// The only loader that starts from base.SetRawPayload. It sets followList through the property
	/// setter and followerList through SetFollowerList7, which no other method calls.
	/// </summary>
	public virtual void LoadStoryData(object data)
	{
		base.SetRawPayload(data);
		FollowList = GetObjectList<UserProfile>("st_a_00001", null);
		SetFollowerList7(GetObjectList<UserProfile>("type", null));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.List<UserProfile> GetFollowList7()
	{
		return followList;
	}
}
