/*
 * Schedules and cancels local push notifications that fire when the player's BP or SP will be back
 * to full. The bitmask pushFlags records which notification slots are allowed, and the refresh
 * methods rebuild it from the user's push settings. The scheduling methods work out a delay from
 * the missing points and the recovery seconds, then pass the id, message and delay to a gate
 * method that tests pushFlags before calling NativeAttachManager. On pause the BP and SP
 * notifications are scheduled, and on resume every pending local notification is removed. The
 * reset methods assign a starting mask and the active flag first, then refresh, so the settings
 * have the last word on the bits they handle.
 */
using System.Diagnostics;

/// <summary>
/// One instance of this manager is kept alive across scene loads, which Awake below sets up.
/// </summary>
public class LocalPushManager : SingletonMonoBehaviour<LocalPushManager> {
    public enum PushSlot {
        BPFull = 2,
        SPFull = 4
    }

    /// <summary>
    /// Bitmask of allowed slots; IsFlagSet and IsFlagClear AND it with a slot id, and
    /// SetBits/ClearBits receive it by ref so they update it in place.
    /// </summary>
    private uint pushFlags;

    /// <summary>
    /// Hidden from debugger variable windows; every IsActive accessor and every Set/ReadActiveFlag
    /// variant below reads or writes this one field.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool isActive;

    public bool IsActive {
        get {
            return isActive;
        }
        private set {
            isActive = value;
        }
    }

    /// <summary>
    /// Each push setting either adds its bits to pushFlags or removes them and cancels the native
    /// notification, so a notification for a turned-off setting does not stay pending.
    /// </summary>
    public void RefreshNotificationFlags() {
        if (AngleUtil.IsEnabled(UserSession.GetConfig().BpFullPush)) {
            NumberFormatter.SetBits(ref pushFlags, 5);
        } else {
            NumberFormatter.ClearBits(ref pushFlags, 8);
            DeleteLocalNotificationWithId(4);
        }
        if (AngleUtil.IsEnabled(UserSession.GetConfigAlt().GetBpFullPush())) {
            NumberFormatter.SetBits(ref pushFlags, 4);
        } else {
            NumberFormatter.ClearBits(ref pushFlags, 0);
            ClearNativeNotificationById(6);
        }
    }

    public void ScheduleGameDataPush() {
        int seconds = 1;
        if (!UserSession.IsPushBlocked) {
            // A gap of 1 or less counts as full here: the pending notification is cancelled and
            // nothing is scheduled.
            int missing = UserSession.SpMax - UserSession.GetCurrentSp();
            if (missing <= 1) {
                ClearNativeNotificationById(1);
                return;
            }
            // With missing 3, 300 recovery seconds and an AuxTimeSpan of 120 seconds, the delay is
            // 300*3 + (300-120) = 1080 seconds.
            seconds = UserSession.GetSpRecoverySeconds() * missing;
            seconds += UserSession.GetSpRecoverySeconds() - (int)CommonUI.AuxTimeSpan.TotalSeconds;
            string message = TextLocalizer.GetText(HelpTextKind.Menu, "common/getUserGameData", string.Empty);
            ScheduleIfFlagClear((PushSlot)5, seconds, message);
        }
    }

    public void ScheduleInventoryPush() {
        int seconds = 0;
        if (!UserSession.IsPushBlocked) {
            int missing = UserSession.SpMax - UserSession.GetCurrentSp();
            if (missing <= 1) {
                DeleteLocalNotificationWithId(7);
                return;
            }
            seconds = UserSession.GetSpRecoverySeconds() * missing;
            seconds += UserSession.GetSpRecoverySeconds() - (int)CommonUI.AuxTimeSpan.TotalSeconds;
            string message = TextLocalizer.GetText(HelpTextKind.Menu, "queryInventoryFailedEvent: ", string.Empty);
            ScheduleIfFlagClear((PushSlot)7, seconds, message);
        }
    }

    public void ResetAndEnable() {
        pushFlags = 4;
        SetActiveFlagAlt(true);
        RefreshFlagsFromStatus();
    }

    public void DisableAndRefresh() {
        pushFlags = 7;
        SetActiveFlagMirror(false);
        RefreshFlagsFromStatus();
    }

    public bool GetActiveFlag() {
        return isActive;
    }

    /// <summary>
    /// Removes the one pending native local notification with this id; the scheduling gates call it
    /// before setting a new one with the same id.
    /// </summary>
    public static void DeleteLocalNotificationWithId(int id) {
        NativeAttachManager.DeleteNativeLocalNotificationWithId(id);
    }

    /// <summary>
    /// Schedules only when none of the slot's bits are in pushFlags, which is the reverse of
    /// ScheduleIfFlagSet.
    /// </summary>
    private void ScheduleIfFlagClear(PushSlot slot, int seconds, string message) {
        int id = (int)slot;
        if (IsFlagClear(id)) {
            ClearNativeNotificationById(id);
            SendEnemySkillNotification(id, message, seconds);
        }
    }

    private void SetActiveFlag(bool value) {
        isActive = value;
    }

    /// <summary>
    /// Unity calls this with true when the app goes to the background and with false when it
    /// returns.
    /// </summary>
    private void OnApplicationPause(bool paused) {
        // Going to the background schedules the full-points reminders for the time the player is
        // away.
        if (paused) {
            SetLocalPushBPFull();
            SetLocalPushSPFull();
        } else {
            // On return the reminders are no longer needed, so all pending local notifications are
            // removed.
            DeleteLocalNotification();
        }
    }

    public bool ReadActiveFlag() {
        return isActive;
    }

    private void SetActiveFlagAlt(bool value) {
        isActive = value;
    }

    public static void CreateLocalNotification(int id, string message, int delaySeconds) { }

    public static void CancelNotificationById(int id) {
        NativeAttachManager.DeleteNativeLocalNotificationWithId(id);
    }

    public static void CancelAllNativeNotifications() {
        NativeAttachManager.DeleteNativeLocalNotification();
    }

    private bool IsFlagBlocked(int mask) {
        return false;
    }

    public static void ScheduleNotificationStub(int id, string message, int delaySeconds) { }

    /// <summary>
    /// Works like RefreshNotificationFlags but reads the other config objects, and it cancels
    /// through CancelNotificationById and ClearNotificationSlot.
    /// </summary>
    public void RefreshFlagsFromStatus() {
        if (AngleUtil.IsEnabled(UserSession.GetConfigAlt().BpFullPush)) {
            NumberFormatter.SetBits(ref pushFlags, 4);
        } else {
            NumberFormatter.ClearBits(ref pushFlags, 6);
            CancelNotificationById(5);
        }
        if (AngleUtil.IsEnabled(UserSession.GetConfig().SpFullPush)) {
            NumberFormatter.SetBits(ref pushFlags, 6);
        } else {
            NumberFormatter.ClearBits(ref pushFlags, 4);
            ClearNotificationSlot(6);
        }
    }

    /// <summary>
    /// Works like the SP schedulers but uses the BP maximum, current BP and BP recovery time, with
    /// SpTimeSpan taken off the delay.
    /// </summary>
    public void ScheduleBattlePush() {
        int seconds = 1;
        if (!UserSession.IsPushBlocked) {
            int missing = UserSession.BpMax - UserSession.CurrentBp;
            // When BP is already at or above its maximum, the pending notification is cancelled
            // and the method returns without scheduling.
            if (missing <= 0) {
                DeleteLocalNotificationWithId(8);
                return;
            }
            seconds = UserSession.BpRecoverySeconds * missing;
            seconds += UserSession.GetBpRecoverySeconds() - (int)CommonUI.SpTimeSpan.TotalSeconds;
            string message = TextLocalizer.GetText(HelpTextKind.BattleMenu, "currentActivity", string.Empty);
            ScheduleIfFlagClear((PushSlot)0, seconds, message);
        }
    }

    private void SetActiveFlagCopy(bool value) {
        isActive = value;
    }

    public void ScheduleTipsPush() {
        int seconds = 1;
        if (!UserSession.IsPushBlocked) {
            int missing = UserSession.SpMax - UserSession.GetCurrentSpAlt();
            if (missing <= 0) {
                CancelNativeNotification(6);
                return;
            }
            seconds = UserSession.GetSpRecoverySeconds() * (missing - 1);
            seconds += UserSession.GetSpRecoverySeconds() - (int)CommonUI.AuxTimeSpan.TotalSeconds;
            string message = TextLocalizer.GetText(HelpTextKind.Tips, "PopupShopAgeCheck", string.Empty);
            ScheduleIfBlocked(PushSlot.BPFull, seconds, message);
        }
    }

    public void ClearFlagsAndUpdate() {
        pushFlags = 7;
        SetActiveFlagMirror(false);
        UpdateFlag();
    }

    public static void ScheduleEmptyNotification(int id, string message, int delaySeconds) { }

    /// <summary>
    /// Widens both values to long before the AND. With pushFlags 6 and mask 1 the AND gives 0, so
    /// the slot counts as clear; with mask 4 it gives 4, so it does not.
    /// </summary>
    private bool IsFlagClear(int mask) {
        return !((uint)((long)pushFlags & (long)mask) > 0);
    }

    public bool ReadActiveFlagCopy() {
        return isActive;
    }

    /// <summary>
    /// Clears every bit and the active flag, then lets the settings turn the BP and SP bits back
    /// on.
    /// </summary>
    public void ResetAllNotifications() {
        pushFlags = 0;
        IsActive = false;
        RefreshFlagsFromStatus();
    }

    public void SchedulePopupPush() {
        int seconds = 1;
        if (!UserSession.IsPushBlocked) {
            int missing = UserSession.SpMax - UserSession.GetCurrentSpAlt();
            if (missing <= 1) {
                ClearNativeNotificationById(2);
                return;
            }
            seconds = UserSession.SpRecoverySeconds * (missing - 1);
            seconds += UserSession.GetSpRecoverySeconds() - (int)CommonUI.AuxTimeSpan.TotalSeconds;
            string message = TextLocalizer.GetText(HelpTextKind.Option, "skinshipPoint4", string.Empty);
            ScheduleVoiceIfAllowed(PushSlot.BPFull, seconds, message);
        }
    }

    private static void SendVoiceOptionNotification(int id, string message, int delaySeconds) {
        NativeAttachManager.SendVoiceControlOption(id, message, delaySeconds);
    }

    public void EnableAndUpdateFlags() {
        pushFlags = 5;
        IsActive = true;
        RefreshNotificationFlags();
    }

    public static void CancelNativeNotification(int id) {
        NativeAttachManager.SendTypeNotification(id);
    }

    /// <summary>
    /// Called on pause. A nonzero result is scheduled under id SPFull (4), but only while that bit
    /// is in pushFlags.
    /// </summary>
    public void SetLocalPushSPFull() {
        int seconds = 0;
        if (!UserSession.IsPushBlocked) {
            int missing = UserSession.SpMax - UserSession.CurrentSp;
            // Already full, or above the maximum: drop any pending SP notification so the player
            // is not told about a refill that has already happened.
            if (missing <= 0) {
                DeleteLocalNotificationWithId((int)PushSlot.SPFull);
                return;
            }
            // The full intervals needed are missing-1; the last term adds the rest of the current
            // interval. With SpMax 100, CurrentSp 97, 300 recovery seconds and AuxTimeSpan 120
            // seconds: 300*2 + (300-120) = 780 seconds.
            seconds = UserSession.SpRecoverySeconds * (missing - 1);
            seconds += UserSession.SpRecoverySeconds - (int)CommonUI.AuxTimeSpan.TotalSeconds;
            string message = TextLocalizer.GetText(HelpTextKind.PushNotification, "spFullMessage", string.Empty);
            ScheduleIfFlagSet(PushSlot.SPFull, seconds, message);
        }
    }

    public void ResetDisableAndRefresh() {
        pushFlags = 0;
        SetActiveFlagMirror(false);
        RefreshFlagsFromStatus();
    }

    public static void DeleteLocalNotification() {
        NativeAttachManager.DeleteNativeLocalNotification();
    }

    private void ScheduleIfBlocked(PushSlot slot, int seconds, string message) {
        int id = (int)slot;
        if (IsFlagBlocked(id)) {
            DeleteLocalNotificationWithId(id);
            SendEnemySkillNotification(id, message, seconds);
        }
    }

    /// <summary>
    /// The BP version of SetLocalPushSPFull, gated on the BPFull (2) bit and timed from SpTimeSpan.
    /// </summary>
    public void SetLocalPushBPFull() {
        int seconds = 0;
        if (!UserSession.IsPushBlocked) {
            int missing = UserSession.BpMax - UserSession.CurrentBp;
            if (missing <= 0) {
                DeleteLocalNotificationWithId((int)PushSlot.BPFull);
                return;
            }
            // With BpMax 5, CurrentBp 3 and 600 recovery seconds: one full interval of 600 plus
            // 600 minus SpTimeSpan's whole seconds.
            seconds = UserSession.BpRecoverySeconds * (missing - 1);
            seconds += UserSession.BpRecoverySeconds - (int)CommonUI.SpTimeSpan.TotalSeconds;
            string message = TextLocalizer.GetText(HelpTextKind.PushNotification, "bpFullMessage", string.Empty);
            ScheduleIfFlagSet(PushSlot.BPFull, seconds, message);
        }
    }

    public static void ClearNativeNotificationById(int id) {
        NativeAttachManager.SendTypeNotification(id);
    }

    public void ScheduleMaintenancePush() {
        int seconds = 1;
        if (!UserSession.IsPushBlocked) {
            seconds = UserSession.SpMax - UserSession.GetCurrentSpAlt();
            if (seconds <= 1) {
                CancelNotificationById(6);
                return;
            }
            seconds = UserSession.GetSpRecoverySeconds() * seconds;
            seconds = seconds + (UserSession.SpRecoverySeconds - (int)CommonUI.AuxTimeSpan.TotalSeconds);
            string message = TextLocalizer.GetText(HelpTextKind.Tips, "mstCardId", string.Empty);
            ScheduleIfFlagClear((PushSlot)7, seconds, message);
        }
    }

    public static void ScheduleNoopNotification(int id, string message, int delaySeconds) { }

    private static void SetNativeNotification(int id, string message, int delaySeconds) {
        NativeAttachManager.SetNativeLocalNotification(id, message, delaySeconds);
    }

    /// <summary>
    /// The pending notification with this id is deleted first and a new one is set under the same
    /// id, so each pause sets the reminder again with the current delay.
    /// </summary>
    private void ScheduleIfFlagSet(PushSlot slot, int seconds, string message) {
        int id = (int)slot;
        // UpdateFlag sets and clears these same slot values, so turning a setting off in the
        // config stops this call from scheduling.
        if (IsFlagSet(id)) {
            DeleteLocalNotificationWithId(id);
            SetNativeNotification(id, message, seconds);
        }
    }

    private void SetActiveFlagMirror(bool value) {
        isActive = value;
    }

    public bool ReadRegisteredFlag() {
        return isActive;
    }

    public static void CancelAllLocalNotifications() {
        NativeAttachManager.DeleteNativeLocalNotification();
    }

    public void ResetFlagsAndDisable() {
        pushFlags = 3;
        SetActiveFlag(false);
        RefreshNotificationFlags();
    }

    /// <summary>
    /// Passes the id, message and delay on to the native side unchanged; ScheduleIfFlagClear and
    /// ScheduleIfBlocked call it.
    /// </summary>
    private static void SendEnemySkillNotification(int id, string message, int delaySeconds) {
        NativeAttachManager.SendEnemySkillList(id, message, delaySeconds);
    }

    public static void ClearNotificationSlot(int id) {
        NativeAttachManager.SendEventId(id);
    }

    public static void CancelAllNotificationsNative() {
        NativeAttachManager.ReportAllUserUpdates();
    }

    public void ScheduleMenuPush() {
        int seconds = 0;
        if (!UserSession.IsPushBlocked) {
            int missing = UserSession.SpMax - UserSession.GetCurrentSpAlt();
            if (missing <= 0) {
                ClearNativeNotificationById(0);
                return;
            }
            seconds = UserSession.GetSpRecoverySeconds() * (missing - 1);
            seconds += UserSession.GetSpRecoverySeconds() - (int)CommonUI.AuxTimeSpan.TotalSeconds;
            string message = TextLocalizer.GetText(HelpTextKind.Menu, "1", string.Empty);
            ScheduleIfFlagClear((PushSlot)1, seconds, message);
        }
    }

    /// <summary>
    /// True when any bit of the mask is in pushFlags, e.g. pushFlags 6 with mask 2 gives 2, so it
    /// is set.
    /// </summary>
    private bool IsFlagSet(int mask) {
        return ((uint)((long)pushFlags & (long)mask) > 0);
    }

    /// <summary>
    /// 6 is BPFull|SPFull; UpdateFlag then keeps or removes each of those bits according to the
    /// settings.
    /// </summary>
    public void PushInit() {
        pushFlags = 6;
        IsActive = true;
        UpdateFlag();
    }

    /// <summary>
    /// Uses the PushSlot values for both the bits and the notification ids, so a slot whose setting
    /// is off loses its bit and its pending notification at the same time.
    /// </summary>
    public void UpdateFlag() {
        if (AngleUtil.IsEnabled(UserSession.GetPushConfig().BpFullPush)) {
            NumberFormatter.SetBits(ref pushFlags, (int)PushSlot.BPFull);
        } else {
            // Clearing the bit alone would leave a notification scheduled earlier still waiting to
            // fire, so it is also deleted.
            NumberFormatter.ClearBits(ref pushFlags, (int)PushSlot.BPFull);
            DeleteLocalNotificationWithId((int)PushSlot.BPFull);
        }
        if (AngleUtil.IsEnabled(UserSession.GetPushConfig().SpFullPush)) {
            NumberFormatter.SetBits(ref pushFlags, (int)PushSlot.SPFull);
        } else {
            NumberFormatter.ClearBits(ref pushFlags, (int)PushSlot.SPFull);
            DeleteLocalNotificationWithId((int)PushSlot.SPFull);
        }
    }

    public static void ScheduleStubNotification(int id, string message, int delaySeconds) { }

    /// <summary>
    /// Cancels through CancelNativeNotification, then sends through the voice-option call instead
    /// of the plain local notification.
    /// </summary>
    private void ScheduleVoiceIfAllowed(PushSlot slot, int seconds, string message) {
        int id = (int)slot;
        if (IsFlagAllowed(id)) {
            CancelNativeNotification(id);
            SendVoiceOptionNotification(id, message, seconds);
        }
    }

    public void EnableAndUpdate() {
        pushFlags = 1;
        IsActive = true;
        UpdateFlag();
    }

    public void ResetSlotAndRefresh() {
        pushFlags = 0;
        SetActiveFlagCopy(false);
        RefreshNotificationFlags();
    }

    public static void ClearAllNativeNotifications() {
        NativeAttachManager.ReportAllUserNotifications();
    }

    private bool IsFlagAllowed(int mask) {
        return true;
    }

    /// <summary>
    /// Multiplies by the full missing count and schedules only while slot 6's bits are present in
    /// pushFlags.
    /// </summary>
    public void ScheduleProcessedDataPush() {
        int seconds = 1;
        if (!UserSession.IsPushBlocked) {
            int missing = UserSession.SpMax - UserSession.GetCurrentSpCopy();
            if (missing <= 0) {
                ClearNotificationSlot(1);
                return;
            }
            seconds = UserSession.GetSpRecoverySeconds() * missing;
            seconds += UserSession.SpRecoverySeconds - (int)CommonUI.AuxTimeSpan.TotalSeconds;
            string message = TextLocalizer.GetText(HelpTextKind.TutorialText, "処理済みのデータがあるので削除を行います。", string.Empty);
            ScheduleIfFlagSet((PushSlot)6, seconds, message);
        }
    }

    /// <summary>
    /// Base Awake runs the shared singleton setup between the two reads of IsInitialized.
    /// </summary>
    private void Awake() {
        // The value is read before base.Awake so the code can tell whether this call did the
        // initialising.
        bool isInitialized = SingletonMonoBehaviour<LocalPushManager>.IsInitialized;
        base.Awake();
        // Only the instance whose base.Awake switched IsInitialized from false to true is kept
        // across scene loads; any other instance is left as it is.
        if (!isInitialized && SingletonMonoBehaviour<LocalPushManager>.IsInitialized) {
            DontDestroyOnLoad(this);
        }
    }

    /// <summary>
    /// Starts from an empty mask, so after UpdateFlag only bits that come from the BP and SP
    /// settings are set.
    /// </summary>
    public void ActivateAndUpdate() {
        pushFlags = 0;
        SetActiveFlag(true);
        UpdateFlag();
    }
}
