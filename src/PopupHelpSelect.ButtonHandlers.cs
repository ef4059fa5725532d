/*
 * Handles the help-selection popup's buttons, back key and opening. Open paths set
 * m_ScrollSe.ScrollEnabled, call base.Init, then Open with a localized title, a key and the choice
 * and close callbacks. HelpRequestHandler turns a response object into FriendProfile entries in
 * helpResults, resets helpItems, shows the popup and starts StartHelpRoutineD on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupHelpSelect : PopupBase {

    public void OnCloseButton() {
        m_ScrollSe.ScrollEnabled = false;
        this.Close();
    }
    
    public void OnRecoveryClicked() {
        Debug.Log("pvp/recovery");
        this.Close();
        SoundManager.PlaySE(2u, true);
    }
    
    public void OnConfirmClicked() {
        m_ScrollSe.ScrollEnabled = true;
        this.Close();
    }
    
    public void PrepareOpen() {
        m_ScrollSe.ScrollEnabled = true;
        base.Init();
    }
    
    /// <summary>
    /// Differs from OpenWithEffectTime only in keeping the scroll flag on and in its title key.
    /// </summary>
    public void OpenWithPercent(int key, Action<FriendProfile> onChoice, Action onClose) {
        m_ScrollSe.ScrollEnabled = true;
        base.Init();
        Open(TextLocalizer.GetText("{0}%", string.Empty), key, onChoice, onClose);
    }
    
    private void MarkReady() {
        isReady = true;
    }
    
    public void OnCancelClicked() {
        m_ScrollSe.ScrollEnabled = true;
        this.Close();
    }

    public void OpenWithEffectTime(int key, Action<FriendProfile> onChoice, Action onClose) {
        m_ScrollSe.ScrollEnabled = false;
        base.Init();
        Open(TextLocalizer.GetText("effect_time", string.Empty), key, onChoice, onClose);
    }
    
    /// <summary>
    /// Only builds the loader bound to this popup; the caller must iterate it, for example with
    /// StartCoroutine.
    /// </summary>
    private IEnumerator RunWhiteItemLoad() {
        ItemLoader loader = new ItemLoader();
        loader.Popup = this;
        return loader;
    }

    /// <summary>
    /// Runs base.OnDestroy first, then releases each handle in loadedHandles through SpriteLoader.
    /// </summary>
    protected void ReleaseHandles() {
        base.OnDestroy();
        for (int i = 0; i < loadedHandles.Count; i++) {
            SpriteLoader.ReleaseAsset(loadedHandles[i]);
        }
    }
    
    private IEnumerator RunMessageLoad() {
        ItemLoader loader = new ItemLoader();
        loader.Popup = this;
        return loader;
    }
    
    private void MarkReadyCallback() {
        isReady = true;
    }
    
    private IEnumerator RunSpaceItemLoad() {
        ItemLoader loader = new ItemLoader();
        loader.Popup = this;
        return loader;
    }

    /// <summary>
    /// During the tutorial, scrolling stops and the tutorial gets a two-slot array whose slot 0
    /// stays null and slot 1 holds the first help item's second child. This needs at least one help
    /// item with two or more children. Otherwise back-key events are locked.
    /// </summary>
    public void OnBackKeyPressed() {
        if (TutorialManager.IsNotEnded) {
            m_Scroll.enabled = false;
            object[] args = new object[2];
            args[1] = helpItems[0].transform.GetChild(1).gameObject;
            TutorialManager.ProcessTutorialEvent(args);
        } else {
            InputManager.BackKeyEventLock(true);
        }
    }

    public void PrepareForShow() {
        m_ScrollSe.ScrollEnabled = true;
        base.Init();
    }

    private sealed partial class HelpRequestHandler {
        internal Action<FriendProfile> OnItemsLoaded;
        internal string HelpTitle;
        internal Action OnClose;
        internal PopupHelpSelect Popup;

        internal void OpenHelpUserData(object response) {
            DataReader reader = new DataReader(response);
            Popup.helpResults = new List<FriendProfile>();
            // Replaces the empty list just assigned with the entries under helpUserDataList.
            Popup.helpResults = reader.GetObjectList<FriendProfile>("helpUserDataList", null);
            Popup.onSelected = OnItemsLoaded;
            Popup.helpItems = new List<HelpSelectItem>();
            Popup.gameObject.SetActive(true);
            Popup.ButtonGroup.ResetChildReference();
            // While the tutorial is unfinished, no close callback is passed.
            Popup.Open(HelpTitle, TutorialManager.IsNotEnded ? null : OnClose);
            // StartCoroutine needs an active object, which the SetActive call above ensures.
            Popup.StartCoroutine(Popup.StartHelpRoutineD());
        }
    }
}
