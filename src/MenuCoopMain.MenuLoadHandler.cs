/*
 * Each method of the nested MenuLoadHandler makes one call to UnitySceneManager.LoadMenu with a
 * fixed scene identifier, the value this.LoadArguments holds at that moment, and a fixed boolean
 * flag. No method returns a value or keeps state of its own. Method names follow the arguments: a
 * named scene or a number, with Minus marking a negative one, gives the SceneId, and a trailing T
 * or F gives true or false. A further A or B separates two methods whose calls are identical. None
 * of these methods reads the CoopTab enumeration declared beside them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public partial class MenuCoopMain : BaseMenu
{
	/// <summary>
	/// Members take implicit values from 0 in declaration order, Rule = 0 through AllReward = 9.
	/// Inserting or reordering a member renumbers every member after it. Any code that stores or
	/// compares these as integers would then see different tabs.
	/// </summary>
	private enum CoopTab
	{
		Rule,
		Story,
		Quest,
		Boss,
		RankingReward,
		PersonReward,
		PersonRanking,
		Home,
		Banner,
		AllReward
	}
	private sealed partial class MenuLoadHandler
	{
		/// <summary>
		/// Worked example of the naming rule: Minus54 becomes the constant cast (SceneId)(-54), and
		/// the trailing F becomes false. C# accepts a cast from an integer to an enum even when no
		/// declared member has that value, so the number reaches LoadMenu as it stands.
		/// </summary>
		internal void OpenMenuMinus54F()
		{
			// LoadArguments is read each time the method runs, not captured earlier. Whatever is
			// assigned to it before the call is what this load receives.
			UnitySceneManager.LoadMenu((SceneId)(- 54), this.LoadArguments, false);
		}
		/// <summary>
		/// Named members take the place of numbers. Here SceneId.AlbumCharaSelect is passed with
		/// true, which matches the T suffix.
		/// </summary>
		internal void OpenAlbumCharaSelectT()
		{
			UnitySceneManager.LoadMenu(SceneId.AlbumCharaSelect, this.LoadArguments, true);
		}
		internal void OpenGachaMenuT()
		{
			UnitySceneManager.LoadMenu(SceneId.GachaMenu, this.LoadArguments, true);
		}
		internal void OpenTestIphone5MainMenuF()
		{
			UnitySceneManager.LoadMenu(SceneId.TestIphone5MainMenu, this.LoadArguments, false);
		}
		internal void OpenMenu116T()
		{
			UnitySceneManager.LoadMenu((SceneId)(116), this.LoadArguments, true);
		}
		internal void OpenMenuStageBattleSelectT()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuStageBattleSelect, this.LoadArguments, true);
		}
		internal void OpenMenu69T()
		{
			UnitySceneManager.LoadMenu((SceneId)(69), this.LoadArguments, true);
		}
		internal void OpenUnitEditF()
		{
			UnitySceneManager.LoadMenu(SceneId.UnitEdit, this.LoadArguments, false);
		}
		internal void OpenMenuEventStorySelectT()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuEventStorySelect, this.LoadArguments, true);
		}
		internal void OpenMenu97T()
		{
			UnitySceneManager.LoadMenu((SceneId)(97), this.LoadArguments, true);
		}
		internal void OpenMenu71F()
		{
			UnitySceneManager.LoadMenu((SceneId)(71), this.LoadArguments, false);
		}
		/// <summary>
		/// OpenMenuMinus57FB makes exactly this call. The A and B suffixes only keep the two names
		/// apart, so an edit to one method does not reach the other.
		/// </summary>
		internal void OpenMenuMinus57FA()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 57), this.LoadArguments, false);
		}
		internal void OpenMenuMinus69T()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 69), this.LoadArguments, true);
		}
		/// <summary>
		/// Same call as OpenMenuMinus3FB, which is -3 with false. The suffix letters are the only
		/// difference between the two.
		/// </summary>
		internal void OpenMenuMinus3FA()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 3), this.LoadArguments, false);
		}
		/// <summary>
		/// Same call as OpenOptionItemListFB. Both pass SceneId.OptionItemList with false.
		/// </summary>
		internal void OpenOptionItemListFA()
		{
			UnitySceneManager.LoadMenu(SceneId.OptionItemList, this.LoadArguments, false);
		}
		/// <summary>
		/// Same call as OpenGachaResultTB. Both pass SceneId.GachaResult with true.
		/// </summary>
		internal void OpenGachaResultTA()
		{
			UnitySceneManager.LoadMenu(SceneId.GachaResult, this.LoadArguments, true);
		}
		internal void OpenMenuStoryCorrelationF()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuStoryCorrelation, this.LoadArguments, false);
		}
		internal void OpenMenuMinus30F()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 30), this.LoadArguments, false);
		}
		internal void OpenOptionItemListFB()
		{
			UnitySceneManager.LoadMenu(SceneId.OptionItemList, this.LoadArguments, false);
		}
		internal void OpenMenuMinus48T()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 48), this.LoadArguments, true);
		}
		internal void OpenAlbumCharaCardSelectF()
		{
			UnitySceneManager.LoadMenu(SceneId.AlbumCharaCardSelect, this.LoadArguments, false);
		}
		internal void OpenMenuMinus110T()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 110), this.LoadArguments, true);
		}
		/// <summary>
		/// OpenSkinShipEvolutionResultF loads the same scene with false. The T and F suffixes show
		/// that the flag is the only difference.
		/// </summary>
		internal void OpenSkinShipEvolutionResultT()
		{
			UnitySceneManager.LoadMenu(SceneId.SkinShipEvolutionResult, this.LoadArguments, true);
		}
		internal void OpenMenuMinus57FB()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 57), this.LoadArguments, false);
		}
		internal void OpenMenu115T()
		{
			UnitySceneManager.LoadMenu((SceneId)(115), this.LoadArguments, true);
		}
		internal void OpenOptionFriendF()
		{
			UnitySceneManager.LoadMenu(SceneId.OptionFriend, this.LoadArguments, false);
		}
		internal void OpenNotUseMenuSpecialBattleSelectT()
		{
			UnitySceneManager.LoadMenu(SceneId.NotUse_MenuSpecialBattleSelect, this.LoadArguments, true);
		}
		internal void OpenMenuMinus41T()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 41), this.LoadArguments, true);
		}
		/// <summary>
		/// OpenMenuMinus62F passes the same -62 with false, so this pair differs only in the flag.
		/// </summary>
		internal void OpenMenuMinus62T()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 62), this.LoadArguments, true);
		}
		internal void OpenMenu121T()
		{
			UnitySceneManager.LoadMenu((SceneId)(121), this.LoadArguments, true);
		}
		internal void OpenMenu67F()
		{
			UnitySceneManager.LoadMenu((SceneId)(67), this.LoadArguments, false);
		}
		internal void OpenMenuMinus62F()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 62), this.LoadArguments, false);
		}
		internal void OpenCardStatusT()
		{
			UnitySceneManager.LoadMenu(SceneId.CardStatus, this.LoadArguments, true);
		}
		internal void OpenMenu94T()
		{
			UnitySceneManager.LoadMenu((SceneId)(94), this.LoadArguments, true);
		}
		internal void OpenMenu68F()
		{
			UnitySceneManager.LoadMenu((SceneId)(68), this.LoadArguments, false);
		}
		internal void OpenMenuCoopRaidF()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuCoopRaid, this.LoadArguments, false);
		}
		/// <summary>
		/// Four methods target -57: FA and FB pass false, and TA and TB pass true. Within each pair
		/// the bodies are identical.
		/// </summary>
		internal void OpenMenuMinus57TA()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 57), this.LoadArguments, true);
		}
		internal void OpenMenuMinus125T()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 125), this.LoadArguments, true);
		}
		internal void OpenMenu110F()
		{
			UnitySceneManager.LoadMenu((SceneId)(110), this.LoadArguments, false);
		}
		internal void OpenMenu114F()
		{
			UnitySceneManager.LoadMenu((SceneId)(114), this.LoadArguments, false);
		}
		internal void OpenMenuMinus86T()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 86), this.LoadArguments, true);
		}
		internal void OpenMenuMinus93F()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 93), this.LoadArguments, false);
		}
		internal void OpenMenu109F()
		{
			UnitySceneManager.LoadMenu((SceneId)(109), this.LoadArguments, false);
		}
		internal void OpenMenu113F()
		{
			UnitySceneManager.LoadMenu((SceneId)(113), this.LoadArguments, false);
		}
		internal void OpenMenuMinus2T()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 2), this.LoadArguments, true);
		}
		internal void OpenSkinShipEvolutionResultF()
		{
			UnitySceneManager.LoadMenu(SceneId.SkinShipEvolutionResult, this.LoadArguments, false);
		}
		/// <summary>
		/// Scene 60 has three entry points. OpenMenu60TA and OpenMenu60TB pass true, and
		/// OpenMenu60F passes false.
		/// </summary>
		internal void OpenMenu60TA()
		{
			UnitySceneManager.LoadMenu((SceneId)(60), this.LoadArguments, true);
		}
		internal void OpenMenuMinus56F()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 56), this.LoadArguments, false);
		}
		/// <summary>
		/// OpenMenuMinus45T loads the same -45 with true. Choosing between the two methods chooses
		/// the flag.
		/// </summary>
		internal void OpenMenuMinus45F()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 45), this.LoadArguments, false);
		}
		internal void OpenArmySelectT()
		{
			UnitySceneManager.LoadMenu(SceneId.ArmySelect, this.LoadArguments, true);
		}
		internal void OpenMenuMinus45T()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 45), this.LoadArguments, true);
		}
		internal void OpenSkinShipCardStatusF()
		{
			UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, this.LoadArguments, false);
		}
		internal void OpenMenuMinus3FB()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 3), this.LoadArguments, false);
		}
		internal void OpenMenuMinus94T()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 94), this.LoadArguments, true);
		}
		internal void OpenMenuMinus87F()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 87), this.LoadArguments, false);
		}
		internal void OpenMenuMinus57TB()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 57), this.LoadArguments, true);
		}
		internal void OpenMenu104T()
		{
			UnitySceneManager.LoadMenu((SceneId)(104), this.LoadArguments, true);
		}
		internal void OpenMenuMinus80T()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 80), this.LoadArguments, true);
		}
		internal void OpenMenu123F()
		{
			UnitySceneManager.LoadMenu((SceneId)(123), this.LoadArguments, false);
		}
		internal void OpenMenu101T()
		{
			UnitySceneManager.LoadMenu((SceneId)(101), this.LoadArguments, true);
		}
		internal void OpenMenu56F()
		{
			UnitySceneManager.LoadMenu((SceneId)(56), this.LoadArguments, false);
		}
		internal void OpenMenuMinus65T()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 65), this.LoadArguments, true);
		}
		internal void OpenMenu60TB()
		{
			UnitySceneManager.LoadMenu((SceneId)(60), this.LoadArguments, true);
		}
		internal void OpenMissionDailyF()
		{
			UnitySceneManager.LoadMenu(SceneId.MissionDaily, this.LoadArguments, false);
		}
		/// <summary>
		/// OpenMenuMinus21T pairs with this method, passing -21 with true instead of false.
		/// </summary>
		internal void OpenMenuMinus21F()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 21), this.LoadArguments, false);
		}
		/// <summary>
		/// The coop-named scenes, MenuCoopRaid and MenuCoopReward, are both passed false, as their
		/// F suffixes show.
		/// </summary>
		internal void OpenMenuCoopRewardF()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuCoopReward, this.LoadArguments, false);
		}
		internal void OpenOptionUserProfileT()
		{
			UnitySceneManager.LoadMenu(SceneId.OptionUserProfile, this.LoadArguments, true);
		}
		internal void OpenOptionCreditF()
		{
			UnitySceneManager.LoadMenu(SceneId.OptionCredit, this.LoadArguments, false);
		}
		internal void OpenMenu119F()
		{
			UnitySceneManager.LoadMenu((SceneId)(119), this.LoadArguments, false);
		}
		internal void OpenMenuEventAnnounceT()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuEventAnnounce, this.LoadArguments, true);
		}
		internal void OpenMenuMinus67F()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 67), this.LoadArguments, false);
		}
		/// <summary>
		/// Unlike OpenMenu60TA and OpenMenu60TB, this method passes false for scene 60.
		/// </summary>
		internal void OpenMenu60F()
		{
			UnitySceneManager.LoadMenu((SceneId)(60), this.LoadArguments, false);
		}
		internal void OpenMenu117F()
		{
			UnitySceneManager.LoadMenu((SceneId)(117), this.LoadArguments, false);
		}
		internal void OpenMenuUnionSelectF()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuUnionSelect, this.LoadArguments, false);
		}
		internal void OpenMenuMovieF()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuMovie, this.LoadArguments, false);
		}
		internal void OpenMenuMinus52F()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 52), this.LoadArguments, false);
		}
		internal void OpenMenuMinus21T()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 21), this.LoadArguments, true);
		}
		internal void OpenMenuMinus104T()
		{
			UnitySceneManager.LoadMenu((SceneId)(- 104), this.LoadArguments, true);
		}
		internal void OpenMenu91F()
		{
			UnitySceneManager.LoadMenu((SceneId)(91), this.LoadArguments, false);
		}
		/// <summary>
		/// Same call as OpenGachaResultTA, which passes SceneId.GachaResult with true.
		/// </summary>
		internal void OpenGachaResultTB()
		{
			UnitySceneManager.LoadMenu(SceneId.GachaResult, this.LoadArguments, true);
		}
	}
}
