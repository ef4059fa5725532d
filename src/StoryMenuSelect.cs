/*
 * Drives the story menu screen, which sends each of its four buttons to a different menu scene.
 * Start hooks the button group's click event to OnSelectStoryMenu. That method casts the clicked
 * index to StoryMenuOption and calls one handler. Each handler plays a sound effect, then starts a
 * fade-out and loads its target scene in a local callback. Init first runs the base setup, then
 * starts a coroutine that sets the shared UI, fades the screen in and may start the tutorial. Back
 * returns to the main menu in the same fade-then-load way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoryMenuSelect : BaseMenu
{
    /// <summary>
    /// ストーリーメニューボタングループ
    /// </summary>
    [SerializeField]
    [Header("--ストーリーメニューボタングループ")]
    private MenuButtonGroup m_StoryMenuGroup;

    /// <summary>
    /// The subscription uses +=, so each run of Start adds one more routing of button indices to
    /// OnSelectStoryMenu.
    /// </summary>
    private void Start()
    {
        this.m_StoryMenuGroup.onClickEvent += this.OnSelectStoryMenu;
    }

    /// <summary>
    /// データの初期化
    /// </summary>
    private IEnumerator InitCoroutine(Dictionary<string, object> hash)
    {
        //------------------ 共通UIのセット ------------------//
        // タイトル設定
        CommonUI.ShowTitle(CommonUI.ContentCategory.Story, TextLocalizer.GetText(HelpTextKind.Menu, "story_menu_select_title", string.Empty));
        // ボタンのレイアウトを変える
        CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutC);
        // 画面上部固定UIのセット
        CommonUI.ShowHome();
        //------------------ (ここまで) ------------------//

        // フェードアウト状態にしておく
        ScreenManager.IsFadeOut = true;
        // The tutorial check waits until this fade-in coroutine finishes, so it only starts once
        // the screen is visible.
        yield return ScreenManager.FadeIn(null);

        // The tutorial gets the Main button's GameObject, found by casting StoryMenuOption.Main to
        // index 0 in the button group.
        if (TutorialManager.IsNotEnded)
        {
            // Main
            TutorialManager.TutorialProcessRun(new object[] { this.m_StoryMenuGroup.GetContent((int)StoryMenuOption.Main).gameObject });
        }
    }

    private void OnSelectStoryMenu(int index)
    {
        // The index from the button group must match the enum values, for example 2 maps to Event;
        // any index outside 0 to 3 reaches default and only logs an error.
        switch ((StoryMenuOption)index)
        {
            // メイン
            case StoryMenuOption.Main:
                this.OnClickMainStory();
                break;
            // カード
            case StoryMenuOption.Card:
                this.OnClickCardStory();
                break;
            // イベント
            case StoryMenuOption.Event:
                this.OnClickEventStory();
                break;
            // スチル
            case StoryMenuOption.Still:
                this.OnClickStill();
                break;
            default:
                Debug.LogError("not applicable");
                break;
        }
    }

    /// <summary>
    /// メインストーリーボタンを押した時の挙動
    /// </summary>
    private void OnClickMainStory()
    {
        SoundManager.PlaySE(2u, false);

        // 編成画面へ遷移
        ScreenManager.FadeOut(ChangeScene);

        // This local function is handed to FadeOut as its callback, so the scene change is tied to
        // the fade instead of running at once.
        void ChangeScene()
        {
            // 編成画面に遷移する
            UnitySceneManager.LoadMenu(SceneId.ArmySelect, null, false);
        }
    }

    /// <summary>
    /// カードストーリーボタンを押した時の挙動
    /// </summary>
    private void OnClickCardStory()
    {
        SoundManager.PlaySE(2u, false);
        // The card select screen receives its mode and the scene to return to through this
        // dictionary, under the keys "type" and "back".
        var hash = new Dictionary<string, object>();
        hash.Add("type", CardSelectBase.CardSelectMode.CardStory);
        hash.Add("back", SceneId.StoryMenuSelect);

        // カード選択画面へ遷移
        ScreenManager.FadeOut(ChangeScene);

        void ChangeScene()
        {
            // カード選択画面に遷移する
            UnitySceneManager.LoadMenu(SceneId.CardSelectBase, hash, false);
        }
    }

    /// <summary>
    /// イベントストーリーボタンを押した時の挙動
    /// </summary>
    private void OnClickEventStory()
    {
        SoundManager.PlaySE(2u, false);

        // イベント選択画面へ遷移
        ScreenManager.FadeOut(ChangeScene);

        void ChangeScene()
        {
            // イベント選択画面に遷移する
            UnitySceneManager.LoadMenu(SceneId.MenuEventSelect, null, false);
        }
    }

    /// <summary>
    /// スチルボタンを押した時の挙動
    /// </summary>
    private void OnClickStill()
    {
        SoundManager.PlaySE(2u, false);

        // スチル画面へ遷移
        ScreenManager.FadeOut(ChangeScene);

        void ChangeScene()
        {
            // スチル画面に遷移する
            UnitySceneManager.LoadMenu(SceneId.MenuStillStory, null, false);
        }
    }

    /// <summary>
    /// Back処理
    /// </summary>
    protected override void OnBack()
    {
        base.OnBack();

        // メニュー画面へ遷移
        ScreenManager.FadeOut(ChangeScene);

        // This transition passes true as the third LoadMenu argument, while every forward
        // transition here passes false.
        void ChangeScene()
        {
            // メインメニュー画面に遷移する
            UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
        }
    }


    /// <summary>
    /// StoryMenuSelectのボタンを表す列挙体
    /// </summary>
    private enum StoryMenuOption
    {
        // メイン
        Main     = 0,
        // カード
        Card     = 1,
        // イベント
        Event    = 2,
        // スチル
        Still    = 3
    }


    /// <summary>
    /// The base Init runs before the coroutine starts, so the base setup is done before the shared
    /// UI is set and the fade-in begins.
    /// </summary>
    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);
        this.StartCoroutine(this.InitCoroutine(hash));
    }
}
