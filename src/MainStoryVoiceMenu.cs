/*
 * Screen for deleting downloaded main-story voice data, either for one army or for all of them,
 * and for returning to the voice management screen once the screen fades out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainStoryVoiceMenu : BaseMenu
{
	[SerializeField]
	[Header("--軍ボタングループ")]
	private MenuButtonGroup m_ArmyGroup;

	private void Start()
	{
		m_ArmyGroup.onClickEvent += OnArmyButtonClick;
	}

	private void OnArmyButtonClick(int index)
	{
		SoundManager.PlaySE(2u, false);
		// Button indexes start at 0 while union ids start at 1, so button 0 looks up union "1" and
		// deletes the "main/1" voices.
		uint unionId = (uint)(index + 1);
		UnionData item = MasterTable<UnionData>.Lookup(unionId.ToString());
		StartCoroutine(VoiceDataManager.RunDeleteVoices(item.Name + TextLocalizer.GetText(HelpTextKind.Menu, "voice_union"), string.Empty, null, new string[1]
		{
			"main/" + unionId
		}));
	}

	public void OnAllDelete()
	{
		SoundManager.PlaySE(2u, false);
		// Passes the "main" key itself rather than one union's "main/<id>" key.
		StartCoroutine(VoiceDataManager.RunDeleteVoices(TextLocalizer.GetText(HelpTextKind.Menu, "voice_all_union"), string.Empty, null, new string[1]
		{
			"main"
		}));
	}

	protected override void OnBack()
	{
		base.OnBack();
		// The menu scene loads inside the fade-out callback, so it only starts once the fade has
		// finished.
		ScreenManager.FadeOut(() =>
		{
			UnitySceneManager.LoadMenu(SceneId.VoiceManageMenu, null, false);
		});
	}

	public override void Init(Dictionary<string, object> parameters)
	{
		base.Init(parameters);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Story, TextLocalizer.GetText(HelpTextKind.Menu, "mainstory_menu_title"));
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
		CommonUI.ShowHome();
		ScreenManager.FadeIn();
	}
}
