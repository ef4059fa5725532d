/*
 * Plays a movie full-screen when this menu opens, then fades out and loads the menu named in the
 * init hash. Init stops the BGM, hides the canvas, resolves the file path and starts playback once
 * the fade-in ends. The player's end callback runs MovieEnd, which restores sleep and the canvas
 * before loading the next menu.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;

public class MenuMovie : BaseMenu
{
	[SerializeField, Header("CRIの再生機能")]
	private MoviePlayer m_Player;

	[SerializeField, Header("デフォルト動画名")]
	private string m_DefaltMovie;

	private string EXTENSION = ".usm";

	public override void Init (Dictionary<string, object> hash)
	{
		base.Init (hash);

		SoundManager.StopBGM(false);

		ScreenManager.ScrollEnable(false);
		ScreenManager.Instance.HideCanvas();

		var fileName = hash.GetValue<string>("file_name", string.Empty);

		//戻り先
		var menu = hash.GetValue<SceneId>("next_menu", SceneId.MainMenu);
		var data = hash.GetValue<Dictionary<string, object>>("next_data", null);

		// An empty name falls back to the default movie as set in the inspector; any other name is
		// looked up in the data path's movie folder.
		if(string.IsNullOrEmpty(fileName)){
			fileName = m_DefaltMovie;
		}else{
			fileName = Path.Combine(NumberFormatter.GetDataPath(), "movie/" + fileName);
		}

		// The extension is added only when missing, so "intro" and "intro.usm" resolve to the same
		// file.
		if(!fileName.EndsWith(EXTENSION)){
			fileName += EXTENSION;
		}

		m_Player.Initialize(fileName, ()=>
			{
				MovieEnd(menu, data);
			}, 1.0f);

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		//フェードイン
		ScreenManager.FadeIn(()=>
			{
				m_Player.MovieStart(false);
			});
		
	}

	void MovieEnd(SceneId menu, Dictionary<string, object> hash)
	{
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		ScreenManager.Instance.ShowCanvas();
		//フェードアウト開始
		ScreenManager.FadeOut(()=>{
			UnitySceneManager.LoadMenu(menu, hash, true);
		});
	}
}
