/*
 * Coroutine that preloads a scenario's assets one step at a time before playback. It sorts the
 * commands by name into per-kind lists. It then starts each loader in turn and waits on one shared
 * flag, which that loader's completion callback sets back to true. Characters (with emotions),
 * backgrounds, stills, story voices, effects and items load one after another, never in parallel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class StoryScenario : MonoBehaviour
{
	private IEnumerator InitializeScenarioAssets()
	{
		// Starts true so that a skipped step's WaitUntil passes at once.
		bool isComplete = true;
		List<ScenarioCommand> charaList = new List<ScenarioCommand>();
		List<ScenarioCommand> emotionList = new List<ScenarioCommand>();
		List<ScenarioCommand> bgList = new List<ScenarioCommand>();
		List<ScenarioCommand> itemList = new List<ScenarioCommand>();
		List<ScenarioCommand> stillList = new List<ScenarioCommand>();
		List<ScenarioCommand> effectList = new List<ScenarioCommand>();
		for (int i = 0; i < this.m_scenario_list.Count; i++)
		{
			// Commands with any other name are ignored here.
			switch (this.m_scenario_list[i].Name)
			{
			case "chara_new":
				charaList.Add(this.m_scenario_list[i]);
				break;
			case "emotion_show":
				emotionList.Add(this.m_scenario_list[i]);
				break;
			case "bg_new":
				bgList.Add(this.m_scenario_list[i]);
				break;
			case "item_new":
				itemList.Add(this.m_scenario_list[i]);
				break;
			case "still_new":
				stillList.Add(this.m_scenario_list[i]);
				break;
			case "effect_show":
				effectList.Add(this.m_scenario_list[i]);
				break;
			}
		}
		if (charaList.Count > 0)
		{
			isComplete = false;
			// Emotion commands are only handed over through the character step, so they are not
			// loaded when there is no chara_new command.
			this.m_ComChara.Init(charaList, emotionList, () => isComplete = true);
		}
		yield return new WaitUntil(() => isComplete);
		if (bgList.Count > 0)
		{
			isComplete = false;
			this.m_ComBack.InitBG(bgList, () => isComplete = true);
		}
		yield return new WaitUntil(() => isComplete);
		if (stillList.Count > 0)
		{
			isComplete = false;
			this.m_ComBack.InitCG(stillList, () => isComplete = true);
		}
		yield return new WaitUntil(() => isComplete);
		// The voice step always runs: the flag is cleared unconditionally and the previous story
		// voice is uninstalled first.
		isComplete = false;
		SoundManager.UninstallStoryVoice();
		switch (this.m_StoryType)
		{
		case StoryScene.StoryCategory.MAIN:
			SoundManager.InstallMainStoryVoice(this.m_ScenarioPathID, this.m_StoryID, this.m_scenario_Name, () => isComplete = true);
			break;
		case StoryScene.StoryCategory.EVENT:
			SoundManager.InstallEventStoryVoice(this.m_ScenarioPathID, this.m_StoryID, this.m_scenario_Name, () => isComplete = true);
			break;
		case StoryScene.StoryCategory.CARD:
			SoundManager.InstallCardStoryVoice(this.m_StoryID, this.m_scenario_Name, () => isComplete = true);
			break;
		case StoryScene.StoryCategory.AWAKENING:
		case StoryScene.StoryCategory.TUTORIAL:
		case StoryScene.StoryCategory.DEBUG:
			SoundManager.InstallStoryVoice(this.m_scenario_Name, () => isComplete = true);
			break;
		default:
			// Categories not listed above fall back to a fixed voice name.
			SoundManager.InstallStoryVoice("ElnotecAV_00", () => isComplete = true);
			break;
		}
		yield return new WaitUntil(() => isComplete);
		isComplete = false;
		// Called even when the effect list is empty, so its callback must fire for the coroutine
		// to go on.
		this.m_ComEffect.InitializeEffect(effectList, () => isComplete = true);
		yield return new WaitUntil(() => isComplete);
		if (itemList.Count > 0)
		{
			isComplete = false;
			this.m_ComItem.Init(itemList, () => isComplete = true);
		}
		yield return new WaitUntil(() => isComplete);
	}
}
