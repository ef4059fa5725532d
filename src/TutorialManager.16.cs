using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	public enum ProgressStepInfo : int
	{
		SkinshipAwaking,
		SkinshipSeparation,
		BattleLoss,
		BattleSpecialQuest,
		BattlePvP,
		StoryCorrelation,
		GachaArmy,
		EditUnit,
		EventRaid,
		Friend,
		UnionBattle,
		/// <summary>
		/// Max equals the number of steps before it (11), so it must stay last.
		/// </summary>
		Max
	}

	/// <summary>
	/// Members without a value count up from the last explicit one, so PrologueADVEnd is 101002.
	/// Adding a member shifts every implicit value after it up to the next explicit one.
	/// </summary>
	public enum TutorialProgress : int	//Tutorial states
	{
		PrologueADV = 101001,

		PrologueADVEnd,

		OPMovie = 102001,

		OPMovieEnd,

		DateDL = 103001,

		DLEnd,

		UnionSelectStart = 201001,

		UnionSelectDesc,

		UnionSelect,

		GachaResult = 202001,

		GachaResultMenu,

		Story_0_1_Start = 203001,

		Story_0_1_Run,

		Story_0_1_End = 204001,

		DateDL2 = 205001,

		DLEnd2,

		SkinshipMenuStart = 301001,

		SkinshipMenuStartDesc,

		SkinshipCardSelectStart = 302001,

		SkinshipCardSelect,

		SkinshipCardSelectOK,

		SkinshipCardMap,

		SkinshipItemTransfer,

		SkinshipItemTransferBef_1,

		/// <summary>
		/// Set explicitly. SkinshipItemTransferBef_1 is 302006, and SkinshipItemTransferEnd follows
		/// as 302014.
		/// </summary>
		SkinshipItemTransferAft_4 = 302013,

		SkinshipItemTransferEnd,

		SkinshipADVStart = 303001,

		SkinshipADVRun,

		SkinshipADVEnd = 304001,

		SkinshipResult = 305001,

		SkinshipResultMapDesc,

		BattleTypeSelect = 402001,

		BattleTypeSelectDesc,

		BattleStageSelect = 403001,

		BattleStageSelectDesc,

		BattleStageSelectOK,

		BattleSupportSelect,

		BattleStartWait,

		BattleStartOK,

		BattleStart = 404001,

		BattleRun,

		BattleEnd = 405001,

		BattleResultLevelUp,

		BattleResultMission,

		BattleResultEnd,

		StoryTypeSelect = 502001,

		StoryTypeSelectDesc,

		StoryArmySelect = 503001,

		StoryArmySelectDesc,

		StoryChapterSelectDesc,

		StoryChapterSelect,

		StoryChapterOpen,

		StoryChapterUnlock,

		StoryChapterUnlockAft = 503007,

		CreditStart = 601001,

		CreditDesc,

		CreditOptionBtActive,

		CreditMenuDesc,

		CreditEnd,

		ReviewMenuStart = 701001,

		ReviewMenuDesc,

		End = 999999
	}

	private enum PopupSize : int
	{
		Small,

		Middle,

		Big
	}

	public enum BattleDescId : int
	{
		AreaReward,

		Recovery
	}
	private sealed partial class ConditionalSceneLoader
	{
		/// <summary>
		/// Only the main menu path passes through the voice data check, with Host.
		/// </summary>
		internal void Navigate(bool toMainMenu)
		{
			if (toMainMenu)
			{
				VoiceDataManager.OpenDownloadScene(this.Host, AppState.TestIphone5MainMenu, this.SceneParams);
			}
			else
			{
				UnitySceneManager.LoadScene(AppState.Download, this.SceneParams, true);
			}
		}
	}
}
