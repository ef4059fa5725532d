/*
 * Drives the title screen: Start fills the version and user-ID labels from the stored account,
 * picks a title voice, enables the title animation and fades in. After the fade, OnFadeInFinish
 * starts the BGM, registers the back key, waits for the animation to pass its threshold and then
 * plays the voice. Playing the voice sets isActiveTitleVoice, which gates OnClickGameStart. A
 * start tap goes to download when a user key was stored, to backup restore when backup data
 * exists, and otherwise to terms of service and then a register, login and user-data sequence run
 * by StoryVoiceRoutine.
 */
using System.Collections;
using System.IO;
using Elnotec;
using UnityEngine;
using UnityEngine.UI;

public class TitleMenu : BaseMenu
{
    //==============================
    // Public or SerializeField variable
    //==============================
    // バージョン表示ラベル
    [SerializeField]
    private Text m_AppVersionLbl;
    // ユーザーIDラベル
    [SerializeField]
    private Text m_UserIdLbl;
    // 再ダウンロードボタン
    [SerializeField]
    private GameObject m_RedownloadButton;
    // タイトルアニメーター
    [SerializeField]
    private Animator m_TitleAnim;
    // データ引継ぎボタン
    [SerializeField]
    private GameObject m_DataSettingBtn;
    // お問い合わせボタン
    [SerializeField]
    private GameObject m_ContactBtn;
    // タッチスタート
    [SerializeField]
	private Image m_TouchStartObj;

    //==============================
    // Private variable
    //==============================
    // タイトルアニメーション終了判定の閾値
    private const float TitleAnimEndTime = 0.4f;
    // タイトル音声キューシート名のフォーマット
    private const string TitleVoiceSheetFormat = "ElnotecMV_{0}";
    // タイトルアニメーションステートのハッシュ
    private readonly int TitleAnimStateHash = Animator.StringToHash("Base Layer.Title");
    // 保存済みユーザーキー
    private string GuestIdLogin = string.Empty;
    // タイトル音声名
    private string _titleVoice = string.Empty;
    // タイトル音声アクティブフラグ
    private bool isActiveTitleVoice = false;
    // タイトル音声ファイル存在フラグ（存在すればボイス名で再生、なければSEとして再生）
    private bool _isHardCodeTitleVoice = false;
    // 開始ボタン画像アクティブフラグ
    private bool isTouchStartActive = false;

    // バトルモード
    public enum BattleMode
    {
        NONE = 0,
        BATTLE = 1,
        PVP_BATTLE = 2,
        EVENT_BATTLE = 3,
    }

    //==============================
    // Method
    //==============================
    void Start()
    {
        // このシーンが最初に起動されてるならここで初期化
        ScreenManager.IsInitialScreen = false;
        // お問い合わせボタン存在フラグ
        this.m_ContactBtn.SetActive(UserSession.Environment != Elnotec.BuildEnvironment.InReview);
        // アプリバージョンテキスト設定
        this.m_AppVersionLbl.text = string.Format(TextKeys.APP_VERSION, BuildConfig.AppVersionString());

		// ユーザー情報取得で上手く取れてれば
		string userKey = UserSession.GetAccount().UserKey;
		// With an empty key, GuestIdLogin stays empty, so OnClickGameStart later takes the
		// backup-restore or terms branch instead of going straight to download.
		if (!string.IsNullOrEmpty(userKey))
		{
            // ユーザーIDは表示する
			this.m_UserIdLbl.gameObject.SetActive(true);
			this.m_UserIdLbl.text = string.Format(TextKeys.USER_ID, UserSession.GetAccount().DisplayId);
            // 取得できた情報は格納して
            this.GuestIdLogin = userKey;
            // UserId is set here, before any start flow runs; the restore path sets it later in
            // TermsRoutine.
            UserSession.UserId = UserSession.GetAccount().Id;
            // 再ダウンロードボタンを表示する
            this.m_RedownloadButton.SetActive(true);
        }
		else
		{
            // 取得できない場合はIDを表示しない
			this.m_UserIdLbl.gameObject.SetActive(false);
            // 再ダウンロードボタンも表示しない
            this.m_RedownloadButton.SetActive(false);
		}

        // 共通UIを非表示
        CommonUI.Hide();

        // タイトル音声ファイルがインストールされているか
        string soundDir = Path.Combine(NumberFormatter.GetDataRootPath(), "sound");
        // This one check decides two things: which voice sheet is installed below, and whether
        // OnFadeInFinish plays _titleVoice with PlayVoiceName or with PlaySE.
        this._isHardCodeTitleVoice = DataStorage.FileExists(
            Path.Combine(soundDir, "ElnotecMV_00.acb")
        );

        // 音声ファイルがあるなら
        if (_isHardCodeTitleVoice)
        {
            // ストーリーボイスを入れ替える
            SoundManager.UninstallStoryVoice();
            // The format gives "ElnotecMV_00", the same sheet name whose .acb file was just
            // checked.
            SoundManager.InstallStoryVoice(string.Format(TitleVoiceSheetFormat, "00"), null);

            // 初期値を設定
            this._titleVoice = BuildConfig.DefaultStoryId;

            // キャラクターから絞り込むようデータ準備
            CharaMaster[] charas = MasterTable<CharaMaster>.GetAll();
            // If the table is null, _titleVoice keeps DefaultStoryId.
            if (charas != null)
            {
                // ランダム選択を行って
                int setTitleVoiceIdx = Random.Range(0, charas.Length);
                // Random.Range with int arguments excludes the upper bound, so 5 characters give
                // an index from 0 to 4.
                uint rndCharaId = charas[setTitleVoiceIdx].CharaId;
                CharaMessage[] vdMst = MasterTable<CharaMessage>.GetAll();
                if (vdMst != null)
                {
                    // The first message matching the chosen character and type wins; if none
                    // matches, the default id set above is kept.
                    for (int idx = 0; idx < vdMst.Length; ++idx)
                    {
                        // キャラとメッセージ種別が一致するなら、セットして抜ける
                        if (vdMst[idx].CharaId == rndCharaId && vdMst[idx].MessageType == 15)
                        {
                            _titleVoice = vdMst[idx].VoiceFileName;
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            // Without the file, the default id is played later as a sound effect, not as a named
            // voice.
            _titleVoice = BuildConfig.DefaultStoryId;
        }

        // タイトルアニメーション再生
        this.m_TitleAnim.enabled = true;
        // タイトルフェードイン
        ScreenManager.FadeIn(this.OnFadeInFinish);
    }

    private void Update()
    {
        // Recomputed every frame, so the start image reacts as soon as a popup opens or closes, or
        // offline mode changes.
        var isActive = PopupManager.OpenPopupCount > 0 || ScreenManager.IsPopup || Api.IsOfflineMode;
        // ポップアップ表示中などは
        // 開始ボタン画像を非アクティブにする
        if (isActive)
        {
            // isTouchStartActive records the state last applied, so the Image is only touched when
            // the state changes, not on every frame.
            if (this.isTouchStartActive)
            {
                this.m_TouchStartObj.enabled = false;
                this.isTouchStartActive = false;
            }
		}
        else
        {
            // The flag starts false, so the first frame with nothing blocking turns the image on.
            if (!this.isTouchStartActive)
            {
                this.isTouchStartActive = true;
                this.m_TouchStartObj.enabled = true;
            }
        }
    }

    // ゲーム開始ボタンタッチイベント
    public void OnClickGameStart()
    {
        // タイトル音声の再生前は開始処理を行わない
        if (!this.isActiveTitleVoice) return;

        SoundManager.PlaySE(2u, false);

        // Besides marking a popup as open, this makes Update hide the touch-start image from the
        // next frame.
        ScreenManager.IsPopup = true;

        // ユーザーID保存データがあるか
		if (!string.IsNullOrEmpty(this.GuestIdLogin))
		{
            // あるならダウンロード処理へ
			GameFlowController.StartDownloadFlow(null);
		}
        else if (UserSession.HasBackupData())
        {
            // バックアップデータの復元確認
            PopupManager.ShowPopupData(
                TextKeys.DATA_RESTORE_TITLE,
                TextKeys.DATA_RESTORE_MSG,
                1,
                1,
                this.RestoreBackupData,
                null
                );
        }
        else
        {
            // 利用規約を表示してからログインへ
            PopupManager.ShowPopupTermsOfService(
                () => GameFlowController.RegisterLoginHandler(this.OnLoginStart)
                );
        }
    }

    // お問い合わせボタンタッチイベント
    public void OnClickContact()
    {
        SoundManager.PlaySE(2u, false);
        UserSession.OpenContact();
    }

    // データ修復ボタンタッチイベント
    public void OnClickRepair()
    {
        SoundManager.PlaySE(2u, false);
        PopupManager.ShowPopupData(
            TextKeys.REPAIR_CONFIRM_TITLE,
            TextKeys.REPAIR_CONFIRM_MSG,
            1,
            1,
            this.RepairData,
            null
            );
    }

    // 設定ボタンタッチイベント
    public void OnClickSettings()
    {
        SoundManager.PlaySE(2u, false);
        UserSession.OpenOptionSetting(
            (data, callback) => SingletonMonoBehaviour<MainManager>.Instance.DataSaveCallback(data, callback),
            false
            );
    }

    /// <summary>
    /// タイトルフェードが終わったときのイベント
    /// </summary>
    private void OnFadeInFinish()
    {
        // Runs only after the fade-in, so the BGM, the back-key handler and the voice all start
        // once the screen is visible.
        SoundManager.PlayBGM(BuildConfig.SceneId.Title);

        // The quit-confirm handler is pushed before the back key is unlocked, so an unlocked back
        // key always has this handler to run.
        InputManager.BackKeyEventPush(UserSession.ShowQuitConfirm);
        InputManager.BackKeyEventLock(false);
        // The callback runs only after TitleAnimRoutine sees the animation finish; until then
        // OnClickGameStart returns early.
        this.StartCoroutine(this.TitleAnimRoutine(() =>
        {
            // The choice follows the file check in Start, so _titleVoice holds either a voice file
            // name or the default id.
            if (_isHardCodeTitleVoice)
            {
                // 音声ファイルがあるならボイス名で再生
                SoundManager.PlayVoiceName(_titleVoice, null);
            }
            else
            {
                // なければSEとして再生
                SoundManager.PlaySE(
                    _titleVoice, (SoundManager.VoiceCallback)null, false
                    );
            }

            // アクティブフラグをOn
            this.isActiveTitleVoice = true;
        }));
    }

    // 画面を閉じる前に行う
    public override void OnExit()
    {
        // The base exit logic runs first, and only then is the whole title object deactivated.
        base.OnExit();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// バックアップデータ復元
    /// </summary>
    private void RestoreBackupData()
    {
        UserSession.GetAccount().RestoreBackup(this.OnRestoreFinished);
    }

    /// <summary>
    /// バックアップデータ復元結果
    /// </summary>
    private void OnRestoreFinished(bool isSuccess)
    {
        // On success, terms agreement comes next and then the download flow. On failure,
        // confirming the popup registers the same login handler as a brand-new user would get.
        if (isSuccess)
        {
            this.StartCoroutine(this.TermsRoutine());
        }
        else
        {
            PopupManager.ShowPopupData(
                TextKeys.DATA_RESTORE_FAILED_TITLE,
                TextKeys.DATA_RESTORE_FAILED_MSG,
                2,
                2,
                () => GameFlowController.RegisterLoginHandler(this.OnLoginStart),
                null
                );
        }
    }

    /// <summary>
    /// ログイン処理開始
    /// </summary>
    private void OnLoginStart(GameOptionData data, System.Action onComplete)
    {
        this.StartCoroutine(this.StoryVoiceRoutine(data, onComplete));
    }

    /// <summary>
    /// データ修復
    /// </summary>
    private void RepairData()
    {
        // A missing preference reads as 0, so the download confirmation is shown unless the flag
        // was set to a non-zero value.
        if (PlayerPrefsHelper.GetIntPref(PrefKey.ShortDownloading, 0) == 0)
        {
            GameFlowController.ConfirmDownload(this.StartRedownload);
        }
        else
        {
            this.StartRedownload();
        }
    }

    /// <summary>
    /// 再ダウンロード開始
    /// </summary>
    private void StartRedownload()
    {
        SoundManager.PlaySE(2u, false);
        // The list file is deleted before the fade-out, so the Download scene loads without it.
        ContentDownloader.DeleteListFile();
        ScreenManager.FadeOut(() => UnitySceneManager.LoadScene(AppState.Download, null, false));
    }

    // タイトルアニメーションの終了を待つ
    private IEnumerator TitleAnimRoutine(System.Action onFinish = null)
    {
        bool isEnd = false;
        // Polls once per frame with no timeout; onFinish runs only after IsAnimationFinished
        // reports the Title state past TitleAnimEndTime.
        while (!isEnd)
        {
            isEnd = UserSession.IsAnimationFinished(this.m_TitleAnim, this.TitleAnimStateHash, TitleAnimEndTime);
            yield return null;
        }

        if (onFinish != null)
        {
            onFinish();
        }
    }

    // ユーザー登録からデータ取得までを順に行う
    private IEnumerator StoryVoiceRoutine(GameOptionData data, System.Action onComplete)
    {
        // Each request starts only after the previous callback has fired. The callback results are
        // not read here, so the next step runs whatever the outcome.
        bool isRegistDone = false;
        data.RequestRegist(result => isRegistDone = true);
        yield return new WaitUntil(() => isRegistDone);

        bool isLoginDone = false;
        data.RequestLogin(result => isLoginDone = true);
        yield return new WaitUntil(() => isLoginDone);

        bool isUserDataDone = false;
        data.RequestUserData(result => isUserDataDone = true);
        yield return new WaitUntil(() => isUserDataDone);

        // onComplete is the callback passed in by the login handler; it is called only after all
        // three requests have answered.
        onComplete();
    }

    // 規約同意後にダウンロードへ進む
    private IEnumerator TermsRoutine()
    {
        bool isDone = false;
        UserSession.RequestTermsAgreement(result => isDone = true);
        yield return new WaitUntil(() => isDone);

        // The account id is copied only after the agreement callback, then the same download flow
        // starts as for a stored user key.
        UserSession.UserId = UserSession.GetAccount().Id;
        GameFlowController.StartDownloadFlow(null);
    }
}
