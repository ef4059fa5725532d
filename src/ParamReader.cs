/*
 * GetValue does all the work, and the six other methods forward to it unchanged. A value already
 * of type T is returned as is. Otherwise enums, HTML colour strings and other convertible values
 * are converted.
 */
using System;
using System.Collections;

/// <summary>
/// Typed read of one value from a parameter table (Hashtable or Dictionary), converting the JSON
/// number/string shapes to the asked type; a missing key gives the default.
/// </summary>
public static class ParamReader
{
    public static T GetValue<T>(IDictionary table, string key, T defaultValue)
    {
        if (table == null || key == null || !table.Contains(key)) return defaultValue;
        object value = table[key];
        if (value is T typed) return typed;
        if (value == null) return defaultValue;
        // Nullable targets convert to their underlying type, so int? from a stored long 5 gives 5.
        Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        if (type.IsEnum)
        {
            // Name parsing is case-sensitive and throws on an unknown name. A number need not
            // match a defined member.
            return value is string s ? (T)Enum.Parse(type, s) : (T)Enum.ToObject(type, Convert.ToInt64(value));
        }
        if (type == typeof(UnityEngine.Color) && value is string html)
        {
            UnityEngine.Color color;
            return UnityEngine.ColorUtility.TryParseHtmlString(html, out color) ? (T)(object)color : defaultValue;
        }
        // The invariant culture makes "1.5" read as 1.5 on any device locale. An unconvertible
        // value throws instead of giving the default.
        return (T)Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
    }

    public static T Get<T>(IDictionary table, string key, T defaultValue) { return GetValue(table, key, defaultValue); }
    public static T DNEIPADMFPB<T>(IDictionary table, string key, T defaultValue) { return GetValue(table, key, defaultValue); }
    public static T IOOLOPOFLPG<T>(IDictionary table, string key, T defaultValue) { return GetValue(table, key, defaultValue); }
    public static T GetHashValue<T>(IDictionary table, string key, T defaultValue) { return GetValue(table, key, defaultValue); }
    public static T GetOrDefault<T>(IDictionary table, string key, T defaultValue) { return GetValue(table, key, defaultValue); }
    public static T GetParam<T>(IDictionary table, string key, T defaultValue) { return GetValue(table, key, defaultValue); }
}
