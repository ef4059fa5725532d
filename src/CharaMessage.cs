/*
 * Holds one character message row: a message id, a character id, a card id, a type code, text, a
 * voice file name, a weight and a start and end time. The data constructor passes its argument to
 * FAJPLCNAFAE, then fills every field from OHKLMINIGFA calls keyed by column-name strings. The
 * loaders deserialize a JSON array with MiniJSON, build one instance per element and add each to
 * GINDJFDGICB under the decimal string of its message id. The many getter methods are alternate
 * names for the same nine fields.
 */
using System;
using System.Collections.Generic;


public class CharaMessage : MasterTable<CharaMessage> {
	/// <summary>
	/// The trigger codes are explicitly numbered and not contiguous, so 3 to 12 have no named
	/// member here; a cast from any other int still compiles but matches no name.
	/// </summary>
	public enum MessageTrigger {
		GACHA = 1,
		EVOLUTION = 2,
		BATTLE_HEAL_REQUEST = 13,
		BATTLE_HEAL_THANK = 14,
		TITLE_CALL = 15,
	}


	private uint messageId;
	private uint charaId;
	private uint cardId;
	private int messageType;
	private string message;
	private string voiceFileName;
	private int weight;
	private DateTime startTime;
	private DateTime endTime;

	/// <summary>
	/// The setters are private, so only the two constructors assign these fields and a loaded row
	/// cannot be changed afterwards.
	/// </summary>
	public uint MessageId {get{return messageId;} private set{ messageId = value;}}
	public uint CharaId {get{return charaId;} private set{ charaId = value;}}
	public uint CardId {get{return cardId;} private set{ cardId = value;}}
	public int MessageType {get{return messageType;} private set{ messageType = value;}}
	public string Message {get{return message;} private set{ message = value;}}
	public string VoiceFileName {get{return voiceFileName;} private set{ voiceFileName = value;}}
	public int Weight {get{return weight;} private set{ weight = value;}}
	public DateTime StartTime {get{return startTime;} private set{ startTime = value;}}
	public DateTime EndTime {get{return endTime;} private set{ endTime = value;}}


	/// <summary>
	/// Text fields start as empty strings rather than null, and both times start as
	/// DateTime.MinValue through default(DateTime).
	/// </summary>
	public CharaMessage() {
		MessageId = 0u;
		CharaId = 0u;
		CardId = 0u;
		MessageType = 0;
		Message = string.Empty;
		VoiceFileName = string.Empty;
		Weight = 0;
		StartTime = default(DateTime);
		EndTime = default(DateTime);
	}

	/// <summary>
	/// FAJPLCNAFAE is called before any OHKLMINIGFA read, and each property takes the value
	/// returned for its key string, converted to the property's type by the generic argument.
	/// </summary>
	public CharaMessage(object data) {
		FAJPLCNAFAE(data);

		MessageId = OHKLMINIGFA<uint>("mst_chara_message_id");
		CharaId = OHKLMINIGFA<uint>("mst_chara_id");
		CardId = OHKLMINIGFA<uint>("mst_card_id");
		MessageType = OHKLMINIGFA<int>("chara_message_type");
		Message = OHKLMINIGFA<string>("chara_message");
		VoiceFileName = OHKLMINIGFA<string>("chara_voice_file_name");
		Weight = OHKLMINIGFA<int>("chara_message_weight");
		StartTime = OHKLMINIGFA<DateTime>("message_start_time");
		EndTime = OHKLMINIGFA<DateTime>("message_end_time");
	}


	/// <summary>
	/// Every numbered getter in each group below returns the same backing field as the first one,
	/// so any of them can replace another without changing results.
	/// </summary>
	public uint GetMessageId() { return messageId; }
	public uint GetMessageId2() { return messageId; }
	public uint GetMessageId3() { return messageId; }
	public uint GetMessageId4() { return messageId; }
	public uint GetMessageId5() { return messageId; }
	public uint GetMessageId6() { return messageId; }
	public uint GetMessageId7() { return messageId; }

	public uint GetCharaId() { return charaId; }
	public uint GetCharaId2() { return charaId; }
	public uint GetCharaId3() { return charaId; }
	public uint GetCharaId4() { return charaId; }
	public uint GetCharaId5() { return charaId; }
	public uint GetCharaId6() { return charaId; }

	public uint GetCardId() { return cardId; }
	public uint GetCardId2() { return cardId; }
	public uint GetCardId3() { return cardId; }
	public uint GetCardId4() { return cardId; }
	public uint GetCardId5() { return cardId; }
	public uint GetCardId6() { return cardId; }
	public uint GetCardId7() { return cardId; }
	public uint GetCardId8() { return cardId; }

	public int GetMessageType() { return messageType; }
	public int GetMessageType2() { return messageType; }
	public int GetMessageType3() { return messageType; }
	public int GetMessageType4() { return messageType; }
	public int GetMessageType5() { return messageType; }
	public int GetMessageType6() { return messageType; }
	public int GetMessageType7() { return messageType; }
	public int GetMessageType8() { return messageType; }
	public int GetMessageType9() { return messageType; }
	public int GetMessageType10() { return messageType; }
	public int GetMessageType11() { return messageType; }

	public string GetMessage() { return message; }
	public string GetText() { return message; }
	public string KONFEFOGCJP() { return message; }
	public string OABELJPJGDN() { return message; }
	/// <summary>
	/// This is a read-only property rather than a method, yet it returns the same message text as
	/// the getters around it.
	/// </summary>
	public string PFFPLAFLPHC { get { return message; } }
	public string GetMessage2() { return message; }
	public string GetMessage3() { return message; }
	public string GetMessage4() { return message; }
	public string GetMessage5() { return message; }

	public string GetVoiceFileName() { return voiceFileName; }
	public string GetVoiceFileName2() { return voiceFileName; }
	public string GetVoiceFileName3() { return voiceFileName; }
	public string GetVoiceFileName4() { return voiceFileName; }
	public string GetVoiceFileName5() { return voiceFileName; }

	public int GetWeight() { return weight; }
	public int GetWeight2() { return weight; }
	public int GetWeight3() { return weight; }
	public int GetWeight4() { return weight; }
	public int GetWeight5() { return weight; }
	public int GetWeight6() { return weight; }
	public int GetWeight7() { return weight; }

	public DateTime GetStartTime() { return startTime; }
	public DateTime GetStartTime2() { return startTime; }
	public DateTime GetStartTime3() { return startTime; }
	public DateTime GetStartTime4() { return startTime; }

	public DateTime GetEndTime() { return endTime; }
	public DateTime GetEndTime2() { return endTime; }
	public DateTime GetEndTime3() { return endTime; }


	#region JSON Client
	/// <summary>
	/// Prefixes the key with a folder segment, so "12" becomes "card/12".
	/// </summary>
	protected override string BuildCardPath(string key) { return "card/" + key; }
	/// <summary>
	/// Each of these builders prepends a fixed literal to the key with no separator, so "_a" gives
	/// "coop_ranking_format_a", and an empty key returns the literal alone.
	/// </summary>
	protected virtual string LocalizeRankingFormatKey(string key) { return "coop_ranking_format" + key; }
	protected virtual string LocalizePvpSelectTitleKey(string key) { return "menu_com_title_pvpselect" + key; }
	protected virtual string LocalizeDateLimitKey(string key) { return "option_itemlist_date_limit" + key; }
	protected virtual string LocalizeMissionDetailsKey(string key) { return "battlemenu_troopselect_missiondetails" + key; }
	protected virtual string LocalizeShopSettlementTitleKey(string key) { return "shop_settlement_popup_title" + key; }
	protected virtual string LocalizeBackMenuKey(string key) { return "back_menu" + key; }
	protected virtual string LocalizeBackDataKey(string key) { return "back_data" + key; }
	protected virtual string LocalizeUserIdKey(string key) { return "userID" + key; }
	protected virtual string LocalizeUserIdKey2(string key) { return "userID" + key; }
	protected virtual string LocalizeCardIdKey(string key) { return "mst_card_id" + key; }
	protected virtual string LocalizeBgmPlayKey(string key) { return "bgm_play" + key; }
	protected virtual string LocalizeKanjiThreeKey(string key) { return "三" + key; }
	protected virtual string LocalizeIdKey(string key) { return "id" + key; }
	/// <summary>
	/// The prefix here is a numeric format pattern rather than a text key, so "x" gives "#,0x".
	/// </summary>
	protected virtual string FormatNumberKey(string key) { return "#,0" + key; }
	protected virtual string LocalizeFileNotFoundKey(string key) { return "File Not Found." + key; }

	/// <summary>
	/// If the JSON is not an array, the as cast yields null and reading Count throws a
	/// NullReferenceException before anything is added.
	/// </summary>
	protected override bool LoadEntries(string json) {
		List<object> jsonList = MiniJSON.Json.Deserialize(json) as List<object>;

		for ( int i = 0; i < jsonList.Count; i++ ) {
			object entry = jsonList[i];
			CharaMessage instance = new CharaMessage(entry);
			// The key is the decimal text of the id, so id 42 is stored under "42"; two rows with
			// the same id give the same key.
			GINDJFDGICB.Add(instance.MessageId.ToString(), instance);
		} // i

		return true;
	}

	/// <summary>
	/// Starts at index 1, so the first array element is never added; a one-element array adds
	/// nothing, and the method returns false even when rows were added.
	/// </summary>
	protected virtual bool LoadEntriesSkippingFirst(string json) {
		List<object> jsonList = MiniJSON.Json.Deserialize(json) as List<object>;

		for ( int i = 1; i < jsonList.Count; i++ ) {
			object entry = jsonList[i];

			CharaMessage instance = new CharaMessage(entry);
			// GetMessageId3 returns the same field as MessageId, so keys match those that
			// LoadEntries produces.
			GINDJFDGICB.Add(instance.GetMessageId3().ToString(), instance);
		} // i

		return false;
	}

	/// <summary>
	/// The rows are keyed by message id through GetMessageId6, not by any other column, and the
	/// method returns false after loading every element.
	/// </summary>
	protected virtual bool LoadEntriesByPvpId(string json) {
		List<object> jsonList = MiniJSON.Json.Deserialize(json) as List<object>;

		for ( int i = 0; i < jsonList.Count; i += 1 ) {
			object entry = jsonList[i];

			CharaMessage instance = new CharaMessage(entry);
			GINDJFDGICB.Add(instance.GetMessageId6().ToString(), instance);
		} // i

		return false;
	}

	/// <summary>
	/// It follows the same steps as LoadEntries: each element is added under its message id and the
	/// method returns true.
	/// </summary>
	protected virtual bool LoadEntriesFromList(string json) {
		List<object> jsonList = MiniJSON.Json.Deserialize(json) as List<object>;

		for ( int i = 0; i < jsonList.Count; i++ ) {
			object entry = jsonList[i];
			CharaMessage instance = new CharaMessage(entry);
			GINDJFDGICB.Add(instance.MessageId.ToString(), instance);
		} // i

		return true;
	}
	#endregion
}
