/*
 * Holds two values on top of the RewardPresentEntry base data: a signed integer in effectType and
 * an unsigned one in letterId. Each loader method runs the base class's LoadRawValue on the given
 * object, then reads one int key and one uint key through base.GetValue and stores them in the two
 * fields. Every named getter and setter is an alias: each int-typed one reads or writes
 * effectType, and each uint-typed one reads or writes letterId. Whichever loader or setter ran
 * last decides what every getter returns.
 */
using System.Diagnostics;

public class LoadedSettings : RewardPresentEntry
{
	/// <summary>
	/// A plain wrapper over effectType; every int-typed Get/Set method below reaches the same
	/// value.
	/// </summary>
	public int EffectType
	{
		get
		{
			return this.effectType;
		}
		set
		{
			this.effectType = value;
		}
	}

	/// <summary>
	/// A plain wrapper over letterId; every uint-typed Get/Set method below shares it.
	/// </summary>
	public uint LetterId
	{
		get
		{
			return this.letterId;
		}
		set
		{
			this.letterId = value;
		}
	}

	public LoadedSettings()
	{
	}

	/// <summary>
	/// Passes data straight to the base constructor and reads no keys of its own here.
	/// </summary>
	public LoadedSettings(object data) : base(data)
	{
	}

	/// <summary>
	/// Any int setter changes what every int getter returns. For example, after SetEndTime(5),
	/// GetStoneCount(), GetCardIndex() and EffectType all return 5.
	/// </summary>
	public void SetEndTime(int value)
	{
		this.effectType = value;
	}

	public void SetSubtitleId(int value)
	{
		this.effectType = value;
	}

	public int GetEffectCode()
	{
		return this.effectType;
	}

	/// <summary>
	/// The uint side works the same way. SetLetterId(9) makes GetTitleKey(), GetIconKey() and the
	/// LetterId property all return 9.
	/// </summary>
	public void SetLetterId(uint value)
	{
		this.letterId = value;
	}

	public uint GetLetterKey()
	{
		return this.letterId;
	}

	public uint GetLetterCode()
	{
		return this.letterId;
	}

	public int GetEffectIndex()
	{
		return this.effectType;
	}

	public int GetMenuSubtitleId()
	{
		return this.effectType;
	}

	public void SetWindowKey(uint value)
	{
		this.letterId = value;
	}

	public uint GetRequestKey()
	{
		return this.letterId;
	}

	public uint GetLevelKey()
	{
		return this.letterId;
	}

	public uint GetPowerKey()
	{
		return this.letterId;
	}

	public uint GetTitleKey()
	{
		return this.letterId;
	}

	public void SetMenuIndex(int value)
	{
		this.effectType = value;
	}

	public void SetCharaMessageKey(uint value)
	{
		this.letterId = value;
	}

	public void SetNonce(uint value)
	{
		this.letterId = value;
	}

	public void SetAccessKey(int value)
	{
		this.effectType = value;
	}

	public void SetCoopTitleId(int value)
	{
		this.effectType = value;
	}

	public void SetLineBreakCount(int value)
	{
		this.effectType = value;
	}

	public int GetSubtitleIndex()
	{
		return this.effectType;
	}

	public void SetDecisionKey(uint value)
	{
		this.letterId = value;
	}

	public void SetZeroCode(uint value)
	{
		this.letterId = value;
	}

	public uint GetFilterCode()
	{
		return this.letterId;
	}

	public uint GetNameKey()
	{
		return this.letterId;
	}

	public void SetUserLevel(uint value)
	{
		this.letterId = value;
	}

	/// <summary>
	/// Pairs with SetEndTime only by name. It returns effectType, so it also reflects SetUserId,
	/// SetCoopRank or whichever loader last wrote that field.
	/// </summary>
	public int GetEndTime()
	{
		return this.effectType;
	}

	public void SetBackState(int value)
	{
		this.effectType = value;
	}

	public uint GetStatusCode()
	{
		return this.letterId;
	}

	public int GetAggregationFlag()
	{
		return this.effectType;
	}

	public void SetLabelKey(uint value)
	{
		this.letterId = value;
	}

	public void SetCardCaId(int value)
	{
		this.effectType = value;
	}

	public uint GetDecisionCode()
	{
		return this.letterId;
	}

	public void SetRaidBossId(int value)
	{
		this.effectType = value;
	}

	public int GetUserIdValue()
	{
		return this.effectType;
	}

	public void SetStatusKey(uint value)
	{
		this.letterId = value;
	}

	public uint GetMessageKey()
	{
		return this.letterId;
	}

	public void SetBackData(int value)
	{
		this.effectType = value;
	}

	public void SetFreeStoneCount(int value)
	{
		this.effectType = value;
	}

	public int GetStoneCount()
	{
		return this.effectType;
	}

	public void SetUnionFormatId(int value)
	{
		this.effectType = value;
	}

	public void SetResourceKey(uint value)
	{
		this.letterId = value;
	}

	public void SetDeckEmptyText(uint value)
	{
		this.letterId = value;
	}

	public void SetGrayButtonKey(uint value)
	{
		this.letterId = value;
	}

	public uint GetIconKey()
	{
		return this.letterId;
	}

	public int GetSkinshipIndex()
	{
		return this.effectType;
	}

	public int GetCoopRankValue()
	{
		return this.effectType;
	}

	public int GetBackDataValue()
	{
		return this.effectType;
	}

	public void SetUserId(int value)
	{
		this.effectType = value;
	}

	public int GetDownloadCount()
	{
		return this.effectType;
	}

	public uint GetMaintenanceKey()
	{
		return this.letterId;
	}

	public void SetFilterKey(uint value)
	{
		this.letterId = value;
	}

	public void SetDefaultCode(int value)
	{
		this.effectType = value;
	}

	public uint GetGroupKey()
	{
		return this.letterId;
	}

	public void SetFlagValue(int value)
	{
		this.effectType = value;
	}

	public void SetCoopRank(int value)
	{
		this.effectType = value;
	}

	public uint GetTextKey()
	{
		return this.letterId;
	}

	public int GetEffectKindValue()
	{
		return this.effectType;
	}

	public void SetFilterFlag(int value)
	{
		this.effectType = value;
	}

	public uint GetCodeKey()
	{
		return this.letterId;
	}

	public uint GetPathKey()
	{
		return this.letterId;
	}

	public int GetCoopBattleIndex()
	{
		return this.effectType;
	}

	public uint GetListKey()
	{
		return this.letterId;
	}

	public int GetRankingIndex()
	{
		return this.effectType;
	}

	public uint GetGreyKey()
	{
		return this.letterId;
	}

	public void SetBannerKey(uint value)
	{
		this.letterId = value;
	}

	public int GetBannerIndex()
	{
		return this.effectType;
	}

	public void SetRewardListId(int value)
	{
		this.effectType = value;
	}

	public void SetBossNumber(int value)
	{
		this.effectType = value;
	}

	public void SetPvpRecoveryKey(uint value)
	{
		this.letterId = value;
	}

	public void SetUnionKey(uint value)
	{
		this.letterId = value;
	}

	public void SetButtonKey(uint value)
	{
		this.letterId = value;
	}

	public void SetStoryTitleId(int value)
	{
		this.effectType = value;
	}

	public int GetCardIndex()
	{
		return this.effectType;
	}

	/// <summary>
	/// Overrides the base hook: the base load runs first, then the two keys overwrite both fields.
	/// The other loaders call base.LoadRawValue directly, so by C# rules this override's two reads
	/// are not part of them.
	/// </summary>
	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		this.EffectType = base.GetValue<int>("effectType");
		this.LetterId = base.GetValue<uint>("letterID");
	}

	/// <summary>
	/// Runs the base raw load, then reads the two keys below.
	/// </summary>
	public void ReadDefaultEventData(object data)
	{
		// Both fields end up holding values read in this call, replacing whatever an earlier
		// loader or setter stored.
		base.LoadRawValue(data);
		this.SetSubtitleId(base.GetValue<int>("menu_prebox_list_subtitle"));
		this.SetDecisionKey(base.GetValue<uint>("common_decision"));
	}

	/// <summary>
	/// As in every loader here, the int key goes to effectType through SetFreeStoneCount and the
	/// uint key goes to letterId through SetResourceKey. The setter names do not change where the
	/// values go.
	/// </summary>
	public virtual void LoadIconTypeAndCard(object data)
	{
		base.LoadRawValue(data);
		this.SetFreeStoneCount(base.GetValue<int>("cad_icon_type_{0}"));
		this.SetResourceKey(base.GetValue<uint>("mst_card"));
	}

	/// <summary>
	/// The base raw load runs first and the two keys below are read after it.
	/// </summary>
	public void ReadCoopRankingData(object data)
	{
		base.LoadRawValue(data);
		// SetEndTime and SetButtonKey write effectType and letterId, so GetEndTime, GetStoneCount
		// or any other getter of the matching type reads these results back.
		this.SetEndTime(base.GetValue<int>("end_time"));
		this.SetButtonKey(base.GetValue<uint>("com_btn_l_special{0}"));
	}

	public virtual void LoadBackDataAndLevel(object data)
	{
		base.LoadRawValue(data);
		this.SetBackData(base.GetValue<int>("back_data"));
		this.SetUserLevel(base.GetValue<uint>("mst_user_level"));
	}

	public virtual void LoadCardAndRecovery(object data)
	{
		base.LoadRawValue(data);
		this.SetCardCaId(base.GetValue<int>("card/ca_"));
		this.SetPvpRecoveryKey(base.GetValue<uint>("pvp/recovery"));
	}

	public virtual void LoadStoneAndLetterError(object data)
	{
		// When two loaders run in turn, the second overwrites both fields. For example, after this
		// method and then LoadYellowAndFilter, effectType holds the value read for yellow, not the
		// one read for freeStoneCount.
		base.LoadRawValue(data);
		this.SetFreeStoneCount(base.GetValue<int>("freeStoneCount"));
		this.SetLetterId(base.GetValue<uint>("バックアップデータの読み込みに失敗しました。\n再度ユーザーの登録を行ってください。"));
	}

	public virtual void LoadRankingRewardAndZero(object data)
	{
		base.LoadRawValue(data);
		this.SetRewardListId(base.GetValue<int>("rankingAchieveRewardList"));
		this.SetStatusKey(base.GetValue<uint>("0000"));
	}

	public virtual void LoadYellowAndFilter(object data)
	{
		base.LoadRawValue(data);
		this.SetAccessKey(base.GetValue<int>("yellow"));
		this.SetFilterKey(base.GetValue<uint>("common_filter"));
	}

	public virtual void LoadAccessTokenAndUrl(object data)
	{
		base.LoadRawValue(data);
		this.SetAccessKey(base.GetValue<int>("accessToken"));
		this.SetStatusKey(base.GetValue<uint>("{0}{1}"));
	}

	public virtual void LoadLineBreakAndDeck(object data)
	{
		base.LoadRawValue(data);
		this.SetLineBreakCount(base.GetValue<int>("\r\n"));
		this.SetDeckEmptyText(base.GetValue<uint>("unitedit_deck_empty_text"));
	}

	public virtual void LoadDownloadAndScript(object data)
	{
		base.LoadRawValue(data);
		// SetFreeStoneCount and SetFilterKey serve here only as routes into effectType and
		// letterId. GetDownloadCount afterwards returns this same int.
		this.SetFreeStoneCount(base.GetValue<int>("downloadList"));
		this.SetFilterKey(base.GetValue<uint>("scriptName"));
	}

	public virtual void LoadStoryTitleAndWindow(object data)
	{
		base.LoadRawValue(data);
		this.SetStoryTitleId(base.GetValue<int>("cardstory_story_title"));
		this.SetWindowKey(base.GetValue<uint>("getWindow"));
	}

	public virtual void LoadUserIdAndEnd(object data)
	{
		base.LoadRawValue(data);
		this.SetUserId(base.GetValue<int>("userID"));
		this.SetCharaMessageKey(base.GetValue<uint>("end"));
	}

	public virtual void LoadZeroAndBanner(object data)
	{
		base.LoadRawValue(data);
		this.SetBossNumber(base.GetValue<int>("零"));
		this.SetDecisionKey(base.GetValue<uint>("bannerImage"));
	}

	/// <summary>
	/// Runs the base raw load, then reads the two keys below.
	/// </summary>
	public virtual void LoadUnionFormatAndAlbum(object data)
	{
		base.LoadRawValue(data);
		this.SetUnionFormatId(base.GetValue<int>("unionbattle_top_contribute_union_format"));
		this.SetResourceKey(base.GetValue<uint>("albumFlag"));
	}

	public virtual void LoadCoopTitleAndPower(object data)
	{
		base.LoadRawValue(data);
		this.SetCoopTitleId(base.GetValue<int>("coop_title"));
		this.SetStatusKey(base.GetValue<uint>("status_total_power"));
	}

	public virtual void LoadSkinshipAndMaintenance(object data)
	{
		base.LoadRawValue(data);
		// Mixes the property and the setter forms; both paths store into the same two fields.
		this.EffectType = base.GetValue<int>("skinship/");
		this.SetLetterId(base.GetValue<uint>("maintenance"));
	}

	public override void SetRawPayload(object data)
	{
		// Although this overrides SetRawPayload, it calls base.LoadRawValue rather than
		// base.SetRawPayload, then fills both fields from its own keys.
		base.LoadRawValue(data);
		this.SetDefaultCode(base.GetValue<int>("00000"));
		this.SetCharaMessageKey(base.GetValue<uint>("charaMessage"));
	}

	public virtual void LoadRaidBossAndUrl(object data)
	{
		base.LoadRawValue(data);
		this.SetBossNumber(base.GetValue<int>("mst_raid_boss_id"));
		this.SetResourceKey(base.GetValue<uint>("https://dev-game.example"));
	}

	public virtual void LoadCoopBattleAndZero(object data)
	{
		base.LoadRawValue(data);
		// SetCardCaId and SetZeroCode also land in effectType and letterId; the loader's name does
		// not pick a separate field.
		this.SetCardCaId(base.GetValue<int>("coopBattleData"));
		this.SetZeroCode(base.GetValue<uint>("00"));
	}

	/// <summary>
	/// Runs the base raw load; "id" and "nonce" set the final values.
	/// </summary>
	public void ReadUserIdData(object data)
	{
		base.LoadRawValue(data);
		// Afterwards GetUserIdValue and GetRequestKey return the id and nonce read here, as does
		// every other getter of the matching type.
		this.SetUserId(base.GetValue<int>("id"));
		this.SetNonce(base.GetValue<uint>("nonce"));
	}

	public void ReadBackData(object data)
	{
		base.LoadRawValue(data);
		// The int goes in through SetSubtitleId and the uint through the LetterId property; both
		// end in the backing fields.
		this.SetSubtitleId(base.GetValue<int>("aggregationFlg"));
		this.LetterId = base.GetValue<uint>("color");
	}

	/// <summary>
	/// Runs the base raw load, then reads the two keys below.
	/// </summary>
	public void ReadEventStoryData(object data)
	{
		base.LoadRawValue(data);
		// Afterwards GetCoopRankValue returns the rank read here, and so do GetCardIndex and every
		// other int getter.
		this.SetCoopRank(base.GetValue<int>("coop_ranking_myrank"));
		this.SetGrayButtonKey(base.GetValue<uint>("com_btn_m_gray"));
	}

	/// <summary>
	/// Hidden from the debugger's variable views, so inspect this value through EffectType or any
	/// int getter while debugging.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int effectType;

	/// <summary>
	/// Also hidden from the debugger; read it through LetterId or any uint getter, all of which
	/// return this field.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint letterId;
}
