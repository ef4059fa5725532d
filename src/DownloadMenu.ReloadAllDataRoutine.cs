/*
 * Reloads music, master data and localized text after a download, waiting for each load before
 * starting the next, then invokes the completion callback one second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// DLダウンロード画面
/// </summary>
public partial class DownloadMenu : MonoBehaviour
{
    private IEnumerator ReloadAllDataRoutine()
    {
        // マスターデータロード開始
        UpdateDownloadPercentageSimple(1f);

        isVisible = false;
        // A value of -2 hands screen sleep back to the device's system setting.
        Screen.sleepTimeout = -2;
        SoundManager.UninstallMusic();
        SoundManager.InstallMusic(false);
        // Releasing first means the following load starts from empty master data.
        MasterLoadManager.DataAllRelease();
        MasterLoadManager.DataAllLoad();
        yield return new WaitUntil(MasterLoadManager.IsDataLoadComplete);

        // アセットデータロード開始
        TextLocalizer.GICMAGMDNHH();
        TextLocalizer.DDNHGHNJBED();
        yield return new WaitUntil(TextLocalizer.GJMJJGEHFAI);

        // ゲーム本編待ち
        yield return new WaitForSeconds(1f);

        if (onDownloadDone != null)
        {
            onDownloadDone();
        }
    }
}
