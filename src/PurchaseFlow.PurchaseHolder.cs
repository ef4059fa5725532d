/*
 * Converts a purchase held as an object to and from an eleven-value positional record. Every write
 * method on PurchaseWriteState casts Purchase to GooglePurchase and writes the same sequence:
 * PurchaseKey, five string fields, the purchase time, the purchase state as an int, and three more
 * strings. Every read method on PurchaseHolder reads eleven values in this order: a UInt64, five
 * lines, an Int64, an Int32 and three lines. This lines up in count and position with the write
 * order. Each read method stores the leading value in the static PurchaseFlow.LastRequestId and
 * rebuilds Purchase as a GooglePurchase from a string-keyed dictionary. The read methods differ
 * only in the dictionary keys they use.
 */
using System.Collections.Generic;
using Prime31;
using UnityEngine;

public static partial class PurchaseFlow
{
	private sealed partial class PurchaseWriteState
	{
		/// <summary>
		/// Writes the record through the writer calls one after another, so the order of these
		/// calls is the record layout. Any reader of this record depends on it position by
		/// position, and reordering, adding or dropping a call shifts every later value. The other
		/// write methods in this class repeat this exact sequence, so a layout change has to be
		/// made in all of them to keep them interchangeable.
		/// </summary>
		internal void WritePurchaseRecord(FileOperations.IFileWriter writer)
		{
			// The key comes first, ahead of the purchase fields. The read methods below take the
			// first value as a UInt64 and put it into PurchaseFlow.LastRequestId rather than into
			// the holder.
			writer.Write11(this.PurchaseKey);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write13(googlePurchase.packageName);
			// Three fields are guarded against null here: orderId, developerPayload and type. A
			// null one is written as an empty string, so on reading back it comes out empty rather
			// than null. packageName, productId, purchaseToken, signature and originalJson are
			// passed to the writer as they are.
			writer.Write13((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write13(googlePurchase.productId);
			writer.Write13((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write13((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			// The purchase time sits between the string fields and the state. The read side takes
			// this slot as an Int64 and stores its decimal text, so 1234567890123 comes back as
			// the string "1234567890123".
			writer.Write15(googlePurchase.purchaseTime);
			// The state is cast to its underlying int before writing. An enum member whose value
			// is 2 is written as 2 and read back as the string "2".
			writer.Write16((int)googlePurchase.purchaseState);
			writer.Write13(googlePurchase.purchaseToken);
			writer.Write13(googlePurchase.signature);
			writer.Write13(googlePurchase.originalJson);
		}

		/// <summary>
		/// Same layout and null handling as WritePurchaseRecord, value for value, so a record from
		/// either one can be read by the same reader.
		/// </summary>
		internal void WriteStoredPurchase(FileOperations.IFileWriter writer)
		{
			writer.Write11(this.PurchaseKey);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write13(googlePurchase.packageName);
			writer.Write13((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write13(googlePurchase.productId);
			writer.Write13((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write13((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write15(googlePurchase.purchaseTime);
			writer.Write16((int)googlePurchase.purchaseState);
			writer.Write13(googlePurchase.purchaseToken);
			writer.Write13(googlePurchase.signature);
			writer.Write13(googlePurchase.originalJson);
		}

		/// <summary>
		/// Same eleven writes in the same order as the other write methods, so any change to the
		/// layout belongs in all of them together.
		/// </summary>
		internal void WriteSavedPurchase(FileOperations.IFileWriter writer)
		{
			writer.Write11(this.PurchaseKey);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write13(googlePurchase.packageName);
			writer.Write13((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write13(googlePurchase.productId);
			writer.Write13((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write13((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write15(googlePurchase.purchaseTime);
			writer.Write16((int)googlePurchase.purchaseState);
			writer.Write13(googlePurchase.purchaseToken);
			writer.Write13(googlePurchase.signature);
			writer.Write13(googlePurchase.originalJson);
		}

		/// <summary>
		/// Mirrors WritePurchaseRecord exactly, including the empty-string substitution for a null
		/// orderId, developerPayload or type.
		/// </summary>
		internal void WriteQueuedPurchase(FileOperations.IFileWriter writer)
		{
			writer.Write11(this.PurchaseKey);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write13(googlePurchase.packageName);
			writer.Write13((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write13(googlePurchase.productId);
			writer.Write13((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write13((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write15(googlePurchase.purchaseTime);
			writer.Write16((int)googlePurchase.purchaseState);
			writer.Write13(googlePurchase.purchaseToken);
			writer.Write13(googlePurchase.signature);
			writer.Write13(googlePurchase.originalJson);
		}

		/// <summary>
		/// Writes the shared eleven-value layout from the same GooglePurchase cast as its siblings.
		/// </summary>
		internal void WritePendingPurchase(FileOperations.IFileWriter writer)
		{
			writer.Write11(this.PurchaseKey);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write13(googlePurchase.packageName);
			writer.Write13((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write13(googlePurchase.productId);
			writer.Write13((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write13((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write15(googlePurchase.purchaseTime);
			writer.Write16((int)googlePurchase.purchaseState);
			writer.Write13(googlePurchase.purchaseToken);
			writer.Write13(googlePurchase.signature);
			writer.Write13(googlePurchase.originalJson);
		}

		/// <summary>
		/// Identical sequence to the other write methods: key, five strings, time, state as int,
		/// three strings.
		/// </summary>
		internal void WriteCachedPurchase(FileOperations.IFileWriter writer)
		{
			writer.Write11(this.PurchaseKey);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write13(googlePurchase.packageName);
			writer.Write13((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write13(googlePurchase.productId);
			writer.Write13((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write13((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write15(googlePurchase.purchaseTime);
			writer.Write16((int)googlePurchase.purchaseState);
			writer.Write13(googlePurchase.purchaseToken);
			writer.Write13(googlePurchase.signature);
			writer.Write13(googlePurchase.originalJson);
		}

		/// <summary>
		/// Same record layout as the other write methods, with the same three null-guarded string
		/// fields.
		/// </summary>
		internal void WriteBackupPurchase(FileOperations.IFileWriter writer)
		{
			writer.Write11(this.PurchaseKey);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write13(googlePurchase.packageName);
			writer.Write13((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write13(googlePurchase.productId);
			writer.Write13((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write13((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write15(googlePurchase.purchaseTime);
			writer.Write16((int)googlePurchase.purchaseState);
			writer.Write13(googlePurchase.purchaseToken);
			writer.Write13(googlePurchase.signature);
			writer.Write13(googlePurchase.originalJson);
		}

		/// <summary>
		/// Writes the same positional record as its siblings, so output from here is
		/// indistinguishable from theirs.
		/// </summary>
		internal void WriteArchivedPurchase(FileOperations.IFileWriter writer)
		{
			writer.Write11(this.PurchaseKey);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write13(googlePurchase.packageName);
			writer.Write13((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write13(googlePurchase.productId);
			writer.Write13((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write13((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write15(googlePurchase.purchaseTime);
			writer.Write16((int)googlePurchase.purchaseState);
			writer.Write13(googlePurchase.purchaseToken);
			writer.Write13(googlePurchase.signature);
			writer.Write13(googlePurchase.originalJson);
		}

		/// <summary>
		/// Follows the shared eleven-value layout with no differences from WritePurchaseRecord.
		/// </summary>
		internal void WriteDeferredPurchase(FileOperations.IFileWriter writer)
		{
			writer.Write11(this.PurchaseKey);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write13(googlePurchase.packageName);
			writer.Write13((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write13(googlePurchase.productId);
			writer.Write13((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write13((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write15(googlePurchase.purchaseTime);
			writer.Write16((int)googlePurchase.purchaseState);
			writer.Write13(googlePurchase.purchaseToken);
			writer.Write13(googlePurchase.signature);
			writer.Write13(googlePurchase.originalJson);
		}

		/// <summary>
		/// Same sequence and null handling as every other write method in PurchaseWriteState.
		/// </summary>
		internal void WriteLocalPurchase(FileOperations.IFileWriter writer)
		{
			writer.Write11(this.PurchaseKey);
			GooglePurchase googlePurchase = this.Purchase as GooglePurchase;
			writer.Write13(googlePurchase.packageName);
			writer.Write13((googlePurchase.orderId != null) ? googlePurchase.orderId : string.Empty);
			writer.Write13(googlePurchase.productId);
			writer.Write13((googlePurchase.developerPayload != null) ? googlePurchase.developerPayload : string.Empty);
			writer.Write13((googlePurchase.type != null) ? googlePurchase.type : string.Empty);
			writer.Write15(googlePurchase.purchaseTime);
			writer.Write16((int)googlePurchase.purchaseState);
			writer.Write13(googlePurchase.purchaseToken);
			writer.Write13(googlePurchase.signature);
			writer.Write13(googlePurchase.originalJson);
		}
	}

	private sealed partial class PurchaseHolder
	{
		/// <summary>
		/// Holds the object built by the last read method that ran. Each read method replaces it
		/// with a new GooglePurchase and does not merge with the earlier value.
		/// </summary>
		internal object Purchase;

		/// <summary>
		/// Reads one record by position and builds a GooglePurchase from it. The reads happen in
		/// dictionary-assignment order, so the order of these statements is what fixes which stream
		/// value lands under which key. Swapping two lines changes the mapping even though the keys
		/// stay the same. Numeric slots are converted to strings, so every dictionary value is a
		/// string.
		/// </summary>
		internal void ReadUserPurchase(FileOperations.IFileReader reader)
		{
			// The first value goes into static state on PurchaseFlow, not into this holder.
			// Reading several records one after another leaves LastRequestId holding the value
			// from the last one.
			PurchaseFlow.LastRequestId = reader.ReadUInt64();
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			// Keys are written with the indexer, so a key that appeared twice in one method would
			// keep the later value instead of throwing as Add would.
			dictionary["百"] = reader.ReadLine();
			dictionary["coop_ranking_format"] = reader.ReadLine();
			dictionary["enemyDataList"] = reader.ReadLine();
			dictionary["軍報酬"] = reader.ReadLine();
			dictionary["skill_info"] = reader.ReadLine();
			// The sixth value is read as an Int64 and stored as its decimal text, for example 42
			// becomes "42".
			dictionary[" MB"] = reader.ReadInt64().ToString();
			// The seventh value is read as an Int32 and kept as text, in the same slot where the
			// write methods put the state cast to int.
			dictionary["self_sale_count"] = reader.ReadInt32().ToString();
			dictionary["cardstory_story_title"] = reader.ReadLine();
			dictionary["mst_banner_id"] = reader.ReadLine();
			dictionary["still_title"] = reader.ReadLine();
			// Purchase is set only after all eleven reads have run.
			this.Purchase = new GooglePurchase(dictionary);
		}

		/// <summary>
		/// Reads the same positional shape as ReadUserPurchase and differs only in the keys each
		/// value is stored under.
		/// </summary>
		internal void ReadStoryPurchase(FileOperations.IFileReader reader)
		{
			PurchaseFlow.LastRequestId = reader.ReadUInt64();
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["option_itemlist_empy"] = reader.ReadLine();
			dictionary["effect"] = reader.ReadLine();
			dictionary["reward"] = reader.ReadLine();
			dictionary["Pattern"] = reader.ReadLine();
			dictionary["shop_minor_confirm_popup_title"] = reader.ReadLine();
			dictionary["{0:#,0}"] = reader.ReadInt64().ToString();
			dictionary["shop_stone_breakdown_popup_title"] = reader.ReadInt32().ToString();
			dictionary["chara_form"] = reader.ReadLine();
			dictionary["card_limit_id"] = reader.ReadLine();
			dictionary["option_menu_popuptitel"] = reader.ReadLine();
			this.Purchase = new GooglePurchase(dictionary);
		}

		/// <summary>
		/// Same UInt64, five lines, Int64, Int32, three lines sequence, each value put under this
		/// method's own key.
		/// </summary>
		internal void ReadBattlePurchase(FileOperations.IFileReader reader)
		{
			PurchaseFlow.LastRequestId = reader.ReadUInt64();
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["start_scenario_id"] = reader.ReadLine();
			dictionary["tutorial/"] = reader.ReadLine();
			dictionary["IDToken"] = reader.ReadLine();
			dictionary["masterVersion"] = reader.ReadLine();
			dictionary["skinshipPoint2"] = reader.ReadLine();
			dictionary["chapter_list_image"] = reader.ReadInt64().ToString();
			dictionary["open_menu"] = reader.ReadInt32().ToString();
			dictionary["unionbattle_title"] = reader.ReadLine();
			dictionary["chara_eye_pos_x"] = reader.ReadLine();
			dictionary["てんがのサーバーURLいれる"] = reader.ReadLine();
			this.Purchase = new GooglePurchase(dictionary);
		}

		/// <summary>
		/// One of the keys here is a newline character. It is an ordinary dictionary key and is
		/// stored like any other.
		/// </summary>
		internal void ReadRaidPurchase(FileOperations.IFileReader reader)
		{
			PurchaseFlow.LastRequestId = reader.ReadUInt64();
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["overlapping load coroutine"] = reader.ReadLine();
			dictionary["ElnotecMV_{0}"] = reader.ReadLine();
			dictionary["loginHash"] = reader.ReadLine();
			dictionary["charaName"] = reader.ReadLine();
			dictionary["battle_effect/ef_battle_cardskill_op_"] = reader.ReadLine();
			dictionary["cardstand"] = reader.ReadInt64().ToString();
			dictionary["battle_continue_title"] = reader.ReadInt32().ToString();
			dictionary["\n"] = reader.ReadLine();
			dictionary["FriendListMenu"] = reader.ReadLine();
			dictionary["chara_face"] = reader.ReadLine();
			this.Purchase = new GooglePurchase(dictionary);
		}

		/// <summary>
		/// Reads the shared layout. The sixth and seventh values become strings of their numeric
		/// values before they are stored.
		/// </summary>
		internal void ReadGachaPurchase(FileOperations.IFileReader reader)
		{
			PurchaseFlow.LastRequestId = reader.ReadUInt64();
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["album_menu_title"] = reader.ReadLine();
			dictionary["raidBossData"] = reader.ReadLine();
			dictionary["tutorial/tul_bg_"] = reader.ReadLine();
			dictionary["event_time"] = reader.ReadLine();
			dictionary["/"] = reader.ReadLine();
			dictionary["friendUserID"] = reader.ReadInt64().ToString();
			dictionary["story_name"] = reader.ReadInt32().ToString();
			dictionary["type"] = reader.ReadLine();
			dictionary["userRewardBadge"] = reader.ReadLine();
			dictionary["userID"] = reader.ReadLine();
			this.Purchase = new GooglePurchase(dictionary);
		}

		/// <summary>
		/// Same read order as the other read methods. Like ReadRaidPurchase, it stores one value
		/// under a newline key.
		/// </summary>
		internal void ReadMenuPurchase(FileOperations.IFileReader reader)
		{
			PurchaseFlow.LastRequestId = reader.ReadUInt64();
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["PopupCommonCustomeMessage"] = reader.ReadLine();
			dictionary["\n"] = reader.ReadLine();
			dictionary["eventRaid/bossGenerator"] = reader.ReadLine();
			dictionary["gacha_discharge"] = reader.ReadLine();
			dictionary["userMaxAp"] = reader.ReadLine();
			dictionary["param2"] = reader.ReadInt64().ToString();
			dictionary["menu_com_title_pvpconfirmation"] = reader.ReadInt32().ToString();
			dictionary["unitedit_not_save_title"] = reader.ReadLine();
			dictionary["result_reward_cammaformat"] = reader.ReadLine();
			dictionary["effectType"] = reader.ReadLine();
			this.Purchase = new GooglePurchase(dictionary);
		}

		/// <summary>
		/// Follows the common sequence. The Int64 slot is stored under "000" as text.
		/// </summary>
		internal void ReadIdPurchase(FileOperations.IFileReader reader)
		{
			PurchaseFlow.LastRequestId = reader.ReadUInt64();
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["user_level"] = reader.ReadLine();
			dictionary["bite_mark_script"] = reader.ReadLine();
			dictionary["_"] = reader.ReadLine();
			dictionary["userID"] = reader.ReadLine();
			dictionary["DeletePurchase Success"] = reader.ReadLine();
			dictionary["000"] = reader.ReadInt64().ToString();
			dictionary["shop_age_confirm_billing_over_popup1_title"] = reader.ReadInt32().ToString();
			dictionary["area_id"] = reader.ReadLine();
			dictionary["処理済みのデータがあるので削除を行います。"] = reader.ReadLine();
			dictionary["def"] = reader.ReadLine();
			this.Purchase = new GooglePurchase(dictionary);
		}

		/// <summary>
		/// Same positional read as the others, so it expects a record written in the eleven-value
		/// layout above.
		/// </summary>
		internal void ReadEventPurchase(FileOperations.IFileReader reader)
		{
			PurchaseFlow.LastRequestId = reader.ReadUInt64();
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["back_cardStatusFlg"] = reader.ReadLine();
			dictionary["battle/"] = reader.ReadLine();
			dictionary["img_thum_{0:D2}"] = reader.ReadLine();
			dictionary["rewardDataList"] = reader.ReadLine();
			dictionary["purple"] = reader.ReadLine();
			dictionary["user_id"] = reader.ReadInt64().ToString();
			dictionary["UnionID "] = reader.ReadInt32().ToString();
			dictionary["userID"] = reader.ReadLine();
			dictionary["followResultType"] = reader.ReadLine();
			dictionary["mstCardID"] = reader.ReadLine();
			this.Purchase = new GooglePurchase(dictionary);
		}

		/// <summary>
		/// Reads the shared shape. This method's "def" key also appears in ReadIdPurchase, but each
		/// call builds a fresh dictionary, so the two never meet.
		/// </summary>
		internal void ReadRankingPurchase(FileOperations.IFileReader reader)
		{
			PurchaseFlow.LastRequestId = reader.ReadUInt64();
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["sort"] = reader.ReadLine();
			dictionary["progress"] = reader.ReadLine();
			dictionary["id"] = reader.ReadLine();
			dictionary["bg/bg_"] = reader.ReadLine();
			dictionary["voiceDownloadData"] = reader.ReadLine();
			dictionary["atk"] = reader.ReadInt64().ToString();
			dictionary["title"] = reader.ReadInt32().ToString();
			dictionary["def"] = reader.ReadLine();
			dictionary["common_conf"] = reader.ReadLine();
			dictionary["raid_boss_type"] = reader.ReadLine();
			this.Purchase = new GooglePurchase(dictionary);
		}

		/// <summary>
		/// Same read order. The Int32 slot is stored under "x" as its decimal text.
		/// </summary>
		internal void ReadShopPurchase(FileOperations.IFileReader reader)
		{
			PurchaseFlow.LastRequestId = reader.ReadUInt64();
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["cardstand"] = reader.ReadLine();
			dictionary["eventBattleFlg"] = reader.ReadLine();
			dictionary["mstEventSupporterID"] = reader.ReadLine();
			dictionary["back_menu"] = reader.ReadLine();
			dictionary["クエストがありません。\n再度入りなおしてください。"] = reader.ReadLine();
			dictionary["com_btn_m_off_green"] = reader.ReadInt64().ToString();
			dictionary["x"] = reader.ReadInt32().ToString();
			dictionary["chara_message"] = reader.ReadLine();
			dictionary["app_version"] = reader.ReadLine();
			dictionary["coopBattleData"] = reader.ReadLine();
			this.Purchase = new GooglePurchase(dictionary);
		}

		/// <summary>
		/// Reads the common sequence. "open_menu" is used here for a line value, while
		/// ReadBattlePurchase uses it for the Int32 value.
		/// </summary>
		internal void ReadCoopPurchase(FileOperations.IFileReader reader)
		{
			PurchaseFlow.LastRequestId = reader.ReadUInt64();
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["eventType"] = reader.ReadLine();
			dictionary["open_menu"] = reader.ReadLine();
			dictionary["voice/event/"] = reader.ReadLine();
			dictionary["open_story_count"] = reader.ReadLine();
			dictionary["shop_list_popup_title"] = reader.ReadLine();
			dictionary["story/selectEvent"] = reader.ReadInt64().ToString();
			dictionary["common_week_tuesday"] = reader.ReadInt32().ToString();
			dictionary["Failed"] = reader.ReadLine();
			dictionary["coop_ranking_format"] = reader.ReadLine();
			dictionary["img_obi_{0:D2}"] = reader.ReadLine();
			this.Purchase = new GooglePurchase(dictionary);
		}

		/// <summary>
		/// Same positional read. "userID" here takes the Int64 slot, whereas other read methods use
		/// it for a line.
		/// </summary>
		internal void ReadCardPurchase(FileOperations.IFileReader reader)
		{
			PurchaseFlow.LastRequestId = reader.ReadUInt64();
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["atkEff"] = reader.ReadLine();
			dictionary["coop_main_ranking_getpoint_title"] = reader.ReadLine();
			dictionary["sort"] = reader.ReadLine();
			dictionary["receiveFlg"] = reader.ReadLine();
			dictionary["！！！動画再生エラー！！！\nコールバックを実行します"] = reader.ReadLine();
			dictionary["userID"] = reader.ReadInt64().ToString();
			dictionary["tips"] = reader.ReadInt32().ToString();
			dictionary["Splash"] = reader.ReadLine();
			dictionary["story_title"] = reader.ReadLine();
			dictionary["loop"] = reader.ReadLine();
			this.Purchase = new GooglePurchase(dictionary);
		}

		/// <summary>
		/// Reads the shared eleven-value layout and, as with every read method, overwrites both
		/// LastRequestId and Purchase.
		/// </summary>
		internal void ReadSupportPurchase(FileOperations.IFileReader reader)
		{
			PurchaseFlow.LastRequestId = reader.ReadUInt64();
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["PopupStillFilter"] = reader.ReadLine();
			dictionary["option_sns_message2"] = reader.ReadLine();
			dictionary["chara"] = reader.ReadLine();
			dictionary["raid_spr"] = reader.ReadLine();
			dictionary["menu_unionbattle"] = reader.ReadLine();
			dictionary["購入完了"] = reader.ReadInt64().ToString();
			dictionary["skinshipPoint3"] = reader.ReadInt32().ToString();
			dictionary["getDecorView"] = reader.ReadLine();
			dictionary["type"] = reader.ReadLine();
			dictionary["productId"] = reader.ReadLine();
			this.Purchase = new GooglePurchase(dictionary);
		}
	}
}
