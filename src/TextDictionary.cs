/*
 * Holds string pairs that callers add one at a time or import from CSV text, then read back as
 * keys, values, a count or by key. The indexer checks through HasEntryKey and yields an empty
 * string for a null or absent key.
 */
using System;
using System.Collections.Generic;

public class TextDictionary
{
    private Dictionary<string, string> entries;

    public void AddEntry(string key, string value)
    {
        if (key != null)
        {
            // Null keys are skipped silently, but a repeated key makes Dictionary.Add throw.
            entries.Add(key, value);
        }
    }

    public void ClearEntries()
    {
        entries.Clear();
    }

    public string[] GetKeys()
    {
        string[] keys = new string[entries.Keys.Count];
        entries.Keys.CopyTo(keys, 0);

        // An empty dictionary gives null, not an empty array.
        if (keys.Length == 0)
        {
            return null;
        }
        return keys;
    }

    public int EntryCount
    {
        get
        {
            return entries.Count;
        }
    }

    public List<string> GetValueList()
    {
        List<string> values = new List<string>();
        foreach (string value in entries.Values)
        {
            values.Add(value);
        }
        return values;
    }

    public TextDictionary()
    {
        entries = new Dictionary<string, string>();
    }

    public string this[string key]
    {
        get
        {
            // Catches null keys, which ContainsKey would reject with an exception.
            if (!HasEntryKey(key))
            {
                return string.Empty;
            }
            if (!entries.ContainsKey(key))
            {
                return string.Empty;
            }
            return entries[key];
        }
    }

    public void ImportCsvPairs(string csvText, int column = 1)
    {
        CsvTable table = new CsvTable(csvText, ',', '"');

        for (int row = 0; row < table.RowCount; row++)
        {
            // Column 0 is the key. A column past the last one falls back to column 1, so column 5
            // in a three-column table reads column 1.
            entries.Add(table[row, 0], column < table.ColumnCount ? table[row, column] : table[row, 1]);
        }
    }

    public bool HasEntryKey(string key)
    {
        if (entries == null || key == null)
        {
            return false;
        }
        return entries.ContainsKey(key);
    }
}
