/*
 * Nested helpers of CardSelectBase, each wrapping one kind of follow-up action. CardListRefresher
 * switches the owner's card list display and sets its isChangeSortOrder flag. MenuLoaderFirst and
 * MenuLoaderSecond open a scene through UnitySceneManager.LoadMenu, passing their MenuParams.
 * ApiRequestContext builds request tables, sends them through Api, and hands responses back to the
 * owner. Every method reads Owner, MenuParams or DataSource when it runs, not at construction, so
 * a caller must assign those fields on an instance before invoking it.
 */
using System.Collections.Generic;

public partial class CardSelectBase : CharaSelectBase {
	private sealed partial class CardListRefresher {
		/// <summary>
		/// Every method in this class runs this first, before the list changes. When it is null it
		/// is skipped, and the list and flag are still updated.
		/// </summary>
		internal System.Action PreChangeCallback;
		/// <summary>
		/// Every method dereferences this without a check, so it must be set before any call. If it
		/// is null, the NullReferenceException comes after PreChangeCallback has already run.
		/// </summary>
		internal CardSelectBase Owner;

		/// <summary>
		/// Shows the list and sets isChangeSortOrder to true. The body is the same as
		/// ShowListEnableSortAgain.
		/// </summary>
		internal void ShowListEnableSort() {
			// Because the callback runs before OnDispChange, anything it changes on the owner is
			// already in place when the list display switches.
			if (PreChangeCallback != null) {
				PreChangeCallback();
			}

			// The methods whose names start with Show pass true here, and those starting with Hide
			// pass false.
			Owner.m_CardList.OnDispChange(true);
			// The value is fixed per method. It is true for ShowListEnableSort,
			// HideListEnableSort, HideListKeepSort and ShowListEnableSortAgain. It is false for
			// HideListDisableSort, HideListClearSortFlag and ShowListDisableSort.
			Owner.isChangeSortOrder = true;
		}

		/// <summary>
		/// Same body as HideListKeepSort: passes false to OnDispChange and sets isChangeSortOrder
		/// to true.
		/// </summary>
		internal void HideListEnableSort() {
			if (PreChangeCallback != null) {
				PreChangeCallback();
			}

			Owner.m_CardList.OnDispChange(false);
			Owner.isChangeSortOrder = true;
		}

		/// <summary>
		/// Passes false to OnDispChange and sets isChangeSortOrder to false. HideListClearSortFlag
		/// does exactly the same.
		/// </summary>
		internal void HideListDisableSort() {
			if (PreChangeCallback != null) {
				PreChangeCallback();
			}

			Owner.m_CardList.OnDispChange(false);
			Owner.isChangeSortOrder = false;
		}

		/// <summary>
		/// The flag is overwritten with true, not left at its previous value, so the effect matches
		/// HideListEnableSort.
		/// </summary>
		internal void HideListKeepSort() {
			if (PreChangeCallback != null) {
				PreChangeCallback();
			}

			Owner.m_CardList.OnDispChange(false);
			Owner.isChangeSortOrder = true;
		}

		/// <summary>
		/// Identical in effect to ShowListEnableSort.
		/// </summary>
		internal void ShowListEnableSortAgain() {
			if (PreChangeCallback != null) {
				PreChangeCallback();
			}

			Owner.m_CardList.OnDispChange(true);
			Owner.isChangeSortOrder = true;
		}

		/// <summary>
		/// Identical in effect to HideListDisableSort.
		/// </summary>
		internal void HideListClearSortFlag() {
			if (PreChangeCallback != null) {
				PreChangeCallback();
			}

			Owner.m_CardList.OnDispChange(false);
			Owner.isChangeSortOrder = false;
		}

		/// <summary>
		/// The only method here that passes true to OnDispChange while setting isChangeSortOrder to
		/// false.
		/// </summary>
		internal void ShowListDisableSort() {
			if (PreChangeCallback != null) {
				PreChangeCallback();
			}

			Owner.m_CardList.OnDispChange(true);
			Owner.isChangeSortOrder = false;
		}
	}

	/// <summary>
	/// Each method opens one scene with MenuParams. The field starts as null, and whatever it holds
	/// at call time is passed on, so assign it before calling. Names ending in Flagged pass
	/// _isAllDestroy: true and names ending in Plain pass false; the rest of the name does not
	/// decide the flag.
	/// </summary>
	private sealed class MenuLoaderFirst {
		/// <summary>
		/// Shared by every method in this class, so one assignment serves any number of later loads
		/// until it is replaced.
		/// </summary>
		internal Dictionary<string, object> MenuParams;

		/// <summary>
		/// Assigns nothing, and no constructor here takes a dictionary, so MenuParams can only be
		/// set through the field.
		/// </summary>
		public MenuLoaderFirst() {
		}

		/// <summary>
		/// Some numeric labels, such as Code93, Code66, Code127, Neg57 and Neg77, appear in more
		/// than one method name here or in MenuLoaderSecond. Wherever one recurs, each method with
		/// it loads the same scene.
		/// </summary>
		internal void OpenMenuNeg104Flagged() {
			UnitySceneManager.LoadMenu(SceneId.BattleSelectTop, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuNeg27Flagged() {
			UnitySceneManager.LoadMenu(SceneId.MainStoryTop, MenuParams, _isAllDestroy: true);
		}

		/// <summary>
		/// First method here to pass false. The scene differs from the Flagged ones above, but the
		/// name suffix, not the scene, tracks the flag.
		/// </summary>
		internal void OpenMenuNeg114Plain() {
			UnitySceneManager.LoadMenu(SceneId.CardStoryTop, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuNeg5Plain() {
			UnitySceneManager.LoadMenu(SceneId.AlbumEventStoryList, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuNeg22Plain() {
			UnitySceneManager.LoadMenu(SceneId.AlbumEventStoryDetail, MenuParams, _isAllDestroy: false);
		}

		/// <summary>
		/// SceneId.Length is passed as the scene with false, and nothing here checks the value
		/// before the call.
		/// </summary>
		internal void OpenMenuLengthPlain() {
			UnitySceneManager.LoadMenu(SceneId.Length, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuNeg73Plain() {
			UnitySceneManager.LoadMenu(SceneId.EventRanking, MenuParams, _isAllDestroy: false);
		}

		/// <summary>
		/// Methods without a number in their name carry the scene in it, as here with
		/// TestIphone5MainMenu and in OpenBootFlagged with Boot.
		/// </summary>
		internal void OpenTestIphone5MainMenuFlagged() {
			UnitySceneManager.LoadMenu(SceneId.TestIphone5MainMenu, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuCode70Flagged() {
			UnitySceneManager.LoadMenu(SceneId.FriendList, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuNeg23Plain() {
			UnitySceneManager.LoadMenu(SceneId.ProfileTop, MenuParams, _isAllDestroy: false);
		}

		internal void OpenFriendSearchMenuPlain() {
			UnitySceneManager.LoadMenu(SceneId.FriendSearchMenu, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuCode84Flagged() {
			UnitySceneManager.LoadMenu(SceneId.FriendSearchList, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuCode111Plain() {
			UnitySceneManager.LoadMenu(SceneId.PvpBattleScene, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuNeg84Plain() {
			UnitySceneManager.LoadMenu(SceneId.EventBattleSelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuCode97Flagged() {
			UnitySceneManager.LoadMenu(SceneId.EventStoryList, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuCode56Flagged() {
			UnitySceneManager.LoadMenu(SceneId.EventStoryDetail, MenuParams, _isAllDestroy: true);
		}

		internal void OpenEventStoryVoiceMenuFlagged() {
			UnitySceneManager.LoadMenu(SceneId.EventStoryVoiceMenu, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuCode104Flagged() {
			UnitySceneManager.LoadMenu(SceneId.GiftBox, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuNeg16Flagged() {
			UnitySceneManager.LoadMenu(SceneId.LoginBonusTop, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuNeg63Flagged() {
			UnitySceneManager.LoadMenu(SceneId.MissionPage, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuNeg69Flagged() {
			UnitySceneManager.LoadMenu(SceneId.QuestPage, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuNeg40Plain() {
			UnitySceneManager.LoadMenu(SceneId.ArmyTop, MenuParams, _isAllDestroy: false);
		}

		/// <summary>
		/// Same scene and flag as MenuLoaderSecond.OpenCardStatusPlain, so either loader produces
		/// the same call.
		/// </summary>
		internal void OpenCardStatusPlain() {
			UnitySceneManager.LoadMenu(SceneId.CardStatus, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuCode77Flagged() {
			UnitySceneManager.LoadMenu(SceneId.MuseumMainMenu, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuNeg32Flagged() {
			UnitySceneManager.LoadMenu(SceneId.EvolutionExec, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuNeg118Plain() {
			UnitySceneManager.LoadMenu(SceneId.ShipStatus, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuEventBattleSelectPlain() {
			UnitySceneManager.LoadMenu(SceneId.MenuEventBattleSelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuCode95Flagged() {
			UnitySceneManager.LoadMenu(SceneId.ShipActivation, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuNeg95Plain() {
			UnitySceneManager.LoadMenu(SceneId.ShipActivationDetail, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuNeg64Flagged() {
			UnitySceneManager.LoadMenu(SceneId.ShipCustom, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuCode90Flagged() {
			UnitySceneManager.LoadMenu(SceneId.ShipArmedSpecialSkillEquip, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuNeg14Flagged() {
			UnitySceneManager.LoadMenu(SceneId.ShipArmSpecialSkillEntrySetting, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuCode66Flagged() {
			UnitySceneManager.LoadMenu(SceneId.ShipArmedSkillEquipList, MenuParams, _isAllDestroy: true);
		}

		internal void OpenProfilePageMenuPlain() {
			UnitySceneManager.LoadMenu(SceneId.ProfilePageMenu, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuCode121Plain() {
			UnitySceneManager.LoadMenu(SceneId.ArmSkillUnsplitList, MenuParams, _isAllDestroy: false);
		}

		/// <summary>
		/// Loads SceneId.Boot with true, the same flag every Flagged method here passes.
		/// </summary>
		internal void OpenBootFlagged() {
			UnitySceneManager.LoadMenu(SceneId.Boot, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuCode82Flagged() {
			UnitySceneManager.LoadMenu(SceneId.FriendProfile, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuNeg46Plain() {
			UnitySceneManager.LoadMenu(SceneId.ShipModChart, MenuParams, _isAllDestroy: false);
		}

		/// <summary>
		/// Same call as MenuLoaderSecond.OpenMenuNeg57Flagged: MovieViewer with true.
		/// </summary>
		internal void OpenMenuNeg57Flagged() {
			UnitySceneManager.LoadMenu(SceneId.MovieViewer, MenuParams, _isAllDestroy: true);
		}

		/// <summary>
		/// Same call as MenuLoaderSecond.OpenMenuCode127Flagged: SkinShipComposeWarn with true.
		/// </summary>
		internal void OpenMenuCode127Flagged() {
			UnitySceneManager.LoadMenu(SceneId.SkinShipComposeWarn, MenuParams, _isAllDestroy: true);
		}

		/// <summary>
		/// Loads ShipLevelupSelection with true. OpenMenuCode93Plain loads the same scene with
		/// false, so between these two only the suffix chooses the flag.
		/// </summary>
		internal void OpenMenuCode93Flagged() {
			UnitySceneManager.LoadMenu(SceneId.ShipLevelupSelection, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuMovieFlagged() {
			UnitySceneManager.LoadMenu(SceneId.MenuMovie, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuNeg9Flagged() {
			UnitySceneManager.LoadMenu(SceneId.ShipGrowthExec, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuNeg39Plain() {
			UnitySceneManager.LoadMenu(SceneId.ShipGrowthExecLimit, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuNeg117Plain() {
			UnitySceneManager.LoadMenu(SceneId.ShipGrowthMaterialSelectLimit, MenuParams, _isAllDestroy: false);
		}

		/// <summary>
		/// Differs from OpenMenuCode93Flagged only in passing false.
		/// </summary>
		internal void OpenMenuCode93Plain() {
			UnitySceneManager.LoadMenu(SceneId.ShipLevelupSelection, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuNeg115Plain() {
			UnitySceneManager.LoadMenu(SceneId.ShipCustomEdit, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuNeg33Plain() {
			UnitySceneManager.LoadMenu(SceneId.ShipCustomEquipTutorial, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuCode119Flagged() {
			UnitySceneManager.LoadMenu(SceneId.UnitEditMenu, MenuParams, _isAllDestroy: true);
		}

		/// <summary>
		/// Same call as MenuLoaderSecond.OpenMenuNeg77Flagged: ShipGrowth with true.
		/// </summary>
		internal void OpenMenuNeg77Flagged() {
			UnitySceneManager.LoadMenu(SceneId.ShipGrowth, MenuParams, _isAllDestroy: true);
		}

		/// <summary>
		/// Same scene and flag as OpenMenuCode66Flagged. The name ends in Again, but it passes
		/// true.
		/// </summary>
		internal void OpenMenuCode66FlaggedAgain() {
			UnitySceneManager.LoadMenu(SceneId.ShipArmedSkillEquipList, MenuParams, _isAllDestroy: true);
		}

		/// <summary>
		/// GameplayExtended with false.
		/// </summary>
		internal void OpenMenuNeg67Plain() {
			UnitySceneManager.LoadMenu(SceneId.GameplayExtended, MenuParams, _isAllDestroy: false);
		}
	}

	/// <summary>
	/// Same pattern as MenuLoaderFirst, with its own MenuParams, so the two loaders share
	/// parameters only if both fields are given the same dictionary. Here the word Flagged or
	/// Plain, before any trailing capital letter, matches the flag each method passes. The trailing
	/// letter only separates methods that have the same scene and flag; for example,
	/// OpenMainMenuFlagged through OpenMainMenuFlaggedH all load MainMenu with true.
	/// </summary>
	private sealed class MenuLoaderSecond {
		/// <summary>
		/// Passed to every LoadMenu call in this class. If a method runs before this is assigned,
		/// it passes null.
		/// </summary>
		internal Dictionary<string, object> MenuParams;

		internal void OpenMenuCode81Plain() {
			UnitySceneManager.LoadMenu(SceneId.EvolutionPointTutorial, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuNeg45Plain() {
			UnitySceneManager.LoadMenu(SceneId.MissionStatus, MenuParams, _isAllDestroy: false);
		}

		/// <summary>
		/// PresentBox is loaded by five methods here: three Plain variants with false and
		/// OpenPresentBoxFlagged and FlaggedB with true.
		/// </summary>
		internal void OpenPresentBoxPlain() {
			UnitySceneManager.LoadMenu(SceneId.PresentBox, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuNeg80Plain() {
			UnitySceneManager.LoadMenu(SceneId.LoginBonusHistory, MenuParams, _isAllDestroy: false);
		}

		/// <summary>
		/// SkinShipCardStatus is reached from nine methods here: five Flagged variants (plain name,
		/// B to E) with true and four Plain variants (plain name, B to D) with false.
		/// </summary>
		internal void OpenSkinShipCardStatusFlagged() {
			UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuBattleSelectPlain() {
			UnitySceneManager.LoadMenu(SceneId.MenuBattleSelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuNeg100Flagged() {
			UnitySceneManager.LoadMenu(SceneId.ArmyFormationSelection, MenuParams, _isAllDestroy: true);
		}

		/// <summary>
		/// MainStorySelect has six Flagged variants, through FlaggedF, passing true, and three
		/// Plain variants, through PlainC, passing false.
		/// </summary>
		internal void OpenMainStorySelectFlagged() {
			UnitySceneManager.LoadMenu(SceneId.MainStorySelect, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuCode112Flagged() {
			UnitySceneManager.LoadMenu(SceneId.PurchaseShopPurchase, MenuParams, _isAllDestroy: true);
		}

		internal void OpenSkinShipCardStatusPlain() {
			UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuNeg57Flagged() {
			UnitySceneManager.LoadMenu(SceneId.MovieViewer, MenuParams, _isAllDestroy: true);
		}

		internal void OpenSkinShipCardStatusFlaggedB() {
			UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, MenuParams, _isAllDestroy: true);
		}

		/// <summary>
		/// StoryMenuSelect has five Plain variants, through PlainE, passing false, and two Flagged
		/// variants, through FlaggedB, passing true.
		/// </summary>
		internal void OpenStoryMenuSelectPlain() {
			UnitySceneManager.LoadMenu(SceneId.StoryMenuSelect, MenuParams, _isAllDestroy: false);
		}

		/// <summary>
		/// MainMenu is loaded by twelve methods here: eight Flagged, through FlaggedH, with true
		/// and four Plain, through PlainD, with false.
		/// </summary>
		internal void OpenMainMenuFlagged() {
			UnitySceneManager.LoadMenu(SceneId.MainMenu, MenuParams, _isAllDestroy: true);
		}

		internal void OpenStoryMenuSelectPlainB() {
			UnitySceneManager.LoadMenu(SceneId.StoryMenuSelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuCode127Flagged() {
			UnitySceneManager.LoadMenu(SceneId.SkinShipComposeWarn, MenuParams, _isAllDestroy: true);
		}

		internal void OpenSkinShipCardStatusFlaggedC() {
			UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, MenuParams, _isAllDestroy: true);
		}

		/// <summary>
		/// SkinShipTransferPerfume has two Plain variants with false and three Flagged variants,
		/// through FlaggedC, with true.
		/// </summary>
		internal void OpenSkinShipTransferPerfumePlain() {
			UnitySceneManager.LoadMenu(SceneId.SkinShipTransferPerfume, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuCode99Flagged() {
			UnitySceneManager.LoadMenu(SceneId.CharaDetails, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMainMenuFlaggedB() {
			UnitySceneManager.LoadMenu(SceneId.MainMenu, MenuParams, _isAllDestroy: true);
		}

		/// <summary>
		/// ArmySelect has six Plain variants, through PlainF, passing false, and three Flagged
		/// variants, through FlaggedC, passing true.
		/// </summary>
		internal void OpenArmySelectPlain() {
			UnitySceneManager.LoadMenu(SceneId.ArmySelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMainMenuFlaggedC() {
			UnitySceneManager.LoadMenu(SceneId.MainMenu, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuNeg82Flagged() {
			UnitySceneManager.LoadMenu(SceneId.Standby, MenuParams, _isAllDestroy: true);
		}

		/// <summary>
		/// MenuCardStorySelect has nine Plain variants, through PlainI, passing false, and two
		/// Flagged variants, through FlaggedB, passing true.
		/// </summary>
		internal void OpenMenuCardStorySelectPlain() {
			UnitySceneManager.LoadMenu(SceneId.MenuCardStorySelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenPresentBoxPlainB() {
			UnitySceneManager.LoadMenu(SceneId.PresentBox, MenuParams, _isAllDestroy: false);
		}

		/// <summary>
		/// LoginBonus has four Flagged variants, through FlaggedD, passing true, and three Plain
		/// variants, through PlainC, passing false.
		/// </summary>
		internal void OpenLoginBonusFlagged() {
			UnitySceneManager.LoadMenu(SceneId.LoginBonus, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuNeg54Flagged() {
			UnitySceneManager.LoadMenu(SceneId.MissionList, MenuParams, _isAllDestroy: true);
		}

		internal void OpenArmySelectPlainB() {
			UnitySceneManager.LoadMenu(SceneId.ArmySelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuNeg41Plain() {
			UnitySceneManager.LoadMenu(SceneId.CardGrowthCfrmExec, MenuParams, _isAllDestroy: false);
		}

		internal void OpenLoginBonusPlain() {
			UnitySceneManager.LoadMenu(SceneId.LoginBonus, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuCode98Plain() {
			UnitySceneManager.LoadMenu(SceneId.EvolutionLimitBreakMaterialSelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuNeg111Plain() {
			UnitySceneManager.LoadMenu(SceneId.EvolutionLimitBreakExec, MenuParams, _isAllDestroy: false);
		}

		internal void OpenStoryMenuSelectFlagged() {
			UnitySceneManager.LoadMenu(SceneId.StoryMenuSelect, MenuParams, _isAllDestroy: true);
		}

		internal void OpenSkinShipCardStatusPlainB() {
			UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, MenuParams, _isAllDestroy: false);
		}

		internal void OpenSkinShipTransferPerfumeFlagged() {
			UnitySceneManager.LoadMenu(SceneId.SkinShipTransferPerfume, MenuParams, _isAllDestroy: true);
		}

		internal void OpenUnitEditPlain() {
			UnitySceneManager.LoadMenu(SceneId.UnitEdit, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMainMenuPlain() {
			UnitySceneManager.LoadMenu(SceneId.MainMenu, MenuParams, _isAllDestroy: false);
		}

		internal void OpenPresentBoxPlainC() {
			UnitySceneManager.LoadMenu(SceneId.PresentBox, MenuParams, _isAllDestroy: false);
		}

		internal void OpenSkinShipCardStatusFlaggedD() {
			UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, MenuParams, _isAllDestroy: true);
		}

		internal void OpenSkinShipTransferPerfumePlainB() {
			UnitySceneManager.LoadMenu(SceneId.SkinShipTransferPerfume, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuCode102Plain() {
			UnitySceneManager.LoadMenu(SceneId.ShipLevelupExec, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMainStorySelectPlain() {
			UnitySceneManager.LoadMenu(SceneId.MainStorySelect, MenuParams, _isAllDestroy: false);
		}

		/// <summary>
		/// Loads MissionStatus with true. OpenMenuNeg45Plain loads the same scene with false.
		/// </summary>
		internal void OpenMenuNeg45Flagged() {
			UnitySceneManager.LoadMenu(SceneId.MissionStatus, MenuParams, _isAllDestroy: true);
		}

		internal void OpenArmySelectFlagged() {
			UnitySceneManager.LoadMenu(SceneId.ArmySelect, MenuParams, _isAllDestroy: true);
		}

		internal void OpenLoginBonusFlaggedB() {
			UnitySceneManager.LoadMenu(SceneId.LoginBonus, MenuParams, _isAllDestroy: true);
		}

		internal void OpenLoginBonusFlaggedC() {
			UnitySceneManager.LoadMenu(SceneId.LoginBonus, MenuParams, _isAllDestroy: true);
		}

		internal void OpenSkinShipTransferPerfumeFlaggedB() {
			UnitySceneManager.LoadMenu(SceneId.SkinShipTransferPerfume, MenuParams, _isAllDestroy: true);
		}

		/// <summary>
		/// Empty, so MenuParams keeps its default of null until a caller assigns it.
		/// </summary>
		public MenuLoaderSecond() {
		}

		internal void OpenMenuNeg77Flagged() {
			UnitySceneManager.LoadMenu(SceneId.ShipGrowth, MenuParams, _isAllDestroy: true);
		}

		internal void OpenArmySelectPlainC() {
			UnitySceneManager.LoadMenu(SceneId.ArmySelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenArmySelectPlainD() {
			UnitySceneManager.LoadMenu(SceneId.ArmySelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMainMenuFlaggedD() {
			UnitySceneManager.LoadMenu(SceneId.MainMenu, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuCardStorySelectPlainB() {
			UnitySceneManager.LoadMenu(SceneId.MenuCardStorySelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMainMenuFlaggedE() {
			UnitySceneManager.LoadMenu(SceneId.MainMenu, MenuParams, _isAllDestroy: true);
		}

		/// <summary>
		/// Passes SceneId.CardSelectBase and true.
		/// </summary>
		internal void OpenCardSelectBaseFlagged() {
			UnitySceneManager.LoadMenu(SceneId.CardSelectBase, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMainMenuFlaggedF() {
			UnitySceneManager.LoadMenu(SceneId.MainMenu, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMainStorySelectPlainB() {
			UnitySceneManager.LoadMenu(SceneId.MainStorySelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuCardStorySelectPlainC() {
			UnitySceneManager.LoadMenu(SceneId.MenuCardStorySelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenStoryMenuSelectPlainC() {
			UnitySceneManager.LoadMenu(SceneId.StoryMenuSelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenAlbumCharaCardSelectFlagged() {
			UnitySceneManager.LoadMenu(SceneId.AlbumCharaCardSelect, MenuParams, _isAllDestroy: true);
		}

		internal void OpenCardStatusPlain() {
			UnitySceneManager.LoadMenu(SceneId.CardStatus, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuCode86Flagged() {
			UnitySceneManager.LoadMenu(SceneId.PurchaseShopOutbuilding, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuCode69Flagged() {
			UnitySceneManager.LoadMenu(SceneId.PurchaseShopCrystalShop, MenuParams, _isAllDestroy: true);
		}

		internal void OpenSkinShipCardStatusPlainC() {
			UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, MenuParams, _isAllDestroy: false);
		}

		internal void OpenArmySelectPlainE() {
			UnitySceneManager.LoadMenu(SceneId.ArmySelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMainMenuPlainB() {
			UnitySceneManager.LoadMenu(SceneId.MainMenu, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuCardStorySelectPlainD() {
			UnitySceneManager.LoadMenu(SceneId.MenuCardStorySelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuCode80Plain() {
			UnitySceneManager.LoadMenu(SceneId.ShopMenu, MenuParams, _isAllDestroy: false);
		}

		internal void OpenArmySelectFlaggedB() {
			UnitySceneManager.LoadMenu(SceneId.ArmySelect, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuCardStorySelectFlagged() {
			UnitySceneManager.LoadMenu(SceneId.MenuCardStorySelect, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuCardStorySelectFlaggedB() {
			UnitySceneManager.LoadMenu(SceneId.MenuCardStorySelect, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMainMenuPlainC() {
			UnitySceneManager.LoadMenu(SceneId.MainMenu, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuCardStorySelectPlainE() {
			UnitySceneManager.LoadMenu(SceneId.MenuCardStorySelect, MenuParams, _isAllDestroy: false);
		}

		/// <summary>
		/// SceneId.None goes to LoadMenu unchecked, with false.
		/// </summary>
		internal void OpenNonePlain() {
			UnitySceneManager.LoadMenu(SceneId.None, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuNeg37Plain() {
			UnitySceneManager.LoadMenu(SceneId.CaravanDeliveryList, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMainMenuPlainD() {
			UnitySceneManager.LoadMenu(SceneId.MainMenu, MenuParams, _isAllDestroy: false);
		}

		internal void OpenSkinShipCardStatusFlaggedE() {
			UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuCardStorySelectPlainF() {
			UnitySceneManager.LoadMenu(SceneId.MenuCardStorySelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuNeg121Flagged() {
			UnitySceneManager.LoadMenu(SceneId.SkinShipList, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuCode120Plain() {
			UnitySceneManager.LoadMenu(SceneId.PurchaseShop, MenuParams, _isAllDestroy: false);
		}

		internal void OpenArmySelectPlainF() {
			UnitySceneManager.LoadMenu(SceneId.ArmySelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuCode74Plain() {
			UnitySceneManager.LoadMenu(SceneId.AgeConfirmInfo, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMainMenuFlaggedG() {
			UnitySceneManager.LoadMenu(SceneId.MainMenu, MenuParams, _isAllDestroy: true);
		}

		internal void OpenStoryMenuSelectPlainD() {
			UnitySceneManager.LoadMenu(SceneId.StoryMenuSelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenLoginBonusPlainB() {
			UnitySceneManager.LoadMenu(SceneId.LoginBonus, MenuParams, _isAllDestroy: false);
		}

		internal void OpenLoginBonusFlaggedD() {
			UnitySceneManager.LoadMenu(SceneId.LoginBonus, MenuParams, _isAllDestroy: true);
		}

		internal void OpenStoryMenuSelectFlaggedB() {
			UnitySceneManager.LoadMenu(SceneId.StoryMenuSelect, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMainStorySelectFlaggedB() {
			UnitySceneManager.LoadMenu(SceneId.MainStorySelect, MenuParams, _isAllDestroy: true);
		}

		internal void OpenArmySelectFlaggedC() {
			UnitySceneManager.LoadMenu(SceneId.ArmySelect, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuCardStorySelectPlainG() {
			UnitySceneManager.LoadMenu(SceneId.MenuCardStorySelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuCardStorySelectPlainH() {
			UnitySceneManager.LoadMenu(SceneId.MenuCardStorySelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenPresentBoxFlagged() {
			UnitySceneManager.LoadMenu(SceneId.PresentBox, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMainStorySelectPlainC() {
			UnitySceneManager.LoadMenu(SceneId.MainStorySelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenSkinShipTransferPerfumeFlaggedC() {
			UnitySceneManager.LoadMenu(SceneId.SkinShipTransferPerfume, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMainStorySelectFlaggedC() {
			UnitySceneManager.LoadMenu(SceneId.MainStorySelect, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMainStorySelectFlaggedD() {
			UnitySceneManager.LoadMenu(SceneId.MainStorySelect, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMainStorySelectFlaggedE() {
			UnitySceneManager.LoadMenu(SceneId.MainStorySelect, MenuParams, _isAllDestroy: true);
		}

		internal void OpenLoginBonusPlainC() {
			UnitySceneManager.LoadMenu(SceneId.LoginBonus, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuNeg97Flagged() {
			UnitySceneManager.LoadMenu(SceneId.SkinShipEditEquip, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMainMenuFlaggedH() {
			UnitySceneManager.LoadMenu(SceneId.MainMenu, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMainStorySelectFlaggedF() {
			UnitySceneManager.LoadMenu(SceneId.MainStorySelect, MenuParams, _isAllDestroy: true);
		}

		internal void OpenMenuCode109Plain() {
			UnitySceneManager.LoadMenu(SceneId.PurchaseShopPerfume, MenuParams, _isAllDestroy: false);
		}

		internal void OpenMenuCode72Plain() {
			UnitySceneManager.LoadMenu(SceneId.EvolutionLimitBreakMaterialSelectionEx, MenuParams, _isAllDestroy: false);
		}

		internal void OpenStoryMenuSelectPlainE() {
			UnitySceneManager.LoadMenu(SceneId.StoryMenuSelect, MenuParams, _isAllDestroy: false);
		}

		internal void OpenPresentBoxFlaggedB() {
			UnitySceneManager.LoadMenu(SceneId.PresentBox, MenuParams, _isAllDestroy: true);
		}

		internal void OpenSkinShipCardStatusPlainD() {
			UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, MenuParams, _isAllDestroy: false);
		}

		/// <summary>
		/// Same call as OpenMenuCardStorySelectPlain and its other lettered Plain variants.
		/// </summary>
		internal void OpenMenuCardStorySelectPlainI() {
			UnitySceneManager.LoadMenu(SceneId.MenuCardStorySelect, MenuParams, _isAllDestroy: false);
		}
	}

	private sealed partial class ApiRequestContext {
		/// <summary>
		/// RequestBillingOverPopup calls ODBNHEMDKKG on it, and RequestPvpBattleData reads
		/// APIBBMNFNDC from it. Both read it while building the table, so it must be set before
		/// either runs.
		/// </summary>
		internal IRequestDataSource DataSource;
		/// <summary>
		/// Target of every forwarding method and of the failure callback. The delegate for
		/// Owner.BreakAwayReleaseRequestFailed is created while the send arguments are evaluated,
		/// so a null Owner throws there, before Api is reached.
		/// </summary>
		internal CardSelectBase Owner;
		/// <summary>
		/// Every ForwardSuccess method has this same body, handing the response object to the owner
		/// unchanged. RequestPvpBattleData passes ForwardSuccessFourth as its success callback.
		/// </summary>
		internal void ForwardSuccessFirst(object response) {
			Owner.BreakAwayReleaseRequestSuccess(response);
		}

		internal void ForwardSuccessSecond(object response) {
			Owner.BreakAwayReleaseRequestSuccess(response);
		}

		internal void ForwardSuccessThird(object response) {
			Owner.BreakAwayReleaseRequestSuccess(response);
		}

		internal void ForwardSuccessFourth(object response) {
			Owner.BreakAwayReleaseRequestSuccess(response);
		}

		/// <summary>
		/// Builds a two-entry Hashtable and sends it through Api.SendLoadingRequest under the
		/// request name shown. Success goes to ForwardResponse14, and failure goes to
		/// Owner.BreakAwayReleaseRequestFailed.
		/// </summary>
		internal void RequestBillingOverPopup() {
			// A new table per call, so no entries carry over from one request to the next.
			System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
			// UserSession.UserId is read at send time, not cached on this object.
			hashtable["battle_result_eventreward_title"] = UserSession.UserId;
			// ODBNHEMDKKG is invoked once per request, and its result is stored as is, since
			// Hashtable values are typed object.
			hashtable["]"] = DataSource.ODBNHEMDKKG();
			// Unlike RequestPvpBattleData, which uses SendRequestWithOption, this uses
			// SendLoadingRequest. Both pass the same failure handler and false as the last
			// argument.
			Api.SendLoadingRequest("shop_age_confirm_billing_over_popup1_content", hashtable, ForwardResponse14, Owner.BreakAwayReleaseRequestFailed, false);
		}

		internal void ForwardSuccessFifth(object response) {
			Owner.BreakAwayReleaseRequestSuccess(response);
		}

		/// <summary>
		/// Same shape as RequestBillingOverPopup, but it reads DataSource.APIBBMNFNDC as a member
		/// rather than calling a method, and it sends the request named pvpBattleData.
		/// </summary>
		internal void RequestPvpBattleData() {
			System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
			hashtable["com_btn_m_off_red"] = UserSession.UserId;
			// Like the user id entry, this value is read when the request is built, so later
			// changes to DataSource do not reach a request already sent.
			hashtable["gachaSetID"] = DataSource.APIBBMNFNDC;
			// The success path runs through ForwardSuccessFourth, which only forwards to
			// Owner.BreakAwayReleaseRequestSuccess. The final false is passed as given.
			Api.SendRequestWithOption("pvpBattleData", hashtable, ForwardSuccessFourth, Owner.BreakAwayReleaseRequestFailed, false);
		}

		/// <summary>
		/// Same body as the other ForwardSuccess methods.
		/// </summary>
		internal void ForwardSuccessSixth(object response) {
			Owner.BreakAwayReleaseRequestSuccess(response);
		}
	}
}
