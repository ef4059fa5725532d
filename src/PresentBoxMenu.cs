/*
 * Runs the present box screen: Init shows the shared header with a localized title and home
 * button, then hands the list a callback that fades the screen in and clears the fading flag.
 * Going back sets that flag, fades out and loads the main menu.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// プレゼントボックスメニュー
/// </summary>
public class PresentBoxMenu : BaseMenu
{
	#region Constant
	private const string TXT_KEY_TITLE = "menu_prebox_title";	// プレゼントボックス
	#endregion

	#region SerializeField
	[SerializeField, Header("--アトラス")]
	private UnityUIAtlas m_Atlas = null;

	[SerializeField, Header("--プレゼントボックスリスト")]
	private PresentBoxList m_PresentBoxList = null;
	#endregion

	#region Variable
	private EntryLoaderScreen m_PresentBoxData = null;// プレゼントボックスデータ
	#endregion

	#region Public method
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		CommonUI.Show(CommonUI.PageKind.PvPSelect);
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutB);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(TXT_KEY_TITLE, string.Empty));
		CommonUI.ShowHome();

		// The fade-in starts only when the list invokes this callback.
		m_PresentBoxList.Init(this.m_Atlas, delegate ()
		{
			ScreenManager.FadeIn(delegate ()
			{
				ScreenManager.IsFading = false;
			});
		});
	}
	#endregion

	#region Protected method
	protected override void OnBack()
	{
		base.OnBack();

		// Set before fading out; the fade-in callback in Init is what clears it.
		ScreenManager.IsFading = true;
		ScreenManager.FadeOut(delegate ()
			{
				// メインメニューへ
				UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
			});
	}
	#endregion
}
