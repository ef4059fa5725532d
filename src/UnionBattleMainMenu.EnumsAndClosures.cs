/*
 * Declares the period and state enums for the union battle main menu, plus three holder classes
 * whose parameterless methods each load one fixed scene through UnitySceneManager.LoadMenu with
 * the holder's MenuParameters dictionary. A caller sets MenuParameters on an instance and then
 * invokes a method. The field is read only when the method runs, so the scene receives whatever it
 * refers to at that moment. Calls that add a third false argument differ from the two-argument
 * calls only in that argument.
 */
using System.Collections.Generic;

public partial class UnionBattleMainMenu : BaseMenu
{
	/// <summary>
	/// Numbering starts at 1, so the members are 1, 2 and 3, and the default value 0 matches no
	/// member.
	/// </summary>
	private enum UnionBattlePeriod
	{
		UNION_SELECT_FIRST_HALF = 1,
		UNION_SELECT_SECOND_HALF,
		FOREVER_EVENT
	}

	/// <summary>
	/// No explicit values are given, so NotStart is 0 and a default-initialized field reads as
	/// NotStart.
	/// </summary>
	private enum UnionBattleState
	{
		NotStart,
		Start,
		Special
	}

	/// <summary>
	/// Going by the calls, these methods open the item shop, the shop and a test main menu scene,
	/// not anything ranking-related.
	/// </summary>
	private sealed class UnionRankingRewardClosure
	{
		/// <summary>
		/// Every method of the instance passes this same reference, so assign it before calling any
		/// of them.
		/// </summary>
		internal Dictionary<string, object> MenuParameters;

		internal void LoadMenuOne()
		{
			UnitySceneManager.LoadMenu(SceneId.ItemShop, MenuParameters);
		}

		internal void LoadMenuTwo()
		{
			UnitySceneManager.LoadMenu(SceneId.Shop, MenuParameters);
		}

		/// <summary>
		/// This is the only method in this class that passes the extra false argument.
		/// </summary>
		internal void OpenTestIphone5MainMenu()
		{
			UnitySceneManager.LoadMenu(SceneId.TestIphone5MainMenu, MenuParameters, false);
		}
	}

	/// <summary>
	/// Most methods use the two-argument LoadMenu; only the character, stage battle select, event
	/// quest organize, duel select, shop and voice manage scenes also pass false.
	/// </summary>
	private sealed class UserRankingClosure
	{
		internal Dictionary<string, object> MenuParameters;

		public UserRankingClosure()
		{
		}

		internal void OpenStillStoryMenu()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuStillStory, MenuParameters);
		}

		internal void OpenMenuSlot1()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuHistory, MenuParameters);
		}

		internal void OpenMenuSlot11()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuCharacter, MenuParameters, false);
		}

		internal void OpenStageBattleSelectMenu()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuStageBattleSelect, MenuParameters, false);
		}

		internal void OpenMenuSlot2()
		{
			UnitySceneManager.LoadMenu(SceneId.OrganizeQuest, MenuParameters);
		}

		internal void OpenMenuSlot12()
		{
			UnitySceneManager.LoadMenu(SceneId.FriendList, MenuParameters);
		}

		internal void OpenMenuSlot13()
		{
			UnitySceneManager.LoadMenu(SceneId.OrganizeEventQuest, MenuParameters, false);
		}

		internal void OpenMenuSlot14()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuDuelSelect, MenuParameters, false);
		}

		internal void OpenMenuSlot3()
		{
			UnitySceneManager.LoadMenu(SceneId.Present, MenuParameters);
		}

		internal void OpenMenuSlot4()
		{
			UnitySceneManager.LoadMenu(SceneId.Quest, MenuParameters);
		}

		/// <summary>
		/// This opens the same Shop scene as UnionRankingRewardClosure.LoadMenuTwo, but this call
		/// adds the false argument.
		/// </summary>
		internal void OpenMenuSlot5()
		{
			UnitySceneManager.LoadMenu(SceneId.Shop, MenuParameters, false);
		}

		internal void OpenMenuSlot6()
		{
			UnitySceneManager.LoadMenu(SceneId.Missions, MenuParameters);
		}

		internal void OpenMenuSlot7()
		{
			UnitySceneManager.LoadMenu(SceneId.OrganizeUnit, MenuParameters);
		}

		internal void OpenMenuSlot8()
		{
			UnitySceneManager.LoadMenu(SceneId.OrganizePartyTopMenu, MenuParameters);
		}

		internal void OpenMenuSlot9()
		{
			UnitySceneManager.LoadMenu(SceneId.UnitList, MenuParameters);
		}

		internal void OpenRankingMenu()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuRanking, MenuParameters);
		}

		internal void OpenMenuSlot10()
		{
			UnitySceneManager.LoadMenu(SceneId.CoinShop, MenuParameters);
		}

		internal void OpenUnitEditMenu()
		{
			UnitySceneManager.LoadMenu(SceneId.UnitEdit, MenuParameters);
		}

		internal void OpenVoiceManageMenu()
		{
			UnitySceneManager.LoadMenu(SceneId.VoiceManageMenu, MenuParameters, false);
		}
	}

	/// <summary>
	/// Only the cutin, exchange shop, story menu select, friend search, beginner mission, item
	/// exchange and daily mission scenes pass false here; the rest use two arguments.
	/// </summary>
	private sealed class BannerClosure
	{
		internal Dictionary<string, object> MenuParameters;

		public BannerClosure()
		{
		}

		internal void OpenMenuSlotA1()
		{
			UnitySceneManager.LoadMenu(SceneId.MissionEvent, MenuParameters);
		}

		internal void OpenMenuSlotA2()
		{
			UnitySceneManager.LoadMenu(SceneId.Cutin, MenuParameters, false);
		}

		internal void OpenMenuSlotA3()
		{
			UnitySceneManager.LoadMenu(SceneId.EventQuest, MenuParameters);
		}

		internal void OpenMenuSlotA4()
		{
			UnitySceneManager.LoadMenu(SceneId.StillStory, MenuParameters);
		}

		internal void OpenMenuSlotA5()
		{
			UnitySceneManager.LoadMenu(SceneId.ExchangeShop, MenuParameters, false);
		}

		internal void OpenStoryMenuSelect()
		{
			UnitySceneManager.LoadMenu(SceneId.StoryMenuSelect, MenuParameters, false);
		}

		internal void OpenMenuSlotA6()
		{
			UnitySceneManager.LoadMenu(SceneId.FriendSearch, MenuParameters, false);
		}

		internal void OpenMenuSlotA7()
		{
			UnitySceneManager.LoadMenu(SceneId.Mission, MenuParameters);
		}

		internal void OpenMenuSlotA8()
		{
			UnitySceneManager.LoadMenu(SceneId.MissionBeginner, MenuParameters, false);
		}

		internal void OpenMenuSlotA9()
		{
			UnitySceneManager.LoadMenu(SceneId.PresentHistory, MenuParameters);
		}

		internal void OpenMenuSlotA10()
		{
			UnitySceneManager.LoadMenu(SceneId.StillStoryMenuSelect, MenuParameters);
		}

		internal void OpenGachaMenu()
		{
			UnitySceneManager.LoadMenu(SceneId.GachaMenu, MenuParameters);
		}

		internal void OpenMenuSlotA11()
		{
			UnitySceneManager.LoadMenu(SceneId.ItemExchange, MenuParameters, false);
		}

		internal void OpenMissionDailyMenu()
		{
			UnitySceneManager.LoadMenu(SceneId.MissionDaily, MenuParameters, false);
		}
	}
}
