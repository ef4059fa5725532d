/*
 * Plays the quest-start cut-in for the acting character as a coroutine: it moves the enemy UI out
 * and back in, fills a Hashtable from the actor, starts the cut-in with a jingle, then waits for
 * the cut-in's callback before calling onFinished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	private IEnumerator QuestStartCutInRoutine(bool isEventRaid, Action onFinished)
	{
		bool cutInEnded;
		FlickSettings.FIDOBAMOFHG = 26f;
		yield return StartCoroutine(NextMoveUIOutEnemy());
		yield return StartCoroutine(NextMoveUIInEnemy());
		// The current actor must be a BattlePlayer, because the cast gives null otherwise and the
		// actor accesses below would throw.
		BattlePlayer actor = m_NowActChara as BattlePlayer;
		cutInEnded = false;
		Hashtable data = new Hashtable();
		if (isEventRaid)
		{
			data.Add("unionGachaList", actor.GetStoryChara());
		}
		else
		{
			data.Add("mst_quest_id", null);
		}
		data.Add("itemList", actor.GetForm());
		data.Add("back", actor.GetFace());
		data.Add("personal_bonus_value", actor.CharaId);
		data.Add("billing_Confirmation_message", isEventRaid);
		SoundManager.PlayJingle(3u);
		SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.MacroQuestStart, data, () => cutInEnded = true);
		// Checks once per frame until the cut-in callback sets the flag, so onFinished runs only
		// after the cut-in ends.
		while (!cutInEnded)
		{
			yield return null;
		}
		onFinished();
	}
}
