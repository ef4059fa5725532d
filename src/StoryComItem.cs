/*
 * Shows item sprites from story scenario commands in a panel that crossfades between two image
 * slots. Init loads each sprite named by a command's storage argument into a lookup keyed by that
 * string, then runs its callback, and Show later picks a sprite from it by name. The first Show
 * fades the whole panel in on one slot. A Show made while the panel is already open fades the new
 * sprite in on the other slot and swaps which slot counts as active. The state field tells
 * OnTouchTextEnd whether to snap a running fade to its end or to hide the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoryComItem : StoryComBase
{
    [SerializeField]
    private UtilObjectMove m_Move;
    [SerializeField]
    private Image m_Image1;
    [SerializeField]
    private UtilObjectMove m_Image1Move;
    [SerializeField]
    private Image m_Image2;
    [SerializeField]
    private UtilObjectMove m_Image2Move;
    /// <summary>
    /// Filled by LoadItemTexture, so storage values must be unique because Add throws on a repeated
    /// key.
    /// </summary>
    private Dictionary<string, Sprite> m_ImageDic;

    /// <summary>
    /// Asset keys of the loaded sprites, each released in OnDestroy.
    /// </summary>
    private List<ulong> m_uKeyList = new List<ulong>();

    /// <summary>
    /// True from Show until Hide, and ShowEnd runs the callback only while this is still true, so a
    /// Hide during its wait suppresses the callback.
    /// </summary>
    private bool m_isOpen;
    /// <summary>
    /// Comes from the show's "enable" parameter; when true, ShowEnd skips its wait and a touch does
    /// not hide the panel.
    /// </summary>
    private bool m_isEnable;

    private System.Action m_ShowCall;

    private Image m_ActiveImage;
    private Image m_InactiveImage;
    private UtilObjectMove m_ActiveMove;
    private UtilObjectMove m_InactiveMove;

    private StoryComState m_State;

    private enum StoryComState
    {
        None,
        Show,
        Hide,
    }

    private void OnDestroy()
    {
        for (int i = 0; i < m_uKeyList.Count; i++)
        {
            SpriteLoader.ReleaseAsset(m_uKeyList[i]);
        }
    }

    private void Start()
    {
        // Because SetActiveObj stores its arguments crosswise, m_Image2 ends up active and
        // m_Image1 inactive, the same pairing Hide restores.
        SetActiveObj(m_Image1Move, m_Image1, m_Image2Move, m_Image2);

        Hide(true);

        m_State = StoryComState.None;
    }

    public void Init(List<ScenarioCommand> _charalist, System.Action _callback)
    {
        m_ImageDic = new Dictionary<string, Sprite>();

        StartCoroutine(LoadItemTexture(_charalist, _callback));
    }

    private IEnumerator LoadItemTexture(List<ScenarioCommand> _charalist, System.Action _callback)
    {
        int loadedCount = 0;
        for (int i = 0; i < _charalist.Count; i++)
        {
            string val = _charalist[i].Arguments["storage"].ToString();
            // Yielding on each load runs the loads one after another, and loadedCount counts the
            // completed load delegates.
            yield return StartCoroutine(SpriteLoader.LoadAsset(uint.Parse(val), delegate (ulong assetKey, ResourceHandle handle, Sprite sprite)
            {
                m_ImageDic.Add(val, sprite);
                m_uKeyList.Add(assetKey);
                loadedCount++;
            }));
        }
        while (loadedCount < _charalist.Count)
        {
            yield return null;
        }
        if (_callback != null)
        {
            _callback();
        }
    }

    public void Show(Dictionary<string, object> _param, System.Action _callback)
    {
        string key = _param.GetValue("name", string.Empty);
        Sprite activeSprite = m_ImageDic[key];
        // For example, a time of 0.5 with PlaySpeed 2 gives a 1-second fade.
        float fadeTime = _param.GetValue("time", 0f) * StoryScenario.PlaySpeed;
        m_isEnable = _param.GetValue("enable", false);
        m_ShowCall = _callback;
        m_State = StoryComState.Show;
        if (m_isOpen)
        {
            // The new sprite goes on the hidden slot and fades in while the visible slot fades
            // out; the swap afterwards makes the new slot the active one for the next Show.
            m_InactiveImage.sprite = activeSprite;
            m_InactiveMove.FadeIn(fadeTime);
            m_ActiveMove.FadeOut(fadeTime, delegate
            {
                StartCoroutine(ShowEnd());
            });
            SetActiveObj(m_ActiveMove, m_ActiveImage, m_InactiveMove, m_InactiveImage);
        }
        else
        {
            m_ActiveImage.sprite = activeSprite;
            // On the first show the active slot is made fully opaque, so the container fade alone
            // controls visibility.
            m_ActiveMove.SetAlpha(1f);
            m_Move.FadeIn(fadeTime, delegate
            {
                StartCoroutine(ShowEnd());
            });
        }
        m_isOpen = true;
    }

    private IEnumerator ShowEnd()
    {
        // With PlaySpeed 1 this waits 2 seconds before the callback.
        float waitTime = 2f * StoryScenario.PlaySpeed;
        if (!m_isEnable)
        {
            yield return new WaitForSeconds(waitTime);
        }
        if (m_ShowCall != null && m_isOpen)
        {
            m_ShowCall();
        }
        m_State = StoryComState.None;
    }

    public void Hide(bool fade = true)
    {
        m_isOpen = false;
        if (!fade)
        {
            m_Move.SetAlpha(0f);
        }
        else
        {
            m_ActiveMove.FadeOut(0.5f);
        }
        // Restores Start's pairing no matter which slot was active, so the next Show starts on
        // m_Image2.
        SetActiveObj(m_Image1Move, m_Image1, m_Image2Move, m_Image2);
    }

    private void SetActiveObj(UtilObjectMove _activeMove, Image _activeImage, UtilObjectMove _inactiveMove, Image _inactiveImage)
    {
        // The pair passed as active is stored as inactive and the reverse, so passing the current
        // fields swaps the two slots.
        m_ActiveMove = _inactiveMove;
        m_ActiveImage = _inactiveImage;
        m_InactiveMove = _activeMove;
        m_InactiveImage = _activeImage;
    }

    public override void OnTouchTextEnd()
    {
        switch (m_State)
        {
            case StoryComState.Show:
                // A touch during a fade stops all three movers and sets their end alphas, so the
                // screen matches a finished crossfade; this case does not invoke m_ShowCall
                // itself.
                m_ActiveMove.StopMove();
                m_ActiveMove.SetAlpha(1f);
                m_InactiveMove.StopMove();
                m_InactiveMove.SetAlpha(0f);
                m_Move.StopMove();
                m_Move.SetAlpha(1f);
                m_State = StoryComState.None;
                break;
            case StoryComState.None:
                // Once a show has finished, a touch hides the panel at once unless that show was
                // flagged enable.
                if (!m_isEnable)
                {
                    Hide(fade: false);
                }
                break;
        }
        base.OnTouchTextEnd();
    }
}
