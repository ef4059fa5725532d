/*
 * Drives an army-selection story menu. Init sets the title, layout and BGM, then requests the
 * story list. The success callback fills each army's chapter and progress texts, fades in, and
 * drives tutorial steps while the tutorial is unfinished. Choosing an army, going back, or the
 * friendship button each fade out and load another menu. The story list cache is deleted when this
 * object is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using System.Linq;

public class ArmySelect : BaseMenu
{
	//------------------------------------
	//　クラス用共通関数/定数
	//------------------------------------
	[Header("--軍選択グループ")]
	[SerializeField]
	private MenuButtonGroup m_ArmyGroup;

	[Header("--章数テキスト")]
	[SerializeField]
	private Text[] m_ChapterNums;

	[Header("--進捗テキスト")]
	[SerializeField]
	private Text[] m_ProgressNums;

	[Header("--アトラス")]
	[SerializeField]
	private UnityUIAtlas m_Atlas;

	void Start ()
	{
		// The handler receives the clicked button's index within the group.
		m_ArmyGroup.onClickEvent += OnClickArmy;
	}

	void OnDestroy(){
		
		StoryListRequester.DeleteCache ();

	}

	private void OnClickArmy(int num){

		//  SE
		SoundManager.PlaySE(2u, false);

		ScreenManager.IsOpenStoryDetail = true;

		Dictionary<string, object> args = new Dictionary<string, object>();
		// The button index is used directly as an index into Armies, so the group's button order
		// must match that list.
		args.Add("select_army_id", UserSession.StoryList.Armies[num].UnionId);

		SceneId nextScene = SceneId.MainStorySelect;
		ScreenManager.FadeOut(() =>
			{
				UnitySceneManager.LoadMenu(nextScene, args, false);
			});
	}

	protected override void OnBack()
	{
		base.OnBack();

		SceneId nextScene = SceneId.StoryMenuSelect;
		ScreenManager.FadeOut(() =>
			{
				UnitySceneManager.LoadMenu(nextScene, null, true);
			});

	}

	//****************************************************
	//　呼び出し時の操作
	//  その画面が呼び出されたときのひよこpost操作
	//****************************************************

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);

		//　タイトル名
		CommonUI.ShowTitle(CommonUI.ContentCategory.Story, TextLocalizer.GetText(HelpTextKind.Menu, "mainstory_menu_title", string.Empty));
		//　ボタンレイアウト
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutC);
		//　ホームボタンを表示
		CommonUI.ShowHome();

		// 進捗更新
		StoryListRequester.GetCacheOrRunAPI(0, OnSuccessStoryList, null);

		//　BGM
		SoundManager.PlayBGM(BuildConfig.SceneId.MainMenu);
	}

	private void OnSuccessStoryList()
	{
		// プレイヤーの軍情報と内容表示
		List<MenuData> player_armies = UserSession.StoryList.Armies;
		// The loop stops at the shorter of Armies and m_ProgressNums, but m_ChapterNums is indexed
		// by the same i, so it needs at least as many entries.
		for (int i = 0; i < player_armies.Count && i < m_ProgressNums.Length; i++)
		{
			List<MenuData.ChapterData> stage_difficulties = player_armies[i].Chapters;
			// Max throws on an empty sequence, so every army needs at least one chapter.
			int max_stage_num = (int)stage_difficulties.Max(c => c.ChapterId);
			m_ChapterNums[i].text = max_stage_num.ToString();

			// A chapter counts as cleared only if all its stories are read; a chapter with no
			// stories counts as cleared, because All returns true on an empty sequence.
			int clear_num = stage_difficulties.Count(c => c.Stories.All(s => s.IsRead == true));
			// 全部クリアするときはステージ数とみなす(念のため)
			clear_num = Mathf.Clamp(clear_num, 0, max_stage_num);
			m_ProgressNums[i].text = clear_num.ToString();
		}
		
		ScreenManager.FadeIn(() => 
		{
			//	チュートリアル用処理 
			if( TutorialManager.IsNotEnded ) 
			{
				// Step id 3 picks button 2; ids of 0 or less pick button 0.
				int num = SingletonMonoBehaviour<TutorialManager>.Instance.CurrentStepId <= 0 ? 0 : ( int )SingletonMonoBehaviour<TutorialManager>.Instance.CurrentStepId - 1;
				TutorialManager.TutorialProcessRun( m_ArmyGroup.GetContent( num ).transform.parent.gameObject );
			}
		});

		//	チュートリアルステップを進める 
		if( TutorialManager.IsNotEnded ) 
		{
			// This runs right after the fade-in starts, not inside its callback.
			SingletonMonoBehaviour<TutorialManager>.Instance.UpdateHeaderAPI() ;
		}

	}

	//*****************************************************
	//　ボタンを押したときの処理
	//*****************************************************
	//	絆mapへ遷移
	public void OnClickFriendShip()
	{
		SoundManager.PlaySE(2u, false);
		Dictionary<string, object> args = new Dictionary<string, object>();
		// This scene is passed as the "back" target for the next menu.
		args.Add("back", SceneId.ArmySelect);
		
		ScreenManager.FadeOut(() =>
			{
				SceneId nextScene = SceneId.MenuStoryCorrelation;
				UnitySceneManager.LoadMenu(nextScene, args, true);
			});
	}

}
