/*
 * Stores and reads Unity PlayerPrefs values, using the name of a PrefKey enum member as the
 * storage key so callers never build raw key strings.
 */
using System;
using UnityEngine;

public static class PlayerPrefsHelper {
    public static void SetIntPref(PrefKey key, Int32 value) {
        PlayerPrefs.SetInt(key.ToString(), value);
    }

    public static void SetFloatPref(PrefKey key, Single value) {
        PlayerPrefs.SetFloat(key.ToString(), value);
    }

    public static void SetStringPref(PrefKey key, String value) {
        PlayerPrefs.SetString(key.ToString(), value);
    }

    /// <summary>
    /// Returns defaultValue when nothing is stored under the key.
    /// </summary>
    public static Int32 GetIntPref(PrefKey key, Int32 defaultValue = 0) {
        return PlayerPrefs.GetInt(key.ToString(), defaultValue);
    }

    public static Single GetFloatPref(PrefKey key, Single defaultValue = 0) {
        return PlayerPrefs.GetFloat(key.ToString(), defaultValue);
    }

    public static String GetStringPref(PrefKey key, String defaultValue = "") {
        return PlayerPrefs.GetString(key.ToString(), defaultValue);
    }

    public static void DeleteAllPrefs() {
        // Deletes only the keys for PrefKey values 0 to 2 and leaves every other PlayerPrefs entry
        // in place.
        for(Int32 i = 0; i < 3; ++i) {
            PlayerPrefs.DeleteKey(((PrefKey) i).ToString());
        }
    }
}
