using System;
using System.Collections;
using UnityEngine;

public class Boot : MonoBehaviour
{
	private void Start()
	{
		UserSession.Load();
		// Save data is reset on every launch, right after the session is loaded.
		UserSession.GetSaveData().Reset();
		LocalPushManager.DeleteLocalNotification();
		// Start opens the title screen only for Release or InReview. In other environments the
		// boot screen stays up until a button handler moves on.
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
		// Only status 1 means in review. Any other value, including 0 or an unknown code, is
		// treated as Release.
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
		// Environment is set to Release before the request, so it stays Release when the error
		// callback runs, since that callback sets nothing.
		UserSession.Environment = Elnotec.BuildEnvironment.Release;
		Hashtable hashtable = new Hashtable();
		hashtable["userID"] = UserSession.UserId;
		hashtable["appVersion"] = BuildConfig.AppVersionString();
		hashtable["deviceCode"] = BuildConfig.PlatformCode;
		Api.Request("common/checkInReview", hashtable, new Action<object>(this.OnCheckInReview), new Func<IEnumerator>(this.OnCheckInReviewError));
	}

	public void OnBackUpDataDelete()
	{
		string text = NumberFormatter.GetBackupFilePath(BuildConfig.BackupUserSaveFileName);
		if (DataStorage.FileExists(text))
		{
			DataStorage.DeleteFile(text);
		}
	}

	public void OnTitle()
	{
		ScreenManager.DispFadeBoad(true);
		ScreenManager.IsFadeActive = true;
		AppEnvironment.LoadScene("Splash");
	}

	public void OnUserDataDelete()
	{
		// Each save file is checked before deleting, so missing files are skipped and the
		// remaining deletions still run.
		string text = NumberFormatter.GetSaveFilePath(BuildConfig.MainSaveFileName);
		if (DataStorage.FileExists(text))
		{
			DataStorage.DeleteFile(text);
		}
		string text2 = NumberFormatter.GetSaveFilePath(BuildConfig.UserSaveFileName);
		if (DataStorage.FileExists(text2))
		{
			DataStorage.DeleteFile(text2);
		}
		string text3 = NumberFormatter.GetSaveFilePath(BuildConfig.TokenSaveFileName);
		if (DataStorage.FileExists(text3))
		{
			DataStorage.DeleteFile(text3);
		}
		string text4 = NumberFormatter.GetSaveFilePath(BuildConfig.DataConnectSaveFileName);
		if (DataStorage.FileExists(text4))
		{
			DataStorage.DeleteFile(text4);
		}
		string text5 = NumberFormatter.GetSaveFilePath(BuildConfig.ServerSaveFileName);
		if (DataStorage.FileExists(text5))
		{
			DataStorage.DeleteFile(text5);
		}
		// Preferences are cleared only after all five save files.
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
		string text = NumberFormatter.GetDownloadDirectoryPath();
		if (DataStorage.DirectoryExists(text))
		{
			Debug.Log("DLディレクトリ削除完了");
			DataStorage.DeleteDirectory(text);
			// The ShortDownloading preference is reset only when the download directory existed
			// and was removed.
			PlayerPrefsHelper.SetIntPref(PrefKey.ShortDownloading, 0);
			PopupManager.ShowPopupCommonConfirmMessage(string.Empty, "DLファイルを削除しました。\nタイトルで必ずデータ修復を行ってください。", null, true);
			return;
		}
	}
}
