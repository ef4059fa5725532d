/*
 * Opens the menu named by the open_menu parameter, defaulting to the iPhone 5 test menu, and
 * starts main-menu music.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainMenuScene_iphone5 : BaseScene
{
	public override void Init(global::System.Collections.Generic.Dictionary<string,object> param)
	{
		base.Init(param);
		SceneId _ = global::ParamReader.GetValue<SceneId>( param, "open_menu", SceneId.TestIphone5MainMenu );
		global::UnitySceneManager.LoadMenu( _, null, true );
		global::SoundManager.PlayBGM(global::BuildConfig.SceneId.MainMenu);
	}
}
