using System.Collections.Generic;

/// <summary>The MainMenu scene: opens the menu named by "open_menu" (else the home menu) with the scene's arguments.</summary>
public class MainMenuScene : BaseScene
{
	public override void Init(Dictionary<string, object> param)
	{
		base.Init(param);
		UnitySceneManager.LoadMenu(ParamReader.GetValue<SceneId>(param, "open_menu", SceneId.MainMenu), param, true);
		SoundManager.PlayBGM(BuildConfig.SceneId.MainMenu);
	}
}
