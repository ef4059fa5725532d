/*
 * Loads and runs one story. Init reads its parameters from the passed hash, falling back to the
 * static Hash for each key that is missing, and starts the scenario with StoryEnd as its
 * completion callback. When the scenario finishes, StoryEnd advances the tutorial if due and shows
 * a reward popup when rewards exist. Next then loads the main menu, passing the stored return data
 * plus the return-scene id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StoryScene : BaseScene
{
	[SerializeField]
	private bool test;
	[SerializeField]
	private GameObject testCommonObj;

	private static readonly string KEY_STORYNAME = "story_name";
	private static readonly string KEY_BACKMENU = "back_menu";
	private static readonly string KEY_FIRSTREWARD = "first_rewards";
	private static readonly string KEY_BACKDATA = "back_data";
	private static readonly string KEY_TYPE = "type";
	private static readonly string KEY_STORYID = "story_id";
	private static readonly string KEY_VOICEID = "id";

	/// <summary>
	/// Holds fallback parameters; Init consults it only for keys absent from the hash it is given,
	/// and nothing here clears it.
	/// </summary>
	public static Dictionary<string, object> Hash = new Dictionary<string, object>();

	public enum StoryCategory
	{
		MAIN,
		CARD,
		EVENT,
		AWAY,
		SKINSHIP,
		AWAKENING,
		TUTORIAL,
		OTHER,
		DEBUG,
		/// <summary>
		/// AWAKEN and EPISODE share the underlying values of AWAKENING and CARD, so they compare
		/// equal to them.
		/// </summary>
		AWAKEN = AWAKENING,
		EPISODE = CARD
	}

	[SerializeField]
	private GameObject m_StoryMenuObj;

	[SerializeField]
	private StoryScenario m_Scenario;

	[SerializeField]
	private string testscriptName = "Test";

	private static string story_Name;

	private string m_StoryName;

	private SceneId m_BackManu;

	private List<RewardPresentEntry> m_Reward;

	private Dictionary<string, object> m_BackData;

	private static Action end_CallBack;

	public StoryScene()
	{
	}

	private void Start()
	{
	}

	private void OnDestroy()
	{
		UnityEngine.Object.Destroy(this.m_StoryMenuObj);
	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		SoundManager.StopBGM(false);
		// Each read tries hash first and then the static Hash. For example, a call without
		// story_name but with Hash["story_name"] set uses the latter; with neither set, the name
		// is empty.
		StoryScene.story_Name = ParamReader.GetValue<string>(hash, StoryScene.KEY_STORYNAME, ParamReader.GetValue<string>(StoryScene.Hash, StoryScene.KEY_STORYNAME, string.Empty));
		this.m_BackManu = ParamReader.GetValue<SceneId>(hash, StoryScene.KEY_BACKMENU, ParamReader.GetValue<SceneId>(StoryScene.Hash, StoryScene.KEY_BACKMENU, SceneId.MainMenu));
		// Rewards and return data are null when both sources lack the key, and StoryEnd and Next
		// check for null before using them.
		this.m_Reward = ParamReader.GetValue<List<RewardPresentEntry>>(hash, StoryScene.KEY_FIRSTREWARD, ParamReader.GetValue<List<RewardPresentEntry>>(StoryScene.Hash, StoryScene.KEY_FIRSTREWARD, null));
		this.m_BackData = ParamReader.GetValue<Dictionary<string, object>>(hash, StoryScene.KEY_BACKDATA, ParamReader.GetValue<Dictionary<string, object>>(StoryScene.Hash, StoryScene.KEY_BACKDATA, null));
		StoryScene.StoryCategory category = ParamReader.GetValue<StoryScene.StoryCategory>(hash, StoryScene.KEY_TYPE, ParamReader.GetValue<StoryScene.StoryCategory>(StoryScene.Hash, StoryScene.KEY_TYPE, StoryScene.StoryCategory.OTHER));
		uint storyId = ParamReader.GetValue<uint>(hash, StoryScene.KEY_STORYID, ParamReader.GetValue<uint>(StoryScene.Hash, StoryScene.KEY_STORYID, 0u));
		uint voiceId = ParamReader.GetValue<uint>(hash, StoryScene.KEY_VOICEID, ParamReader.GetValue<uint>(StoryScene.Hash, StoryScene.KEY_VOICEID, 0u));
		// StoryEnd is the completion callback; when its flag is true, no reward popup is shown.
		this.m_Scenario.Init(story_Name, new Action<bool>(this.StoryEnd), category, storyId, voiceId);
		CommonUI.Hide();
		UnitySceneManager.SetObjParentRoot(this.m_StoryMenuObj);
	}

	private void StoryEnd(bool isNotScenario)
	{
		if (TutorialManager.IsFirstProgress(TutorialManager.TutorialProgress.Story_0_1_Run) || TutorialManager.IsFirstProgress(TutorialManager.TutorialProgress.SkinshipADVRun))
		{
			TutorialManager.TutorialProcessRun();
		}
		// The popup appears only for a non-empty reward list on a real scenario run, and Next runs
		// from the popup's callback instead of immediately.
		if (this.m_Reward != null && this.m_Reward.Count > 0 && !isNotScenario)
		{
			string title = TextLocalizer.GetText(TextKeys.AdvRewardTitle, string.Empty);
			string message = TextLocalizer.GetText(TextKeys.AdvRewardMessage, string.Empty);
			PopupADVReward popup = PopupManager.ShowPopupADVReward(title, message, this.m_Reward, delegate
			{
				this.Next();
			});
			PopupManager.SetFrontHierarchy(popup);
		}
		else
		{
			this.Next();
		}
	}

	private void Next()
	{
		ScreenManager.Instance.ShowCanvas();
		// When DebugMenu.ReturnBootScene handles the return scene, only a fade-in runs and no
		// scene is loaded here.
		if (DebugMenu.ReturnBootScene(this.m_BackManu))
		{
			ScreenManager.FadeIn(null);
		}
		else
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			if (this.m_BackData != null)
			{
				// Entries are copied into a fresh dictionary, so adding open_menu below does not
				// change the stored return data.
				List<string> list = new List<string>(this.m_BackData.Keys);
				for (int i = 0; i < list.Count; i++)
				{
					dictionary[list[i]] = this.m_BackData[list[i]];
				}
			}
			// Add throws if the copied return data already holds an open_menu key.
			dictionary.Add("open_menu", this.m_BackManu);
			UnitySceneManager.LoadScene(AppState.MainMenu, dictionary, true);
		}
	}
}
