/*
 * Starts a battle for testing. Start prepares the user session, installs music if the SoundManager
 * singleton is not initialized, and fades the screen out. The fade callback loads the Battle scene
 * additively and all master data, then waits briefly, loads quest_start data and hands the parsed
 * stage to BattleManager as a stage battle. Three request methods post fixed parameters to the
 * stage, PvP and raid endpoints and pass each response to BattleManager with the matching battle
 * type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TestBattle : SingletonMonoBehaviour<TestBattle> {

	[Header ("TEST スキルエフェクト")]
	public CutInChild m_SkillEffPref;

	void Start () {
		UserSession.CDPOFADNIOD();
		UserSession.KENDKCHPNGM(null);
		UserSession.DFHKOPMBMEE().DBKHMPJAKIE=5;
		UserSession.DFHKOPMBMEE().FNGHNAFKDCC=5;
		UserSession.DFHKOPMBMEE().JJHEDEJEKBN=5;
		if( !(SingletonMonoBehaviour<SoundManager>.IsInitialized))
		{
			SoundManager.InstallMusic(false);
		}
		ScreenManager.FadeOut(OnFadeOutComplete);
	}

	private void OnFadeOutComplete()
	{
		AppEnvironment.LoadSceneAdditive("Battle");
		MasterLoadManager.DataAllLoad();
		StartCoroutine(LoadBattleDataRoutine());
	}

	private IEnumerator LoadBattleDataRoutine()
	{
		// Gives a tenth of a second after the scene and master data loads start, before the
		// callback reaches BattleManager.Instance.
		yield return new WaitForSeconds(0.1f);

		StartCoroutine(SpriteLoader.MNFDHLNKJHL("quest_start", (ulong requestId, ResourceHandle handle, object data) =>
		{
			DataReader reader = new DataReader(data);
			// The stage is built from the result entry of the loaded data, while the request
			// callbacks pass the whole response.
			BattleStageData stageData = new BattleStageData(reader.GetValue<object>("result"));
			SingletonMonoBehaviour<BattleManager>.Instance.InitBattleData(stageData, 101u, BattleManager.BattleType.StageBattle);
		}));
	}

	private IEnumerator OnRequestFailed()
	{
		Debug.Log("Failed");
		yield return null;
	}

	private void RequestStageBattle()
	{
		// Set before the table below reads UserSession.UserId, so the request sends user 1.
		UserSession.UserId = 1u;

		Api.Request("battle/generator", new Hashtable()
		{
			{"userID", UserSession.UserId},
			{"areaID", 101},
			{"deckID", 1},
			{"helpUserID", 2},
			{"helpCardID", 101}
		}, (object response) =>
		{
			Debug.Log("Success");
			BattleStageData stageData = new BattleStageData(response);
			SingletonMonoBehaviour<BattleManager>.Instance.InitBattleData(stageData, 101u, BattleManager.BattleType.StageBattle);
		}, OnRequestFailed, true);
	}

	private void RequestPvpBattle()
	{
		Api.Request("pvp/generator", new Hashtable()
		{
			{"userID", 9},
			{"deckID", 1},
			{"enemyUserID", 1}
		}, (object response) =>
		{
			Debug.Log("Success");
			BattleStageData stageData = new ItemListView2(response);
			// PvP passes 0 here, where the stage and raid callbacks pass 101.
			SingletonMonoBehaviour<BattleManager>.Instance.InitBattleData(stageData, 0u, BattleManager.BattleType.PvPBattle);
		}, OnRequestFailed, true);
	}

	private void RequestRaidBattle()
	{
		Api.Request("eventRaid/bossGenerator", new Hashtable()
		{
			{"userID", UserSession.UserId},
			{"deckID", 1},
			{"helpUserID", 53},
			{"mstCardID1", 10001},
			{"mstCardID2", 10001},
			{"mstCardID3", 10001},
			{"mstCardID4", 10001},
			{"mstCardID5", 10001}
		}, (object response) =>
		{
			Debug.Log("Success 2");
			BattleStageData stageData = new BattleStageData(response);
			SingletonMonoBehaviour<BattleManager>.Instance.InitBattleData(stageData, 101u, BattleManager.BattleType.CoopBattle);
		}, OnRequestFailed, true);
	}

}
