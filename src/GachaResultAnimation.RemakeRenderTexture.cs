/*
 * Releases the shared render texture and destroys its singleton owner's GameObject before loading
 * a result menu, and plays timed sequences of sound effects from coroutines. The two rebuild
 * methods differ only in the target scene and the boolean passed to LoadMenu.
 */
using System.Collections.Generic;
using UnityEngine.Events;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public partial class GachaResultAnimation : BaseMenu
{
    void RemakeRenderTexture()
    {
        // The menu is loaded with an empty parameter dictionary.
        Dictionary<string, object> dic = new Dictionary<string, object>();
        RenderTextureCreate.DeleteRenderTexture();
        Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
        UnitySceneManager.LoadMenu(SceneId.TenStockDrawResultMenu, dic, false);
        return;
    }

    void RemakeRenderTextureNormal()
    {
        Dictionary<string, object> dic = new Dictionary<string, object>();
        RenderTextureCreate.DeleteRenderTexture();
        Destroy(SingletonMonoBehaviour<RenderTextureCreate>.Instance.gameObject);
        UnitySceneManager.LoadMenu(SceneId.GachaResultMenu, dic, true);
        return;
    }

    /// <summary>
    /// Delays add up, so sounds 1016, 1017 and 1018 play about 0.2, 0.4 and 0.5 seconds after
    /// start.
    /// </summary>
    IEnumerator Sound1()
    {
        yield return new WaitForSeconds(0.2f);
        SoundManager.PlaySE(1016);
        yield return new WaitForSeconds(0.2f);
        SoundManager.PlaySE(1017);
        yield return new WaitForSeconds(0.1f);
        SoundManager.PlaySE(1018);
        yield break;
    }

    /// <summary>
    /// Sound 1015 plays at once, then 1016, 1017, 1018 and 1019 follow at about 1.5, 2.0, 2.1 and
    /// 2.9 seconds.
    /// </summary>
    IEnumerator Sound2()
    {
        SoundManager.PlaySE(1015);
        yield return new WaitForSeconds(1.5f);
        SoundManager.PlaySE(1016);
        yield return new WaitForSeconds(0.5f);
        SoundManager.PlaySE(1017);
        yield return new WaitForSeconds(0.1f);
        SoundManager.PlaySE(1018);
        yield return new WaitForSeconds(0.8f);
        SoundManager.PlaySE(1019);
        yield break;
    }
}
