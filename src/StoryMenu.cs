/*
 * Drives the story-scene menu, which opens and closes with a vertical scale tween and switches
 * between normal, auto, speed-up and hidden-message play. Touch handlers set the m_isAut,
 * m_isSpeed and m_isFull flags and fire the inspector-assigned UnityEvents so other components can
 * react. Closing goes through CloseMenu, which animates via MenuActive and MoveCoroutine. The
 * Android back key is kept in step by popping the current handler and pushing the next one
 * (OnTouch, OnTouchLogClose or OnTouchTextEnd) as the state changes, and OnTouchTextEnd is the
 * shared way back to normal play.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;

public class StoryMenu : MonoBehaviour
{
    /// <summary>
    /// Duration handed to TweenRunner.Run for every open or close scale tween.
    /// </summary>
    private static readonly float WINDOW_MOTION_TIME = 0.3f;

    [SerializeField]
    UnityEvent m_MenuTouchCall;

    [SerializeField]
    UnityEvent m_SpeedUpCall;

    [SerializeField]
    UnityEvent m_MessageHideCall;

    [SerializeField]
    UnityEvent m_SkipCall;

    [SerializeField]
    UnityEvent m_LogCall;

    [SerializeField]
    UnityEvent m_LogCloseCall;

    [SerializeField]
    GameObject m_MenuButton;

    [SerializeField]
    GameObject m_StopObj;

    [SerializeField]
    GameObject m_MenuObj;

    [SerializeField]
    Transform m_MenuTransform;

    [SerializeField]
    UtilObjectMove m_Move;

    /// <summary>
    /// Resting local position of m_Move, captured in Start and restored after each shake so
    /// repeated shakes do not leave the window offset.
    /// </summary>
    Vector3 m_LocalPosition;

    bool m_isOpen;

    bool m_isAut;

    bool m_isSpeed;

    /// <summary>
    /// True while MessageHide has hidden the message window; while it is true this GameObject is
    /// inactive and the menu button is hidden.
    /// </summary>
    bool m_isFull;

    public bool IsOpen
    {
        get { return m_isOpen; }
    }

    public bool IsAut
    {
        get
        {
            return m_isAut;
        }
        set
        {
            m_isAut = value;
        }
    }

    public bool IsSpeedUp
    {
        get
        {
            return m_isSpeed;
        }
        set
        {
            m_isSpeed = value;
        }
    }

    public bool IsFull
    {
        get
        {
            return m_isFull;
        }
    }

    // Use this for initialization
    void Start()
    {
        IsSpeedUp = false;
        IsAut = false;

        m_isFull = false;
        m_isOpen = false;
        // Start has to run before any Shake, because Shake's completion callback restores this
        // stored value.
        m_LocalPosition = m_Move.transform.localPosition;
    }

    /// <summary>
    /// Opening pushes OnTouch as the back-key handler, so the back key closes the menu again;
    /// closing pops it. m_isOpen flips at once, before the tween ends.
    /// </summary>
    public void OnTouch()
    {
        if (m_isOpen)
        {
            // Android実機の戻るキー対応
            InputManager.BackKeyEventPop();
            InputManager.BackKeyEventLock(true);
        }
        else
        {
            // Android実機の戻るキー対応
            InputManager.BackKeyEventPush(OnTouch);
            InputManager.BackKeyEventLock(false);
        }

        m_isOpen = !m_isOpen;

        MenuActive(m_isOpen);

        m_MenuTouchCall.Invoke();

        SoundManager.PlaySE(m_isOpen ? 5u : 6u, false);

        if (m_isOpen)
        {
            // Opening the menu ends auto and speed-up play and hides the stop button.
            // Screen.sleepTimeout is put back to the system setting here.
            IsAut = false;
            IsSpeedUp = false;
            m_StopObj.SetActive(false);
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }
    }

    public void OnTouchSpeedUp()
    {
        SoundManager.PlaySE(2u, false);

        // Speed-up always switches auto on as well; a second touch turns speed-up off but leaves
        // auto on.
        IsSpeedUp = !m_isSpeed;
        IsAut = true;

        m_StopObj.SetActive(true);
        m_SpeedUpCall.Invoke();

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Because the flags are set before this call, CloseMenu's action binds the back key to
        // OnTouchTextEnd, which stops the mode.
        CloseMenu(true);
    }

    public void OnTouchAut()
    {
        SoundManager.PlaySE(2u, false);

        IsAut = !m_isAut;

        m_StopObj.SetActive(true);

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        CloseMenu(true);
    }

    public void OnTouchMessageHide()
    {
        SoundManager.PlaySE(2u, false);
        MessageHide(true);
    }

    /// <summary>
    /// With isAnim true, hiding plays the close tween first and deactivates this GameObject in the
    /// callback. Showing again never animates: the menu is hidden instantly and the GameObject is
    /// reactivated at once.
    /// </summary>
    public void MessageHide( bool isAnim = true )
    {
        m_isFull = !m_isFull;

        CloseMenu(m_isFull && isAnim, () =>
        {
            gameObject.SetActive(!m_isFull);
        });

        IsAut = false;
        IsSpeedUp = false;
        Screen.sleepTimeout = SleepTimeout.SystemSetting;

        m_MessageHideCall.Invoke();

        m_MenuButton.SetActive(!m_isFull);
    }

    public void OnTouchSkip()
    {
        SoundManager.PlaySE(2u, false);

        // The popup waits until the menu's close tween ends. Buttons are ordered Cancel, OK, so
        // index 1 is OK, and only OK fires m_SkipCall.
        MenuActive(false, () =>
        {
            PopupManager.ShowMultiSelect
            (
                TextLocalizer.GetText(TextKeys.TOP_SCENE_CONFIRM_TITLE_SKIP, string.Empty),
                TextLocalizer.GetText(TextKeys.TOP_SCENE_SKIP, string.Empty),
                (int index, System.Action action) =>
                {
                    if (index == 1)
                    {
                        m_SkipCall.Invoke();
                    }
                    CloseMenu(false);
                    action.Invoke();
                },
                new string[] { TextLocalizer.GetText(TextKeys.POPUP_CANCEL, string.Empty), TextLocalizer.GetText(TextKeys.POPUP_OK, string.Empty) }
            );
        });
    }

    public void OnTouchLog()
    {
        SoundManager.PlaySE(2u, false);

        // MenuActive leaves m_isOpen true while the log is shown; it only becomes false when
        // OnTouchLogClose calls CloseMenu.
        MenuActive(false, () =>
        {
            m_MenuButton.SetActive(false);
            m_LogCall.Invoke();
            // Android実機の戻るキー対応
            InputManager.BackKeyEventPush(OnTouchLogClose);
            InputManager.BackKeyEventLock(false);
        });
    }

    public void OnTouchLogClose()
    {
        SoundManager.PlaySE(3u, false);

        CloseMenu(false);
        m_MenuButton.SetActive(true);
        m_LogCloseCall.Invoke();
    }

    public void OnTouchOption()
    {
        SoundManager.PlaySE(2u, false);

        MenuActive(false, () =>
        {
            PopupManager.ShowPopupGameOption( () =>
            {
                CloseMenu(false);
            });
        });
    }

    void OpenMenu()
    {
        MenuActive(true);

        m_isOpen = true;
    }

    /// <summary>
    /// In both branches action runs only after the menu is hidden: after the tween when animated,
    /// otherwise immediately.
    /// </summary>
    void CloseMenu(bool isCloseAnim = true , System.Action callback = null)
    {
        // Android実機の戻るキー対応
        InputManager.BackKeyEventPop();
        InputManager.BackKeyEventLock(true);

        System.Action action =  () =>
        {
            m_isOpen = false;
            m_MenuTouchCall.Invoke();

            // Android実機の戻るキー対応
            if (m_isAut || m_isSpeed || m_isFull)
            {
                InputManager.BackKeyEventPush(OnTouchTextEnd);
                InputManager.BackKeyEventLock(false);
            }

            if (callback != null)
            {
                callback();
            }
        };

        if (isCloseAnim)
        {
            MenuActive(false, action);
        }
        else
        {
            m_MenuObj.SetActive(false);
            action();
        }
    }

    public void OnStopTouch()
    {
        SoundManager.PlaySE(2u, false);

        OnTouchTextEnd();
    }

    public void Shake( float _x , float _y , float _time )
    {
        // The shake is skipped while the window is inactive, for example when the message is
        // hidden.
        if(m_Move.gameObject.activeSelf)
        {
            m_Move.ShakeObj(_x, _y, _time, () =>
            {
                m_Move.transform.localPosition = m_LocalPosition;
            });
        }
    }

    public void MenuButtonSetActiev( bool _isActive )
    {
        m_MenuButton.SetActive( _isActive );
    }

    /// <summary>
    /// Both branches can run on one call. The first restores a hidden message window, and the
    /// second stops auto or speed-up play.
    /// </summary>
    public void OnTouchTextEnd()
    {
        m_Move.StopMove();

        if (m_isFull)
        {
            SoundManager.PlaySE(1u, false);

            m_isFull = !m_isFull;

            CloseMenu(false);

            IsAut = false;
            IsSpeedUp = false;

            m_MessageHideCall.Invoke();

            gameObject.SetActive( !m_isFull );
            m_MenuButton.SetActive(!m_isFull);
            // Android実機の戻るキー対応
            InputManager.BackKeyEventPop();
            InputManager.BackKeyEventLock(true);
        }

        if (m_isSpeed || m_isAut)
        {
            IsSpeedUp = false;
            IsAut = false;

            m_StopObj.SetActive(false);
            m_SpeedUpCall.Invoke();

            Screen.sleepTimeout = SleepTimeout.SystemSetting;

            CloseMenu(false);
        }
    }


    /// <summary>
    /// Animates only; callers keep m_isOpen up to date themselves.
    /// </summary>
    void MenuActive(bool _isOpen, System.Action _end = null)
    {
        StartCoroutine(MoveCoroutine(_isOpen, _end));
    }

	/// <summary>
	/// The menu object is activated first so a closing tween stays visible.
	/// ScreenManager.IsMenuOpen stays true for the whole tween, whichever direction it runs.
	/// </summary>
	IEnumerator MoveCoroutine( bool _isOpen, System.Action _endCallback = null )
    {
        m_MenuObj.SetActive(true);

        ScreenManager.IsMenuOpen = true;

        yield return StartCoroutine(TweenRunner.Run(WINDOW_MOTION_TIME, _isOpen ? TweenRunner.EasingType.FocusIn : TweenRunner.EasingType.FocusOut, (x) =>
        {
            // Only Y is scaled; a tween value of 0.25 gives a Y scale of 0.25 when opening and
            // 0.75 when closing.
            m_MenuTransform.localScale = new Vector3(1, _isOpen ? x : 1.0f - x, m_MenuTransform.localScale.z);
        }));

        // The final active state matches the direction, so a closed menu ends inactive.
        m_MenuObj.SetActive(_isOpen);

        ScreenManager.IsMenuOpen = false;

        if (_endCallback != null)
        {
            _endCallback();
        }

	}
}
