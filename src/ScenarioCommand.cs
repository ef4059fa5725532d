/*
 * Holds one parsed scenario command: a name lowercased on construction and its argument map.
 */
using System.Collections.Generic;
using UnityEngine;

public struct ScenarioCommand
{
	public string Name;

	public Dictionary<string, object> Arguments;

	/// <summary>
	/// Returns one "key : value" line per argument, or an empty string when Arguments is null.
	/// </summary>
	public string ToKeyValueText12()
	{
		if (Arguments == null)
		{
			return string.Empty;
		}
		string text = string.Empty;
		foreach (KeyValuePair<string, object> argument in Arguments)
		{
			text = text + argument.Key + " : ";
			text = text + argument.Value.ToString() + "\n";
		}
		return text;
	}

	public ScenarioCommand(string command, Dictionary<string, object> arguments)
	{
		Name = command.ToLower();
		Arguments = arguments;
	}
}
