/*
 * Runs a scenario script as a chain of commands for a story scene. Init loads the command list
 * through the master script, loads resources, then starts Run. Run sends each command's Name
 * through Unity's SendMessage to the handler method of the same name. A handler then advances the
 * chain in one of two ways. It may call CommandEnd at once or when its component signals
 * completion. It may instead leave text or item state in Play, so that a player tap
 * (OnTouchTextEria) or auto mode (Update) calls Next. Static members expose the single live
 * instance so other scripts can read the menu's speed-up, auto and open flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class StoryScenario : MonoBehaviour
{
    [SerializeField]
    [Header("--キャラ管理スクリプト")]
    StoryComChara m_ComChara;

    [SerializeField]
    [Header("--背景管理スクリプト")]
    StoryComBack m_ComBack;

    [SerializeField]
    [Header("--エフェクト管理スクリプト")]
    StoryComEffect m_ComEffect;

    [SerializeField]
    [Header("--テキスト管理スクリプト")]
    StoryComText m_ComText;

    [SerializeField]
    [Header("--アイテム管理スクリプト（未使用）")]
    StoryComItem m_ComItem;

    [SerializeField]
    [Header("--音管理スクリプト")]
    StorySound m_ComSound;

    [SerializeField]
    [Header("--シナリオ読み込みスクリプト")]
    StoryMaster m_master;

    [SerializeField]
    [Header("--メニュー管理スクリプト")]
    StoryMenu m_Menu;

    [SerializeField]
    [Header("--タッチエリア")]
    GameObject m_tapArea;

    [SerializeField]
    [Header("--シナリオ終了時表示物")]
    GameObject m_EndObj;

    [SerializeField]
    [Header("--フラッシュ画像")]
    Image m_FlashImage;

    [Header("--セピアエフェクト")]
    [SerializeField]
    UnityStandardAssets.ImageEffects.SepiaTone m_Sepia;

    [SerializeField]
    [Header("--シナリオ終了時表示テキスト")]
    Text m_EndText;

    [SerializeField]
    [Header("--シナリオ終了時表示テキスト動作管理")]
    UtilObjectMove m_EndTextMove;

    /// <summary>
    /// Set in Start; the static helpers below read the menu and text components through it.
    /// </summary>
    static StoryScenario instance;

    string m_scenario_Name = null;                  //各処理で使用するシナリオ基礎データ
    System.Action<bool> m_callback = null;        //終了後に呼ぶコールバック

    List<ScenarioCommand> m_scenario_list = null; //シナリオデータ管理
    /// <summary>
    /// Index of the next command to run. While a handler executes it already equals that handler's
    /// index plus one, because Run increments it before dispatching.
    /// </summary>
    int m_nowCommand_cnt;                           //現在何番目のコマンドを呼んでいるか
    float m_NextWaitTime;                           //テキスト終了後処理の時間
    /// <summary>
    /// Text moves None → Play → End: Next resets it to None, text and item_show set Play, and their
    /// completion callbacks set End.
    /// </summary>
    enum TextState
    {
        None,
        Play,
        End,
    }
    TextState m_TextState;                          //テキスト更新中かどうか管理

    /// <summary>
    /// PlaySpeedUp is only chosen when a voice starts during speed-up; both playing states count as
    /// "not End" for auto and end detection.
    /// </summary>
    enum PlaybackState
    {
        End,
        Play,
        PlaySpeedUp,
    }
    PlaybackState m_VoiceState;                        //ボイス更新中かどうか管理

    /// <summary>
    /// 次シナリオへのリプレイ防止フラグ
    /// </summary>
    bool m_isTouchPeekTime = false;

    /// <summary>
    /// 終了時のシナリオ名が表示するかどうか
    /// </summary>
    bool m_IsEndTextShow = false;

    /// <summary>
    /// 遷移先が決まるシナリオの種類
    /// </summary>
    StoryScene.StoryCategory m_StoryType;

    /// <summary>
    /// シナリオにかかわるものそれぞれのID
    /// </summary>
    uint m_StoryID;

    /// <summary>
    /// シナリオ参照パスのID
    /// </summary>
    uint m_ScenarioPathID;

    /// <summary>
    /// Delays in seconds before the next command after a tap or auto advance: 0.7 normally, 0.1
    /// while speed-up is on (see TouchSpeedUp).
    /// </summary>
    static readonly float DEF_WAIT_TIME = 0.7f;
    static readonly float SPEED_UP_TIME = 0.1f;


    /// <summary>
    /// Registers this component as the static instance, so Init's isTextFull call goes through the
    /// component set here.
    /// </summary>
    void Start()
    {
        instance = this;

        m_VoiceState = PlaybackState.End;
    }

    /// <summary>
    /// Stores the scenario name, callback and the category and IDs used for the scene change at the
    /// end. It hides the text area and takes a key-lock count, then loads the scenario
    /// asynchronously.
    /// </summary>
    public void Init(string _scenario, System.Action<bool> _callback, StoryScene.StoryCategory _type, uint _storyId, uint _id)
    {
        m_scenario_Name = _scenario;
        m_callback = _callback;
        m_NextWaitTime = DEF_WAIT_TIME;
        m_StoryType = _type;
        m_StoryID = _storyId;
        m_ScenarioPathID = _id;
        isTextFull(false);
        ScreenManager.LockKeyCounter.AddCount();
        StartCoroutine(Init());
    }

    /// <summary>
    /// Loads the command list, then resources, then runs the first command, and only after that
    /// releases the screen and key locks.
    /// </summary>
    IEnumerator Init()
    {
        m_scenario_list = new List<ScenarioCommand>();
        bool loadFlag = true;
        m_master.GetScenarioList(m_scenario_Name, (data) =>
            {
                m_scenario_list = data;
                loadFlag = false;
            });
        // GetScenarioList reports through a callback, so the coroutine polls a frame at a time
        // until the callback clears the flag.
        while(loadFlag)
        {
            yield return null;
        }

        // A null list means the scenario could not be loaded. The caller gets true (no scenario)
        // and the buttons are re-enabled, and nothing else runs.
        if(m_scenario_list == null)
        {
            m_callback(true);
            ScreenManager.SetButtonActive(true);
            yield break;
        }

        // Restarts from the first command before resources are loaded and the first Run.
        m_nowCommand_cnt = 0;
        yield return StartCoroutine(LoadResource());
        Run();

        ScreenManager.SetLockActive(false);
        ScreenManager.SetLockKeyActive();
        ScreenManager.SuppressTransition = false;
    }

    /// <summary>
    /// Auto mode advances only when the text has finished and no voice is playing. Next then sets
    /// the text state to None, so this branch fires once per line, not every frame.
    /// </summary>
    void Update()
    {
        //auto
        if (m_Menu.IsAut && ! StoryScenario.IsOpenMenu && m_TextState == TextState.End && m_VoiceState == PlaybackState.End)
        {
            Next(true);
            SoundManager.StopAllVoice();
            m_ComItem.OnTouchTextEnd();
            m_ComChara.EmotionHide();
        }

        // Once every command has been consumed and text and voice are idle, the end indicator is
        // shown.
        if(m_TextState == TextState.End && m_VoiceState == PlaybackState.End && m_scenario_list.Count <= m_nowCommand_cnt)
        {
            m_EndObj.SetActive(true);
        }
    }

    //リソース読み込み
    IEnumerator LoadResource()
    {
        // The list is requested again here and replaces the one from Init before
        // InitializeScenarioAssets runs.
        m_scenario_list = new List<ScenarioCommand>();
        bool loadFlag = false;
        m_master.GetScenarioList(m_scenario_Name, (data) =>
        {
            m_scenario_list = data;
            loadFlag = true;
        });
        while(! loadFlag)
        {
            yield return null;
        }
        yield return StartCoroutine(InitializeScenarioAssets());
    }

    //次の行の処理
    void Run()
    {
        // Running past the last command ends the scenario instead of indexing out of range.
        if (m_scenario_list.Count <= m_nowCommand_cnt)
        {
            ScenarioEnd();
            return;
        }
        ScenarioCommand data = m_scenario_list[m_nowCommand_cnt];
        // Incrementing before dispatch lets handlers capture m_nowCommand_cnt as a token for
        // CommandEnd.
        m_nowCommand_cnt++;
		// SendMessage calls the method whose name equals the command name, such as "text" or
		// "chara_show", with the command's argument dictionary.
		SendMessage (data.Name, data.Arguments);
    }

    //次の行の処理開始
    public void Next(bool wait = false)
    {
        // Resetting the text state here keeps Update's auto check and TextProc from advancing
        // again while the delayed Run is pending.
        m_TextState = TextState.None;
        StartCoroutine(NextRun(wait ? m_NextWaitTime : 0));
    }

    IEnumerator NextRun(float _time)
    {
        yield return new WaitForSeconds(_time);
        Run();

    }

    IEnumerator WaitNextRun(float _waitTime)
    {
        yield return new WaitForSeconds(_waitTime);
        Next(false);
    }

    /// <summary>
    /// Advances only if no other advance has moved the counter since the command started. Example:
    /// chara_show at index 4 captures 5. If a skip has set the counter to the list length before
    /// Show completes, the callback's 5 no longer matches and nothing runs twice.
    /// </summary>
    void CommandEnd(int cmdCnt)
    {
        if (cmdCnt == m_nowCommand_cnt)
        {
            Next(false);
        }
    }

    /// <summary>
    /// Does not call CommandEnd: the chain waits on the End state for a tap or auto mode. Lip sync
    /// stops when the text finishes displaying.
    /// </summary>
    void text(object obj)
    {
        var data = obj as Dictionary<string, object>;

        bool isLipSync = m_ComChara.StartLipSync();
        isTextFull(true);

        m_TextState = TextState.Play;
        m_ComText.Run(data,
            () =>
            {
                m_TextState = TextState.End;
                m_ComChara.StopLipSync();
            },
            isLipSync);
    }

    void text_config(object obj)
    {
        var data = obj as Dictionary<string, object>;
        m_ComText.SetConfigration(data);
        CommandEnd(m_nowCommand_cnt);
    }

    /// <summary>
    /// The voice is handed to the text component to play with the next text. The chain continues at
    /// once, and the voice state blocks auto advance and end detection until VoiceEnd.
    /// </summary>
    void voice(object obj)
    {
        SoundManager.StopAllVoice();

        var data = obj as Dictionary<string, object>;
        string name = data.GetParamValue("storage", string.Empty);
        int cnt = m_nowCommand_cnt;

        m_ComText.SetNextVoice(name, () => { VoiceEnd(); });

        m_VoiceState = IsSpeedUp ? PlaybackState.PlaySpeedUp : PlaybackState.Play;

        CommandEnd(cnt);
    }

    void VoiceEnd()
    {
        m_VoiceState = PlaybackState.End;
    }

    void play_bgm(object obj)
    {
        var data = obj as Dictionary<string, object>;
        m_ComSound.PlayBGM(data);
        CommandEnd(m_nowCommand_cnt);
    }

    void play_se(object obj)
    {
        var data = obj as Dictionary<string, object>;
        int cnt = m_nowCommand_cnt;

        // During speed-up the sound effect is skipped and the command ends immediately; otherwise
        // the chain waits for the effect to finish.
        if (! IsSpeedUp)
        {
            m_ComSound.PlaySE(
                data,
                () => { CommandEnd(cnt); });
        }
        else
        {
            CommandEnd(cnt);
        }
    }

    void stop_se(object obj)
    {
        var data = obj as Dictionary<string, object>;
        m_ComSound.StopSE(data);
        CommandEnd(m_nowCommand_cnt);
    }

    void set_names(object obj)
    {
        var data = obj as Dictionary<string, object>;
        m_ComText.SetName(data.GetParamValue("name", string.Empty));
        m_ComChara.SetSpeakChara(data.GetParamValue("chara", string.Empty));
        CommandEnd(m_nowCommand_cnt);
    }

    void chara_new(object obj)
    {
        CommandEnd(m_nowCommand_cnt);
    }

    void chara_show(object obj)
    {
        var data = obj as Dictionary<string, object>;
        int cnt = m_nowCommand_cnt;

        m_ComChara.Show(data, () => { CommandEnd(cnt); });
    }

    void chara_hide(object obj)
    {
        var data = obj as Dictionary<string, object>;
        int cnt = m_nowCommand_cnt;
        m_ComChara.Hide(data, () => { CommandEnd(cnt); });
    }

    void chara_form(object obj)
    {
        var data = obj as Dictionary<string, object>;
        m_ComChara.ChangeForm(data);
        CommandEnd(m_nowCommand_cnt);
    }

    void chara_face(object obj)
    {
        var data = obj as Dictionary<string, object>;
        m_ComChara.ChangeFece(data);
        CommandEnd(m_nowCommand_cnt);
    }

    void emotion_show(object obj)
    {
        var data = obj as Dictionary<string, object>;
        m_ComChara.EmotionShow(data);
        CommandEnd(m_nowCommand_cnt);
    }

    void bg_new(object obj)
    {
        CommandEnd(m_nowCommand_cnt);
    }

    void bg_show(object obj)
    {
        var data = obj as Dictionary<string, object>;
        int cnt = m_nowCommand_cnt;

        m_ComBack.Show(data, () => { CommandEnd(cnt); }, (check) => 
        {
            //背景が暗くなってたら
            if(check)
            {
                //テキストを暗くする
                m_ComText.SetBrack(check);
            }
        });
    }

    void cg_new(object obj)
    {
        CommandEnd(m_nowCommand_cnt);
    }

    void item_new(object obj)
    {
        CommandEnd(m_nowCommand_cnt);
    }

    void item_show(object obj)
    {
        var data = obj as Dictionary<string, object>;
        m_TextState = TextState.Play;
        m_ComItem.Show(data, () => { m_TextState = TextState.End; });
    }

    void item_hide(object obj)
    {
        m_ComItem.Hide(true);
        CommandEnd(m_nowCommand_cnt);
    }

    void shake(object obj)
    {
        var data = obj as Dictionary<string, object>;
        float _x = data.GetParamValue("x", 0.0f);
        float _y = data.GetParamValue("y", 0.0f);
        float _time = data.GetParamValue("time", 0.0f);
        string _chara = data.GetParamValue("chara", string.Empty);
        bool _bg = data.GetParamValue("bg", false);
        bool _item = data.GetParamValue("item", false);
        bool _balloon = data.GetParamValue("baloon", false);
        bool _isWait = data.GetParamValue("wait", true);

        // With no target named, the balloon and background are shaken and the character target
        // becomes "All".
        if (_chara == string.Empty && !_bg && !_item && !_balloon)
        {
            _balloon = _item = _bg = true;
            _chara = "All";
        }

        // Durations are multiplied by PlaySpeed, which is 1 unless speed-up is on.
        _time *= PlaySpeed;
        if (! string.IsNullOrEmpty(_chara))
        {
            m_ComChara.Shake(_chara ,_x, _y, _time);
        }
        if (_bg)
        {
            m_ComBack.Shake(_x, _y, _time);
        }
        if (_balloon)
        {
            m_ComText.Shake(_x, _y, _time);
            m_Menu.Shake(_x, _y, _time);
        }

        // With wait on, the next command starts 0.1 s after the shake ends, for example 1.1 s for
        // a 1.0 s shake at normal speed; with wait off it starts after a zero-length wait.
        StartCoroutine(WaitNextRun(_isWait ? _time + 0.1f : 0));
    }

    void vibration(object obj)
    {
        var data = obj as Dictionary<string, object>;
        float _time = data.GetParamValue("time", 0.0f);

        _time *= PlaySpeed;
        StartCoroutine(VibrationLoop(_time));

        // The chain does not wait for the vibration; VibrationLoop keeps running alongside later
        // commands.
        CommandEnd(m_nowCommand_cnt);
    }

    /// <summary>
    /// Calls Handheld.Vibrate once per frame until the frame times add up to the duration.
    /// </summary>
    IEnumerator VibrationLoop(float _time)
    {
        float loop = _time;

        while(0 < loop)
        {
            loop -= Time.deltaTime;
            Handheld.Vibrate();
            yield return null;
        }
    }

    void flash(object obj)
    {
        // The tap area is disabled so a tap cannot advance mid-flash; FlashAnim re-enables it when
        // done.
        SetTapAreaActive(false);

        var data = obj as Dictionary<string, object>;
        Color _col = data.GetParamValue("color", Color.white);
        float _in = data.GetParamValue("in_time", 0.5f);
        float _out = data.GetParamValue("out_time", 0.5f);
        float _wait = data.GetParamValue("wait", 1.0f);

        _in *= PlaySpeed;
        _out *= PlaySpeed;
        _wait *= PlaySpeed;

        StartCoroutine(FlashAnim(_in, _out, _wait, _col));
    }

    IEnumerator FlashAnim(float _inTime, float _outTime, float _waitTime, Color _col)
    {
        m_FlashImage.gameObject.SetActive(true);

        m_FlashImage.color = Color.clear;

        float pro = 0.0f;
        Color colTemp = Color.clear;
        while(pro < 1.0f)
        {
            // Progress grows by the frame time over the fade-in time. Example: with 0.5 s at 60
            // fps, each frame adds about 0.033, so the image becomes opaque after about 30 frames;
            // Lerp clamps alpha at 1.
            pro += Time.deltaTime / _inTime;
            colTemp = _col;
            colTemp.a = Mathf.Lerp(0.0f, 1.0f, pro);
            m_FlashImage.color = colTemp;
            yield return null;
        }

        // Sets the exact target colour in case the last frame overshot.
        m_FlashImage.color = _col;

        yield return new WaitForSeconds(_waitTime);

        pro = 0.0f;
        colTemp = Color.clear;
        while (pro < 1.0f)
        {
            pro += Time.deltaTime / _inTime;
            colTemp = _col;
            colTemp.a = Mathf.Lerp(1.0f, 0.0f, pro);
            m_FlashImage.color = colTemp;
            yield return null;
        }
        m_FlashImage.gameObject.SetActive(false);
        SetTapAreaActive(true);

        // The flash advances with Next directly rather than through CommandEnd.
        Next(false);
    }

    void fade_in(object obj)
    {
        var data = obj as Dictionary<string, object>;
        float _time = data.GetParamValue("time", 0.5f);
        Color _col = data.GetParamValue("color", Color.black);

        _time *= PlaySpeed;

        int cnt = m_nowCommand_cnt;
        ScreenManager.FadeIn(_time, _col, () => { CommandEnd(cnt); });
    }

    void fade_out(object obj)
    {
        SetTapAreaActive(false);

        var data = obj as Dictionary<string, object>;
        float _time = data.GetParamValue("time", 0.5f);
        Color _col = data.GetParamValue("color", Color.black);

        _time *= PlaySpeed;

        int cnt = m_nowCommand_cnt;
        ScreenManager.FadeOut(_time, _col, () => { CommandEnd(cnt); });
    }

    void scene_disc(object obj)
    {
        CommandEnd(m_nowCommand_cnt);
    }

    void balloon_active(object obj)
    {
        var data = obj as Dictionary<string, object>;
        isTextFull(data.GetParamValue("active",true));
        CommandEnd(m_nowCommand_cnt);
    }

    void wait(object obj)
    {
        var data = obj as Dictionary<string, object>;
        float _time = data.GetParamValue("time", 0.5f);

        // Advances after the given time, 0.5 s by default; this value is not scaled by PlaySpeed.
        StartCoroutine(WaitNextRun(_time));
    }

    void sepia_on(object obj)
    {
        m_Sepia.enabled = true;
        CommandEnd(m_nowCommand_cnt);
    }

    void sepia_off(object obj)
    {
        m_Sepia.enabled = false;
        CommandEnd(m_nowCommand_cnt);
    }

    void still_new(object obj)
    {
        CommandEnd(m_nowCommand_cnt);
    }

    void effect_show(object obj)
    {
        int cnt = m_nowCommand_cnt;
        m_ComEffect.ShowEffect(obj as Dictionary<string, object>, () => { CommandEnd(cnt); });
    }

    void effect_hide(object obj)
    {
        int cnt = m_nowCommand_cnt;
        m_ComEffect.HideEffect(obj as Dictionary<string, object>, () => { CommandEnd(cnt); });
    }

    void title_show(object obj)
    {
        isTextFull(false);
        SetTapAreaActive(false);
        int cnt = m_nowCommand_cnt;
        m_ComEffect.ShowTitleEfect(obj as Dictionary<string, object>, 
            () => { CommandEnd(cnt); isTextFull(true); SetTapAreaActive(true); });
    }

    void resource_load_chara(object obj)
    {
        // The arguments are wrapped as a single nameless command so the character component's
        // list-based Init can load just this resource.
        List<ScenarioCommand> datas = new List<ScenarioCommand>();
        var data = obj as Dictionary<string, object>;
        ScenarioCommand nData = new ScenarioCommand();
        nData.Arguments = data;
        nData.Name = string.Empty;
        datas.Add(nData);

        int cnt = m_nowCommand_cnt;
        m_ComChara.Init(datas, null, () => { CommandEnd(cnt); });
    }

    void resource_unload_chara(object obj)
    {
        m_ComChara.OnDestroyChara();
        CommandEnd(m_nowCommand_cnt);
    }

    /// <summary>
    /// Shows the end indicator and ends the scenario.
    /// </summary>
    void end(object obj)
    {
        SetEndText(obj);

        m_EndObj.SetActive(true);
        ScenarioEnd();
    }

    void SetEndText(object obj)
    {
        var data = obj as Dictionary<string, object>;
        string _name = data.GetParamValue("name", string.Empty);

        m_EndText.text = _name;

        // The end title is shown later only when a non-empty name was given.
        m_IsEndTextShow = !string.IsNullOrEmpty(_name);
    }

    public void ScenarioEnd(bool _skip = false)
    {
        // If the script's last command is "end", its name is read here too, so a skip that never
        // reaches that command still gets the same end title.
        if(m_scenario_list.Count > 0 && m_scenario_list[m_scenario_list.Count - 1].Name == "end")
        {
            SetEndText(m_scenario_list[m_scenario_list.Count - 1].Arguments);
        }

        //終わりテキストの削除
        m_EndObj.SetActive(false);
        m_Menu.MessageHide(false);

        // The caller's callback and the scene change run only after the screen fade-out completes.
        ScreenManager.FadeOut(() =>
            {
                StartCoroutine(ScenarioEndCoru());
            });

        RenderTextureCreate.DeleteRenderTexture();
    }

    IEnumerator ScenarioEndCoru()
    {
        // Passes false to the caller, unlike the load-failure path in Init, which passes true.
        m_callback(false);
        if (m_IsEndTextShow)
        {
            ScreenManager.SetEndTextActive(true, m_EndText);
            yield return StartCoroutine(ScreenManager.EndTextUpdate());
            ScreenManager.SetEndTextActive(false, m_EndText);
        }
        // The scene to move to is chosen from the category and IDs given to Init.
        ScreenManager.SetSceneType(m_StoryType, m_StoryID, m_ScenarioPathID);

        yield return null;
    }

    void EndCommand()
    {
        m_ComText.OnTouchTextEnd();
        m_ComChara.OnTouchTextEnd();
        m_ComBack.OnTouchTextEnd();
        m_ComItem.OnTouchTextEnd();
        m_ComSound.OnTouchTextEnd();
    }
#region

    /// <summary>
    /// When the menu is in full-screen mode, a tap only goes to the menu and never advances the
    /// story.
    /// </summary>
    public void OnTouchTextEria()
    {
        if (m_Menu.IsFull)
        {
            m_Menu.OnTouchTextEnd();
            return;
        }

        // The peek flag stops a tap from being handled while one is in progress, and an open menu
        // blocks taps.
        if (m_isTouchPeekTime || StoryScenario.IsOpenMenu) return;

        m_Menu.OnTouchTextEnd();
        m_isTouchPeekTime = true;
        // TextProc has no yield before its end, so it runs to completion inside this call and the
        // flag is cleared before StartCoroutine returns.
        StartCoroutine(TextProc());
    }

    IEnumerator TextProc()
    {
        // A tap during text display completes the text; only a tap after the text has ended
        // advances, unless a route-line object is alive, which gets the tap instead.
        if (m_TextState != TextState.End)
        {
            m_ComText.OnTouchTextEnd();
        }
        else if (ComOnBackRouteLine.IsAlive)
        {
            ComOnBackRouteLine.Instance.OnButton();
        }
        else
        {
            // Advances with no delay, unlike auto mode, which uses m_NextWaitTime.
            Next();
            m_ComItem.OnTouchTextEnd();
            m_ComChara.EmotionHide();
        }
        m_isTouchPeekTime = false;
        yield break;
    }

#endregion

    public void TouchMenu()
    {
        m_ComChara.OnTouchMenu();
        m_ComBack.OnTouchTextEnd();

        // IsOpenMenu is read after the menu's state changes, so voices, effects and SE pause when
        // it is open and resume when it is closed.
        if (IsOpenMenu)
        {
            SoundManager.PauseAllVoice();
            SoundManager.PauseAllSE();
            m_ComEffect.Pause();
        }
        else
        {
            SoundManager.ResumeAllVoice();
            SoundManager.ResumeAllSE();
            m_ComEffect.Resume();
        }
    }

    public void ToucnSkip()
    {
        // Moving the counter to the end makes pending CommandEnd callbacks mismatch and any later
        // Run end the scenario.
        m_nowCommand_cnt = m_scenario_list.Count;
        ScenarioEnd(true);
    }

    public void TouchSpeedUp()
    {
        if (m_Menu.IsSpeedUp)
        {
            // Speed-up shortens the advance delay and cuts the current voice; VoiceEnd is called
            // so auto mode is not left waiting on it.
            m_NextWaitTime = SPEED_UP_TIME;

            SoundManager.StopAllVoice();
            VoiceEnd();
        }
        else
        {
            m_NextWaitTime = DEF_WAIT_TIME;
        }
    }

    public void TouchLogShow()
    {
        m_ComText.LogShow(true);
    }

    public void TouchLogHide()
    {
        m_ComText.LogShow(false);
    }

    public void TouchFull()
    {
        m_ComText.TextAreaEnable(!m_Menu.IsFull);
    }

    void SetTapAreaActive(bool _flag)
    {
        m_tapArea.SetActive(_flag);
    }


    public static void isTextFull(bool active)
    {
        // The text area and menu buttons are shown only when the caller wants them and the menu is
        // not in full-screen mode.
        instance.m_ComText.TextAreaEnable(!instance.m_Menu.IsFull && active);
        instance.m_Menu.MenuButtonSetActiev(!instance.m_Menu.IsFull && active);
    }

    public static bool IsSpeedUp
    {
        get
        {
            // Without a live instance the static flags report false.
            if (instance == null)
                return false;

            return instance.m_Menu.IsSpeedUp;
        }
    }

    public static bool IsAut
    {
        get
        {
            if (instance == null)
                return false;

            return instance.m_Menu.IsAut;
        }
    }

    public static float PlaySpeed
    {
        // Durations are multiplied by ScreenSize.ScaleRatio during speed-up and left as they are
        // otherwise.
        get { return IsSpeedUp ? ScreenSize.ScaleRatio : 1; }
    }

    //シナリオ内メニュー実行中かどうか
    public static bool IsOpenMenu
    {
        get
        {
            if (instance == null)
                return false;
            return instance.m_Menu.IsOpen;
        }
    }
}
