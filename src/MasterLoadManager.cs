/*
 * Manages the game's master data tables as one group, working through the static generic
 * MasterTable<T> class, so table state is kept per row type and not in this component. DataAllLoad
 * starts loading seventeen tables, each with an enum kind and a file name. DataAllRelease frees
 * the same seventeen tables. IsDataLoadComplete is true only when all seventeen report loaded, and
 * DataIsFileExist is true only when all seventeen files are found.
 */
using UnityEngine;

public class MasterLoadManager : MonoBehaviour 
{
    //--------------------
    // マスターテーブルの種類
    public enum MasterTableKind
    {
        /// <summary>
        /// Each kind is passed to LoadTable together with a file name. Values follow declaration
        /// order, so inserting a member shifts the value of every member after it.
        /// </summary>
        eCardLevel,
        eCard,
        eCharaMessage,
        eChara,
        eSkill,
        eUnion,
        eUnitskill,
        eItem,
        eUserLevel,

        eAreaMission,
        eArea,
        eMissionrequirement,
        eQuest,

        eReward,
        ePersonalBonus,
        ePersonalStatus,
        ePersonal,
        eMainStory,

        eDlTxt,
    }

	//--------------------
	// マスターデータ読み込み
	//--------------------
	public static void DataAllLoad()
	{
		// Each call links one row type, one kind and one file name, for example CardData2 with
		// eCardLevel and "mst_card_level". A table added here must also be added to
		// DataAllRelease, IsDataLoadComplete and DataIsFileExist, or those methods will skip it.
		MasterTable<CardMaster>.LoadTable(MasterTableKind.eCard, "mst_card", false, null);
		MasterTable<PersonalMaster>.LoadTable(MasterTableKind.ePersonal, "mst_personal", false, null);
		MasterTable<PersonalStatus>.LoadTable(MasterTableKind.ePersonalStatus, "mst_personal_status", false, null);
		MasterTable<PersonalBonus>.LoadTable(MasterTableKind.ePersonalBonus, "mst_personal_bonus", false, null);
		MasterTable<SkillMaster>.LoadTable(MasterTableKind.eSkill, "mst_skill", false, null);
		MasterTable<QuestMaster>.LoadTable(MasterTableKind.eQuest, "mst_quest", false, null);
		MasterTable<AreaMaster>.LoadTable(MasterTableKind.eArea, "mst_area", false, null);
		MasterTable<AreaMission>.LoadTable(MasterTableKind.eAreaMission, "mst_area_mission", false, null);
		MasterTable<QuestMission>.LoadTable(MasterTableKind.eMissionrequirement, "mst_mission_requirement", false, null);
		MasterTable<ItemMaster>.LoadTable(MasterTableKind.eItem, "mst_item", false, null);
		MasterTable<CharaMaster>.LoadTable(MasterTableKind.eChara, "mst_chara", false, null);
		MasterTable<CharaMessage>.LoadTable(MasterTableKind.eCharaMessage, "mst_chara_message", false, null);
		MasterTable<UnionData>.LoadTable(MasterTableKind.eUnion, "mst_union", false, null);
		MasterTable<UnitSkill>.LoadTable(MasterTableKind.eUnitskill, "mst_unit_skill", false, null);
		MasterTable<CardData2>.LoadTable(MasterTableKind.eCardLevel, "mst_card_level", false, null);
		MasterTable<UserLevelMaster>.LoadTable(MasterTableKind.eUserLevel, "mst_user_level", false, null);
		MasterTable<StoryChapter>.LoadTable(MasterTableKind.eMainStory, "mst_main_story", false, null);
	}

	//--------------------
	// 各データ開放
	//--------------------
	public static void DataAllRelease()
	{
		// Releases the same seventeen row types in the same order as DataAllLoad, so each loaded
		// table has one matching release call.
		MasterTable<CardMaster>.ReleaseTable();
		MasterTable<PersonalMaster>.ReleaseTable();
		MasterTable<PersonalStatus>.ReleaseTable();
		MasterTable<PersonalBonus>.ReleaseTable();
		MasterTable<SkillMaster>.ReleaseTable();
		MasterTable<QuestMaster>.ReleaseTable();
		MasterTable<AreaMaster>.ReleaseTable();
		MasterTable<AreaMission>.ReleaseTable();
		MasterTable<QuestMission>.ReleaseTable();
		MasterTable<ItemMaster>.ReleaseTable();
		MasterTable<CharaMaster>.ReleaseTable();
		MasterTable<CharaMessage>.ReleaseTable();
		MasterTable<UnionData>.ReleaseTable();
		MasterTable<UnitSkill>.ReleaseTable();
		MasterTable<CardData2>.ReleaseTable();
		MasterTable<UserLevelMaster>.ReleaseTable();
		MasterTable<StoryChapter>.ReleaseTable();
	}

	public static bool IsDataLoadComplete()
	{
		// The && chain stops at the first table that is not loaded. For example, if SkillMaster is
		// not loaded, the result is false and the tables after it are never queried.
		return
			MasterTable<CardMaster>.IsLoaded() &&
			MasterTable<PersonalMaster>.IsLoaded() &&
			MasterTable<PersonalStatus>.IsLoaded() &&
			MasterTable<PersonalBonus>.IsLoaded() &&
			MasterTable<SkillMaster>.IsLoaded() &&
			MasterTable<QuestMaster>.IsLoaded() &&
			MasterTable<AreaMaster>.IsLoaded() &&
			MasterTable<AreaMission>.IsLoaded() &&
			MasterTable<QuestMission>.IsLoaded() &&
			MasterTable<ItemMaster>.IsLoaded() &&
			MasterTable<CharaMaster>.IsLoaded() &&
			MasterTable<CharaMessage>.IsLoaded() &&
			MasterTable<UnionData>.IsLoaded() &&
			MasterTable<UnitSkill>.IsLoaded() &&
			MasterTable<CardData2>.IsLoaded() &&
			MasterTable<UserLevelMaster>.IsLoaded() &&
			MasterTable<StoryChapter>.IsLoaded();
	}

	public static bool DataIsFileExist()
	{
		// Each file name must match the string used in DataAllLoad for that type. If the two
		// differ, this check looks at a different file from the one that is loaded. As with the
		// load check, the chain returns false at the first missing file.
		return
			MasterTable<CardMaster>.IsFileExist("mst_card") &&
			MasterTable<PersonalMaster>.IsFileExist("mst_personal") &&
			MasterTable<PersonalStatus>.IsFileExist("mst_personal_status") &&
			MasterTable<PersonalBonus>.IsFileExist("mst_personal_bonus") &&
			MasterTable<SkillMaster>.IsFileExist("mst_skill") &&
			MasterTable<QuestMaster>.IsFileExist("mst_quest") &&
			MasterTable<AreaMaster>.IsFileExist("mst_area") &&
			MasterTable<AreaMission>.IsFileExist("mst_area_mission") &&
			MasterTable<QuestMission>.IsFileExist("mst_mission_requirement") &&
			MasterTable<ItemMaster>.IsFileExist("mst_item") &&
			MasterTable<CharaMaster>.IsFileExist("mst_chara") &&
			MasterTable<CharaMessage>.IsFileExist("mst_chara_message") &&
			MasterTable<UnionData>.IsFileExist("mst_union") &&
			MasterTable<UnitSkill>.IsFileExist("mst_unit_skill") &&
			MasterTable<CardData2>.IsFileExist("mst_card_level") &&
			MasterTable<UserLevelMaster>.IsFileExist("mst_user_level") &&
			MasterTable<StoryChapter>.IsFileExist("mst_main_story");
	}
}
