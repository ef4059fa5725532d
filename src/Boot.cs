/*
 * Starting the app loads the user session, resets its save data and clears local notifications,
 * then hands off to the Splash scene when the build environment is Release or InReview. A server
 * check can also set that environment from an in-review status and then go to the title. The other
 * public methods either delete stored save files, preferences or downloaded resources, or switch
 * scenes, several of them raising the fade board first.
 */
using System;
using System.Collections;
using UnityEngine;

public class Boot : MonoBehaviour
{
	private void Start()
	{
		UserSession.Load();
		UserSession.GetSaveData().Reset();
		LocalPushManager.DeleteLocalNotification();
		// In any other environment Start does nothing more, so the app stays on this scene.
		if (UserSession.Environment == Elnotec.BuildEnvironment.Release || UserSession.Environment == Elnotec.BuildEnvironment.InReview)
		{
			this.OnTitle();
			return;
		}
	}

	private void OnCheckInReview(object response)
	{
		DataReader reader = new DataReader(response);
		uint num = reader.GetValue<uint>("in_review_status");
		UserSession.SetInReviewStatus(num);
		// Only a status of exactly 1 means in review; 0, 2 or any other value selects Release.
		if (num == 1u)
		{
			UserSession.Environment = Elnotec.BuildEnvironment.InReview;
		}
		else
		{
			UserSession.Environment = Elnotec.BuildEnvironment.Release;
		}
		this.OnTitle();
	}

	private IEnumerator OnCheckInReviewError()
	{
		yield break;
	}

	private void CheckInReview()
	{
		// Release is set before the request, so it stays in place unless the success callback
		// overwrites it.
		UserSession.Environment = Elnotec.BuildEnvironment.Release;
		Hashtable hashtable = new Hashtable();
		hashtable["userID"] = UserSession.UserId;
		hashtable["appVersion"] = BuildConfig.AppVersionString();
		hashtable["deviceCode"] = BuildConfig.PlatformCode;
		Api.Request("common/checkInReview", hashtable, new Action<object>(this.OnCheckInReview), new Func<IEnumerator>(this.OnCheckInReviewError));
	}

	public void OnBackUpDataDelete()
	{
		string backupPath = NumberFormatter.GetBackupFilePath(BuildConfig.BackupUserSaveFileName);
		if (DataStorage.FileExists(backupPath))
		{
			DataStorage.DeleteFile(backupPath);
		}
	}

	public void OnTitle()
	{
		ScreenManager.DispFadeBoad(true);
		ScreenManager.IsFadeActive = true;
		AppEnvironment.LoadScene("Splash");
	}

	/// <summary>
	/// Each of the five save files is deleted only if it exists, so a missing file is skipped;
	/// after that all PlayerPrefs are cleared.
	/// </summary>
	public void OnUserDataDelete()
	{
		string mainSavePath = NumberFormatter.GetSaveFilePath(BuildConfig.MainSaveFileName);
		if (DataStorage.FileExists(mainSavePath))
		{
			DataStorage.DeleteFile(mainSavePath);
		}
		string userSavePath = NumberFormatter.GetSaveFilePath(BuildConfig.UserSaveFileName);
		if (DataStorage.FileExists(userSavePath))
		{
			DataStorage.DeleteFile(userSavePath);
		}
		string tokenSavePath = NumberFormatter.GetSaveFilePath(BuildConfig.TokenSaveFileName);
		if (DataStorage.FileExists(tokenSavePath))
		{
			DataStorage.DeleteFile(tokenSavePath);
		}
		string dataConnectSavePath = NumberFormatter.GetSaveFilePath(BuildConfig.DataConnectSaveFileName);
		if (DataStorage.FileExists(dataConnectSavePath))
		{
			DataStorage.DeleteFile(dataConnectSavePath);
		}
		string serverSavePath = NumberFormatter.GetSaveFilePath(BuildConfig.ServerSaveFileName);
		if (DataStorage.FileExists(serverSavePath))
		{
			DataStorage.DeleteFile(serverSavePath);
		}
		PlayerPrefsHelper.DeleteAllPrefs();
	}

	public void OnSkinShip()
	{
		ScreenManager.DispFadeBoad(true);
		ScreenManager.IsFadeActive = true;
	}

	public void OnMoveArmySelect()
	{
		ScreenManager.DispFadeBoad(true);
		ScreenManager.IsFadeActive = true;
		UnitySceneManager.LoadScene(AppState.MainMenu, null, false);
	}

	public void OnMoveBattle()
	{
		SceneLoader.LoadSceneByNameIota("MenuBattle");
	}

	public void OnUserResourceDelete()
	{
		// If the download directory does not exist, nothing is deleted, the ShortDownloading
		// preference is left as it is and no popup appears.
		string downloadDirectory = NumberFormatter.GetDownloadDirectoryPath();
		if (DataStorage.DirectoryExists(downloadDirectory))
		{
			Debug.Log("DLディレクトリ削除完了");
			DataStorage.DeleteDirectory(downloadDirectory);
			// Setting ShortDownloading to 0 resets this preference along with the deleted files.
			PlayerPrefsHelper.SetIntPref(PrefKey.ShortDownloading, 0);
			PopupManager.ShowPopupCommonConfirmMessage(string.Empty, "DLファイルを削除しました。\nタイトルで必ずデータ修復を行ってください。", null, true);
			return;
		}
	}
}
