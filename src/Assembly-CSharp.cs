/*
 * Three record classes load their fields from one raw data object through the DataReader base,
 * using GetValue for single keys and GetObjectList for nested lists. An EventNotice holds an id, a
 * type, two image names, a text and a list of CardVoice entries. Each CardVoice pairs a card id
 * with a voice name. An AchievementReward holds an id, a border count and text, a receive status
 * and a RewardPresentEntry built from the same data. Most fields have private setters, so only the
 * class's own load methods change them; AchievementReward's receive status is the exception, with
 * a public setter and three public set methods.
 */
using System.Collections.Generic;

/// <summary>
/// One event notice record; its LoadRawValue override fills every field, and the other virtual load
/// methods fill the same six fields from other keys through the private setters.
/// </summary>
public class EventNotice : DataReader {
	private uint eventNoticeId;
	/// <summary>
	/// Holds None (0) until a load writes it, since None is the enum's first member.
	/// </summary>
	private EventNotice.EventNoticeType noticeType;
	private string keyImageName;
	private string bgImageName;
	private string eventText;
	/// <summary>
	/// Stays null until a load runs. Every list getter returns this same List reference, so a
	/// caller that edits it changes the list this notice holds.
	/// </summary>
	private List<CardVoice> cardList;

	/// <summary>
	/// Calls the base first so that the reads below run after DataReader has been given this data.
	/// The nested card entries are read as CardVoice objects with GetObjectList, which gets null as
	/// its second argument.
	/// </summary>
	public override void LoadRawValue (object data)
	{
		base.LoadRawValue (data);
		EventNoticeId = this.GetValue<uint> ("mstEventNoticeID");
		NoticeType = this.GetValue<EventNotice.EventNoticeType> ("eventNoticeType");
		KeyImageName = this.GetValue<string> ("keyImageName");
		BgImageName = this.GetValue<string> ("bgImageName");
		EventText = this.GetValue<string> ("eventText");
		CardList = this.GetObjectList<CardVoice> ("cardList", null);
	}

	// the same values under the names the event announce screen uses
	public List<CardVoice> m_DataCardList { get { return cardList; } }
	public List<CardVoice> MBKMDEEOIGM { get { return cardList; } }
	public List<CardVoice> GetAnnounceList () { return cardList; }
	public List<CardVoice> GetCardVoiceList () { return cardList; }
	public List<CardVoice> CJDOELJJKBH () { return cardList; }
	public List<CardVoice> JHFKOKCGKLH () { return cardList; }
	public List<CardVoice> PICAADMFGLN () { return cardList; }
	public List<CardVoice> PNPANMPOEFC () { return cardList; }
	/// <summary>
	/// Like the members above, these return the field as it is; none reads the raw data again, so
	/// they show whatever the last load wrote.
	/// </summary>
	public string m_KeyDataItemIDElnotec { get { return keyImageName; } }
	public string HNIHDJIEMJI { get { return keyImageName; } }
	public string DEHMLAMIBLH () { return keyImageName; }
	public string MIKDAPPMKBP () { return keyImageName; }
	public string m_TextDataItemIDElnotec { get { return eventText; } }
	public string m_backSelectPicture { get { return bgImageName; } }

	public string GetBgImageName ()
	{
		return bgImageName;
	}

	public string GetKeyImageName ()
	{
		return keyImageName;
	}

	public string ReadKeyImageName ()
	{
		return keyImageName;
	}

	private void SetCardListValue (List<CardVoice> value)
	{
		cardList = value;
	}

	/// <summary>
	/// Hands the data to SetRawBody rather than LoadRawValue, then writes all six fields through
	/// private setters. Each load method overwrites the values that an earlier load left.
	/// </summary>
	public virtual void LoadIconEntry (object data)
	{
		base.SetRawBody (data);
		SetEventNoticeId (this.GetValue<uint> ("cdf_icon_corest_{0}_{1}"));
		SetNoticeTypeValue (this.GetValue<EventNotice.EventNoticeType> ("item_value"));
		SetKeyImageNameValue (this.GetValue<string> ("Failed"));
		SetBgImageNameValue (this.GetValue<string> ("mainstory_unlock_title"));
		SetEventTextValue (this.GetValue<string> ("十"));
		SetCardListAlt (this.GetObjectList<CardVoice> ("playerTeam", null));
	}

	/// <summary>
	/// Uses SetRawValue, then fills the id through SetEventNoticeIdAlt and the text through the
	/// EventText property. The other four fields go through private setters.
	/// </summary>
	public virtual void LoadTitledNotice (object data)
	{
		base.SetRawValue (data);
		SetEventNoticeIdAlt (this.GetValue<uint> ("name"));
		SetNoticeTypeValue (this.GetValue<EventNotice.EventNoticeType> ("title"));
		SetKeyImageNameValue (this.GetValue<string> ("skinship_breakaway_release_popup_content"));
		SetBgImageNameValue (this.GetValue<string> ("story_name"));
		EventText = this.GetValue<string> ("end_time");
		SetCardListValue (this.GetObjectList<CardVoice> ("3", null));
	}

	/// <summary>
	/// Public read, private write; LoadRawValue, LoadCharaDetail and LoadVoiceDownload assign it
	/// through this setter.
	/// </summary>
	public string BgImageName {
		get {
			return bgImageName;
		}
		private set {
			bgImageName = value;
		}
	}

	public string GetKeyImageNameRaw ()
	{
		return keyImageName;
	}

	public string GetEventText ()
	{
		return eventText;
	}

	/// <summary>
	/// One of two id setters. LoadIconEntry and LoadCommonNo use this one; LoadTitledNotice and
	/// LoadVoiceDownload use SetEventNoticeIdAlt.
	/// </summary>
	private void SetEventNoticeId (uint value)
	{
		eventNoticeId = value;
	}

	public uint GetEntryId ()
	{
		return eventNoticeId;
	}

	public string GetBgImageNameRaw ()
	{
		return bgImageName;
	}

	public uint GetEntryIdAlt ()
	{
		return eventNoticeId;
	}

	private void SetBgImageNameAlt (string value)
	{
		bgImageName = value;
	}

	public string GetEventTextRaw ()
	{
		return eventText;
	}

	public uint GetEntryIdRaw ()
	{
		return eventNoticeId;
	}

	/// <summary>
	/// Public read, private write; only LoadRawValue assigns through this property, and the other
	/// loads use SetNoticeTypeValue or SetNoticeTypeAlt.
	/// </summary>
	public EventNotice.EventNoticeType NoticeType {
		get {
			return noticeType;
		}
		private set {
			noticeType = value;
		}
	}

	public uint GetEntryIdCopy ()
	{
		return eventNoticeId;
	}

	public string KeyImageName {
		get {
			return keyImageName;
		}
		private set {
			keyImageName = value;
		}
	}

	private void SetEventTextLast (string value)
	{
		eventText = value;
	}

	public List<CardVoice> GetCardList ()
	{
		return cardList;
	}

	public uint GetEntryIdOrdinal ()
	{
		return eventNoticeId;
	}

	private void SetEventNoticeIdAlt (uint value)
	{
		eventNoticeId = value;
	}

	/// <summary>
	/// Mixes property setters (EventNoticeId, BgImageName) with private setter methods. All of
	/// these write the same backing fields, so which form a loader uses changes nothing.
	/// </summary>
	public virtual void LoadCharaDetail (object data)
	{
		base.SetRawValue (data);
		EventNoticeId = this.GetValue<uint> ("mst_chara_id");
		SetNoticeTypeValue (this.GetValue<EventNotice.EventNoticeType> ("shop_age_confirm_billing_over_popup2_title"));
		SetKeyImageNameAlt (this.GetValue<string> ("chara_thum/chara_thum_"));
		BgImageName = this.GetValue<string> ("_");
		SetEventTextAlt (this.GetValue<string> ("levelUpRewardCount"));
		SetCardListValue (this.GetObjectList<CardVoice> ("downloadVersion", null));
	}

	private void SetCardListAlt (List<CardVoice> value)
	{
		cardList = value;
	}

	public string GetEventTextAlt ()
	{
		return eventText;
	}

	private void SetBgImageNameValue (string value)
	{
		bgImageName = value;
	}

	public EventNotice.EventNoticeType GetNoticeType ()
	{
		return noticeType;
	}

	public string GetBgImageNameAlt ()
	{
		return bgImageName;
	}

	private void SetCardListLast (List<CardVoice> value)
	{
		cardList = value;
	}

	private void SetNoticeTypeValue (EventNotice.EventNoticeType value)
	{
		noticeType = value;
	}

	private void SetEventTextAlt (string value)
	{
		eventText = value;
	}

	/// <summary>
	/// Calls base.SetRawValue, then writes all six fields, using the KeyImageName and BgImageName
	/// properties for the two image names.
	/// </summary>
	public virtual void LoadVoiceDownload (object data)
	{
		base.SetRawValue (data);
		SetEventNoticeIdAlt (this.GetValue<uint> ("dl_alart_storage"));
		SetNoticeTypeAlt (this.GetValue<EventNotice.EventNoticeType> ("voiceDownloadData"));
		KeyImageName = this.GetValue<string> ("unitskillDaraList");
		BgImageName = this.GetValue<string> ("serverTime");
		SetEventTextAlt (this.GetValue<string> ("兆"));
		SetCardListValue (this.GetObjectList<CardVoice> ("battlemenu_troopselect_bp_under", null));
	}

	/// <summary>
	/// base.LoadRawValue runs DataReader's version, not this class's override, so the key reads in
	/// EventNotice.LoadRawValue do not run here. Only the six reads below fill the fields.
	/// </summary>
	public virtual void LoadUserEvent (object data)
	{
		base.LoadRawValue (data);
		EventNoticeId = this.GetValue<uint> ("user_sp");
		SetNoticeTypeValue (this.GetValue<EventNotice.EventNoticeType> ("eventType"));
		SetKeyImageNameAlt (this.GetValue<string> ("mst_union"));
		SetBgImageNameAlt (this.GetValue<string> ("skp_icon_bottle_{0}"));
		SetEventTextLast (this.GetValue<string> ("option_gameoption_category_notice"));
		SetCardListLast (this.GetObjectList<CardVoice> ("helpUserData", null));
	}

	public List<CardVoice> GetCardListRaw ()
	{
		return cardList;
	}

	private void SetKeyImageNameValue (string value)
	{
		keyImageName = value;
	}

	/// <summary>
	/// Uses SetRawData, then writes all six fields through private setters, including
	/// SetBgImageNameLast, which no other loader calls.
	/// </summary>
	public virtual void LoadCommonNo (object data)
	{
		base.SetRawData (data);
		SetEventNoticeId (this.GetValue<uint> ("shop_age_confirm_billing_over_popup2_title"));
		SetNoticeTypeValue (this.GetValue<EventNotice.EventNoticeType> ("common_no"));
		SetKeyImageNameAlt (this.GetValue<string> ("back"));
		SetBgImageNameLast (this.GetValue<string> ("BGM"));
		SetEventTextValue (this.GetValue<string> ("srare"));
		SetCardListAlt (this.GetObjectList<CardVoice> ("{0}/{1}/{2}/", null));
	}

	public List<CardVoice> GetCardListCopy ()
	{
		return cardList;
	}

	private void SetNoticeTypeAlt (EventNotice.EventNoticeType value)
	{
		noticeType = value;
	}

	private void SetBgImageNameLast (string value)
	{
		bgImageName = value;
	}

	private void SetKeyImageNameAlt (string value)
	{
		keyImageName = value;
	}

	public string EventText {
		get {
			return eventText;
		}
		private set {
			eventText = value;
		}
	}

	public uint GetEntryIdLast ()
	{
		return eventNoticeId;
	}

	public List<CardVoice> GetCardListLast ()
	{
		return cardList;
	}

	/// <summary>
	/// Only LoadRawValue assigns through this private setter; the other loaders use
	/// SetCardListValue, SetCardListAlt or SetCardListLast.
	/// </summary>
	public List<CardVoice> CardList {
		get {
			return cardList;
		}
		private set {
			cardList = value;
		}
	}

	/// <summary>
	/// LoadRawValue, LoadCharaDetail and LoadUserEvent assign the id through this private setter.
	/// </summary>
	public uint EventNoticeId {
		get {
			return eventNoticeId;
		}
		private set {
			eventNoticeId = value;
		}
	}

	/// <summary>
	/// The body is empty, so any reading of data at construction depends on the base constructor.
	/// </summary>
	public EventNotice (object data) : base (data)
	{
	}

	private void SetEventTextValue (string value)
	{
		eventText = value;
	}

	public EventNotice ()
	{
	}

	public uint GetEntryIdFinal ()
	{
		return eventNoticeId;
	}

	public EventNotice.EventNoticeType GetNoticeTypeRaw ()
	{
		return noticeType;
	}

	/// <summary>
	/// The members take the implicit values None = 0, Raid = 1, Support = 2 and Gacha = 3.
	/// </summary>
	public enum EventNoticeType
	{
		None,
		Raid,
		Support,
		Gacha
	}
}

/// <summary>
/// One entry of an EventNotice card list, read by GetObjectList&lt;CardVoice&gt;. It holds a card
/// id and a voice name.
/// </summary>
public class CardVoice : DataReader {
	private uint cardId;
	private string voiceName;

	public string GetVoiceName ()
	{
		return voiceName;
	}

	public CardVoice (object data) : base (data)
	{
	}

	/// <summary>
	/// Hands the data to SetRawValue, then writes the id through SetCardIdAlt and the name through
	/// the VoiceName property.
	/// </summary>
	public virtual void LoadDefaultVoice (object data)
	{
		base.SetRawValue (data);
		SetCardIdAlt (this.GetValue<uint> ("000"));
		VoiceName = this.GetValue<string> ("none scene");
	}

	public string VoiceName {
		get {
			return voiceName;
		}
		private set {
			voiceName = value;
		}
	}

	/// <summary>
	/// Same two fields as LoadDefaultVoice, but the data goes to SetRawPayload first.
	/// </summary>
	public virtual void LoadTargetVoice (object data)
	{
		base.SetRawPayload (data);
		SetCardIdAlt (this.GetValue<uint> ("targetUserID"));
		VoiceName = this.GetValue<string> ("Base Layer.Bushou_Roop_B");
	}

	public string GetVoiceNameAlt ()
	{
		return voiceName;
	}

	public CardVoice ()
	{
	}

	private void SetCardIdValue (uint value)
	{
		cardId = value;
	}

	public uint GetCardIdRaw ()
	{
		return cardId;
	}

	/// <summary>
	/// Uses SetRawContent, then writes both fields through the Value setters.
	/// </summary>
	public virtual void LoadCharaCard (object data)
	{
		base.SetRawContent (data);
		SetCardIdValue (this.GetValue<uint> ("sns/top"));
		SetVoiceNameValue (this.GetValue<string> ("mst_chara_id"));
	}

	/// <summary>
	/// The base call comes first, as in EventNotice. The id goes through the CardId property and
	/// the name through VoiceName.
	/// </summary>
	public override void LoadRawValue (object data)
	{
		base.LoadRawValue (data);
		CardId = this.GetValue<uint> ("mst_card_id");
		VoiceName = this.GetValue<string> ("voice_name");
	}

	public string GetVoiceNameLast ()
	{
		return voiceName;
	}

	private void SetVoiceNameValue (string value)
	{
		voiceName = value;
	}

	public uint GetCardIdAlt ()
	{
		return cardId;
	}

	private void SetCardIdAlt (uint value)
	{
		cardId = value;
	}

	private void SetCardIdLast (uint value)
	{
		cardId = value;
	}

	public uint GetCardIdLast ()
	{
		return cardId;
	}

	/// <summary>
	/// Only LoadRawValue assigns through this private setter; the other loads use SetCardIdAlt,
	/// SetCardIdValue or SetCardIdLast.
	/// </summary>
	public uint CardId {
		get {
			return cardId;
		}
		private set {
			cardId = value;
		}
	}

	/// <summary>
	/// Calls DataReader's LoadRawValue directly, skipping this class's override, so only the two
	/// reads below set the fields.
	/// </summary>
	public virtual void LoadEmptyVoice (object data)
	{
		base.LoadRawValue (data);
		SetCardIdLast (this.GetValue<uint> ("00"));
		SetVoiceNameValue (this.GetValue<string> (" is nothing"));
	}
}

/// <summary>
/// One achievement reward record. Every load method builds a new RewardPresentEntry from the same
/// data object that the reads below use.
/// </summary>
public class AchievementReward : DataReader {
	private uint achieveId;
	private string borderCount;
	private string borderText;
	private BuildConfig.AchievementStatus receiveType;
	/// <summary>
	/// Replaced by a new RewardPresentEntry on each load. It stays null on an instance that no load
	/// method has run on.
	/// </summary>
	private RewardPresentEntry formatter;

	public BuildConfig.AchievementStatus GetReceiveKind ()
	{
		return receiveType;
	}

	/// <summary>
	/// Runs DataReader's LoadRawValue, not this class's override, then writes the four values and
	/// constructs the formatter last.
	/// </summary>
	public virtual void LoadBorderDefaults (object data)
	{
		base.LoadRawValue (data);
		SetAchieveIdValue (this.GetValue<uint> ("Banner_"));
		SetBorderCountValue (this.GetValue<string> ("gray"));
		SetBorderTextValue (this.GetValue<string> ("/"));
		ReceiveType = this.GetValue<BuildConfig.AchievementStatus> ("(\\<color=.*\\>|</color>|\\<size=.n\\>|</size>|<b>|</b>|<i>|</i>)");
		Formatter = new RewardPresentEntry (data);
	}

	/// <summary>
	/// Like LoadBorderDefaults, but sets the id through SetAchieveIdAlt and the count through the
	/// BorderCount property.
	/// </summary>
	public virtual void LoadBorderAlt (object data)
	{
		base.LoadRawValue (data);
		SetAchieveIdAlt (this.GetValue<uint> ("mst_correlation_id"));
		BorderCount = this.GetValue<string> ("scene_type");
		SetBorderTextValue (this.GetValue<string> ("quest/"));
		ReceiveType = this.GetValue<BuildConfig.AchievementStatus> ("0000");
		Formatter = new RewardPresentEntry (data);
	}

	public uint AchieveId {
		get {
			return achieveId;
		}
		private set {
			achieveId = value;
		}
	}

	/// <summary>
	/// Public, unlike the other setters, so code outside the class can change the receive status
	/// after loading. The next load overwrites that change.
	/// </summary>
	public void SetReceiveKindValue (BuildConfig.AchievementStatus value)
	{
		receiveType = value;
	}

	public string BorderCount {
		get {
			return borderCount;
		}
		private set {
			borderCount = value;
		}
	}

	public uint GetAchieveIdRaw ()
	{
		return achieveId;
	}

	public AchievementReward ()
	{
	}

	private void SetBorderCountValue (string value)
	{
		borderCount = value;
	}

	public string GetBorderCountRaw ()
	{
		return borderCount;
	}

	public void SetReceiveKindAlt (BuildConfig.AchievementStatus value)
	{
		receiveType = value;
	}

	public RewardPresentEntry GetTextFormatter ()
	{
		return formatter;
	}

	/// <summary>
	/// Reads the four keyed values after the base call, then builds Formatter from the same raw
	/// data object passed in. A second call replaces the earlier formatter with a new one.
	/// </summary>
	public override void LoadRawValue (object data)
	{
		base.LoadRawValue (data);
		AchieveId = this.GetValue<uint> ("achieve_id");
		BorderCount = this.GetValue<string> ("border_count");
		BorderText = this.GetValue<string> ("border_text");
		ReceiveType = this.GetValue<BuildConfig.AchievementStatus> ("receive_type");
		Formatter = new RewardPresentEntry (data);
	}

	private void SetBorderTextValue (string value)
	{
		borderText = value;
	}

	private void SetAchieveIdAlt (uint value)
	{
		achieveId = value;
	}

	/// <summary>
	/// The only property here with a public setter. Every load method assigns the receive status
	/// through it.
	/// </summary>
	public BuildConfig.AchievementStatus ReceiveType {
		get {
			return receiveType;
		}
		set {
			receiveType = value;
		}
	}

	public BuildConfig.AchievementStatus GetReceiveKindAlt ()
	{
		return receiveType;
	}

	public BuildConfig.AchievementStatus GetReceiveKindLast ()
	{
		return receiveType;
	}

	private void SetAchieveIdValue (uint value)
	{
		achieveId = value;
	}

	public uint GetAchieveIdAlt ()
	{
		return achieveId;
	}

	/// <summary>
	/// Public read, private write; only the four load methods assign it, each with a new
	/// RewardPresentEntry.
	/// </summary>
	public RewardPresentEntry Formatter {
		get {
			return formatter;
		}
		private set {
			formatter = value;
		}
	}

	public void SetReceiveKindFinal (BuildConfig.AchievementStatus value)
	{
		receiveType = value;
	}

	public string BorderText {
		get {
			return borderText;
		}
		private set {
			borderText = value;
		}
	}

	public BuildConfig.AchievementStatus GetReceiveKindFinal ()
	{
		return receiveType;
	}

	public uint GetAchieveIdLast ()
	{
		return achieveId;
	}

	/// <summary>
	/// The body is empty, so any reading of data at construction depends on the base constructor.
	/// </summary>
	public AchievementReward (object data) : base (data)
	{
	}

	public string GetBorderCount ()
	{
		return borderCount;
	}

	public uint GetAchieveIdFinal ()
	{
		return achieveId;
	}
}
