/*
 * Loads a named scenario's command list from the master data and then prepares the story
 * components before playback. SetMaster waits for the list's callback. On a null list it reports
 * false through m_callback and goes back a screen; otherwise it loads resources, runs, and
 * replaces the screen. Init shares one dispOnly flag across its steps: each step clears it, passes
 * a delegate that sets it, and waits until it is set. As a result characters, backgrounds,
 * textures, voice, effects and cut-ins initialize strictly in that order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class StoryScenario : MonoBehaviour
{
	private IEnumerator SetMaster()
	{
		this.m_scenario_list = new List<ScenarioCommand>();
		// The callback sets this captured flag, and the loop below polls it once per frame; if the
		// callback runs synchronously, the loop never yields.
		bool finish = false;
		this.m_master.GetScenarioList(this.m_scenario_Name, delegate(List<ScenarioCommand> scenarioList)
		{
			this.m_scenario_list = scenarioList;
			finish = true;
		});
		while (!finish)
		{
			yield return null;
		}
		// A null list from the callback is the failure path, so no resources load and m_callback
		// gets false.
		if (this.m_scenario_list == null)
		{
			this.m_callback(false);
			ScreenManager.Instance.BackScreen();
		}
		else
		{
			// The command counter is reset before loading and Run, so playback starts at the first
			// command.
			this.m_nowCommand_cnt = 0;
			yield return base.StartCoroutine(this.LoadResource());
			this.Run();
			ScreenManager.Instance.BackScreen();
			ScreenManager.Instance.ForceReplaceScreen();
			ScreenManager.SuppressTransition = true;
		}
		yield break;
	}

	private IEnumerator Init()
	{
		// This starts true, so the WaitUntil after a skipped step passes at once.
		bool dispOnly = true;
		List<ScenarioCommand> list_Chara = new List<ScenarioCommand>();
		List<ScenarioCommand> list_CharaOfs = new List<ScenarioCommand>();
		List<ScenarioCommand> list_BackGround = new List<ScenarioCommand>();
		List<ScenarioCommand> list_BackGround_Texuture = new List<ScenarioCommand>();
		List<ScenarioCommand> list_CutIn = new List<ScenarioCommand>();
		List<ScenarioCommand> list_Effect = new List<ScenarioCommand>();
		// Commands whose Name matches no case are dropped, and each group keeps the list order.
		for (int i = 0; i < this.m_scenario_list.Count; i++)
		{
			switch (this.m_scenario_list[i].Name)
			{
			case "achieveType":
				list_Chara.Add(this.m_scenario_list[i]);
				break;
			case "id":
				list_CharaOfs.Add(this.m_scenario_list[i]);
				break;
			case "receiveUserRewardFlg":
				list_BackGround.Add(this.m_scenario_list[i]);
				break;
			case "In":
				list_CutIn.Add(this.m_scenario_list[i]);
				break;
			case "MIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEAjnEwNFk4qVMzthFRwrQEyYWgAC6F9NmHd+JfrfkM4mexUuR9mm4/DbzdoX8CK8flmwa9j9lRO2MI+0VnFpBTPfUZp8gQbPyD9+tHgJn8V457L7kDZAaJxcg0vQRvErMaSouiBScWGORshqsMSGPG5aseAD2b8y0QmEMLQzoAzaj8yKBelwUMXNv8r+JGnmFearY+KSeVkUJpSBQ2B1DaK1I0M8pgkTIr4WvJk2lngoxHj9aDJdWXJ0vcFsiKCcI8KxHCFzo49QgnoNG+t1Z0pKwWiXZagqoRGfJxfpzHFE6saCLOAP1HFq8IPaS27kgqekqniuhOmkKAR69vNznLJwIDAQAB":
				list_BackGround_Texuture.Add(this.m_scenario_list[i]);
				break;
			case "first_rewards":
				list_Effect.Add(this.m_scenario_list[i]);
				break;
			}
		}
		// The offset group is only passed along when character commands exist.
		if (list_Chara.Count > 0)
		{
			dispOnly = false;
			this.m_ComChara.Init(list_Chara, list_CharaOfs, delegate
			{
				dispOnly = true;
			});
		}
		yield return new WaitUntil(() => dispOnly);
		if (list_BackGround.Count > 0)
		{
			dispOnly = false;
			this.m_ComBack.InitBG(list_BackGround, delegate
			{
				dispOnly = true;
			});
		}
		yield return new WaitUntil(() => dispOnly);
		if (list_BackGround_Texuture.Count > 0)
		{
			dispOnly = false;
			this.m_ComBack.InitCG(list_BackGround_Texuture, delegate
			{
				dispOnly = true;
			});
		}
		yield return new WaitUntil(() => dispOnly);
		// The voice step always runs, so the flag is cleared unconditionally; unlisted categories
		// fall through to the fixed key in default.
		dispOnly = false;
		SoundManager.UninstallStoryVoice();
		switch (this.m_StoryType)
		{
		case StoryScene.StoryCategory.MAIN:	
			SoundManager.InstallPairedVoice(this.m_ScenarioPathID, this.m_StoryID, this.m_scenario_Name, delegate
			{
				dispOnly = true;
			});
			break;
		case StoryScene.StoryCategory.EVENT:	
			SoundManager.InstallOpenMenuVoice(this.m_ScenarioPathID, this.m_StoryID, this.m_scenario_Name, delegate
			{
				dispOnly = true;
			});
			break;
		case StoryScene.StoryCategory.CARD:	
			SoundManager.InstallCardStoryVoice(this.m_StoryID, this.m_scenario_Name, delegate
			{
				dispOnly = true;
			});
			break;
		case StoryScene.StoryCategory.AWAKENING:
		case StoryScene.StoryCategory.TUTORIAL:
		case StoryScene.StoryCategory.DEBUG:	
			SoundManager.InstallVoiceFromPath(this.m_scenario_Name, delegate
			{
				dispOnly = true;
			});
			break;
		default:	
			SoundManager.InstallStoryVoice("option_sns_message1", delegate
			{
				dispOnly = true;
			});
			break;
		}
		yield return new WaitUntil(() => dispOnly);
		// Effects initialize even when list_Effect is empty, unlike the groups around it.
		dispOnly = false;
		this.m_ComEffect.InitializeEffect(list_Effect, delegate
		{
			dispOnly = true;
		});
		yield return new WaitUntil(() => dispOnly);
		if (list_CutIn.Count > 0)
		{
			dispOnly = false;
			this.m_ComItem.Init(list_CutIn, delegate
			{
				dispOnly = true;
			});
		}
		yield return new WaitUntil(() => dispOnly);
		yield break;
	}
}
