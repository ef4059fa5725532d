/*
 * Shows scenario backgrounds and still images on two overlapping UI images, trading the active and
 * inactive roles between them so one can fade out while the other fades in. InitBG or InitCG first
 * loads the sprites named by a command list into a name-keyed table and records each loader key.
 * Show then looks up a name and runs a plain switch, a cross fade, or a coroutine that pans an
 * enlarged copy of the image. Start must run before Show, because it fetches the UtilObjectMove
 * components and sets up the initial image pair. The callback given to Show fires at most once
 * through EndCall, and OnTouchTextEnd drops it when an effect is skipped.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// シナリオ背景制御クラス
/// </summary>
public class StoryComBack : StoryComBase
{
    /// <summary>
    /// Both images must carry a UtilObjectMove. Image 1 starts as the active image and image 2 as
    /// the inactive one, but CrossMove swaps these roles, so either one may be on screen.
    /// </summary>
    [SerializeField]
    private Image m_Image1 = null;		// 動き用
    [SerializeField]
    private Image m_Image2 = null;		// iTween終了後のデータ格納先

    // 背景の一覧
    private Dictionary<string, Sprite> m_bg = new Dictionary<string, Sprite>();
    // ロード完了しているリスト
    private List<ulong> m_uKeyList = new List<ulong>();

    /// <summary>開始状態</summary>
    private enum DisplayState
    {
        // 何もしない
        None,
        // 表示中
        Show,
    }
    /// <summary>
    /// Show sets this to Show once a name is accepted. NomalShow and the cross-fade completion set
    /// it back to None. OnTouchTextEnd only resets the images while it is Show.
    /// </summary>
    DisplayState m_state;

    // 大きさをあげる倍率
    private static readonly float BIG_UP_SIZE = 1.5f;

    // 動かすやつ
    private Image m_ActiveImage;
    // 表示中のやつ
    private Image m_InactiveImage;
    // 適用中のMove
    private UtilObjectMove m_ActiveMove;
    // 非表示のMove
    private UtilObjectMove m_InactiveMove;

    // 終了通知
    private System.Action m_callback;

    // 動きを止めるやつ
    private Coroutine m_MoveCaro;

    /// <summary>
    /// Releases every key still recorded. OnDestroyResouce empties the list, so keys it has already
    /// released are not released again here.
    /// </summary>
    void OnDestroy()
    {
        for (int i = 0; i < m_uKeyList.Count; i++)
        {
            SpriteLoader.ReleaseAsset(m_uKeyList[i]);
        }
    }

    // Use this for initialization
    void Start()
    {
        m_state = DisplayState.None;

        // The pair starts as image 1 active and image 2 inactive; ActiveSet changes it later.
        m_ActiveMove = m_Image1.GetComponent<UtilObjectMove>();
        m_InactiveMove = m_Image2.GetComponent<UtilObjectMove>();

        m_ActiveImage = m_Image1;
        m_InactiveImage = m_Image2;
    }

    /// <summary>
    /// 背景リソースの初期化
    /// </summary>
    public void InitBG(List<ScenarioCommand> _charalist, System.Action _callback)
    {
        // InitBG and InitCG differ only in which SpriteLoader method loads each entry.
        StartCoroutine(LoadBG(_charalist, LoadMode.BG, _callback));
    }
    /// <summary>
    /// CGリソースの初期化
    /// </summary>
    public void InitCG(List<ScenarioCommand> _charalist, System.Action _callback)
    {
        StartCoroutine(LoadBG(_charalist, LoadMode.Still, _callback));
    }

    IEnumerator LoadBG(List<ScenarioCommand> _charalist, LoadMode type, System.Action _callback)
    {
        // 読み込み済みの数
        int loadCount = 0;
        // loadCount counts loader callbacks, not loop passes. For three commands, the caller's
        // callback waits until three loader callbacks have fired.
        for (int result = 0; result < _charalist.Count; ++result)
        {
            switch(type)
            {
                case LoadMode.BG:
                {
                    // Each load finishes its coroutine before the next starts. Every command needs
                    // a "storage" value, which goes to the loader, and a "name" value, which
                    // becomes the table key.
                    yield return StartCoroutine(SpriteLoader.FENABAFNAIK(
                        _charalist[result].Arguments["storage"].ToString(), delegate(
                                   ulong key, ResourceHandle loader, Sprite loaded) {
                            m_uKeyList.Add(key);
                            // A later command with the same "name" replaces the earlier sprite.
                            m_bg[_charalist[result].Arguments["name"].ToString()] = loaded;
                            loadCount++;
                        }
                    ));
                }
                break;
                case LoadMode.Still:
                {
                    yield return StartCoroutine(SpriteLoader.CMAJNDNIHGE(
                        _charalist[result].Arguments["storage"].ToString(), delegate(
                                   ulong key, ResourceHandle loader, Sprite loaded) {
                            m_bg[_charalist[result].Arguments["name"].ToString()] = loaded;
                            m_uKeyList.Add(key);
                            loadCount++;
                        }
                    ));
                }
                break;
            }
        }
        // ロードし終わったら抜ける
        while ( loadCount < _charalist.Count )
        {
            // 次のフレーム待ち
            yield return null;
        }

        // A null callback is allowed; the sprites and keys are kept either way.
        if ( null != _callback )
        {
            _callback();
        }

        yield break;
    }

    /// <summary>
    /// シナリオの始まり
    /// </summary>
    public void Show(Dictionary<string, object> _param, System.Action _callback, System.Action<bool> _touchActive)
    {
        // Cross and plain display call EndCall before Show returns. Bigup calls it only when its
        // coroutine ends.
        m_callback = _callback;

		// When "effect" is missing, its empty default falls through to the plain display branch
		// below.
		string strBGName		= ParamReader.DNEIPADMFPB<string>( _param, "name", string.Empty );			// リソース名
        string strEffect		= ParamReader.DNEIPADMFPB<string>( _param, "effect", string.Empty );		// 指定されたエフェクト
        float  dParam			= ParamReader.DNEIPADMFPB<float> ( _param, "effect_param", 0.0f );			// エフェクト用パラメータ
        Color  col				= ParamReader.DNEIPADMFPB<Color> ( _param, "color", Color.white );			// 指定された色

        // リソースがあるか
        if ( string.Empty != strBGName &&
             !m_bg.ContainsKey( strBGName ) )
        {
            // An unknown name is logged and Show returns with the state and images left as they
            // were.
            DebugLog.PLBJJKBNOIP(strBGName + "が背景配列に入っていません。");
            return;
        }

        // An empty name is allowed and shows a null sprite.
        Sprite tex = ( string.Empty != strBGName ) ? m_bg[strBGName] : null;

        // ステートを表示中に変える
        m_state = DisplayState.Show;

        // 演出ごとに切り替え
        switch ( strEffect )
        {
        	// クロスフェード
            case "cross":
                // Here effect_param is the fade duration. In bigup it is a horizontal position
                // value.
                CrossMove(tex, dParam, col);
                break;
            case "bigup":
                // The coroutine is stored so OnTouchTextEnd can stop it part way through.
                m_MoveCaro = StartCoroutine(BigUp(dParam, tex, col, _touchActive));
                break;

            // 何もないとき
            default:
                NomalShow(tex, col);
                break;
        }
    }

    /// <summary>
    /// すりぬけ
    /// </summary>
    private void CrossMove(Sprite tex, float time, Color color)
    {
        //iTween簡易化
        time *= StoryScenario.PlaySpeed;

        // Active,InActiveの設定
        ActiveSet(m_InactiveImage, m_ActiveImage, m_InactiveMove, m_ActiveMove);

        // After the swap, the image that was hidden gets the new sprite at native size, centred.
        // It fades in while the previously shown image fades out.
        m_ActiveImage.sprite = tex;
        m_ActiveImage.SetNativeSize();
        m_ActiveImage.rectTransform.anchoredPosition = Vector3.zero;
        m_ActiveImage.enabled = true;
        m_ActiveImage.color = color;

        m_InactiveImage.enabled = true;
        // Only the fade-out's completion hides the old image and returns the state to None.
        m_InactiveMove.FadeOut(time, () =>
        {
            m_InactiveImage.enabled = false;
            // 表示し終わってたらステートを開始状態に戻す
            m_state = DisplayState.None;
        });
        m_ActiveMove.FadeIn(time, null);

        // The callback fires right away, so the scenario goes on while both fades, scaled by
        // PlaySpeed, are still running.
        EndCall();
    }


    /// <summary>
    /// 通常表示
    /// </summary>
    private void NomalShow(Sprite tex, Color color)
    {

        // No swap happens here: the current active image takes the new sprite at full alpha and
        // the other image is hidden.
        m_ActiveImage.color = color;
        m_ActiveImage.sprite = tex;
        m_ActiveImage.SetNativeSize();

        m_ActiveMove.SetAlpha(1.0f);

        m_InactiveImage.enabled = false;

        // 表示し終わってたらステートを開始状態に戻す
        m_state = DisplayState.None;

        EndCall();
    }

    /// <summary>
    /// 指定位置にあげる
    /// </summary>
    IEnumerator BigUp(float _param, Sprite tex, Color color, System.Action<bool> _touchActive)
    {
        // Both images get the same sprite and colour. The inactive copy is enlarged and panned on
        // top of the active one.
        m_ActiveImage.color = color;
        m_InactiveImage.color = color;

        // 演出開始を通知
        StoryScenario.isTextFull(false);

        m_ActiveImage.sprite = tex;
        m_InactiveImage.sprite = tex;
        
        m_ActiveImage.SetNativeSize();
        // A tiny enlargement of the base image, separate from the 1.5 factor applied to the copy.
        m_ActiveImage.rectTransform.localScale = new Vector3(1.002f, 1.002f, 1.002f);
        m_InactiveImage.SetNativeSize();

        // 初期位置
        m_ActiveImage.rectTransform.anchoredPosition = Vector3.zero;
        m_InactiveImage.rectTransform.anchoredPosition = Vector3.zero;
        m_InactiveImage.enabled = true;
        m_ActiveMove.SetAlpha(1f);
        m_InactiveMove.SetAlpha(1f);

        _touchActive(true);
        // The first sibling draws first, so the active image sits behind the inactive copy.
        m_ActiveImage.rectTransform.SetAsFirstSibling();

        // 元画像の大きさの何倍か
        Vector2 globalScale = new Vector2(m_InactiveImage.rectTransform.sizeDelta.x * BIG_UP_SIZE, m_InactiveImage.rectTransform.sizeDelta.y * BIG_UP_SIZE);

        // 大きくしただけ拡大
        m_InactiveImage.rectTransform.sizeDelta = globalScale;

        // 画像の箇所に補正をかける
        float x_pos = (m_InactiveImage.rectTransform.sizeDelta.x / 6f / 5f);
        // Example: a 1000x600 sprite becomes 1500x900, so x_pos = 1500/6/5 = 50 and y_pos = 900/6
        // = 150.
        float y_pos = (m_InactiveImage.rectTransform.sizeDelta.y / 6f);

        // With effect_param 2 this gives x = 50*(5-2) = 150 and y = 150. A value of 5 centres the
        // copy horizontally.
        m_InactiveImage.rectTransform.anchoredPosition = new Vector2(x_pos * (5f - _param), y_pos);

        // 移動範囲外になるとき
        if (_param <= 0f)
        {
            // At or beyond either end of the 0..10 range, x is nudged 1.5 further outward. For
            // example, 0 gives 250 - 1.5 = 248.5.
            m_InactiveImage.rectTransform.anchoredPosition = new Vector2(m_InactiveImage.rectTransform.anchoredPosition.x - (1.5f), y_pos);
        }
        else if (10 <= _param)
        {
            m_InactiveImage.rectTransform.anchoredPosition = new Vector2(m_InactiveImage.rectTransform.anchoredPosition.x + (1.5f), y_pos);
        }

        // 移動先の位置を先に決定
        float y_offset = m_InactiveImage.rectTransform.anchoredPosition.y - y_pos * (2f);
        // The end point keeps x and moves y down by twice y_pos. In the example the pan runs from
        // y = 150 to y = -150.
        Vector3 EndPos = new Vector2(m_InactiveImage.rectTransform.anchoredPosition.x, y_offset);

        // Fade処理---------------------------
        //黒い画像重ね
        ScreenManager.FadeIn(2f * StoryScenario.PlaySpeed, Color.black, null);
        // Waits one second, scaled by PlaySpeed, into the two-second black screen fade before the
        // pan starts.
        yield return new WaitForSeconds(1f * StoryScenario.PlaySpeed);
        // Fade処理解除------------------------

        bool addEnd = false;
        // The pan lasts 5 seconds times PlaySpeed; addEnd flips when it completes.
        m_InactiveMove.MoveObj(m_InactiveImage.rectTransform.anchoredPosition, EndPos, 5f * StoryScenario.PlaySpeed, () =>
        {
            addEnd = true;
        });

        // addEnd is reused: it is cleared once the move ends, then set again by the fade-out
        // callback that the loop below waits for.
        while (true)
        {
            // 終わったら解除
            if (addEnd)
            {
                addEnd = false;
                m_InactiveMove.FadeOut(2f * StoryScenario.PlaySpeed, () =>
                {
                    // 移動後の大きさに
                    m_InactiveImage.rectTransform.anchoredPosition = Vector3.zero;
                    // Returns the copy to the centre at the base image's size, so the next bigup
                    // measures from the native size and not from an enlarged one.
                    m_InactiveImage.rectTransform.sizeDelta = m_ActiveImage.rectTransform.sizeDelta;
                    m_InactiveImage.enabled = false;
                    addEnd = true;
                });
                break;
            }

            yield return null;
        }

        // 終わったら解除
        while (!addEnd)
        {
            yield return null;
        }

        // Holds one more scaled second before restoring text and firing the callback.
        yield return new WaitForSeconds(1f * StoryScenario.PlaySpeed);

        // 演出終了を通知
        StoryScenario.isTextFull(true);

        EndCall();

        yield break;
    }


    /// <summary>
    /// Active,InActiveの設定
    /// </summary>
    private void ActiveSet(Image active, Image inactive, UtilObjectMove activeM, UtilObjectMove inactiveM)
    {
        // The caller chooses the roles; CrossMove passes the current pair reversed to swap them.
        m_ActiveMove = activeM;
        m_ActiveImage = active;

        m_InactiveMove = inactiveM;
        m_InactiveImage = inactive;
    }

    //動かす Y座標で震える
    public void Shake(float _x, float _y, float _time)
    {
        // Shakes only the active image and puts it back at the local origin afterwards.
        m_ActiveMove.ShakeObj(_x, _y, _time, () =>
        {
            // 移動後の大きさに
            m_ActiveMove.transform.localPosition = Vector3.zero;
        });
    }


    // 終了を通知.
    private void EndCall()
    {
        if (null != m_callback)
        {
            // Cleared after the call, so any later EndCall does nothing until Show stores a new
            // callback.
            m_callback();
            m_callback = null;
        }
    }

    /// <summary>
    /// 何かの指示が入ったら終了
    /// </summary>
    public override void OnTouchTextEnd()
    {
        // Dropping the callback first means a skipped effect never reports its end.
        m_callback = null;
        m_ActiveMove.StopMove();
        m_InactiveMove.StopMove();

        // 状態によって処理を変えます。
        switch (m_state)
        {
            // 完全な停止状態で切ってない.
            case DisplayState.None:
                break;

            // 表示中として止めるとき.
            case DisplayState.Show:
                {
                    // Leaves only the active image visible at full alpha, which is the final look
                    // of every effect.
                    m_InactiveMove.SetAlpha(0f);
                    m_InactiveImage.enabled = false;

                    m_ActiveMove.SetAlpha(1f);

                    // 動きを止める
                    m_ActiveMove.StopMove();
                    m_InactiveMove.StopMove();
                    // Stops a running bigup; the stored reference is cleared so a later skip does
                    // not stop it again.
                    if (null != m_MoveCaro)
                    {
                        StopCoroutine(m_MoveCaro);
                        m_MoveCaro = null;
                    }

                    // 変数初期化
                    m_InactiveImage.rectTransform.anchoredPosition = Vector3.zero;
                    m_InactiveImage.rectTransform.sizeDelta = m_ActiveImage.rectTransform.sizeDelta;

                    // Restores the text state that BigUp sets to false at its start.
                    StoryScenario.isTextFull(true);

                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// シーン終了時の画像解除処理
    /// </summary>
    public void OnDestroyResouce()
    {
        // Clears both sprites before their assets are released.
        m_Image1.sprite = null;
        m_Image2.sprite = null;

        for (int i = 0; i < m_uKeyList.Count; i++)
        {
            SpriteLoader.ReleaseAsset(m_uKeyList[i]);
        }
        // Emptying the list keeps OnDestroy from releasing these keys a second time.
        m_uKeyList.Clear();
    }

    /// <summary>
    /// Chooses the SpriteLoader method used by LoadBG; both modes store into the same name table.
    /// </summary>
    private enum LoadMode
    {
        BG,
        Still,
    }

}
