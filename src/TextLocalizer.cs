using System.Collections.Generic;
using System.IO;

/// <summary>
/// The downloaded text tables: "text/&lt;kind&gt;.csv" below the download root, key and text per line.
/// A key missing from the tables gives the caller's default text.
/// </summary>
public static class TextLocalizer
{
    private static readonly Dictionary<HelpTextKind, TextDictionary> s_Tables = new Dictionary<HelpTextKind, TextDictionary>();
    private static readonly TextDictionary s_All = new TextDictionary();
    private static bool s_Loaded;

    /// <summary>Starts a (re)load: the tables are emptied.</summary>
    public static void GICMAGMDNHH()
    {
        s_Loaded = false;
        s_Tables.Clear();
        s_All.ClearEntries();
    }

    /// <summary>Reads every text table that was downloaded.</summary>
    public static void DDNHGHNJBED()
    {
        string dir = Path.Combine(NumberFormatter.GetDataRootPath(), "text");
        foreach (HelpTextKind kind in System.Enum.GetValues(typeof(HelpTextKind)))
        {
            string path = Path.Combine(dir, kind.ToString().ToLowerInvariant() + ".csv");
            if (!File.Exists(path)) continue;
            var table = new TextDictionary();
            table.ImportCsvPairs(File.ReadAllText(path));
            s_Tables[kind] = table;
            foreach (string key in table.GetKeys()) if (!s_All.HasEntryKey(key)) s_All.AddEntry(key, table[key]);
        }
        s_Loaded = true;
    }

    public static bool GJMJJGEHFAI() { return s_Loaded; }

    public static bool HasKey(string key) { return key != null && s_All.HasEntryKey(key); }

    public static string GetText(string key) { return GetText(key, string.Empty); }
    public static string GetText(string key, string defaultText) { return HasKey(key) ? s_All[key] : defaultText; }
    public static string GetText(HelpTextKind kind, string key) { return GetText(kind, key, string.Empty); }
    public static string GetText(HelpTextKind kind, string key, string defaultText)
    {
        return key != null && s_Tables.TryGetValue(kind, out TextDictionary table) && table.HasEntryKey(key) ? table[key] : GetText(key, defaultText);
    }
}
