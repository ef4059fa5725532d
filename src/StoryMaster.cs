/*
 * Loads a story's scenario text through a coroutine and parses it into commands for the callback,
 * or passes null when the text is null or empty. Bracketed commands become a name with
 * comma-separated key=value arguments, and 「」 dialogue becomes a text command. Parsing stops once
 * the remaining text, after trimming, starts with end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class StoryMaster : MonoBehaviour
{
	private string[] NEW_LINE = new string[2] { "¥n", "\\n" };

	private const char BRA_TEXT_START = '「';

	private const char BRA_TEXT_END = '」';

	private const char BRA_COMMAND_START = '[';

	private const char BRA_COMMAND_END = ']';

	public void GetScenarioList(string _storyID, Action<List<ScenarioCommand>> _call)
	{
		StartCoroutine(SpriteLoader.JJGLAEBJLPB(_storyID, delegate(string scenarioText)
		{
			if (string.IsNullOrEmpty(scenarioText))
			{
				_call(null);
			}
			else
			{
				_call(Scenario_Split(scenarioText));
			}
		}));
	}

	private List<ScenarioCommand> Scenario_Split(string _scenario)
	{
		List<ScenarioCommand> list = new List<ScenarioCommand>();
		// Leading spaces and line breaks are trimmed on each pass; any character that opens
		// neither a command nor dialogue is dropped one at a time.
		for (string text = _scenario; text.Length > 0; text = text.TrimStart('\r', '\n', ' '))
		{
			text = text.TrimStart('\r', '\n', ' ');
			if (text.StartsWith("end"))
			{
				break;
			}
			if (text[0] == '[')
			{
				string command = text.Substring(0, text.IndexOf(']') + 1);
				list.Add(CommandSub(command));
				text = text.Remove(0, text.IndexOf(']') + 1);
				continue;
			}
			if (text[0] == '「')
			{
				// Takes the text between the quote marks and turns literal ¥n or \n sequences into
				// real line breaks.
				string dialogue = text.Substring(1, text.IndexOf('」') - 1);
				for (int i = 0; i < NEW_LINE.Length; i++)
				{
					dialogue = dialogue.Replace(NEW_LINE[i], Environment.NewLine);
				}
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				dictionary.Add(ScriptCommand.text.ToString(), dialogue);
				list.Add(new ScenarioCommand(ScriptCommand.text.ToString(), dictionary));
				text = text.Remove(0, text.IndexOf('」') + 1);
				continue;
			}
			text = text.Remove(0, 1);
		}
		return list;
	}

	private static ScenarioCommand CommandSub(string _txt)
	{
		// The name ends at the first space, or at ']' when there is none: "[bg name=a, fade=1]"
		// gives bg, and after stripping spaces, quotes and brackets the rest is name=a,fade=1.
		int length = ((!_txt.Contains(" ")) ? (_txt.IndexOf(']') - 1) : (_txt.IndexOf(" ") - 1));
		string commandName = _txt.Substring(1, length);
		char[] array = new char[8] { ' ', '"', '“', '”', ']', '[', '」', '「' };
		_txt = array.Aggregate(_txt, (string s, char c) => s.Replace(c.ToString(), string.Empty));
		_txt = _txt.Substring(commandName.Length);
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		if (_txt.Length > 0)
		{
			string[] args = _txt.Split(',');
			for (int i = 0; i < args.Length; i++)
			{
				// Keys are lowercased, values keep their case, and an argument without '=' maps to
				// an empty string.
				int equalsIndex = (args[i].Contains("=") ? args[i].IndexOf("=") : args[i].Length);
				string key = args[i].Substring(0, equalsIndex).ToLower();
				string value = ((equalsIndex < args[i].Length) ? args[i].Substring(equalsIndex + 1) : string.Empty);
				dictionary.Add(key, value);
			}
		}
		return new ScenarioCommand(commandName, dictionary);
	}
}
