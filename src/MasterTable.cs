using System;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// Base of every master table: one static instance per row type T holding the rows keyed by id text.
/// LoadTable reads the downloaded JSON array file &lt;download root&gt;/&lt;folder&gt;/&lt;name&gt;.json; the row
/// type's own path and parse overrides pick the folder and the key (each row type overrides one of the
/// path names and one of the parse names below, which hand on to the next until one is overridden).
/// A row constructor first hands its JSON object to Set (or one of its aliases), then reads its columns
/// with Get (or an alias).
/// </summary>
public class MasterTable<T> where T : MasterTable<T>, new()
{
    private static T instance;
    private static bool loaded;
    [ThreadStatic] private static Dictionary<string, object> currentRow;

    /// <summary>The rows keyed by id text.</summary>
    public Dictionary<string, T> data = new Dictionary<string, T>();
    public Dictionary<string, T> GINDJFDGICB { get { return data; } }
    public Dictionary<string, T> Rows { get { return data; } }

    public static T Instance { get { return instance; } }
    public static T OENLOOLKOLA { get { return instance; } }

    // ---- the row being read by a row constructor ----
    public void Set(object row) { currentRow = row as Dictionary<string, object>; }
    public void FAJPLCNAFAE(object row) { Set(row); }
    public void LoadRow(object row) { Set(row); }
    public static U Get<U>(string key) { return ParamReader.GetValue<U>(currentRow, key, default(U)); }
    public static U OHKLMINIGFA<U>(string key) { return Get<U>(key); }
    public static U GetField<U>(string key) { return Get<U>(key); }
    /// <summary>Comma separated numbers ("1,2,3") as a list; empty text gives an empty list.</summary>
    public static List<int> GetArray(string text)
    {
        List<int> list = new List<int>();
        if (string.IsNullOrEmpty(text)) return list;
        foreach (string part in text.Split(','))
        {
            if (part.Trim().Length > 0) list.Add(int.Parse(part.Trim()));
        }
        return list;
    }

    // ---- the table's file folder: each row type overrides one of these ----
    protected virtual string GetResourcePath(string name) { return BuildCardPath(name); }
    protected virtual string BuildCardPath(string name) { return BuildTipsPath(name); }
    protected virtual string BuildTipsPath(string name) { return TableFilePath(name); }
    protected virtual string TableFilePath(string name) { return GetMasterPath(name); }
    protected virtual string GetMasterPath(string name) { return ResolvePath(name); }
    protected virtual string ResolvePath(string name) { return BuildSkinshipPath(name); }
    protected virtual string BuildSkinshipPath(string name) { return KEALOPIKNOJ(name); }
    protected virtual string KEALOPIKNOJ(string name) { return CardKey(name); }
    protected virtual string CardKey(string name) { return BuildStoryResourcePath(name); }
    protected virtual string BuildStoryResourcePath(string name) { return name; }

    // ---- the table's parse: each row type overrides one of these ----
    protected virtual bool LoadFromJson(string json) { return ImportByMstLevelOverride(json); }
    protected virtual bool ImportByMstLevelOverride(string json) { return LoadEntries(json); }
    protected virtual bool LoadEntries(string json) { return LoadEntriesFromJson(json); }
    protected virtual bool LoadEntriesFromJson(string json) { return LoadEntriesByIdEleventh(json); }
    protected virtual bool LoadEntriesByIdEleventh(string json) { return LoadBonuses(json); }
    protected virtual bool LoadBonuses(string json) { return LoadPersonals(json); }
    protected virtual bool LoadPersonals(string json) { return LoadEntriesByIdFromIndexZeroOverride(json); }
    protected virtual bool LoadEntriesByIdFromIndexZeroOverride(string json) { return CGFLPJMLKNC(json); }
    protected virtual bool CGFLPJMLKNC(string json) { return ImportSkillsOverrideTrue(json); }
    protected virtual bool ImportSkillsOverrideTrue(string json) { return LoadEntriesByMainStoryIdOverride(json); }
    protected virtual bool LoadEntriesByMainStoryIdOverride(string json) { return LoadFromJsonList(json); }
    protected virtual bool LoadFromJsonList(string json) { return ParseSkillList(json); }
    /// <summary>Last of the chain: each element of the array becomes a row keyed by its first column.</summary>
    protected virtual bool ParseSkillList(string json)
    {
        List<object> list = Json.Deserialize(json) as List<object>;
        for (int i = 0; i < list.Count; i++)
        {
            T row = (T)Activator.CreateInstance(typeof(T), list[i]);
            // keyed by the row's first column (its id)
            data.Add(Convert.ToString(new List<object>(((Dictionary<string, object>)list[i]).Values)[0]), row);
        }
        return true;
    }

    private static string FilePath(string name)
    {
        return NumberFormatter.GetDownloadDirectoryPath() + new T().GetResourcePath(name) + ".json";
    }

    // ---- loading ----
    public static bool IsFileExist(string name) { return DataStorage.FileExists(FilePath(name)); }
    public static bool IsLoaded() { return loaded; }

    /// <summary>Reads and parses the table's file; onLoaded runs once the rows are in.</summary>
    public static void LoadTable(MasterLoadManager.MasterTableKind kind, string name, bool isAsync, Action onLoaded)
    {
        loaded = false;
        T table = new T();
        string json = string.Empty;
        DataStorage.JLAOKLGIMIN(FilePath(name), reader => { json = reader.ReadToEnd2(); }, error => { DebugLog.LogError(kind + " load error " + error); }, () =>
        {
            if (!string.IsNullOrEmpty(json)) table.LoadFromJson(json);
            instance = table;
            loaded = true;
            if (onLoaded != null) onLoaded();
        }, isAsync);
    }
    public static void Load(MasterLoadManager.MasterTableKind kind, string name, bool isAsync, Action onLoaded) { LoadTable(kind, name, isAsync, onLoaded); }

    public static void ReleaseTable()
    {
        instance = null;
        loaded = false;
    }

    // ---- lookups ----
    public static T Lookup(string key)
    {
        T row;
        if (instance == null || !instance.data.TryGetValue(key, out row)) return null;
        return row;
    }
    public static T[] GetAll()
    {
        if (instance == null) return new T[0];
        return new List<T>(instance.data.Values).ToArray();
    }
    public static T[] MKAGBBKBKHC() { return GetAll(); }
    public static List<T> GetList() { return new List<T>(GetAll()); }
}
