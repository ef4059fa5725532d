/*
 * Voice-management menu screen. Each Init variant calls base.Init, sets a title from a category
 * and localized text, sets a button layout, shows the home button, then makes one ScreenManager
 * call with null. Each click handler plays a sound effect and then does one of two things. It
 * either starts a VoiceDataManager coroutine with a category array, or hands a scene-loading
 * delegate to ScreenManager so the load runs after that call. Two static cached delegates are
 * shared by several handlers. The back handlers run base.OnBack and then OnMoveTop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class VoiceMangeMenu : BaseMenu
{
	/// <summary>
	/// Static, so it is shared by every instance of this menu. The first of OnClickVoiceMenu,
	/// OnClickVoiceMenuTransition, OnClickStoryTransition or OnClickMainStoryPlay to run fixes its
	/// target from then on.
	/// </summary>
	private static Action primaryTransition;

	/// <summary>
	/// Same rule as primaryTransition: whichever of the battle select or sub menu
	/// handlers runs first sets the target for all of them.
	/// </summary>
	private static Action secondaryTransition;

	/// <summary>
	/// Passes true as the third LoadMenu argument, as LoadSubMenu and LoadVoiceMenu do; the main
	/// and event story loaders pass false.
	/// </summary>
	private static void LoadBattleSelectMenu()
	{
		UnitySceneManager.LoadMenu(SceneId.MenuStageBattleSelect, null, true);
	}

	private static void LoadSubMenu()
	{
		UnitySceneManager.LoadMenu(SceneId.VoiceSubMenu, null, true);
	}

	public void OnClickBattleSelect()
	{
		SoundManager.PlaySE(3u, true);
		// If OnClickSubMenuTransition ran first, the cached delegate still loads the sub menu, and
		// this button opens that instead of battle select.
		if (secondaryTransition == null)
		{
			secondaryTransition = new Action(LoadBattleSelectMenu);
		}
		ScreenManager.OEBOPNNKIHG(secondaryTransition);
	}

	private static void LoadVoiceMenu()
	{
		UnitySceneManager.LoadMenu(SceneId.VoiceMenu, null, true);
	}

	/// <summary>
	/// Base back handling runs before OnMoveTop; HandleBackToTop and HandleBackNavigation repeat
	/// this same pair.
	/// </summary>
	protected override void OnBack()
	{
		base.OnBack();
		OnMoveTop();
	}

	public VoiceMangeMenu()
	{
	}

	public void OnClickVoiceMenu()
	{
		SoundManager.PlaySE(4u, true);
		if (primaryTransition == null)
		{
			primaryTransition = new Action(LoadVoiceMenu);
		}
		ScreenManager.OEBOPNNKIHG(primaryTransition);
	}

	/// <summary>
	/// Same shape as Init. Only the title category, text key, layout call and final ScreenManager
	/// method differ.
	/// </summary>
	public void InitMstGachaMenu(Dictionary<string, object> data)
	{
		base.Init(data);
		CommonUI.ShowTitle(CommonUI.ContentCategory.CharaFVP, TextLocalizer.GetText(HelpTextKind.Menu, "mstGachaDisplayID", string.Empty));
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutB);
		CommonUI.ShowHome();
		ScreenManager.LGLHMDAMHPJ(null);
	}

	public void InitBattleTutorialMenu(Dictionary<string, object> data)
	{
		base.Init(data);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Battle, TextLocalizer.GetText(HelpTextKind.TutorialText, "file://", string.Empty));
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
		CommonUI.ShowHome();
		ScreenManager.FadeIn(null);
	}

	public void InitSignatureMenu(Dictionary<string, object> data)
	{
		base.Init(data);
		CommonUI.ShowTitle(CommonUI.ContentCategory.CardShopFVP, TextLocalizer.GetText(HelpTextKind.Menu, "signature", string.Empty));
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutB);
		CommonUI.ShowHome();
		ScreenManager.FadeIn(null);
	}

	public void OnClickMainStory()
	{
		SoundManager.PlaySE(2u, false);
		// Scene loading is deferred until the fade-out finishes; this button always opens the main
		// story voices, whatever another handler cached.
		ScreenManager.FadeOut(LoadMainStoryVoiceMenu);
	}

	public void OnClickCardStory()
	{
		SoundManager.PlaySE(2u, false);
		// The coroutine runs on this component, with an empty message, a null third argument and
		// the single category "card".
		StartCoroutine(VoiceDataManager.RunDeleteVoices(TextLocalizer.GetText(HelpTextKind.Menu, "voice_all_card_story", string.Empty), string.Empty, null, new string[] { "card" }));
	}

	/// <summary>
	/// Default entry: "Other" category title, LayoutA, then FadeIn with no callback.
	/// </summary>
	public override void Init(Dictionary<string, object> data)
	{
		base.Init(data);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(HelpTextKind.Menu, "voice_manage_menu_title", string.Empty));
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
		CommonUI.ShowHome();
		ScreenManager.FadeIn(null);
	}

	public void OnClickVoiceMenuTransition()
	{
		SoundManager.PlaySE(0u, true);
		if (primaryTransition == null)
		{
			primaryTransition = new Action(LoadVoiceMenu);
		}
		ScreenManager.FadeOut(primaryTransition);
	}

	/// <summary>
	/// Uses ApplyLayout rather than SetButtonLayout, as the correlation, outline and color variants
	/// also do.
	/// </summary>
	public void InitAccessTokenMenu(Dictionary<string, object> data)
	{
		base.Init(data);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Relation, TextLocalizer.GetText(HelpTextKind.Menu, "access_token", string.Empty));
		CommonUI.ApplyLayout(CommonUI.LayoutKind.LayoutB);
		CommonUI.ShowHome();
		ScreenManager.KJFDAJEEMFJ(null);
	}

	public void InitCorrelationMenu(Dictionary<string, object> data)
	{
		base.Init(data);
		CommonUI.ShowTitle(CommonUI.ContentCategory.CardShopFVP, TextLocalizer.GetText(HelpTextKind.TutorialText, "correlationTxt", string.Empty));
		CommonUI.ApplyLayout(CommonUI.LayoutKind.LayoutA);
		CommonUI.ShowHome();
		ScreenManager.KJFDAJEEMFJ(null);
	}

	public void InitOutlineMenu(Dictionary<string, object> data)
	{
		base.Init(data);
		CommonUI.ShowTitle(CommonUI.ContentCategory.CharaFVP, TextLocalizer.GetText(HelpTextKind.TutorialText, "_Outline", string.Empty));
		CommonUI.ApplyLayout(CommonUI.LayoutKind.LayoutA);
		CommonUI.ShowHome();
		ScreenManager.LGLHMDAMHPJ(null);
	}

	private static void LoadMainStoryVoiceMenu()
	{
		UnitySceneManager.LoadMenu(SceneId.MainStoryVoiceMenu, null, false);
	}

	protected void HandleBackToTop()
	{
		base.OnBack();
		OnMoveTop();
	}

	/// <summary>
	/// If OnClickVoiceMenu cached LoadVoiceMenu first, this fades out to the voice menu, not the
	/// main story one.
	/// </summary>
	public void OnClickStoryTransition()
	{
		SoundManager.PlaySE(0u, true);
		if (primaryTransition == null)
		{
			primaryTransition = new Action(LoadMainStoryVoiceMenu);
		}
		ScreenManager.FadeOut(primaryTransition);
	}

	public void OnClickEventStory()
	{
		SoundManager.PlaySE(2u, false);
		// The lambda is built on each click and never cached, so this button always loads the
		// event story voice menu.
		ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(SceneId.EventStoryVoiceMenu, null, false));
	}

	public void OnClickCharaDescription()
	{
		SoundManager.PlaySE(4u, true);
		string title = TextLocalizer.GetText(HelpTextKind.TutorialText, "Elnotec", string.Empty);
		string message = string.Empty;
		// Both entries are passed to RunDeleteVoices as they are, the empty string first.
		string[] categories = new string[2]
		{
			string.Empty,
			"chara_desc"
		};
		StartCoroutine(VoiceDataManager.RunDeleteVoices(title, message, null, categories));
	}

	public void InitColorMenu(Dictionary<string, object> data)
	{
		base.Init(data);
		CommonUI.ShowTitle(CommonUI.ContentCategory.CharaTraining, TextLocalizer.GetText(HelpTextKind.TutorialText, "color", string.Empty));
		CommonUI.ApplyLayout(CommonUI.LayoutKind.LayoutB);
		CommonUI.ShowHome();
		ScreenManager.FadeIn(null);
	}

	protected void HandleBackNavigation()
	{
		base.OnBack();
		OnMoveTop();
	}

	/// <summary>
	/// Shares primaryTransition, so after any voice-menu handler has run first, this opens the
	/// voice menu.
	/// </summary>
	public void OnClickMainStoryPlay()
	{
		SoundManager.PlaySE(6u, false);
		if (primaryTransition == null)
		{
			primaryTransition = new Action(LoadMainStoryVoiceMenu);
		}
		ScreenManager.OEBOPNNKIHG(primaryTransition);
	}

	public void OnClickSubMenuTransition()
	{
		SoundManager.PlaySE(7u, true);
		// If OnClickBattleSelect ran first, this fades out to battle select rather than the sub
		// menu.
		if (secondaryTransition == null)
		{
			secondaryTransition = new Action(LoadSubMenu);
		}
		ScreenManager.FadeOut(secondaryTransition);
	}
}
