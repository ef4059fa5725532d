/*
 * Turns slash-separated messages from the in-game web view or banners into actions: closing the
 * web view, playing a sound effect, setting its title, opening a URL (for game-domain https links,
 * with session tokens added) or moving to another screen. Both entry points feed
 * CatchTransMessageSB, whose switch only records the target state, menu key and options. A single
 * block after the switch then performs any screen move. That move goes through LoadNext, which
 * fades out first if needed, then loads the menu or scene and deletes the web view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アプリケーションレイヤー管理
/// </summary>
public class ApplicationLayerManager
{
    /// <summary>
    /// ゲームのサーバー・Webページのドメイン(トークンを渡してよいホスト)
    /// </summary>
    private const string GAME_DOMAIN = "game.example";

    /// <summary>
    /// webViewからのメッセージをトレース処理するstatic用
    /// </summary>
    public static void WebMediatorTransMessage(WebMediatorMessage message)
    {
        // The message arrives already parsed here, so only its path and args are forwarded.
        CatchTransMessageSB(message.path, message.args);
    }
    
    /// <summary>
    /// webViewからのメッセージをトレース処理するメソッド
    /// </summary>
    public void BannerTransMessage(string rawMessage)
    {
        // The raw string is parsed into path and args first, so the static entry point and this
        // one reach the same handler.
        WebMediatorMessage message = new WebMediatorMessage(rawMessage);
        CatchTransMessageSB(message.path, message.args);
    }
    
    /// <summary>
    /// webViewからのメッセージを結果をBannerに送る
    /// </summary>
    public static void CatchTransMessageSB(string message, Hashtable data = null)
    {
        // Null or empty messages do nothing: no transition, no web view change.
        if (string.IsNullOrEmpty(message))
        {
            return;
        }

        // These only record the choice made by the switch; the actual transition happens once,
        // after the switch.
        bool isScreenMove           = false;                //画面遷移発生：デフォルトはFalse
        AppState                    BannerScene = AppState.None;     //遷移先
        SceneId                     loadMebuKey = SceneId.None;
        Dictionary<string, object>  optionData = new Dictionary<string, object>();
        bool                        isPrimaryKeyOpenMenu = false;

        //バナーから受けた場合と、バナーから中継を受けた場合は同一のメソッド処理を利用する
        //どちらの場合でも、バナーからの返しと同一の遷移を行うため、同一メソッドでの処理
        message = message.TrimStart('/');
        // For example "/load_scene/3/load_menu/7" becomes "load_scene/3/load_menu/7" and splits
        // into four segments. A lone "/" trims to "", so path[0] is empty and the switch is
        // skipped.
        string[] path = message.Split('/');

        if (path.Length >= 1 && !string.IsNullOrEmpty(path[0]))
        {
            switch (path[0])
            {
                case "wevbiew_close":
                {
                    SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
                } break;
                    
                case "se_play":
                {
                    // The sound id is read from the third segment, so "se_play/x/12" plays 12 and
                    // the message needs at least three segments.
                    uint sid = uint.Parse(path[2]);
                    SoundManager.PlaySE(sid, false);
                } break;

                case "set_title":
                {
                    SingletonMonoBehaviour<WebviewManager>.Instance.UpdateTitle(path[2]);
                } break;

                //ストーリー
                case "story":
                {
                    isScreenMove = true;
                    BannerScene = AppState.MainMenu;
                    loadMebuKey = SceneId.StoryMenuSelect;
                } break;

                //読込フローメニュー
                case "load_scene":
                {
                    isScreenMove = true;
                    BannerScene = (AppState)int.Parse(path[1]);
                    // Only a third segment of exactly "load_menu" plus a fourth segment sets a
                    // menu. For "load_scene/3/load_menu/7" that gives AppState 3 with SceneId 7;
                    // "load_scene/3" leaves the menu as None.
                    if (path.Length >= 4 && !string.IsNullOrEmpty(path[2]) && path[2] == "load_menu")
                    {
                        loadMebuKey = (SceneId)int.Parse(path[3]);
                    }
                    isPrimaryKeyOpenMenu = true;
                } break;

                //PVP
                case "menu_pvpbattleselect":
                {
                    isScreenMove = true;
                    BannerScene = AppState.MainMenu;
                    loadMebuKey = SceneId.MenuPvPBattleSelect;
                    isPrimaryKeyOpenMenu = true;
                } break;

                //ガチャ
                case "menu_gacha":
                {
                    isScreenMove = true;
                    BannerScene = AppState.MainMenu;
                    loadMebuKey = SceneId.GachaMenu;
                    // "menu_gacha" alone opens the gacha menu without a display id, while
                    // "menu_gacha/5" stores 5 under gachaDisplayId.
                    if (path.Length >= 2)
                    {
                        optionData["gachaDisplayId"] = uint.Parse(path[1]);
                    }
                    isPrimaryKeyOpenMenu = true;
                } break;

                //スキン選択メニュー
                case "skinshipcardstatus":
                {
                    isScreenMove = true;
                    BannerScene = AppState.MainMenu;
                    loadMebuKey = SceneId.CardSelectBase;
                    optionData["type"] = CardSelectBase.CardSelectMode.SkinShip;
                } break;
                    
                //URLを開く
                case "open_URL":
                {
                        int removeIndex = message.IndexOf("/") + 1;
                        string url = message.Substring(removeIndex);
                        AppEnvironment.OpenUrl(url);
                } break;
                //トークン付きでURLを開く
                case "open_URL_Question":
                {
                    int removeIndex = message.IndexOf("/") + 1;
                    string url = message.Substring(removeIndex);
                    //トークンはゲーム自身のサイト(https)にだけ渡す
                    Uri uri;
                    // Only an absolute https URL whose host is game.example or ends in
                    // ".game.example" passes. "news.game.example" is accepted, but
                    // "mygame.example" fails because the suffix check includes the dot.
                    if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || uri.Scheme != Uri.UriSchemeHttps
                        || (uri.Host != GAME_DOMAIN && !uri.Host.EndsWith("." + GAME_DOMAIN)))
                    {
                        break;
                    }
                    var param = new Hashtable();
                    param["id_token"] = UserSession.DFHKOPMBMEE().CPIJOMHFHGM;
                    param["access_token"] = UserSession.DFHKOPMBMEE().FOPDBKHJDDP;
                    // The two session values go into param under id_token and access_token, and
                    // DirectParameterAdd combines them with the URL before it is opened.
                    string resultUrl = Server.DirectParameterAdd(url, param);
                    AppEnvironment.OpenUrl(resultUrl);
                } break;
                
                //タイトル画面へ遷移
                case "return_title":
                {
                    isScreenMove = true;
                    BannerScene = AppState.Title;
                } break;

                case "menu_coopmain":
                {
                    isScreenMove = true;
                    // The id comes from the second segment, so "menu_coopmain" needs one after it.
                    optionData["id"] = uint.Parse(path[1]);
                    BannerScene = AppState.MainMenu;
                    loadMebuKey = SceneId.MenuCoopMain;
                    isPrimaryKeyOpenMenu = true;
                } break;

                case "menu_unionbattle":
                {
                    isScreenMove = true;
                    optionData["id"] = uint.Parse(path[1]);
                    BannerScene = AppState.MainMenu;
                    loadMebuKey = SceneId.UnionBattleMainMenu;
                    isPrimaryKeyOpenMenu = true;
                } break;

                default:
                    break;
            }
        }

        //変遷する場合のみ遷移待機処理
        if (isScreenMove)
        {
            // Without a UnitySceneManager instance the method returns before the screen reset, so
            // nothing is changed.
            if (!CommonBehaviour<UnitySceneManager>.IsHaveInstance())
            {
                return;
            }

            ScreenManager.Instance.Reset();
            LoadNext(() => { //フェードアウト処理
                // When CheckSceneNo is true the menu is loaded through LoadMenu. Otherwise the
                // menu key travels inside optionData under open_menu for LoadScene.
                if (UnitySceneManager.CheckSceneNo(BannerScene))//メニュー内ならメニュー遷移
                {
                    UnitySceneManager.LoadMenu(loadMebuKey, optionData, isPrimaryKeyOpenMenu);
                }
                else//メニュー外遷移
                {
                    if (loadMebuKey != SceneId.None)
                    {
                        optionData.Add("open_menu", loadMebuKey);
                    }
                    UnitySceneManager.LoadScene(BannerScene, optionData, true);
                }

                //Webviewを閉じる
                SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
            });
        }
    }
    
    /// <summary>
    /// 指定された画面に移動する
    /// </summary>
    private static void LoadNext(Action callback)
    {
        //フェードアウトしていなければ
        if (ScreenManager.IsFadeout() == false)
        {
            //フェードアウトしてから遷移
            ScreenManager.FadeOut(() => {
                // The callback runs only after the fade-out completes, so loading and deleting the
                // web view happen behind the faded screen.
                callback();
            });
        }
        else//直接
        {
            // The screen is already faded out, so the callback runs at once rather than through
            // another FadeOut.
            callback();
        }
    }
}
