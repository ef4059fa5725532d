/*
 * Declares the battle manager's state numbering and several small helper classes whose methods
 * serve as callbacks. SceneLoader methods tear the battle down and switch scenes: each releases
 * the manager's resources, unloads unused assets, stores SceneArgument in SceneParams under its
 * own key, then loads an AppState scene with a fixed boolean flag. CutInClosure methods either
 * write a BattlePhase value into m_ModeState on the owner reached through Owner.Owner, or record a
 * resource key and add two entries to ResultParams. PopupCallbacks and ResultCallbacks adapt one
 * stored Action, or the manager's PopupContinue, to parameterless or single-argument signatures.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// バトルマネージャー
/// </summary>
public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	/// <summary>
	/// Values run from 0 to 14 with no gaps, and Max is 15, equal to that count.
	/// </summary>
	private enum BattleState : int
	{
		Init = 0,
		LoadResource = 1,
		CreateResourceFirst = 2,
		CreateRessourceEveryTime = 3,
		Start = 4,
		MainLoop = 5,
		TurnEndWait = 6,
		Win = 7,
		Lose = 8,
		Continue = 9,
		GoNextWave = 10,
		Result = 11,
		ReleaseResource = 12,
		Coop = 13,
		Wait = 14,
		Max = 15
	}
	/// <summary>
	/// The aliases share numbers: Normal, NormalBattle and NORMAL are all 0, like StageBattle, and
	/// RaidBattle is 2, like CoopBattle. A value of 0 therefore cannot tell which name was used,
	/// and two aliases cannot appear as separate case labels in one switch.
	/// </summary>
	public enum BattleType : int
	{
		StageBattle = 0,
		PvPBattle = 1,
		CoopBattle = 2,
		Normal = StageBattle,
		NormalBattle = StageBattle,
		NORMAL = StageBattle,
		RaidBattle = CoopBattle,
	}
	/// <summary>
	/// Numbers 3 and 6 have no name here. A value cast from such a number is still stored and
	/// compared as a plain number, and ToString returns the digits.
	/// </summary>
	private enum BattlePhase : int
	{
		Start = 0,
		Wait = 1,
		End = 2,
		// The raid result steps the cut-in callbacks set (SetModeToStepFour/Five/Seven)
		Whiteout = 4,
		Result = 5,
		Whiteout2 = 7,
	}

	/// <summary>
	/// Manager, SceneParams and SceneArgument must all be set before any loader runs, because each
	/// method dereferences all three.
	/// </summary>
	private sealed class SceneLoader
	{
		internal Dictionary<string, object> SceneParams;
		internal SceneId SceneArgument;
		internal BattleManager Manager;
		/// <summary>
		/// Every loader follows the same order: release the manager's resources, unload unused
		/// assets, add the argument, then load the scene. Release comes first, so the target scene
		/// starts without this battle's resources.
		/// </summary>
		internal void LoadMainMenu()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			// Dictionary.Add throws on a key that is already present. Calling the same loader
			// twice on one SceneParams therefore fails after the resources are released and before
			// LoadScene runs.
			SceneParams.Add("open_menu", this.SceneArgument);
			UnitySceneManager.LoadScene(AppState.MainMenu, SceneParams, true);
		}
		internal void LoadBootWithSilver()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("silver", this.SceneArgument);
			UnitySceneManager.LoadScene(AppState.Boot, SceneParams, false);
		}
		internal void LoadStoryWithDocuments()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("Documents/", this.SceneArgument);
			UnitySceneManager.LoadScene(AppState.Story, SceneParams, true);
		}
		internal void LoadDownloadWithSymbol()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("千", this.SceneArgument);
			UnitySceneManager.LoadScene(AppState.Download, SceneParams, false);
		}
		internal void LoadDownloadWithButton()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("com_btn_l_{0}", this.SceneArgument);
			UnitySceneManager.LoadScene(AppState.Download, SceneParams, false);
		}
		internal void LoadTestMenuWithDeck()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("deckData", this.SceneArgument);
			UnitySceneManager.LoadScene(AppState.TestIphone5MainMenu, SceneParams, true);
		}
		internal void LoadTitleWithShader()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("Custom/ToonCharacter Lit", this.SceneArgument);
			UnitySceneManager.LoadScene(AppState.Title, SceneParams, true);
		}
		internal void LoadSceneWithProduct()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("productId", this.SceneArgument);
			// The target is given as the raw number 8, so it resolves to whichever AppState member
			// has that value.
			UnitySceneManager.LoadScene((AppState)8, SceneParams, false);
		}
		internal void LoadTitleWithChara()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("chara", this.SceneArgument);
			UnitySceneManager.LoadScene(AppState.Title, SceneParams, false);
		}
		internal void LoadSceneWithEventType()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("event_type", this.SceneArgument);
			UnitySceneManager.LoadScene((AppState)8, SceneParams, true);
		}
		internal void LoadSceneWithId()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("id", this.SceneArgument);
			UnitySceneManager.LoadScene(AppState.Length, SceneParams, true);
		}
		internal void LoadBattleWithShopPopup()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("shop_age_confirm_popup_title", this.SceneArgument);
			UnitySceneManager.LoadScene(AppState.Battle, SceneParams, false);
		}
		internal void LoadTestMenuWithUiThread()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("runOnUiThread", this.SceneArgument);
			UnitySceneManager.LoadScene(AppState.TestIphone5MainMenu, SceneParams, false);
		}
		internal void LoadTitleWithCardRate()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("card_rate", this.SceneArgument);
			UnitySceneManager.LoadScene(AppState.Title, SceneParams, false);
		}
		internal void LoadTitleWithStillList()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("story/stillList", this.SceneArgument);
			UnitySceneManager.LoadScene(AppState.Title, SceneParams, true);
		}
		internal void LoadStoryWithUserLevel()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("user_level", this.SceneArgument);
			UnitySceneManager.LoadScene(AppState.Story, SceneParams, true);
		}
		internal void LoadTitleWithKind()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("kind", this.SceneArgument);
			UnitySceneManager.LoadScene(AppState.Title, SceneParams, true);
		}
		internal void LoadStoryWithAgreement()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("/webview/tos/agreement.html", this.SceneArgument);
			UnitySceneManager.LoadScene(AppState.Story, SceneParams, true);
		}
		internal void LoadBootWithQuestion()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("?", this.SceneArgument);
			UnitySceneManager.LoadScene(AppState.Boot, SceneParams, false);
		}
		internal void LoadBattleWithSkinship()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("skinshipPoint1", this.SceneArgument);
			UnitySceneManager.LoadScene(AppState.Battle, SceneParams, true);
		}
		internal void LoadDownloadWithChara()
		{
			Manager.AllReleaseResource();
			Resources.UnloadUnusedAssets();
			SceneParams.Add("chara", this.SceneArgument);
			UnitySceneManager.LoadScene(AppState.Download, SceneParams, false);
		}
	}

	private sealed partial class BattleLoadEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class CutInClosure
		{
			/// <summary>
			/// Each method with the (resourceKey, resource, sprite) shape records the key and adds
			/// two entries to ResultParams. The resource argument is never read. Because
			/// ResultParams.Add throws on a repeated key, each of these methods can succeed only
			/// once per ResultParams instance.
			/// </summary>
			internal void AddAlertStorageAndCardStatus(ulong resourceKey, ResourceHandle resource, Sprite sprite)
			{
				// The key is recorded before either Add. If an Add throws, the key stays in
				// m_EnemyResKeyList.
				Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
				ResultParams.Add("dl_alart_storage", sprite);
				ResultParams.Add("cardStatus", Owner.Owner.m_ResultData.CFIFEBDMEJN.BCDJLKLIJLC());
			}

			/// <summary>
			/// Stores 5, which in BattlePhase is Result and in BattleState is MainLoop.
			/// </summary>
			internal void SetMainLoopState()
			{
				Owner.Owner.m_ModeState = (BattleManager.BattlePhase)5;
			}

			/// <summary>
			/// Stores 8, which matches no BattlePhase name. In BattleState, 8 is Lose.
			/// </summary>
			internal void SetLoseState()
			{
				Owner.Owner.m_ModeState = (BattleManager.BattlePhase)8;
			}

			/// <summary>
			/// Stores 6, which matches no BattlePhase name. In BattleState, 6 is TurnEndWait.
			/// </summary>
			internal void SetTurnEndWaitState()
			{
				Owner.Owner.m_ModeState = (BattleManager.BattlePhase)6;
			}

			internal void SetStartState()
			{
				Owner.Owner.m_ModeState = BattleManager.BattlePhase.Start;
			}

			/// <summary>
			/// Stores 4, which is BattlePhase.Whiteout. SetStartStateB and SetStartStateD store the
			/// same value.
			/// </summary>
			internal void SetStartStateA()
			{
				Owner.Owner.m_ModeState = (BattleManager.BattlePhase)4;
			}

			internal void SetWaitState()
			{
				Owner.Owner.m_ModeState = BattleManager.BattlePhase.Wait;
			}

			internal void SetStartStateB()
			{
				Owner.Owner.m_ModeState = (BattleManager.BattlePhase)4;
			}

			/// <summary>
			/// Stores 3, which matches no BattlePhase name. In BattleState, 3 is
			/// CreateRessourceEveryTime.
			/// </summary>
			internal void SetCreateResourceState()
			{
				Owner.Owner.m_ModeState = (BattleManager.BattlePhase)3;
			}

			internal void SetLoseStateAgain()
			{
				Owner.Owner.m_ModeState = (BattleManager.BattlePhase)8;
			}

			internal void AddPurchaseCancelledPopup(ulong resourceKey, ResourceHandle resource, Sprite sprite)
			{
				Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
				// The Action is bound to the current Owner.Owner instance when this line runs.
				// Whoever later reads the entry calls WhiteoutStart on that same instance.
				ResultParams.Add("PopupMultiSelect", new Action(Owner.Owner.WhiteoutStart));
				ResultParams.Add("購入がキャンセルされました。", sprite);
			}

			internal void AddChapterFormatAndResult(ulong resourceKey, ResourceHandle resource, Sprite sprite)
			{
				Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
				ResultParams.Add("mainstory_chapter_num_format", sprite);
				ResultParams.Add("\n\n", Owner.Owner.m_ResultData.CFIFEBDMEJN.LCONMIBCENL());
			}

			internal void AddUserDeckAndUnitSave(ulong resourceKey, ResourceHandle resource, Sprite sprite)
			{
				Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
				ResultParams.Add("userDeckDataList", new Action(Owner.Owner.WhiteoutStart));
				ResultParams.Add("unit/unitSave", sprite);
			}

			internal void SetWaitStateAgain()
			{
				Owner.Owner.m_ModeState = BattleManager.BattlePhase.Wait;
			}

			internal void AddRaidBossType(ulong resourceKey, ResourceHandle resource, Sprite sprite)
			{
				Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
				ResultParams.Add("evo_raid_spr", sprite);
				// LDIMPGGLPEE is read as a property here, while the neighbouring methods store the
				// result of a method call on CFIFEBDMEJN.
				ResultParams.Add("raid_boss_type", Owner.Owner.m_ResultData.CFIFEBDMEJN.LDIMPGGLPEE);
			}

			internal void SetStartStateC()
			{
				Owner.Owner.m_ModeState = BattleManager.BattlePhase.Start;
			}

			internal void SetStartStateD()
			{
				Owner.Owner.m_ModeState = (BattleManager.BattlePhase)4;
			}

			internal void AddFriendSortPopupTitle(ulong resourceKey, ResourceHandle resource, Sprite sprite)
			{
				Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
				ResultParams.Add("friend_sort_popup_title", sprite);
				ResultParams.Add("000000000", Owner.Owner.m_ResultData.CFIFEBDMEJN.LCONMIBCENL());
			}

			internal void AddSimpleUserData(ulong resourceKey, ResourceHandle resource, Sprite sprite)
			{
				Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
				ResultParams.Add("charaDataList", sprite);
				ResultParams.Add("simpleUserData", Owner.Owner.m_ResultData.CFIFEBDMEJN.EBFDHFCLNDG());
			}

			internal void AddAttackEffectEvent(ulong resourceKey, ResourceHandle resource, Sprite sprite)
			{
				Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
				ResultParams.Add("atkEff", new Action(Owner.Owner.WhiteoutStart));
				ResultParams.Add("eventText", sprite);
			}

			internal void AddCharaMiniTutorial(ulong resourceKey, ResourceHandle resource, Sprite sprite)
			{
				Owner.Owner.m_EnemyResKeyList.Add(resourceKey);
				ResultParams.Add("chara_mini/chara_mini_", new Action(Owner.Owner.WhiteoutStart));
				ResultParams.Add("tutorial/battleResult", sprite);
			}
		}
	}

	/// <summary>
	/// All fifteen methods behave the same way: they ignore arg and run Callback. Several of them
	/// can be registered where different callbacks are expected while sharing one Action.
	/// </summary>
	private sealed class PopupCallbacks
	{
		internal Action Callback;
		internal void InvokeCallback8(object arg)
		{
			// A null Callback makes the call a no-op rather than an exception. Callback is read
			// twice, so it should not be changed from another thread between the check and the
			// call.
			if (Callback != null)
			{
				Callback();
			}
		}

		internal void InvokeCallback1(object arg)
		{
			if (Callback != null)
			{
				Callback();
			}
		}

		internal void InvokeCallback6(object arg)
		{
			if (Callback != null)
			{
				Callback();
			}
		}

		internal void InvokeCallback4(object arg)
		{
			if (Callback != null)
			{
				Callback();
			}
		}

		internal void InvokeCallback9(object arg)
		{
			if (Callback != null)
			{
				Callback();
			}
		}

		internal void InvokeCallback3(object arg)
		{
			if (Callback != null)
			{
				Callback();
			}
		}

		internal void InvokeCallback2(object arg)
		{
			if (Callback != null)
			{
				Callback();
			}
		}

		internal void InvokeCallback5(object arg)
		{
			if (Callback != null)
			{
				Callback();
			}
		}

		internal void InvokeCallback7(object arg)
		{
			if (Callback != null)
			{
				Callback();
			}
		}

		internal void InvokeCallback10(object arg)
		{
			if (Callback != null)
			{
				Callback();
			}
		}

		internal void InvokeCallback11(object arg)
		{
			if (Callback != null)
			{
				Callback();
			}
		}

		internal void InvokeCallback12(object arg)
		{
			if (Callback != null)
			{
				Callback();
			}
		}

		internal void InvokeCallback13(object arg)
		{
			if (Callback != null)
			{
				Callback();
			}
		}

		internal void InvokeCallback14(object arg)
		{
			if (Callback != null)
			{
				Callback();
			}
		}

		internal void InvokeCallback15(object arg)
		{
			if (Callback != null)
			{
				Callback();
			}
		}
	}

	/// <summary>
	/// The InvokeAction methods forward to ContinueAction, and the ContinuePopup methods forward to
	/// Manager.PopupContinue. Each side needs its own field set before use.
	/// </summary>
	private sealed class ResultCallbacks
	{
		internal Action ContinueAction;
		internal BattleManager Manager;
		internal void InvokeAction1()
		{
			// ContinueAction is called without a null check, so it must be assigned before any
			// InvokeAction method runs. Otherwise the call throws NullReferenceException.
			ContinueAction();
		}

		internal void InvokeAction2()
		{
			ContinueAction();
		}

		internal void InvokeAction3()
		{
			ContinueAction();
		}

		internal void InvokeAction4()
		{
			ContinueAction();
		}

		internal void InvokeAction5()
		{
			ContinueAction();
		}

		internal void InvokeAction6()
		{
			ContinueAction();
		}

		/// <summary>
		/// This path uses Manager and never reads ContinueAction, so it works even when
		/// ContinueAction is null.
		/// </summary>
		internal void ContinuePopup1()
		{
			Manager.PopupContinue();
		}

		internal void ContinuePopup2()
		{
			Manager.PopupContinue();
		}

		internal void InvokeAction7()
		{
			ContinueAction();
		}

		internal void ContinuePopup3()
		{
			Manager.PopupContinue();
		}

		internal void ContinuePopup4()
		{
			Manager.PopupContinue();
		}
	}
}
