using System;
using System.Collections.Generic;
using UnityEngine;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    /// <summary>Show the card filter. If successful popup includes PopupCardFilter.</summary>
    /// <param name="cardIds">Is Selected</param>
    /// <param name="callback">Did select</param>
    public static PopupCardFilter ShowPopupCardFilter(List<uint> cardIds, Action<List<uint>> callback)
    {
        // Each Show method packs its arguments into a context object and hands one of its methods
        // to Access, which runs it with the manager instance. The popup is read back from the
        // context afterwards, so the result stays null if that method never ran.
        var context = new CardFilterContext { CardIds = cardIds, Callback = callback };
        CommonBehaviour<PopupManager>.Access(context.ShowCardFilterPopup);
        // This is null when the filter popup was not created during Access.
        return context.CardFilterPopup;
    }

    private static bool IsPopupActive2(PopupBase popup)
    {
        // activeInHierarchy is false whenever any parent is inactive, even if the popup's own
        // active flag is set.
        return popup.gameObject.activeInHierarchy;
    }

    /// <summary>Show the story download popup. If successful popup includes PopupMultiSelect.</summary>
    /// <param name="callback">Did select</param>
    public static PopupMultiSelect PopupDLStart(Action callback)
    {
        var context = new DownloadStartContext { callback = callback };
        // The sound effect plays before next() is called, so it starts before the dialog continues
        // with the selection.
        var popup = ShowMessage("ダウンロード開始", "ダウンロードを開始します。\n\n通信環境によっては完了まで時間がかかります。\nWi-Fi環境での実行を推奨します。", (next) => { SoundManager.PlaySE(3u, false); next(); }, "OK");
        // The Hidden subscription keeps the context object reachable for as long as the popup
        // lives, so its handler can still run after this method returns.
        popup.Hidden += context.OnPopupTimeout;
        return popup;
    }

    /// <summary>Brings the given popup to the front.</summary>
    /// <param name="popup">Popup to bring forward</param>
    public static void BringPopupToFront(PopupBase popup)
    {
        CommonBehaviour<PopupManager>.Access((manager =>
        {
            // Moving the popup under m_FrontRoot takes it out of its previous parent's draw order.
            popup.transform.SetParent(manager.m_FrontRoot);
            // In Unity UI the last sibling draws on top of the others, so this call is what puts
            // the popup in front within m_FrontRoot.
            popup.transform.SetAsLastSibling();
        }));
    }

    /// <summary>Show the still filter. If successful popup includes PopupStillFilter.</summary>
    /// <param name="items">Is Selected</param>
    /// <param name="onApply">Did select</param>
    public static PopupStillFilter ShowPopupStillFilter(List<StillData> items, Action<List<StillData>> onApply)
    {
        var context = new FilterPopupLauncher { Items = items, OnApply = onApply };
        CommonBehaviour<PopupManager>.Access(context.ShowDefaultFilter);
        return context.FilterPopup;
    }

    /// <summary>Shows the period selection popup for events. If successful popup includes PopupSelectPeriod.</summary>
    /// <param name="title">Title</param>
    /// <param name="items">Target period events</param>
    /// <param name="onClosed">Method to call afterwards</param>
    /// <param name="flags">Flags per event</param>
    public static PopupSelectPeriod ShowPopupSelectPeriod(string title, List<NoticeInfo> items, Action onClosed, bool[] flags)
    {
        var context = new PeriodPopupLauncher { Title = title, Items = items, OnClosed = onClosed, Flags = flags };
        CommonBehaviour<PopupManager>.Access(context.ShowPeriodPopup);
        return context.PeriodPopup;
    }

    /// <summary>Shows the common confirmation popup. If successful popup includes PopupCommonConfirmMessage.</summary>
    /// <param name="title">Title to display</param>
    /// <param name="subtitle">Content displayed</param>
    /// <param name="body">Additional text</param>
    /// <param name="style">Display style</param>
    /// <param name="onConfirm">Method to execute on confirm</param>
    /// <param name="onCancel">Method to execute on cancel</param>
    /// <param name="option">Option value</param>
    public static PopupCommonConfirmMessage ShowPopupCommonConfirm(
                                    string title,
                                    string subtitle,
                                    string body = null,
                                    int style = 1,
                                    Action onConfirm = null,
                                    Action onCancel = null,
                                    int option = 1)
    {
        var context = new CommonConfirmContext
        {
            Title = title,
            Subtitle = subtitle,
            Body = body,
            Style = style,
            OnConfirm = onConfirm,
            OnCancel = onCancel,
            Option = option
        };
        CommonBehaviour<PopupManager>.Access(context.ShowScriptName);
        return context.Popup;
    }

    // Prefab path
    private static T LoadPopupPrefab<T>(string name) where T : PopupBase
    {
        // FMT_PREFAB_PATH gets the name as argument {0}. Resources.Load returns null when no
        // asset of type T exists at that path.
        return Resources.Load<T>(string.Format(FMT_PREFAB_PATH, name));
    }

    /// <summary>Shows a popup listing the possible acquisition parameters. If successful, popup contains PopupGachaDisChargeList.</summary>
    /// <param name="title">Title</param>
    /// <param name="options">Acquisition parameter settings</param>
    public static PopupGachaDisChargeList ShowPopupGachaDisChargeList(string title, EmissionSettings options)
    {
        var context = new GachaDisChargeListContext { Title = title, Options = options };
        CommonBehaviour<PopupManager>.Access(context.AddGachaListPopupSelf);
        return context.Popup;
    }

    /// <summary>
    /// This counts only popups that were added to openPopups, such as the one added in
    /// OpenPopupCount's sibling OpenOffPopup.
    /// </summary>
    public static int OpenPopupCount
    {
        // It reads the shared static list, so the count covers popups opened by every launcher.
        get { return openPopups.Count; }
    }

    /// <summary>Shows a data confirmation popup. If successful popup includes PopupDataConfirm.</summary>
    /// <param name="title">Title to display</param>
    /// <param name="message">Content displayed</param>
    /// <param name="optionA">"Yes" the return value of the button</param>
    /// <param name="optionB">"No" the return value of the button</param>
    /// <param name="onConfirm">Yes pressed when method to execute</param>
    /// <param name="onCancel">If you press No method to execute</param>
    public static PopupDataConfirm ShowPopupDataConfirm(
                                    string title,
                                    string message,
                                    int optionA,
                                    int optionB,
                                    Action onConfirm,
                                    Action onCancel)
    {
        var context = new ConfirmPopupOpener
        {
            Title = title,
            Message = message,
            OptionA = optionA,
            OptionB = optionB,
            OnConfirm = onConfirm,
            OnCancel = onCancel
        };
        CommonBehaviour<PopupManager>.Access(context.AddDataConfirmPopup);
        return context.CurrentPopup;
    }

    /// <summary>Shows the story reward popup. If successful popup includes PopupADVReward.</summary>
    /// <param name="title">title</param>
    /// <param name="message">content</param>
    /// <param name="rewards">Rewards to show</param>
    /// <param name="onClose">Method to execute after acquisition</param>
    public static PopupADVReward ShowPopupAdvReward(string title, string message, List<RewardPresentEntry> rewards, Action onClose)
    {
        var context = new AdvRewardContext { Title = title, Message = message, Rewards = rewards, OnClose = onClose };
        CommonBehaviour<PopupManager>.Access(context.OpenAdvRewardPopup);
        return context.Popup;
    }

    /// <summary>Shows the shortage popup. If successful popup includes PopupLackCube.</summary>
    /// <param name="text">title</param>
    /// <param name="index">Required amount</param>
    public static PopupLackCube ShowPopupLackCube2(string text, int index)
    {
        var context = new LackCubeContext { Text = text, Index = index };
        CommonBehaviour<PopupManager>.Access(context.OpenTypeKind);
        return context.Popup;
    }

    /// <summary>Shows the unlocked story popup. If successful popup includes PopupUnlockStory.</summary>
    /// <param name="storyId">Story number</param>
    /// <param name="index">Unlock story index</param>
    /// <param name="onConfirm">Jump in events</param>
    /// <param name="onCancel">Closing</param>
    public static PopupUnlockStory ShowUnlockStory(int storyId, int index, Action onConfirm, Action onCancel)
    {
        var context = new UnlockStoryBuilder { storyId = storyId, index = index, onConfirm = onConfirm, onCancel = onCancel };
        CommonBehaviour<PopupManager>.Access(context.OpenUnlockStoryPopup);
        return context.unlockStory;
    }

    /// <summary>Shows the selection popup with two options. If successful popup includes PopupMultiSelect.</summary>
    /// <param name="title">title</param>
    /// <param name="message">content</param>
    /// <param name="onSelect">Method to execute with the selection</param>
    public static PopupMultiSelect ShowTwoSelect(string title, string message, Action<bool, Action> onSelect)
    {
        var context = new ConfirmPopupBinder { confirmHandler = onSelect, Title = title, Message = message };
        // selectHandler is set before Access runs so that OpenYesNoMultiSelect already sees the
        // handler when it opens the popup.
        context.selectHandler = context.InvokeHomeChoice;
        // If Access does not run the opener, Popup stays null and onSelect is never wired.
        CommonBehaviour<PopupManager>.Access(context.OpenYesNoMultiSelect);
        return context.Popup;
    }

    /// <summary>Kind of a failed connection that asks whether to retry.</summary>
    public enum ConnectErrorType { DLMBAKFJOMD }

    /// <summary>
    /// Retry-or-title dialog after a failed connection: the popup closes and onSelect gets true
    /// for retry (yes), false for back to the title (no).
    /// </summary>
    public static PopupMultiSelect KMAKDDKKCAJ(ConnectErrorType type, Action<bool> onSelect)
    {
        return ShowTwoSelect(TextLocalizer.GetText(TextKeys.RetryFailedTitle, string.Empty), TextLocalizer.GetText(TextKeys.RetryFailedMessage, string.Empty), (yes, close) => { close(); onSelect(yes); });
    }

    /// <summary>The seven-argument confirm (title, message, sub message, layout, close, enter, yes-switch).</summary>
    public static PopupCommonConfirmMessage DLOJKAKHNOL(string title, string message, string subMessage = null, int buttonLayout = 1, Action onClose = null, Action onEnter = null, int yesButtonState = 1)
    {
        return ShowPopupCommonConfirm(title, message, subMessage, buttonLayout, onClose, onEnter, yesButtonState);
    }

    private sealed partial class PopupLauncher
    {
        /// <summary>
        /// This holds a value only after OpenOffPopup has run.
        /// </summary>
        internal PopupMultiSelect Popup;
        internal string Title;
        internal string Message;
        /// <summary>
        /// When this is null, OpenOffPopup uses the localized "OK" text as the single button label.
        /// </summary>
        internal string ButtonLabel;
        /// <summary>
        /// When this is null, the RunCallback methods fall back to DefaultCallback.
        /// </summary>
        internal Action<Action> Callback;
        /// <summary>
        /// All RunCallback variants share this one static field. Whichever variant runs first with
        /// a null Callback stores its default here, and later variants reuse that stored delegate
        /// instead of their own.
        /// </summary>
        private static Action<Action> DefaultCallback;

        /// <summary>
        /// The button index in choice is ignored. Callback always gets only the continuation.
        /// </summary>
        internal void RunCallback(int choice, Action next)
        {
            (Callback ?? (DefaultCallback ?? (DefaultCallback = IgnoreCallbackOne)))(next);
        }

        internal void RunCallback2(int choice, Action next)
        {
            (Callback ?? (DefaultCallback ?? (DefaultCallback = IgnoreCallbackOne)))(next);
        }

        internal void RunCallback3(int choice, Action next)
        {
            (Callback ?? (DefaultCallback ?? (DefaultCallback = NoOpCallback2)))(next);
        }

        internal void RunCallback4(int choice, Action next)
        {
            (Callback ?? (DefaultCallback ?? (DefaultCallback = NoOpCallback4)))(next);
        }

        internal void RunCallback5(int choice, Action next)
        {
            (Callback ?? (DefaultCallback ?? (DefaultCallback = IgnoreCallbackTwo)))(next);
        }

        internal void RunCallback6(int choice, Action next)
        {
            (Callback ?? (DefaultCallback ?? (DefaultCallback = NoOpCallback3)))(next);
        }

        internal void OpenOffPopup(PopupManager manager)
        {
            // The popup is instantiated before Open is called, because Open needs the created
            // instance.
            Popup = PopupManager.InstantiatePopup<PopupMultiSelect>("off", manager, true);
            // Exactly one button label is passed, so this popup offers a single choice.
            Popup.Open(Title, Message, InvokeSelectCallback, new string[] { ButtonLabel == null ? TextLocalizer.GetText("OK", "chara") : ButtonLabel });
            // Registering the popup here makes it count toward OpenPopupCount.
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// These empty handlers take the continuation and never call it.
        /// </summary>
        private static void NoOpCallback(Action next)
        {
        }

        private static void NoOpCallback2(Action next)
        {
        }

        private static void NoOpCallback3(Action next)
        {
        }

        private static void NoOpCallback4(Action next)
        {
        }

        private static void NoOpCallback5(Action next)
        {
        }

        private static void NoOpCallback6(Action next)
        {
        }
    }
}
