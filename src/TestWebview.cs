/*
 * On scene start, opens a webview popup from the configured prefab, then asks the webview manager
 * to load a fixed URL.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Webviewテスト
/// </summary>
public class TestWebview : MonoBehaviour {

    void Start () 
    {
        WebviewManager.Instance.CreatePopup("Title", BuildConfig.WebviewPrefabPath, null, () => {});

        WebviewManager.Instance.LoadUrl("https://www.google.co.jp/", null);
    }
}
