using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Api : SingletonMonoBehaviour<Api>
{
    /// <summary>
    /// Waits until no other alert is open, shows an alert with up to two buttons
    /// and leaves offline mode once it has been closed.
    /// </summary>
    /// <param name="title"></param>
    /// <param name="content"></param>
    /// <param name="okText"></param>
    /// <param name="laterText"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    public static IEnumerator LoginFacebook(string title, string content, string okText, string laterText, Action<int> context)
    {
        // Check once per frame so this alert never opens over another.
        while (PopupAlert.IsOpen)
        {
            yield return null;
        }

        // Null or empty labels are skipped, so the alert gets zero, one or two buttons.
        List<string> buttons = new List<string>();
        if (!string.IsNullOrEmpty(okText))
            buttons.Add(okText);
        if (!string.IsNullOrEmpty(laterText))
            buttons.Add(laterText);
        PopupAlert popup = PopupManager.ShowPopupAlert(title, content, x =>
        {
            if (context != null)
                context(x);
        }, buttons.ToArray());
        PopupManager.SetFrontHierarchy(popup);
        yield return popup.WaitClose();
        // Offline mode is cleared only after the alert closes. Stopping the coroutine earlier
        // leaves it set.
        IsOfflineMode = false;
    }
}
