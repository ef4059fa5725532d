/*
 * Base behaviour for menu screens. Init takes an optional menu type from its parameters, applies
 * the shared button layout and wires the Back and Top buttons to the overridable OnBack and
 * OnMoveTop handlers. Both handlers lock the back key before acting, and OnMoveTop fades out and
 * then loads the main menu.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public abstract class BaseMenu : MonoBehaviour {
    [CompilerGenerated]
    private bool isInitialized;

    [CompilerGenerated]
    private SceneId menuType;

    public bool IsInitialized
    {
        [CompilerGenerated]
        get
        {
            return isInitialized;
        }
        [CompilerGenerated]
        private set
        {
            isInitialized = value;
        }
    }

    public SceneId MenuType
    {
        [CompilerGenerated]
        get
        {
            return menuType;
        }
        [CompilerGenerated]
        private set
        {
            menuType = value;
        }
    }

    protected virtual void OnBack()
    {
        // Within this class, the lock is released only by a later Init call that reaches the
        // unlock step.
        InputManager.BackKeyEventLock(true);
    }

    protected virtual void OnMoveTop()
    {
        InputManager.BackKeyEventLock(true);
        ScreenManager.FadeOut(() => {
            UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
        });
    }

    public virtual void Init(Dictionary<string, object> parameters) {
        // A null dictionary leaves MenuType at its current value instead of resetting it to None.
        if (parameters != null)
        {
            MenuType = ParamReader.GetValue<SceneId>(parameters, "menu_type", SceneId.None);
        }
        CommonUI.SetDefaultButtonLayout();
        CommonUI.SetButtonCallback(CommonUI.ButtonKind.Back, new Action(OnBack));
        CommonUI.SetButtonCallback(CommonUI.ButtonKind.Top, new Action(OnMoveTop));
        CommonUI.HideFooter();
        // Only when IsNotEnded is false are back-key events unlocked, cleared and given OnBack as
        // their single handler; otherwise they are left untouched.
        if (!TutorialManager.IsNotEnded)
        {
            InputManager.BackKeyEventLock(false);
            InputManager.BackKeyEventClear();
            InputManager.BackKeyEventPush(new Action(OnBack));
        }
        IsInitialized = true;
    }

    public virtual void OnExit() { }
}
