/*
 * Each coroutine here reads a reward response into ranking and point reward lists and starts
 * loader coroutines for both. It then waits half a second, fills the two scroll lists and scrolls
 * the point list to the first entry that passes a status test. Finally it sets the Ranking and
 * Point toggles from the requested category and fades the screen in. The coroutines differ in the
 * response keys they read, the modes passed to list items, the status test and the fade-in
 * callback. All of them write the same member fields, so the list item callbacks read whatever
 * data the last one to run stored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 協力ランキング報酬画面のメニュー
/// </summary>
public partial class MenuCoopReward : BaseMenu
{
	/// <summary>
	/// 協力ランキング報酬
	/// </summary>
	private IEnumerator CoopEffectReward(object response, MenuRewardListItem.RewardCategory category)
	{
		//協力ランキング報酬設定
		var tempTable = new DataReader(response);

		// Ranking rewards are read from a nested object of the response, while point rewards on
		// the next line come from the top-level table.
		var tempRowDataRank = new DataReader(tempTable.GetValue<object>("effect"));
		//報酬数設定
		m_RankingData = tempRowDataRank.GetObjectList<AchievementRankReward>(".png", null);
		m_PointData = tempTable.GetObjectList<AchievementReward>("tutorial/userHeader", null);
		//受取のログイン表示テキスト
		m_PointTitme = tempTable.GetValue<string>("user_nickname");
		//受取のログイン受取表示テキスト
		m_RankingTitme = tempTable.GetValue<string>("/");

		int pendingCount = 1;

		// The loaders run as separate coroutines, and this method does not wait for their
		// callbacks. It waits only for the fixed half-second below before building the lists.
		StartCoroutine(LoadResourceEvent(m_PointData, () => pendingCount--));
		StartCoroutine(LoadResourceRanking(m_RankingData, () => { }));
		yield return new WaitForSeconds(0.5f);

		//ランキング報酬
		m_RankingList.SetItem(m_RankingData.Count, m_RankingListItem, (int index, GameObject obj) =>
		{
			// The callback indexes m_RankingData when each item is built, so the field must
			// already hold this response's list, and replacing it later changes what new items
			// show.
			obj.GetComponent<MenuRewardRankingListItem>().Init(m_EventID, m_RankingData[index], ReceiveReward, MenuRewardRankingListItem.RankingRewardType.UnionBattle);

		}, null, true);

		//ポイント報酬
		m_PointList.SetItem(m_PointData.Count, m_PointListItem, (int index, GameObject obj) =>
		{
			obj.GetComponent<MenuRewardListItem>().Init(m_EventID, m_PointData[index], MenuRewardListItem.RewardCategory.All, ReceiveReward, MenuRewardListItem.EventRewardMode.Coop);
		}, null, true);

		// An item matches if GetReceiveKindLast reports AlreadyRecieve or ReceiveType is
		// NotReceiveYet.
		for(int i = 0; i < m_PointData.Count; i++)
		{
			if(m_PointData[i].GetReceiveKindLast() == BuildConfig.AchievementStatus.AlreadyRecieve ||
				m_PointData[i].ReceiveType == BuildConfig.AchievementStatus.NotReceiveYet)
			{
				// The break stops the search at the first match, and if no item matches, the list
				// keeps its position.
				m_PointList.MoveItem(i);
				break;
			}
		}

		// Toggle 0 stands for Ranking and toggle 1 for Point, so for category Point toggle 0 is
		// set off and toggle 1 on, and for All both are set off.
		m_Toggle.GetToggles()[0].SetIsOn(MenuRewardListItem.RewardCategory.Ranking == category);
		m_Toggle.GetToggles()[1].SetIsOn(MenuRewardListItem.RewardCategory.Point == category);
		// LockScreen, passed as the fade-in callback, sets ScreenManager.screenMoving to false.
		ScreenManager.FadeIn(LockScreen);
	}
	/// <summary>
	/// 協力ランキング報酬の未開放表示
	/// </summary>
	private IEnumerator CoopMissionReward(object response, MenuRewardListItem.RewardCategory category)
	{
		//協力ランキング報酬設定
		var tempTable = new DataReader(response);

		// The layout is the same as in CoopEffectReward, with ranking rewards under a sub-object
		// and points at the top level, but the keys differ.
		var tempTableStill = new DataReader(tempTable.GetValue<object>("still/"));
		//報酬数設定
		m_RankingData = tempTableStill.GetObjectList<AchievementRankReward>("enemyDataList", null);
		m_PointData = tempTable.GetObjectList<AchievementReward>("spFullMessage", null);
		//受取のログイン表示テキスト
		m_PointTitme = tempTable.GetValue<string>("shop_age_confirm_popup_content");
		//受取のログイン受取表示テキスト
		m_RankingTitme = tempTable.GetValue<string>("common_receive");

		int pendingCount = 8;

		StartCoroutine(LoadResourceEvent(m_PointData, () => { }));
		// Here the ranking loader's callback touches the counter, while the point loader gets an
		// empty callback.
		StartCoroutine(LoadResourceRanking(m_RankingData, () => pendingCount--));
		yield return new WaitForSeconds(0.5f);

		//ランキング報酬
		m_RankingList.SetItem(m_RankingData.Count, m_RankingListItem, (int index, GameObject obj) =>
		{
			// Ranking items are initialised in Coop mode here, while CoopEffectReward uses
			// UnionBattle.
			obj.GetComponent<MenuRewardRankingListItem>().Init(m_EventID, m_RankingData[index], ReceiveReward, MenuRewardRankingListItem.RankingRewardType.Coop);

		}, null, false);

	
		//ポイント報酬
		m_PointList.SetItem(m_PointData.Count, m_PointListItem, (int index, GameObject obj) =>
		{
			// Point items use the Point category here instead of All.
			obj.GetComponent<MenuRewardListItem>().Init(m_EventID, m_PointData[index], MenuRewardListItem.RewardCategory.Point, ReceiveReward, MenuRewardListItem.EventRewardMode.Coop);
		}, null, false);

		for(int i = 0; i < m_PointData.Count; i++)
		{
			// An item matches when either GetReceiveKindFinal or GetReceiveKind reports
			// NotAchieved.
			if(m_PointData[i].GetReceiveKindFinal() == BuildConfig.AchievementStatus.NotAchieved ||
				m_PointData[i].GetReceiveKind() == BuildConfig.AchievementStatus.NotAchieved)
			{
				m_PointList.MoveItem(i);
				break;
			}							
		}

		// Toggle 1 is set before toggle 0 here, and toggle 0 is assigned through its IsOn property
		// rather than SetIsOn.
		m_Toggle.Toggles[1].SetIsOn(MenuRewardListItem.RewardCategory.Point == category);
		m_Toggle.GetToggles()[0].IsOn = MenuRewardListItem.RewardCategory.Ranking == category;
		// The fade-in callback calls ScreenManager.ShowScreen(true) instead of changing
		// screenMoving.
		ScreenManager.FadeIn(() => ScreenManager.ShowScreen(true));
	}
	/// <summary>
	/// 協力ランキング報酬
	/// </summary>
	private IEnumerator CoopRankingReward(object response, MenuRewardListItem.RewardCategory category)
	{
		//協力ランキングテーブルを取得
		var tempTable = new DataReader(response);

		var tempRowDataRank = new DataReader(tempTable.GetValue<object>("charaID"));
		//報酬数取得
		m_RankingData = tempRowDataRank.GetObjectList<AchievementRankReward>("back_menu", null);
		m_PointData = tempTable.GetObjectList<AchievementReward>("friend/userMypage", null);
		//受取のログインの表示テキスト
		m_PointTitme = tempTable.GetValue<string>(" × ");
		//受取のログイン受取表示テキスト
		m_RankingTitme = tempTable.GetValue<string>("cancel");

		int pendingCount = 6;

		StartCoroutine(LoadResourceEvent(m_PointData, () => pendingCount--));
		StartCoroutine(LoadResourceRanking(m_RankingData, () => pendingCount--));
		yield return new WaitForSeconds(0.5f);

		//ランキング
		m_RankingList.SetItem(m_RankingData.Count, m_RankingListItem, (int index, GameObject obj) =>
		{
			obj.GetComponent<MenuRewardRankingListItem>().Init(m_EventID, m_RankingData[index], ReceiveReward, MenuRewardRankingListItem.RankingRewardType.UnionBattle);

		}, null, false);

		//ポイント
		m_PointList.SetItem(m_PointData.Count, m_PointListItem, (int index, GameObject obj) =>
		{
			// Point items here use EventRewardMode.UnionBattle, matching the UnionBattle ranking
			// mode above.
			obj.GetComponent<MenuRewardListItem>().Init(m_EventID, m_PointData[index], MenuRewardListItem.RewardCategory.All, ReceiveReward, MenuRewardListItem.EventRewardMode.UnionBattle);
		}, null, false);

		for (int i = 0; i < m_PointData.Count; i++)
		{	
			// The test mixes two sources: ReceiveType checked for NotAchieved and
			// GetReceiveKindAlt checked for NotReceiveYet.
			if(m_PointData[i].ReceiveType == BuildConfig.AchievementStatus.NotAchieved ||
				m_PointData[i].GetReceiveKindAlt() == BuildConfig.AchievementStatus.NotReceiveYet)
			{
				m_PointList.MoveItem(i);
				break;
			}
		}

		m_Toggle.GetToggles()[0].SetIsOn(MenuRewardListItem.RewardCategory.Ranking == category);
		m_Toggle.GetToggles()[1].SetIsOn(MenuRewardListItem.RewardCategory.Point == category);
		// The fade-in callback activates the screen through SetScreenActive(true).
		ScreenManager.FadeIn(() => ScreenManager.SetScreenActive(true));
	}
	/// <summary>
	/// 協力ミッション報酬の未開放の上力ランキング表示
	/// </summary>
	private IEnumerator TogaMissionReward(object response, MenuRewardListItem.RewardCategory category)
	{
		//協力ランキング報酬設定
		var tempTable = new DataReader(response);

		var tempRowDataRank = new DataReader(tempTable.GetValue<object>("event_raid_desc"));
		//報酬数設定
		m_RankingData = tempRowDataRank.GetObjectList<AchievementRankReward>("access_token", null);
		m_PointData = tempTable.GetObjectList<AchievementReward>("startTime", null);
		//受取のログインの表示テキスト
		m_PointTitme = tempTable.GetValue<string>("favorite_chara_id");
		//受取のログイン受取表示テキスト
		m_RankingTitme = tempTable.GetValue<string>("Success");

		int pendingCount = 0;

		StartCoroutine(LoadResourceEvent(m_PointData, () => pendingCount--));
		StartCoroutine(LoadResourceRanking(m_RankingData, () => { }));
		yield return new WaitForSeconds(0.5f);

		//ランキング報酬
		m_RankingList.SetItem(m_RankingData.Count, m_RankingListItem, (int index, GameObject obj) =>
		{
			obj.GetComponent<MenuRewardRankingListItem>().Init(m_EventID, m_RankingData[index], ReceiveReward, MenuRewardRankingListItem.RankingRewardType.UnionBattle);

		}, null, true);

		//ポイント
		m_PointList.SetItem(m_PointData.Count, m_PointListItem, (int index, GameObject obj) =>
		{
			obj.GetComponent<MenuRewardListItem>().Init(m_EventID, m_PointData[index], MenuRewardListItem.RewardCategory.All, ReceiveReward, MenuRewardListItem.EventRewardMode.UnionBattle);
		}, null, true);
		
		for(int i = 0; i < m_PointData.Count; i++)
		{
			// Both tests read GetReceiveKindAlt, so an item matches when that one status is
			// NotAchieved or NotReceiveYet.
			if(m_PointData[i].GetReceiveKindAlt() == BuildConfig.AchievementStatus.NotAchieved
				|| m_PointData[i].GetReceiveKindAlt() == BuildConfig.AchievementStatus.NotReceiveYet)
			{
				m_PointList.MoveItem(i);
				break;
			}
		}

		m_Toggle.GetToggles()[0].SetIsOn(MenuRewardListItem.RewardCategory.Ranking == category);
		m_Toggle.GetToggles()[1].SetIsOn(MenuRewardListItem.RewardCategory.Point == category);
		// Unlike CoopRankingReward, this fade-in callback passes false to SetScreenActive.
		ScreenManager.FadeIn(() => ScreenManager.SetScreenActive(false));
	}

	/// <summary>
	/// 協力ランキング報酬の未開放表示
	/// </summary>
	private IEnumerator CoopMissionReward5(object response, MenuRewardListItem.RewardCategory category)
	{
		//協力ランキング報酬設定
		var tempTable = new DataReader(response);

		var tempRowDataRank = new DataReader(tempTable.GetValue<object>("battlemenu_ereainfo_mission"));
		//報酬数設定
		m_RankingData = tempRowDataRank.GetObjectList<AchievementRankReward>("stillstory_title", null);
		m_PointData = tempTable.GetObjectList<AchievementReward>("mst_event_id", null);
		//受取のログイン表示テキスト
		m_PointTitme = tempTable.GetValue<string>("");
		//受取のログイン受取表示テキスト
		m_RankingTitme = tempTable.GetValue<string>("PopupCommonConfirmMessage");

		int pendingCount = 2;

		StartCoroutine(LoadResourceEvent(m_PointData, () => { }));
		StartCoroutine(LoadResourceRanking(m_RankingData, () => pendingCount--));
		yield return new WaitForSeconds(0.5f);

		//ランキング報酬
		m_RankingList.SetItem(m_RankingData.Count, m_RankingListItem, (int index, GameObject obj) =>
		{
			// Ranking items use Coop mode, as in CoopMissionReward, and the point items below also
			// use Coop event mode.
			obj.GetComponent<MenuRewardRankingListItem>().Init(m_EventID, m_RankingData[index], ReceiveReward, MenuRewardRankingListItem.RankingRewardType.Coop);

		}, null, false);

		//ポイント
		m_PointList.SetItem(m_PointData.Count, m_PointListItem, (int index, GameObject obj) =>
		{
			obj.GetComponent<MenuRewardListItem>().Init(m_EventID, m_PointData[index], MenuRewardListItem.RewardCategory.All, ReceiveReward, MenuRewardListItem.EventRewardMode.Coop);
		}, null, false);
		
		// The search starts at index 1, so the first point reward is never the scroll target, and
		// with one item or none the list is not moved. For example, if indexes 0 and 2 both match,
		// index 2 is chosen.
		for(int i = 1; i < m_PointData.Count; i++)
		{
			if(m_PointData[i].ReceiveType == BuildConfig.AchievementStatus.NotReceiveYet
				|| m_PointData[i].GetReceiveKindAlt() == BuildConfig.AchievementStatus.NotAchieved)
			{
				m_PointList.MoveItem(i);
				break;
			}
		}

		// Toggle 0 is read through the Toggles member here, while toggle 1 still goes through
		// GetToggles().
		m_Toggle.Toggles[0].SetIsOn(MenuRewardListItem.RewardCategory.Ranking == category);
		m_Toggle.GetToggles()[1].SetIsOn(MenuRewardListItem.RewardCategory.Point == category);
		// EnableFooter is this coroutine's fade-in callback.
		ScreenManager.FadeIn(EnableFooter);
	}

	// Fade-in callbacks of the copies above: the same as the live one (the screen stops moving).
	private static void LockScreen() { ScreenManager.screenMoving = false; }
	/// <summary>
	/// CoopMissionReward5 passes EnableFooter to FadeIn and CoopEffectReward passes LockScreen, and
	/// both callbacks leave screenMoving false.
	/// </summary>
	private static void EnableFooter() { ScreenManager.screenMoving = false; }
}
