/*
 * Drives the start-of-game sequence: new-user registration, the short resource download with
 * master-data reload, the login request, and the choice of the first scene after login.
 * Registration stores a caller-supplied handler, and the registration response hands it the filled
 * GameOptionData plus a continuation that ends in a download and the first tutorial.
 * StartDownloadFlow downloads first only while the ShortDownloading preference is 0, then logs in.
 * The login response then picks exactly one destination, checking the resume-download flag, the
 * tutorial state, a pending battle and the mission, tips and login-bonus flags in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameFlowController
{
    /// <summary>
    /// Set by RegisterLoginHandler and read only in OnUserRegistResponse, so it must be assigned
    /// before the registration request returns; a newer registration call replaces it.
    /// </summary>
    private static Action<GameOptionData, Action> userRegistHandler = null;

    /// <summary>
    /// Stores the handler first, then shows the registration popup, whose submit callback sends the
    /// entered name, nickname and birthday to the server.
    /// </summary>
    public static void RegisterLoginHandler(Action<GameOptionData, Action> handler)
    {
        userRegistHandler = handler;
        string title = TextKeys.GFCEFINPODE;
        PopupManager.ShowPopupUserRegist(title, delegate (string userName, string nickname, string birthday)
        {
            SendUserRegist(userName, nickname, birthday);
        });
    }

    /// <summary>
    /// Example: on a fresh install the preference reads 0, so resources are downloaded and master
    /// data reloaded before login; ReloadMasterData then stores 1, so later calls go straight to
    /// SendUserLogin.
    /// </summary>
    public static void StartDownloadFlow(Action onFinished = null)
    {
        if (PlayerPrefsHelper.GetIntPref(PrefKey.ShortDownloading, 0) == 0)
        {
            DownloadResources(delegate { SendUserLogin(onFinished); });
        }
        else
        {
            SendUserLogin(onFinished);
        }
    }

    /// <summary>Asks the player to confirm the download (the download-start popup), then goes on.</summary>
    public static void ConfirmDownload(Action onConfirmed)
    {
        PopupManager.PopupDLStart(onConfirmed);
    }

    public static void StartResourceDownload(Action onComplete)
    {
        DownloadResources(onComplete);
    }

    /// <summary>
    /// The completion callback ignores isSuccess, so the master-data reload and onComplete run
    /// after the download reports back with either result.
    /// </summary>
    private static void DownloadResources(Action onComplete)
    {
        ContentDownloader downloader =
            new ContentDownloader();
        downloader.StartDownload(delegate (bool isSuccess)
        {
            Debug.Log("dlMgr DownloadStartWithListApi");
            // The class is static and not a MonoBehaviour, so the ResourceManager singleton hosts
            // the coroutine.
            SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(ReloadMasterData(onComplete));
        }, UpdateDownloadGauge, ContentDownloader.DownloadMode.Short);
    }

    /// <summary>
    /// Passed to StartDownload as the progress callback; each value is written straight to the
    /// gauge object that ReloadMasterData later hides.
    /// </summary>
    private static void UpdateDownloadGauge(float progress)
    {
        ScreenManager.IKJCHIACAJL.EKMEACJNFBD = progress;
    }

    private static IEnumerator ReloadMasterData(Action onComplete)
    {
        ScreenManager.LoadingSubCount();
        ScreenManager.IKJCHIACAJL.HideGauge();
        ScreenManager.FNOHEOJKIOF = false;
        // Setting this flag is what makes StartDownloadFlow skip the download on later runs.
        PlayerPrefsHelper.SetIntPref(PrefKey.ShortDownloading, 1);
        SoundManager.UninstallMusic();
        SoundManager.InstallMusic(false);
        // Releasing before loading means the reload starts from empty master data; the WaitUntil
        // below holds the coroutine until loading reports completion.
        MasterLoadManager.DataAllRelease();
        MasterLoadManager.DataAllLoad();
        yield return new WaitUntil(MasterLoadManager.IsDataLoadComplete);
        TextLocalizer.GICMAGMDNHH();
        TextLocalizer.DDNHGHNJBED();
        // onComplete runs only after both waits finish, so callers such as the login or the first
        // tutorial see freshly loaded master data and text.
        yield return new WaitUntil(TextLocalizer.GJMJJGEHFAI);
        if (onComplete != null)
        {
            onComplete();
        }
    }

    private static void StartFirstTutorial()
    {
        TutorialManager.Init(102001, null, false);
        TutorialManager.TutorialProcessRun(new object[] { true });
    }

    /// <summary>
    /// The server response is handled by OnUserRegistResponse.
    /// </summary>
    private static void SendUserRegist(string userName, string nickname, string birthday)
    {
        Hashtable parameters = new Hashtable();
        parameters["userNickname"] = nickname;
        parameters["userName"] = userName;
        parameters["appVersion"] = BuildConfig.AppVersionString();
        parameters["deviceCode"] = NumberFormatter.NPKFCPMNKGJ();
        parameters["deviceName"] = DeviceInfo.DeviceModel;
        parameters["deviceVersion"] = DeviceInfo.OperatingSystem;
        parameters["birthday"] = birthday;
        Api.Request("common/userRegist", parameters, OnUserRegistResponse, delegate ()
        {
            return null;
        }, true);
    }

    private static void OnUserRegistResponse(object response)
    {
        // Copies the registered identity into both the stored option data and the live session, so
        // later login requests read it from the option data.
        UserSession.LMMGPNPPDNG();
        UserProfile2 profile = new UserProfile2(response);
        GameOptionData option = UserSession.DFHKOPMBMEE();
        option.GEHIGCPNMJO = profile.UserId;
        option.ECEKGPCMAPN = profile.Nickname;
        option.CENINIPPBBC = profile.UserName;
        option.CNGPEBDMIGG = profile.DownloadVersion;
        option.HOANHPMNBFA = profile.LoginHash;
        option.PFJPBIAKKIA = profile.Password;
        option.ELGDFDAPFBN = profile.PlayerId;
        UserSession.UserId = profile.UserId;
        UserSession.PEAHOKJANEH = profile.UserName;
        UserSession.GCDIACBAGCN = profile.Nickname;
        UserSession.PJMAGFNDHMB = profile.DownloadVersion;
        // Without a stored handler, registration ends here with the data saved but no push setup,
        // download or tutorial.
        if (userRegistHandler != null)
        {
            // The continuation passed to the handler sets up push notifications, asks the player
            // to confirm the download, and sends the tracking events; confirming downloads
            // resources and then starts the first tutorial.
            userRegistHandler(option, delegate ()
            {
                SingletonMonoBehaviour<LocalPushManager>.Instance.PushInit();
                SingletonMonoBehaviour<NativeAttachManager>.Instance.SendPushRegistPushToken();
                PopupManager.PopupDLStart(delegate ()
                {
                    DownloadResources(StartFirstTutorial);
                });
                AppsFlyerTracker.ApplyCustomerIdOnBoot();
                AppsFlyerTracker.SendPurchaseEvent(AppsFlyerTracker.TrackedEvent.af_accountmake, string.Empty);
                AppsFlyerTracker.SendPurchaseEvent(AppsFlyerTracker.TrackedEvent.af_charactormake, string.Empty);
            });
        }
    }

    /// <summary>
    /// The user ID comes from the stored option data, which OnUserRegistResponse filled for a new
    /// user.
    /// </summary>
    private static void SendUserLogin(Action onFinished)
    {
        Hashtable parameters = new Hashtable();
        parameters["userID"] = UserSession.DFHKOPMBMEE().GEHIGCPNMJO;
        parameters["appVersion"] = BuildConfig.AppVersionString();
        parameters["masterVersion"] = UserSession.IKHHDOEGDKI;
        parameters["devicePushToken"] = string.Empty;
        parameters["deviceVersion"] = DeviceInfo.OperatingSystem;
        // onFinished is called only from the fourth argument here, never from OnUserLoginResponse.
        Api.Request("common/userLogin", parameters, OnUserLoginResponse, delegate ()
        {
            if (onFinished != null)
            {
                onFinished();
            }
            return null;
        }, true);
    }

    /// <summary>
    /// Restores session fields from the stored option data and sets up push before any scene
    /// decision.
    /// </summary>
    private static void OnUserLoginResponse(object response)
    {
        GameOptionData option = UserSession.DFHKOPMBMEE();
        UserSession.UserId = option.GEHIGCPNMJO;
        UserSession.PEAHOKJANEH = option.CENINIPPBBC;
        UserSession.GCDIACBAGCN = option.ECEKGPCMAPN;
        UserSession.PJMAGFNDHMB = option.CNGPEBDMIGG;
        SingletonMonoBehaviour<NativeAttachManager>.Instance.SendPushRegistPushToken();
        SingletonMonoBehaviour<LocalPushManager>.Instance.PushInit();
        // An interrupted resource download takes priority: the game goes back to the Download
        // scene and no login response data is read.
        if (PlayerPrefsHelper.GetIntPref(PrefKey.ResourcesDownloading, 0) == 1)
        {
            ScreenManager.FadeOut(delegate ()
            {
                UnitySceneManager.LoadScene(AppState.Download, null, true);
            });
            return;
        }

        AppsFlyerTracker.ApplyCustomerIdOnBoot();
        DataReader reader = new DataReader(response);
        uint loginBonusFlag = reader.GetValue<uint>("isLoginBonusFlg");
        uint comeBackBattleId = reader.GetValue<uint>("battleComeBackID");
        int tutorialProgress = reader.GetValue<int>("tutorialProgress");
        List<bool> dialogTutorialProgress = reader.GetBoolsFromCommaOnes("dialogTurtorialProgress");
        bool beginnerMissionFlag = reader.ReadBoolFlagC("beginnerMissionFlg");
        bool downloadTipsFlag = reader.ReadBoolFlagC("");

        // Tutorial state must be initialised from the response before IsNotEnded is checked below.
        TutorialManager.Init(tutorialProgress, dialogTutorialProgress.ToArray(), beginnerMissionFlag);

        // Only the first matching branch runs, in this precedence: unfinished tutorial, pending
        // comeback battle, beginner missions not flagged, tips download, then login bonus 0 or 1;
        // any other bonus value starts no scene change here.
        if (TutorialManager.IsNotEnded)
        {
            TutorialManager.TutorialProcessRun(new object[] { "true" });
        }
        else if (comeBackBattleId > 0u)
        {
            RequestResumeBattle(comeBackBattleId);
        }
        else if (!beginnerMissionFlag)
        {
            Dictionary<string, object> sceneParams = new Dictionary<string, object>();
            sceneParams.Add("open_menu", SceneId.MissionBeginner);
            ScreenManager.FadeOut(delegate ()
            {
                UnitySceneManager.LoadScene(AppState.MainMenu, sceneParams, false);
            });
        }
        else if (downloadTipsFlag)
        {
            Dictionary<string, object> sceneParams = new Dictionary<string, object>();
            sceneParams.Add("open_menu", SceneId.MissionBeginner);
            sceneParams["dlType"] = 4;
            sceneParams["tipsType"] = DownloadMenu.DownloadCategory.Chara;
            ScreenManager.FadeOut(delegate ()
            {
                UnitySceneManager.LoadScene(AppState.Download, sceneParams, false);
            });
        }
        else if (loginBonusFlag == 0u)
        {
            ScreenManager.FadeOut(delegate ()
            {
                UnitySceneManager.LoadScene(AppState.MainMenu, null, false);
            });
        }
        else if (loginBonusFlag == 1u)
        {
            ScreenManager.FadeOut(delegate ()
            {
                UnitySceneManager.LoadMenu(SceneId.LoginBonus, null, false);
            });
        }
    }

    /// <summary>
    /// The fetched game data is not used; the response only triggers the resume popup, which gets
    /// the battle ID and LoadResumedBattle as its callback.
    /// </summary>
    private static void RequestResumeBattle(uint battleId)
    {
        Hashtable parameters = new Hashtable();
        parameters["userID"] = UserSession.UserId;
        Api.Request("common/getUserGameData", parameters, delegate (object gameData)
        {
            TextKeys2.ShowResumeBattlePopup(battleId, LoadResumedBattle, null);
        }, (Func<IEnumerator>)null, true);
    }

    /// <summary>
    /// The battle type selects the scene-parameter key under which the battle data is passed, for
    /// example PvP gives "pvpBattleData".
    /// </summary>
    private static void LoadResumedBattle(uint battleType, object battleData)
    {
        string dataKey = string.Empty;
        switch ((BuildConfig.BattleMode)(int)battleType)
        {
            case BuildConfig.BattleMode.Normal:
                dataKey = "battleData";
                break;
            case BuildConfig.BattleMode.PvP:
                dataKey = "pvpBattleData";
                break;
            case BuildConfig.BattleMode.Coop:
                dataKey = "coopBattleData";
                break;
        }

        Dictionary<string, object> sceneParams = new Dictionary<string, object>();
        sceneParams.Add(dataKey, battleData);
        ScreenManager.FadeOut(delegate ()
        {
            UnitySceneManager.LoadScene(AppState.Battle, sceneParams, true);
        });
    }
}
