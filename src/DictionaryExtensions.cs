using System.Collections.Generic;

/// <summary>
/// Typed reads from a command's parameter table (the scenario commands' arguments), through ParamReader.
/// </summary>
public static class DictionaryExtensions
{
	public static T GetParamValue<T>(this Dictionary<string, object> table, string key, T defaultValue)
	{
		return ParamReader.GetValue(table, key, defaultValue);
	}

	public static T GetValue<T>(this Dictionary<string, object> table, string key, T defaultValue)
	{
		return ParamReader.GetValue(table, key, defaultValue);
	}
}
