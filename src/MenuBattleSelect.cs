/*
 * Battle-selection menu. Init shows the battle title, button layout and home button, and fills the
 * button labels from localized text. After the fade-in it hands the main button to the tutorial.
 * OnTouchMainBattle turns a button index into a destination: 0, 1 and 3 open stage selection with
 * a quest category under "type", and 2 opens PvP selection with no parameters. OnBack fades out to
 * the main menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x02000143 RID: 323
public class MenuBattleSelect : BaseMenu
{
	// Token: 0x04000CC7 RID: 3271
	private const string TXT_KEY_TITLE = "battleselect_title";

	// Token: 0x04000CC8 RID: 3272
	private const string TXT_KEY_BTN_MAIN = "battleselect_main";

	// Token: 0x04000CC9 RID: 3273
	private const string TXT_KEY_BTN_WEEK = "battleselect_week";

	// Token: 0x04000CCA RID: 3274
	private const string TXT_KEY_BTN_PVP = "battleselect_pvp";

	// Token: 0x04000CCB RID: 3275
	private const string TXT_KEY_BTN_EVENT = "battleselect_event";

	// Token: 0x04000CCC RID: 3276
	[SerializeField]
	private Text m_MainText;

	// Token: 0x04000CCD RID: 3277
	[SerializeField]
	private Text m_EventText;

	// Token: 0x04000CCE RID: 3278
	[SerializeField]
	private Text m_SpecialText;

	// Token: 0x04000CCF RID: 3279
	[SerializeField]
	private Text m_PvPText;

	// Token: 0x04000CD0 RID: 3280
	[SerializeField]
	private GameObject m_MainButton;

	// Token: 0x06000F14 RID: 3860 RVA: 0x000A3290 File Offset: 0x000A1690
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Battle, TextLocalizer.GetText(HelpTextKind.Menu, "battleselect_title", string.Empty));
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
		CommonUI.ShowHome();
		this.m_MainText.text = TextLocalizer.GetText("battleselect_main", string.Empty);
		this.m_EventText.text = TextLocalizer.GetText("battleselect_event", string.Empty);
		this.m_SpecialText.text = TextLocalizer.GetText("battleselect_week", string.Empty);
		this.m_PvPText.text = TextLocalizer.GetText("battleselect_pvp", string.Empty);
		// The tutorial step runs only once the fade-in completes, and it receives the main button
		// as its argument.
		ScreenManager.FadeIn(delegate
		{
			TutorialManager.TutorialProcessRun(new object[]
			{
				this.m_MainButton
			});
		});
	}

	// Token: 0x06000F15 RID: 3861 RVA: 0x000A333C File Offset: 0x000A173C
	public void OnTouchMainBattle(int _index)
	{
		Dictionary<string, object> hash = new Dictionary<string, object>();
		// Indices outside 0 to 3 match no case, so nothing fades, loads or plays a sound.
		switch (_index)
		{
		case 0:
		{
			// The callback captures this dictionary, so the "type" entry set here is what stage
			// selection receives when the fade-out ends.
			hash["type"] = BuildConfig.QuestCategory.Normal;
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadMenu(SceneId.MenuStageBattleSelect, hash, false);
			});
			SoundManager.PlaySE(2u, false);
			break;
		}
		case 1:
		{
			hash["type"] = BuildConfig.QuestCategory.Special;
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadMenu(SceneId.MenuStageBattleSelect, hash, false);
			});
			SoundManager.PlaySE(2u, false);
			break;
		}
		// PvP selection takes no parameters, so the dictionary built above goes unused on this
		// path.
		case 2:
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadMenu(SceneId.MenuPvPBattleSelect, null, false);
			});
			SoundManager.PlaySE(2u, false);
			break;
		case 3:
		{
			hash["type"] = BuildConfig.QuestCategory.Event;
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadMenu(SceneId.MenuStageBattleSelect, hash, false);
			});
			SoundManager.PlaySE(2u, false);
			break;
		}
		}
	}

	// Token: 0x06000F16 RID: 3862 RVA: 0x000A33F2 File Offset: 0x000A17F2
	protected override void OnBack()
	{
		base.OnBack();
		// The flag is set before fading so this transition counts as a backward one; the load also
		// passes true, unlike the forward loads.
		ScreenManager.IsBackTransition = true;
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
		});
	}
}
