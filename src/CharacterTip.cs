/*
 * Holds one row of a character tips master table and offers category lookups over the loaded rows.
 * A row is built from a MiniJSON object: the constructor passes the dictionary to FAJPLCNAFAE and
 * then reads each column with OHKLMINIGFA. The Load methods deserialize a JSON array and add one
 * row per element to GINDJFDGICB under a string key. The static Find methods copy the values
 * reached through MasterTable<CharacterTip>.OENLOOLKOLA.GINDJFDGICB, can keep only rows whose time
 * window contains the current local time, and return the rows whose category matches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public class CharacterTip : MasterTable<CharacterTip>
{
    /// <summary>
    /// Backing fields are hidden from the debugger, and the public properties expose the same
    /// values. Their setters are private and only the constructor calls them, so a row does not
    /// change after it is built.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint entryId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int category;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint unionId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint charaId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string title;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string description;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string charaName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string voiceActor;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string illustrator;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string age;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string height;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string favoriteFood;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string charaDescription;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private DateTime startTime;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private DateTime endTime;


    public string GetFavoriteFood()
    {
        return favoriteFood;
    }

    public string CharaName
    {
        get
        {
            return this.charaName;
        }
        private set
        {
            this.charaName = value;
        }
    }

    public DateTime StartTime
    {
        get
        {
            return this.startTime;
        }
        private set
        {
            this.startTime = value;
        }
    }

    public string FavoriteFood
    {
        get
        {
            return this.favoriteFood;
        }
        private set
        {
            this.favoriteFood = value;
        }
    }

    public uint CharaId
    {
        get
        {
            return this.charaId;
        }
        private set
        {
            this.charaId = value;
        }
    }

    /// <summary>
    /// GetCategory, ReadCategory, GetCategoryRaw, GetCategoryField and the Category property all
    /// return the same field, so the Find methods match on the same value whichever accessor they
    /// call.
    /// </summary>
    public int GetCategory()
    {
        return this.category;
    }

    public string GetAge()
    {
        return age;
    }

    /// <summary>
    /// Returns null, not an empty list, when the table is missing or empty. When it has rows but
    /// none match, the result is an empty list, so callers must handle both cases.
    /// </summary>
    public static List<CharacterTip> FindActiveByCategory(int category, bool activeOnly = true)
    {
        if (MasterTable<CharacterTip>.OENLOOLKOLA.GINDJFDGICB == null || MasterTable<CharacterTip>.OENLOOLKOLA.GINDJFDGICB.Count <= 0)
        {
            DebugLog.PLBJJKBNOIP("チップスマスタは読み込まれていない");
            return null;
        }
        // Copies the values into a new list, so the loop does not enumerate GINDJFDGICB directly.
        List<CharacterTip> chipsMasterList = new List<CharacterTip>((IEnumerable<CharacterTip>)MasterTable<CharacterTip>.OENLOOLKOLA.GINDJFDGICB.Values);
        List<CharacterTip> result = new List<CharacterTip>();
        for (int i = 0; i < chipsMasterList.Count; i++)
        {
            if (activeOnly)
            {
                DateTime now = DateTime.Now;
                // Both bounds are inclusive: for a row starting at hour 10 and ending at hour 12,
                // a time of exactly 12:00 passes and 12:01 is skipped. The clock is read again for
                // each row, and passing false for activeOnly skips this check.
                if (now < chipsMasterList[i].StartTime || now > chipsMasterList[i].EndTime)
                {
                    continue;
                }
            }
            if (chipsMasterList[i].Category == category)
            {
                result.Add(chipsMasterList[i]);
            }
        }
        return result;
    }

    public string GetHeight()
    {
        return height;
    }

    public string ReadAge()
    {
        return age;
    }

    public string Title
    {
        get
        {
            return this.title;
        }
        private set
        {
            this.title = value;
        }
    }

    public string VoiceActor
    {
        get
        {
            return this.voiceActor;
        }
        private set
        {
            this.voiceActor = value;
        }
    }

    /// <summary>
    /// Matches FindActiveByCategory except that it needs at least two rows. A table with a single
    /// row returns null even if that row matches.
    /// </summary>
    public static List<CharacterTip> FindActiveByCategoryMinTwo(int category, bool activeOnly = true)
    {
        if (MasterTable<CharacterTip>.OENLOOLKOLA.GINDJFDGICB == null || MasterTable<CharacterTip>.OENLOOLKOLA.GINDJFDGICB.Count <= 1)
        {
            DebugLog.PLBJJKBNOIP("{0}/{1}");
            return null;
        }
        List<CharacterTip> chipsMasterList = new List<CharacterTip>((IEnumerable<CharacterTip>)MasterTable<CharacterTip>.OENLOOLKOLA.GINDJFDGICB.Values);
        List<CharacterTip> result = new List<CharacterTip>();
        for (int i = 0; i < chipsMasterList.Count; i++)
        {
            if (activeOnly)
            {
                DateTime now = DateTime.Now;
                // GetEndTime and ReadCategory read the same fields as EndTime and Category, so the
                // filter behaves like the one in FindActiveByCategory.
                if (now < chipsMasterList[i].StartTime || now > chipsMasterList[i].GetEndTime())
                {
                    continue;
                }
            }
            if (chipsMasterList[i].ReadCategory() == category)
            {
                result.Add(chipsMasterList[i]);
            }
        }
        return result;
    }

    public int ReadCategory()
    {
        return this.category;
    }

    public uint GetEntryId()
    {
        return entryId;
    }

    /// <summary>
    /// Appends the name with no separator, so "abc" gives "menu_prebox_list_warningtitleabc".
    /// </summary>
    protected virtual string BuildWarningTitleKey(string name)
    {
        return "menu_prebox_list_warningtitle" + name;
    }

    public string Illustrator
    {
        get
        {
            return this.illustrator;
        }
        private set
        {
            this.illustrator = value;
        }
    }

    public int GetCategoryRaw()
    {
        return this.category;
    }

    /// <summary>
    /// Keys each row by its entry id, so rows must have distinct ids to be stored separately.
    /// </summary>
    protected virtual bool LoadEntriesById(string json)
    {
        // Json.Deserialize returns a List<object> only for a JSON array. Any other input leaves
        // list null, and list.Count then throws. Otherwise the method returns true.
        List<object> list = MiniJSON.Json.Deserialize(json) as List<object>;
        for (int i = 0; i < list.Count; i++)
        {
            Dictionary<string, object> entryData = list[i] as Dictionary<string, object>;
            CharacterTip chipsMasterData = new CharacterTip(entryData);
            // GetEntryIdKey returns the same entryId field as EntryId, so the key is the id as
            // decimal text, for example 42 becomes "42".
            GINDJFDGICB.Add(chipsMasterData.GetEntryIdKey().ToString(), chipsMasterData);
        }
        return true;
    }

    public string Age
    {
        get
        {
            return this.age;
        }
        private set
        {
            this.age = value;
        }
    }

    public string GetVoiceActor()
    {
        return voiceActor;
    }

    /// <summary>
    /// String concatenation treats a null name as empty, so null gives "tips/" and "chara" gives
    /// "tips/chara".
    /// </summary>
    protected override string BuildTipsPath(string name)
    {
        return "tips/" + name;
    }

    public string CharaDescription
    {
        get
        {
            return this.charaDescription;
        }
        private set
        {
            this.charaDescription = value;
        }
    }

    /// <summary>
    /// FAJPLCNAFAE receives the data before any column is read. OHKLMINIGFA takes only a column
    /// name and not the dictionary, so this call must stay first.
    /// </summary>
    public CharacterTip(Dictionary<string, object> data)
    {
        FAJPLCNAFAE(data);
        EntryId = MasterTable<CharacterTip>.OHKLMINIGFA<uint>("");
        Category = MasterTable<CharacterTip>.OHKLMINIGFA<int>("");
        UnionId = MasterTable<CharacterTip>.OHKLMINIGFA<uint>("mst_union_id");
        CharaId = MasterTable<CharacterTip>.OHKLMINIGFA<uint>("mst_chara_id");
        Title = MasterTable<CharacterTip>.OHKLMINIGFA<string>("tips_title");
        Description = MasterTable<CharacterTip>.OHKLMINIGFA<string>("tips_desc");
        CharaName = MasterTable<CharacterTip>.OHKLMINIGFA<string>("chara_name");
        VoiceActor = MasterTable<CharacterTip>.OHKLMINIGFA<string>("chara_voice_actor");
        Illustrator = MasterTable<CharacterTip>.OHKLMINIGFA<string>("chara_illustrator");
        Age = MasterTable<CharacterTip>.OHKLMINIGFA<string>("chara_age");
        Height = MasterTable<CharacterTip>.OHKLMINIGFA<string>("chara_height");
        FavoriteFood = MasterTable<CharacterTip>.OHKLMINIGFA<string>("chara_favorite_food");
        CharaDescription = MasterTable<CharacterTip>.OHKLMINIGFA<string>("chara_desc");
        StartTime = MasterTable<CharacterTip>.OHKLMINIGFA<DateTime>("start_time");
        EndTime = MasterTable<CharacterTip>.OHKLMINIGFA<DateTime>("end_time");
    }

    public uint EntryId
    {
        get
        {
            return this.entryId;
        }
        private set
        {
            this.entryId = value;
        }
    }

    public uint GetCharaId()
    {
        return charaId;
    }

    public string GetDescription()
    {
        return description;
    }

    /// <summary>
    /// Does the same as LoadEntriesById but reads the key through GetEntryId, which returns the
    /// same field. The keys and the result are therefore identical.
    /// </summary>
    protected virtual bool LoadEntriesByIdStrided(string json)
    {
        List<object> array = MiniJSON.Json.Deserialize(json) as List<object>;
        for (int i = 0; i < array.Count; i++)
        {
            Dictionary<string, object> entryData = array[i] as Dictionary<string, object>;
            CharacterTip chipsMasterData = new CharacterTip(entryData);
            GINDJFDGICB.Add(chipsMasterData.GetEntryId().ToString(), chipsMasterData);
        }
        return true;
    }

    public string Height
    {
        get
        {
            return this.height;
        }
        private set
        {
            this.height = value;
        }
    }

    public DateTime GetEndTime()
    {
        return endTime;
    }

    public uint GetEntryIdKey()
    {
        return entryId;
    }

    public string GetTitle()
    {
        return title;
    }

    public int Category
    {
        get
        {
            return this.category;
        }
        private set
        {
            this.category = value;
        }
    }

    public int GetCategoryField()
    {
        return category;
    }

    /// <summary>
    /// Keys rows by their position in the JSON array ("0", "1", ...), not by id. Rows with equal
    /// entry ids are therefore all kept, and array order decides the keys.
    /// </summary>
    protected override bool LoadEntriesFromJson(string json)
    {
        List<object> array = MiniJSON.Json.Deserialize(json) as List<object>;
        for (int i = 0; i < array.Count; i++)
        {
            Dictionary<string, object> entryData = array[i] as Dictionary<string, object>;
            CharacterTip chipsMasterData = new CharacterTip(entryData);
            GINDJFDGICB.Add(i.ToString(), chipsMasterData);
        }
        return true;
    }

    public DateTime EndTime
    {
        get
        {
            return this.endTime;
        }
        private set
        {
            this.endTime = value;
        }
    }

    /// <summary>
    /// Like FindActiveByCategoryMinTwo it returns null for fewer than two rows. Its loop starts at
    /// index 1, so the first value in the copied list is never examined.
    /// </summary>
    public static List<CharacterTip> FindActiveByCategoryFromSecond(int category, bool activeOnly = true)
    {
        if (MasterTable<CharacterTip>.OENLOOLKOLA.GINDJFDGICB == null || MasterTable<CharacterTip>.OENLOOLKOLA.GINDJFDGICB.Count <= 1)
        {
            // Logs through JPMIECKMBGL, unlike the other Find methods, which use PLBJJKBNOIP.
            DebugLog.JPMIECKMBGL("param1_name");
            return null;
        }
        List<CharacterTip> chipsMasterList = new List<CharacterTip>((IEnumerable<CharacterTip>)MasterTable<CharacterTip>.OENLOOLKOLA.GINDJFDGICB.Values);
        List<CharacterTip> result = new List<CharacterTip>();
        for (int i = 1; i < chipsMasterList.Count; i++)
        {
            if (activeOnly)
            {
                DateTime now = DateTime.Now;
                if (now < chipsMasterList[i].StartTime || now > chipsMasterList[i].EndTime)
                {
                    continue;
                }
            }
            if (chipsMasterList[i].ReadCategory() == category)
            {
                result.Add(chipsMasterList[i]);
            }
        }

        return result;
    }

    public uint UnionId
    {
        get
        {
            return this.unionId;
        }
        private set
        {
            this.unionId = value;
        }
    }

    public string Description
    {
        get
        {
            return this.description;
        }
        private set
        {
            this.description = value;
        }
    }

    /// <summary>
    /// Leaves every field at its default: null strings, zero ids and category, and
    /// DateTime.MinValue for both times. Under the activeOnly filter such a row never passes,
    /// because the current time is later than its end time.
    /// </summary>
    public CharacterTip()
    {
    }


}
