/*
 * Holds one row of an area mission master table, and the static lookups over the loaded table. A
 * loader deserializes a JSON array with MiniJSON, builds one AreaMission per element through the
 * data constructor, and adds it to GINDJFDGICB under the decimal string of its mission id. The
 * Find methods then read the shared table at MasterTable<AreaMission>.OENLOOLKOLA.GINDJFDGICB, so
 * they return null until a load has filled it. Each field is set only by the data constructor, and
 * the many Read methods return those fields unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fields are exposed both as properties with private setters and as plain Read methods. Several
/// Read methods return the same field, so the variants give identical results.
/// </summary>
public class AreaMission : MasterTable<AreaMission>
{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint mstAreaMissionId;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint mstAreaId;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int missionNo;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint missionRequirementId;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int param1;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string param1Name;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int param2;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string param2Name;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint mstRewardPackId;

    /// <summary>
    /// Every property setter is private and is called only from the data constructor, so a row does
    /// not change after it is built.
    /// </summary>
    public uint MstAreaMissionId
    {
        get
        {
            return mstAreaMissionId;
        }
        private set
        {
            mstAreaMissionId = value;
        }
    }

    public uint MstAreaId
    {
        get
        {
            return mstAreaId;
        }
        private set
        {
            mstAreaId = value;
        }
    }

    public int MissionNo
    {
        get
        {
            return missionNo;
        }
        private set
        {
            missionNo = value;
        }
    }

    public uint MissionRequirementId
    {
        get
        {
            return missionRequirementId;
        }
        private set
        {
            missionRequirementId = value;
        }
    }

    public int Param1
    {
        get
        {
            return param1;
        }
        private set
        {
            param1 = value;
        }
    }

    public string Param1Name
    {
        get
        {
            return param1Name;
        }
        private set
        {
            param1Name = value;
        }
    }

    public int Param2
    {
        get
        {
            return param2;
        }
        private set
        {
            param2 = value;
        }
    }

    public string Param2Name
    {
        get
        {
            return param2Name;
        }
        private set
        {
            param2Name = value;
        }
    }

    public uint MstRewardPackId
    {
        get
        {
            return mstRewardPackId;
        }
        private set
        {
            mstRewardPackId = value;
        }
    }

    /// <summary>
    /// Returns mstRewardPackId directly. The Value, Raw, Final, Alt, Alt2 and plain
    /// ReadMstRewardPackId variants return the same field.
    /// </summary>
    public uint ReadMstRewardPackIdThird()
    {
        return mstRewardPackId;
    }

    /// <summary>
    /// Returns the same value as MissionRequirementId and as the Alt, Raw and plain
    /// ReadMissionRequirementId variants.
    /// </summary>
    public uint ReadMissionRequirementIdValue()
    {
        return missionRequirementId;
    }

    public string ReadParam2NameAlt()
    {
        return param2Name;
    }

    public string ReadParam1NameValue()
    {
        return param1Name;
    }

    public int ReadParam2()
    {
        return param2;
    }

    public string ReadParam2NameLabel()
    {
        return param2Name;
    }

    public int ReadParam1Int()
    {
        return param1;
    }

    public uint ReadMissionRequirementIdAlt()
    {
        return missionRequirementId;
    }

    public int ReadParam1Fourth()
    {
        return param1;
    }

    public string ReadParam1NameAlt()
    {
        return param1Name;
    }

    public int ReadParam2Alt()
    {
        return param2;
    }

    public uint ReadMstRewardPackIdValue()
    {
        return mstRewardPackId;
    }

    public uint ReadMissionRequirementIdRaw()
    {
        return missionRequirementId;
    }

    /// <summary>
    /// Overrides the base key hook by prefixing "quest/", so key "5" becomes "quest/5". The
    /// Build...Key methods below are virtual and prepend their own fixed text in the same way.
    /// </summary>
    protected override string KEALOPIKNOJ(string key)
    {
        return "quest/" + key;
    }

    protected virtual string BuildMstCharaKey(string key)
    {
        return "mst_chara" + key;
    }

    protected virtual string BuildSimpleUserDataKey(string key)
    {
        return "simpleUserData" + key;
    }

    protected virtual string BuildKamonKey(string key)
    {
        return "kamon_{0}" + key;
    }

    protected virtual string BuildStoryKey(string key)
    {
        return "story_id" + key;
    }

    public int ReadMissionNoAlt()
    {
        return missionNo;
    }

    public uint ReadMstAreaMissionIdKey()
    {
        return mstAreaMissionId;
    }

    /// <summary>
    /// Returns null and logs an error when the table is missing or has at most one entry. Otherwise
    /// it scans the values from index 1, so the first value in the enumeration is never returned.
    /// For example, with areas (10, 20, 10) and mstAreaId 10, the result holds only the third row.
    /// </summary>
    public static List<AreaMission> FindAreaMissionsFromSecond(uint mstAreaId)
    {
        if ((MasterTable<AreaMission>.OENLOOLKOLA.GINDJFDGICB == null || MasterTable<AreaMission>.OENLOOLKOLA.GINDJFDGICB.Count <= 1))
        {
            Debug.LogError("はい");
            return null;
        }
        // Copying Values into a List gives index access. The returned list is new on each call, so
        // callers can change it without touching the table.
        List<AreaMission> _array = new List<AreaMission>(MasterTable<AreaMission>.OENLOOLKOLA.GINDJFDGICB.Values);
        List<AreaMission> _list = new List<AreaMission>();
        for (int index = 1; index < _array.Count; index++)
        {
            if (_array[index].ReadMstAreaIdValue() == mstAreaId)
            {
                _list.Add(_array[index]);
            }
        }
        return _list;
    }

    /// <summary>
    /// Needs at least one loaded entry and scans every entry. It reads the area through
    /// ReadMstAreaIdAlt, which returns the same field as MstAreaId. With areas (10, 20, 10) and
    /// mstAreaId 10 it returns the first and third rows. When nothing matches it returns an empty
    /// list, not null.
    /// </summary>
    public static List<AreaMission> FindByMstAreaIdChecked(uint mstAreaId)
    {
        if ((MasterTable<AreaMission>.OENLOOLKOLA.GINDJFDGICB == null || MasterTable<AreaMission>.OENLOOLKOLA.GINDJFDGICB.Count <= 0))
        {
            Debug.LogError("friend_follow_success_title");
            return null;
        }
        List<AreaMission> _array = new List<AreaMission>(MasterTable<AreaMission>.OENLOOLKOLA.GINDJFDGICB.Values);
        List<AreaMission> _list = new List<AreaMission>();
        for (int index = 0; index < _array.Count; index++)
        {
            if (_array[index].ReadMstAreaIdAlt() == mstAreaId)
            {
                _list.Add(_array[index]);
            }
        }
        return _list;
    }

    /// <summary>
    /// Parses json as a top-level array, casts each element to a string-keyed dictionary and passes
    /// it to the data constructor. If the text is not an array, _jsonArray is null and reading
    /// Count throws. Each row is keyed by MstAreaMissionId.ToString(), and the method returns true
    /// once every element has been added.
    /// </summary>
    protected override bool LoadFromJson(string json)
    {
        List<object> _jsonArray = MiniJSON.Json.Deserialize(json) as List<object>;
        for (int index = 0; index < _jsonArray.Count; index++)
        {
            Dictionary<string, object> _dictionary = _jsonArray[index] as Dictionary<string, object>;
            AreaMission areaMission = new AreaMission(_dictionary);
            GINDJFDGICB.Add(areaMission.MstAreaMissionId.ToString(), areaMission);
        }
        return true;
    }

    /// <summary>
    /// Loads the same way as LoadFromJson. ReadMstAreaMissionIdKey returns the same id, so the keys
    /// match.
    /// </summary>
    protected virtual bool LoadFromJsonByMissionKey(string json)
    {
        List<object> _jsonArray = MiniJSON.Json.Deserialize(json) as List<object>;
        for (int index = 0; index < _jsonArray.Count; index++)
        {
            Dictionary<string, object> _dictionary = _jsonArray[index] as Dictionary<string, object>;
            AreaMission areaMission = new AreaMission(_dictionary);
            GINDJFDGICB.Add(areaMission.ReadMstAreaMissionIdKey().ToString(), areaMission);
        }
        return true;
    }

    public int ReadParam1Final()
    {
        return param1;
    }

    public uint ReadMissionRequirementId()
    {
        return missionRequirementId;
    }

    public uint ReadMstRewardPackIdRaw()
    {
        return mstRewardPackId;
    }

    public uint ReadMstRewardPackIdFinal()
    {
        return mstRewardPackId;
    }

    public uint ReadMstAreaMissionId()
    {
        return mstAreaMissionId;
    }

    /// <summary>
    /// Logs an error and returns null when the table is null or empty. Otherwise it returns every
    /// row whose MstAreaId equals the argument, in the order the table's Values enumerates them.
    /// </summary>
    public static List<AreaMission> FindByMstAreaId(uint mstAreaId)
    {
        if ((MasterTable<AreaMission>.OENLOOLKOLA.GINDJFDGICB == null || MasterTable<AreaMission>.OENLOOLKOLA.GINDJFDGICB.Count <= 0))
        {
            Debug.LogError("エリアマスタは読み込まれていない");
            return null;
        }
        List<AreaMission> _array = new List<AreaMission>(MasterTable<AreaMission>.OENLOOLKOLA.GINDJFDGICB.Values);
        List<AreaMission> _list = new List<AreaMission>();
        for (int index = 0; index < _array.Count; index++)
        {
            if (_array[index].MstAreaId == mstAreaId)
            {
                _list.Add(_array[index]);
            }
        }
        return _list;
    }

    /// <summary>
    /// Works like FindAreaMissionsFromSecond but compares through the MstAreaId property. It needs
    /// more than one entry and skips index 0.
    /// </summary>
    public static List<AreaMission> FindAreaMissionsFromSecondByArea(uint mstAreaId)
    {
        if ((MasterTable<AreaMission>.OENLOOLKOLA.GINDJFDGICB == null || MasterTable<AreaMission>.OENLOOLKOLA.GINDJFDGICB.Count <= 1))
        {
            Debug.LogError("00000");
            return null;
        }
        List<AreaMission> _array = new List<AreaMission>(MasterTable<AreaMission>.OENLOOLKOLA.GINDJFDGICB.Values);
        List<AreaMission> _list = new List<AreaMission>();
        for (int index = 1; index < _array.Count; index++)
        {
            if (_array[index].MstAreaId == mstAreaId)
            {
                _list.Add(_array[index]);
            }
        }
        return _list;
    }

    public uint ReadMstRewardPackIdAlt2()
    {
        return mstRewardPackId;
    }

    public string ReadParam2NameFinal()
    {
        return param2Name;
    }

    public int ReadParam2Value()
    {
        return param2;
    }

    public int ReadParam2Final()
    {
        return param2;
    }

    public int ReadParam1Value()
    {
        return param1;
    }

    public uint ReadMstRewardPackId()
    {
        return mstRewardPackId;
    }

    public uint ReadMstRewardPackIdAlt()
    {
        return mstRewardPackId;
    }

    public string ReadParam2NameRaw()
    {
        return param2Name;
    }

    public string ReadParam1NameRaw()
    {
        return param1Name;
    }

    public uint ReadMstAreaMissionIdValue()
    {
        return mstAreaMissionId;
    }

    public string ReadParam2Name()
    {
        return param2Name;
    }

    public string ReadParam2NameValue()
    {
        return param2Name;
    }

    /// <summary>
    /// Loads rows keyed by MstAreaMissionId, like LoadFromJson. It returns false after the loop, so
    /// a caller checking the result sees false even when every row was added.
    /// </summary>
    protected virtual bool LoadFromJsonByAreaMissionKey(string json)
    {
        List<object> _jsonArray = MiniJSON.Json.Deserialize(json) as List<object>;
        for (int index = 0; index < _jsonArray.Count; index++)
        {
            Dictionary<string, object> _dictionary = _jsonArray[index] as Dictionary<string, object>;
            AreaMission areaMission = new AreaMission(_dictionary);
            GINDJFDGICB.Add(areaMission.MstAreaMissionId.ToString(), areaMission);
        }
        return false;
    }

    public uint ReadMstAreaMissionIdAlt()
    {
        return mstAreaMissionId;
    }

    public string ReadParam1NameText()
    {
        return param1Name;
    }

    public uint ReadMstAreaIdAlt()
    {
        return mstAreaId;
    }

    /// <summary>
    /// Another fixed-prefix key builder. It adds no separator, so key "3" gives
    /// "friend_follower_count3".
    /// </summary>
    protected virtual string BuildFriendFollowerKey(string key)
    {
        return "friend_follower_count" + key;
    }

    protected virtual string BuildLevelKey(string key)
    {
        return "level" + key;
    }

    public int ReadParam1()
    {
        return param1;
    }

    /// <summary>
    /// ReadMissionNo, ReadMissionNoFinal, ReadMissionNoLast and ReadMissionNoAlt all return
    /// missionNo.
    /// </summary>
    public int ReadMissionNo()
    {
        return missionNo;
    }

    public int ReadMissionNoFinal()
    {
        return missionNo;
    }

    public int ReadMissionNoLast()
    {
        return missionNo;
    }

    /// <summary>
    /// Rejects a table with zero or one entries, as the FromSecond lookups do. Its loop starts at
    /// index 0, so when it runs it checks every row, the first included.
    /// </summary>
    public static List<AreaMission> FindAreaMissionsSkippingFirst(uint mstAreaId)
    {
        if ((MasterTable<AreaMission>.OENLOOLKOLA.GINDJFDGICB == null || MasterTable<AreaMission>.OENLOOLKOLA.GINDJFDGICB.Count <= 1))
        {
            Debug.LogError("enable");
            return null;
        }
        List<AreaMission> _array = new List<AreaMission>(MasterTable<AreaMission>.OENLOOLKOLA.GINDJFDGICB.Values);
        List<AreaMission> _list = new List<AreaMission>();
        for (int index = 0; index < _array.Count; index++)
        {
            if (_array[index].ReadMstAreaIdValue() == mstAreaId)
            {
                _list.Add(_array[index]);
            }
        }
        return _list;
    }

    /// <summary>
    /// Loads like LoadFromJsonByAreaMissionKey and also returns false after loading. Its key comes
    /// from ReadMstAreaMissionIdAlt, which returns the same id.
    /// </summary>
    protected virtual bool LoadFromJsonByOwnerKey(string json)
    {
        List<object> _jsonArray = MiniJSON.Json.Deserialize(json) as List<object>;
        for (int index = 0; index < _jsonArray.Count; index++)
        {
            Dictionary<string, object> _dictionary = _jsonArray[index] as Dictionary<string, object>;
            AreaMission areaMission = new AreaMission(_dictionary);
            GINDJFDGICB.Add(areaMission.ReadMstAreaMissionIdAlt().ToString(), areaMission);
        }
        return false;
    }

    /// <summary>
    /// Supplies the area for the comparison in FindAreaMissionsFromSecond and
    /// FindAreaMissionsSkippingFirst.
    /// </summary>
    public uint ReadMstAreaIdValue()
    {
        return mstAreaId;
    }

    /// <summary>
    /// Leaves every field at its default: ids and numbers are 0 and the names are null.
    /// </summary>
    public AreaMission()
    {
    }

    /// <summary>
    /// FAJPLCNAFAE receives the row first. Each following OHKLMINIGFA call gives only a column name
    /// and a target type, so these reads must come after the row is handed over. Each value is
    /// stored through its private property setter.
    /// </summary>
    public AreaMission(object data)
    {
        FAJPLCNAFAE(data);
        MstAreaMissionId = MasterTable<AreaMission>.OHKLMINIGFA<uint>("mst_area_mission_id");
        MstAreaId = MasterTable<AreaMission>.OHKLMINIGFA<uint>("mst_area_id");
        MissionNo = MasterTable<AreaMission>.OHKLMINIGFA<int>("mission_no");
        MissionRequirementId = MasterTable<AreaMission>.OHKLMINIGFA<uint>("mission_requirement_id");
        Param1 = MasterTable<AreaMission>.OHKLMINIGFA<int>("param1");
        Param1Name = MasterTable<AreaMission>.OHKLMINIGFA<string>("param1_name");
        Param2 = MasterTable<AreaMission>.OHKLMINIGFA<int>("param2");
        Param2Name = MasterTable<AreaMission>.OHKLMINIGFA<string>("param2_name");
        MstRewardPackId = MasterTable<AreaMission>.OHKLMINIGFA<uint>("mst_reward_pack_id");
    }
}
