/*
 * Builds the coop event menu through hand-written coroutine state machines nested in MenuCoopMain.
 * The ApiSuccessEnumerator step methods take an API result and store it on the owner as
 * EventScriptData. They then either start the owner's DisplayInit coroutine with a tutorial
 * callback or go through StoryCheck. CoopMenuStateMachine fills the menu's texts, reward view,
 * background and banner across several yields, then fades the screen in and hands off to its
 * callbacks. SceneLoaders and SceneTransitionHandlers hold shared SceneParams for callbacks that
 * load a fixed AppState, the latter after asking VoiceDataManager whether voice data is available.
 * Both state machines treat -1 as finished and use a disposed flag that stops them from advancing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuCoopMain : BaseMenu
{
    private sealed partial class ApiSuccessEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// A two-call coroutine body. The first call yields null once. The second call wraps Result
        /// in EventScriptData on the owner and picks the next UI path. If the raid period is Befor
        /// and the EventRaid tutorial step is not completed, DisplayInit runs with
        /// ShowEventRaidTutorial as its callback. Otherwise StoryCheck runs and is given
        /// StartDisplayInitNullEight. Any state other than 0 or 1, including -1 after finishing,
        /// returns false at once.
        /// </summary>
        public bool MoveNext57()
        {
            int previousState = State;
            // State is set to -1 before dispatch, so an exception thrown in step 1 leaves the
            // machine finished instead of replaying the step.
            State = -1;
            switch (previousState)
            {
                case 0:
                    // The value handed out through Current for this single yield is null.
                    CurrentValue = null;
                    // State advances to 1 only while not disposed. After Dispose it stays -1, so
                    // the next call returns false without touching Owner.
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    // This replaces the owner's m_Data. Every check below, and later menu code
                    // reading Owner.m_Data, sees this result.
                    Owner.m_Data = new EventScriptData(Result);
                    if (Owner.m_Data.GetEventRaidData().GetPeriodType() == EventRaidInfo.EventPeriodType.Befor && !TutorialManager.IsStepCompleted(TutorialManager.ProgressStepInfo.EventRaid))
                    {
                        // The tutorial runs as DisplayInit's callback, so it starts only once
                        // DisplayInit reaches that callback.
                        Owner.StartCoroutine(Owner.DisplayInit(new Action(ShowEventRaidTutorial)));
                    }
                    else
                    {
                        Owner.StoryCheck(new Action(StartDisplayInitNullEight));
                    }
                    // The explicit reset keeps State at -1 after step 1, so the iterator reports
                    // completion from here on.
                    State = -1;
                    break;
            }
            return false;
        }
        /// <summary>
        /// Each of these GetStoredResult accessors returns the last yielded value, which is null
        /// after step 0.
        /// </summary>
        private object GetStoredResult1()
        {
            return CurrentValue;
        }
        private object GetStoredResult2()
        {
            return CurrentValue;
        }
        /// <summary>
        /// Serves as the completion callback of ShowGachaArmyTutorial. It locks the back key with
        /// BackKeyEventLock(true), then calls StoryCheck with no follow-up action.
        /// </summary>
        internal void LockBackKeyAndEndStory()
        {
            InputManager.BackKeyEventLock(true);
            Owner.StoryCheck(null);
        }
        /// <summary>
        /// Clears the disposed flag but leaves State at -1. A later step call still returns false
        /// until State is set back to 0.
        /// </summary>
        public void ResumeState()
        {
            IsDisposed = false;
            State = -1;
        }
        /// <summary>
        /// Rewinding is not supported, matching the IEnumerator convention for generated iterators.
        /// </summary>
        public void Reset56()
        {
            throw new NotSupportedException();
        }
        private object GetStoredResult3()
        {
            return CurrentValue;
        }
        /// <summary>
        /// Same two-step pattern as MoveNext57. It differs only in the tutorial step it checks.
        /// </summary>
        public bool RunBattleLossFlow()
        {
            int previousState = State;
            State = -1;
            switch (previousState)
            {
                case 0:
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    Owner.m_Data = new EventScriptData(Result);
                    // Compared with MoveNext57, this reads the PeriodType property and gates on
                    // the BattleLoss step. The tutorial shown is still ShowEventRaidTutorial.
                    if (Owner.m_Data.GetEventRaidData().PeriodType == EventRaidInfo.EventPeriodType.Befor && !TutorialManager.IsStepCompleted(TutorialManager.ProgressStepInfo.BattleLoss))
                    {
                        Owner.StartCoroutine(Owner.DisplayInit(new Action(ShowEventRaidTutorial)));
                    }
                    else
                    {
                        Owner.StoryCheck(new Action(StartDisplayInitNullEight));
                    }
                    State = -1;
                    break;
            }
            return false;
        }
        private object GetStoredResult4()
        {
            return CurrentValue;
        }
        /// <summary>
        /// Same two-call shape, but it acts on period Start instead of Befor. Its tutorial path
        /// runs ShowGachaArmyTutorial, whose completion locks the back key rather than unlocking
        /// it.
        /// </summary>
        public bool RunEventRaidFlow()
        {
            int previousState = State;
            State = -1;
            switch (previousState)
            {
                case 0:
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    Owner.m_Data = new EventScriptData(Result);
                    if (Owner.m_Data.GetEventRaidData().PeriodType == EventRaidInfo.EventPeriodType.Start && !TutorialManager.IsStepCompleted(TutorialManager.ProgressStepInfo.EventRaid))
                    {
                        Owner.StartCoroutine(Owner.DisplayInit(new Action(ShowGachaArmyTutorial)));
                    }
                    else
                    {
                        // The fallback path matches the other flows: StoryCheck followed by
                        // StartDisplayInitNullEight.
                        Owner.StoryCheck(new Action(StartDisplayInitNullEight));
                    }
                    State = -1;
                    break;
            }
            return false;
        }
        /// <summary>
        /// These ThrowNotSupported methods all throw NotSupportedException unconditionally, the
        /// same as Reset56.
        /// </summary>
        public void ThrowNotSupportedA()
        {
            throw new NotSupportedException();
        }
        public void ThrowNotSupportedB()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Completion callback of ShowEventRaidTutorial and ShowSpecialQuestTutorial. It releases
        /// the back key lock, then runs StoryCheck with no follow-up action.
        /// </summary>
        internal void UnlockBackKeyAndEndStory()
        {
            InputManager.BackKeyEventLock(false);
            Owner.StoryCheck(null);
        }
        /// <summary>
        /// Runs the GachaArmy tutorial step through TutorialManager.SeccondTutorialRun, with
        /// LockBackKeyAndEndStory invoked as its completion action.
        /// </summary>
        internal void ShowGachaArmyTutorial()
        {
            TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.GachaArmy, new Action(LockBackKeyAndEndStory));
        }
        private object GetStoredResult5()
        {
            return CurrentValue;
        }
        private object GetStoredResult6()
        {
            return CurrentValue;
        }
        private object GetStoredResult7()
        {
            return CurrentValue;
        }
        /// <summary>
        /// Has the same effect as Dispose: the flag is set and State is -1, so any further step
        /// call returns false.
        /// </summary>
        public void SuspendState()
        {
            IsDisposed = true;
            State = -1;
        }
        /// <summary>
        /// The body is identical to SuspendState and Dispose.
        /// </summary>
        public void MarkSuspended()
        {
            IsDisposed = true;
            State = -1;
        }
        /// <summary>
        /// Returns CurrentValue, which is null after the single yield in every step method here.
        /// </summary>
        object IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return CurrentValue;
            }
        }
        private object GetStoredResult8()
        {
            return CurrentValue;
        }
        private object GetStoredResult9()
        {
            return CurrentValue;
        }
        /// <summary>
        /// Runs the EventRaid tutorial step through SeccondTutorialRun, with
        /// UnlockBackKeyAndEndStory as its completion action.
        /// </summary>
        internal void ShowEventRaidTutorial()
        {
            TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.EventRaid, new Action(UnlockBackKeyAndEndStory));
        }
        /// <summary>
        /// Gates on period Befor and on the BattleSpecialQuest step, read through
        /// GetPeriodTypeValue. The tutorial started on that path is ShowEventRaidTutorial, not
        /// ShowSpecialQuestTutorial.
        /// </summary>
        public bool RunSpecialQuestFlow()
        {
            int previousState = State;
            State = -1;
            switch (previousState)
            {
                case 0:
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    Owner.m_Data = new EventScriptData(Result);
                    if (Owner.m_Data.GetEventRaidData().GetPeriodTypeValue() == EventRaidInfo.EventPeriodType.Befor && !TutorialManager.IsStepCompleted(TutorialManager.ProgressStepInfo.BattleSpecialQuest))
                    {
                        Owner.StartCoroutine(Owner.DisplayInit(new Action(ShowEventRaidTutorial)));
                    }
                    else
                    {
                        Owner.StoryCheck(new Action(StartDisplayInitNullEight));
                    }
                    State = -1;
                    break;
            }
            return false;
        }
        public void ThrowNotSupportedC()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Differs from the other flows in two ways. It checks the EditUnit step with
        /// IsSeccondProgress rather than IsStepCompleted. Its fallback hands StoryCheck the
        /// StartDisplayInit callback, which starts DisplayInit with a null callback.
        /// </summary>
        public bool RunEditUnitFlow()
        {
            int previousState = State;
            State = -1;
            switch (previousState)
            {
                case 0:
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    Owner.m_Data = new EventScriptData(Result);
                    if (Owner.m_Data.EventRaidData.GetPeriodTypeLabel() == EventRaidInfo.EventPeriodType.Befor && !TutorialManager.IsSeccondProgress(TutorialManager.ProgressStepInfo.EditUnit))
                    {
                        Owner.StartCoroutine(Owner.DisplayInit(new Action(ShowEventRaidTutorial)));
                    }
                    else
                    {
                        Owner.StoryCheck(new Action(StartDisplayInit));
                    }
                    State = -1;
                    break;
            }
            return false;
        }
        /// <summary>
        /// Runs the BattleSpecialQuest tutorial step, with UnlockBackKeyAndEndStory invoked when it
        /// finishes.
        /// </summary>
        internal void ShowSpecialQuestTutorial()
        {
            TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.BattleSpecialQuest, new Action(UnlockBackKeyAndEndStory));
        }
        /// <summary>
        /// The body is identical to UnlockBackKeyAndEndStory: it unlocks the back key, then runs
        /// StoryCheck with a null action.
        /// </summary>
        internal void UnlockBackKeyAndCheckStory()
        {
            InputManager.BackKeyEventLock(false);
            Owner.StoryCheck(null);
        }
        /// <summary>
        /// Acts on period Start with the BattlePvP step checked through IsSeccondProgress. On that
        /// path DisplayInit is followed by the GachaArmy tutorial.
        /// </summary>
        public bool RunBattlePvPFlow()
        {
            int previousState = State;
            State = -1;
            switch (previousState)
            {
                case 0:
                    CurrentValue = null;
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    Owner.m_Data = new EventScriptData(Result);
                    if (Owner.m_Data.GetEventRaidData().GetPeriodTypeLabel() == EventRaidInfo.EventPeriodType.Start && !TutorialManager.IsSeccondProgress(TutorialManager.ProgressStepInfo.BattlePvP))
                    {
                        Owner.StartCoroutine(Owner.DisplayInit(new Action(ShowGachaArmyTutorial)));
                    }
                    else
                    {
                        Owner.StoryCheck(new Action(StartDisplayInitNullEight));
                    }
                    State = -1;
                    break;
            }
            return false;
        }
        /// <summary>
        /// Same effect as ResumeState: the disposed flag is cleared and State is left at -1.
        /// </summary>
        public void ClearSuspendedFlag()
        {
            IsDisposed = false;
            State = -1;
        }
        public void ThrowNotSupportedD()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Starts the owner's DisplayInit coroutine with no completion callback. The owner runs it,
        /// so it is not tied to this enumerator's lifetime.
        /// </summary>
        internal void StartDisplayInit()
        {
            Owner.StartCoroutine(Owner.DisplayInit(null));
        }
        private object GetStoredResult10()
        {
            return CurrentValue;
        }
        /// <summary>
        /// Marks the machine disposed and finished. A step call made afterward returns false, and a
        /// pending step 0 will not advance to 1.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose()
        {
            IsDisposed = true;
            State = -1;
        }
    }
    /// <summary>
    /// Closure holder for scene loads. SceneParams must be set before any loader runs, because each
    /// method passes it straight to UnitySceneManager.LoadScene with a fixed AppState. The third
    /// argument is true only in the methods whose names end in Additive.
    /// </summary>
    private sealed class SceneLoaders
    {
        /// <summary>
        /// Shared by every loader method, so changing it after a delegate is created changes what
        /// that delegate loads.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, object> SceneParams;
        internal void LoadLengthScene()
        {
            UnitySceneManager.LoadScene(AppState.Length, SceneParams, false);
        }
        internal void LoadBattleScene()
        {
            UnitySceneManager.LoadScene(AppState.Battle, SceneParams, false);
        }
        internal void LoadDownloadSceneAdditive()
        {
            UnitySceneManager.LoadScene(AppState.Download, SceneParams, true);
        }
        internal void LoadBootScene()
        {
            UnitySceneManager.LoadScene(AppState.Boot, SceneParams, false);
        }
        internal void LoadDownloadScene()
        {
            UnitySceneManager.LoadScene(AppState.Download, SceneParams, false);
        }
        internal void LoadLengthSceneAdditive()
        {
            UnitySceneManager.LoadScene(AppState.Length, SceneParams, true);
        }
        internal void LoadStoryScene()
        {
            UnitySceneManager.LoadScene(AppState.Story, SceneParams, false);
        }
        internal void LoadIphone5MainMenuAdditive()
        {
            UnitySceneManager.LoadScene(AppState.TestIphone5MainMenu, SceneParams, true);
        }
    }
    /// <summary>
    /// Closure holder for voice-aware transitions. Account and SceneParams are read when the
    /// handlers run, not when they are created. Each Request method asks
    /// VoiceDataManager.CheckVoiceAvailable and passes a handler. On true, the handler opens the
    /// download scene for a target state; on false, it loads a scene directly.
    /// </summary>
    private sealed class SceneTransitionHandlers
    {
        internal ScreenData Account;
        internal Dictionary<string, object> SceneParams;
        internal Action OnComplete;
        internal void RequestAccountCheck()
        {
            // Passes HandleStoryCheckResult as the continuation, so the outcome is handled exactly
            // as in RequestStoryCheck.
            VoiceDataManager.CheckVoiceAvailable(Account, new Action<bool>(HandleStoryCheckResult));
        }
        /// <summary>
        /// When voice is available, it opens the download scene targeting Story. Otherwise it loads
        /// Battle with the third LoadScene argument set to true.
        /// </summary>
        internal void HandleBattleCheckResult(bool isAvailable)
        {
            if (isAvailable)
            {
                VoiceDataManager.OpenDownloadScene(Account, AppState.Story, SceneParams);
            }
            else
            {
                UnitySceneManager.LoadScene(AppState.Battle, SceneParams, true);
            }
        }
        /// <summary>
        /// Also continues with HandleStoryCheckResult, not HandleBattleCheckResult.
        /// </summary>
        internal void RequestBattleCheck()
        {
            VoiceDataManager.CheckVoiceAvailable(Account, new Action<bool>(HandleStoryCheckResult));
        }
        /// <summary>
        /// When voice is available, the download scene targets TestIphone5MainMenu. Otherwise the
        /// Download scene loads with the third argument false.
        /// </summary>
        internal void HandleMainMenuCheckResult(bool isAvailable)
        {
            if (isAvailable)
            {
                VoiceDataManager.OpenDownloadScene(Account, AppState.TestIphone5MainMenu, SceneParams);
            }
            else
            {
                UnitySceneManager.LoadScene(AppState.Download, SceneParams, false);
            }
        }
        /// <summary>
        /// OnComplete must be assigned before this runs, since Invoke on a null delegate throws
        /// NullReferenceException.
        /// </summary>
        internal void InvokeCompletion()
        {
            OnComplete.Invoke();
        }
        /// <summary>
        /// When voice is available, the download scene targets Story. Otherwise Story loads
        /// directly with the third argument true.
        /// </summary>
        internal void HandleStoryCheckResult(bool isAvailable)
        {
            if (isAvailable)
            {
                VoiceDataManager.OpenDownloadScene(Account, AppState.Story, SceneParams);
            }
            else
            {
                UnitySceneManager.LoadScene(AppState.Story, SceneParams, true);
            }
        }
        internal void RequestStoryCheck()
        {
            VoiceDataManager.CheckVoiceAvailable(Account, new Action<bool>(HandleStoryCheckResult));
        }
        /// <summary>
        /// Same body as InvokeCompletion. It is kept as a separate method, as are
        /// InvokeCompletionOnFail and InvokeCompletionOnSkip.
        /// </summary>
        internal void InvokeCompletionOnDone()
        {
            OnComplete.Invoke();
        }
        internal void InvokeCompletionOnFail()
        {
            OnComplete.Invoke();
        }
        /// <summary>
        /// The only Request method whose continuation is HandleMainMenuCheckResult.
        /// </summary>
        internal void RequestMainMenuCheck()
        {
            VoiceDataManager.CheckVoiceAvailable(Account, new Action<bool>(HandleMainMenuCheckResult));
        }
        internal void InvokeCompletionOnSkip()
        {
            OnComplete.Invoke();
        }
    }
    private sealed partial class CoopMenuStateMachine : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Kept as a field because it is set in state 2 and read again after resuming from state 3.
        /// </summary>
        internal bool isEventSession;
        /// <summary>
        /// A field because Color is a struct: the copy is set to white, its alpha edited, then
        /// assigned to the text.
        /// </summary>
        internal UnityEngine.Color StoryButtonColor;
        /// <summary>
        /// Copied into Callbacks.OnComplete at the first step, so reassigning it later has no
        /// effect on the fade-in callback.
        /// </summary>
        internal System.Action onComplete;
        internal MenuCoopMain Owner;
        internal object current;
        internal bool isDisposed;
        /// <summary>
        /// Values used: 0 start, 1 after the reward load, 2 after the background load, 3 after the
        /// banner load, -1 finished.
        /// </summary>
        internal int state;
        /// <summary>
        /// Created in state 0. Later states build delegates on it, so it must exist before state 1
        /// or 2 resumes.
        /// </summary>
        private MenuCoopMain.CoopMenuStateMachine.CallbackHandlers Callbacks;
        /// <summary>
        /// Created only when the reward id is non-zero. It stays null otherwise.
        /// </summary>
        private MenuCoopMain.CoopMenuStateMachine.RewardCallbacks rewardCallbacks;
        /// <summary>
        /// Fills the menu from Owner.m_Data over up to four calls. With a reward id of 0 and no
        /// event session, the first call skips the reward yield and yields the background
        /// coroutine. The second call finds no banner to load, falls straight to the final block,
        /// fades in and returns false. With a reward and an event session, it yields after the
        /// reward, background and banner loads.
        /// </summary>
        public bool ApplyStoryProgressDisplay()
        {
            int previousState = state;
            state = -1;
            if (previousState == 0)
            {
                Callbacks = new CallbackHandlers();
                Callbacks.Owner = this;
                Callbacks.OnComplete = onComplete;
                // Each label is a localized template filled with a value formatted by
                // NumberFormatter.FormatNumber.
                Owner.m_PersonPointText.text = string.Format(TextLocalizer.GetText("view_end_datetime", "mstMainStoryID"), NumberFormatter.FormatNumber(Owner.m_Data.GetPointValue().CurrentPoint));
                Owner.m_PersonNextPointText.text = string.Format(TextLocalizer.GetText("fade", string.Empty), NumberFormatter.FormatNumber(Owner.m_Data.GetStaminaValue().NextPoint));
                // Out-of-rank users get a fixed localized text. Otherwise a rank of 1234 inserts
                // FormatNumber(1234) into the template, and a rank of 0 inserts the literal string
                // instead.
                Owner.m_RankingText.text = Owner.m_Data.GetUserValue().IsOutOfRank ? TextLocalizer.GetText("ukey : ", string.Empty) : string.Format(TextLocalizer.GetText("=", string.Empty), Owner.m_Data.GetStaminaValue().Rank != 0ul ? NumberFormatter.FormatNumber(Owner.m_Data.UserPoint.Rank) : "common_no");
                Owner.m_EventPeriodText.text = Owner.m_Data.GetEventRaidData().EventTimeText;
                Owner.m_PersonRewardIcon.SetActive(Owner.m_Data.UserPoint.HasPersonReward);
                Owner.m_RankingRewardIcon.SetActive(Owner.m_Data.GetPointValue().HasRankingReward);
                Owner.m_BossButton.SetActive(Owner.m_Data.GetBossFlag());
                // Unity defers Object.Destroy to the end of the frame, so childCount and the child
                // indices stay stable while this loop walks every old reward view.
                if (Owner.m_PersonRewardParent.childCount != 0)
                {
                    int childIndex = 0;
                    while (childIndex < Owner.m_PersonRewardParent.childCount)
                    {
                        UnityEngine.Object.Destroy(Owner.m_PersonRewardParent.GetChild(childIndex).gameObject);
                        childIndex++;
                    }
                }
                // With no reward, the name is cleared and no yield happens. Control falls through
                // to the background step in the same call.
                if (Owner.m_Data.GetPointValue().GetRewardId() == 0u)
                {
                    Owner.m_PersonRewardNameText.text = string.Empty;
                }
                else
                {
                    rewardCallbacks = new RewardCallbacks();
                    rewardCallbacks.Owner = this;
                    // Instantiate's worldPositionStays argument is true, so the new view keeps its
                    // world transform when parented.
                    rewardCallbacks.RewardView = UnityEngine.Object.Instantiate<RewardItem>(Owner.m_RewardPrefab, Owner.m_PersonRewardParent, true);
                    // The loader's return value is what the caller receives through Current.
                    // ShowElnotecRewardItem fills RewardView when the item data arrives.
                    current = UserSession.LoadItemsByCategory((BuildConfig.ItemCategory)Owner.m_Data.GetStaminaValue().GetRewardCategory(), Owner.m_Data.GetStaminaValue().GetRewardId(), new System.Action<string, ulong, UnityEngine.Sprite>(rewardCallbacks.ShowElnotecRewardItem));
                    if (!isDisposed)
                    {
                        state = 1;
                    }
                    return true;
                }
            }
            // Reached either directly from state 0 when there is no reward, or on resuming from
            // state 1.
            if (previousState == 0 || previousState == 1)
            {
                // Yielding the Coroutine returned by StartCoroutine makes a Unity runner wait
                // until the background loader finishes. Callbacks.ApplyIcon receives the sprite.
                current = Owner.StartCoroutine(SpriteLoader.LoadBackground(Owner.m_Data.EventRaidData.GetBackgroundImageName(), new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(Callbacks.ApplyIcon)));
                if (!isDisposed)
                {
                    state = 2;
                }
                return true;
            }
            if (previousState == 2)
            {
                // When this is false, no banner is loaded and control falls through to the final
                // block in this same call.
                isEventSession = Owner.IsEventSession();
                if (isEventSession)
                {
                    current = Owner.StartCoroutine(SpriteLoader.LoadBanner(Owner.m_Data.EventRaidData.GetBannerImage(), new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(Callbacks.ShowBannerSprite11)));
                    if (!isDisposed)
                    {
                        state = 3;
                    }
                    return true;
                }
            }
            // Reached from state 2 without an event session, or on resuming from state 3 after the
            // banner loaded.
            if (previousState == 2 || previousState == 3)
            {
                Owner.m_BannerImage.gameObject.SetActive(isEventSession);
                // Sprite index 0 is used during an event session and index 1 otherwise. The quest
                // button is also disabled outside a session.
                ImageHelper.SetAtlasSprite(Owner.m_QuestButton.image, isEventSession ? Owner.m_QuestButtonSprites[0] : Owner.m_QuestButtonSprites[1], false);
                Owner.m_QuestButton.enabled = isEventSession;
                Owner.m_StoryButton.enabled = Owner.m_Data.GetEventRaidData().OpenEventStory;
                ImageHelper.SetAtlasSprite(Owner.m_StoryButton.image, Owner.m_Data.EventRaidData.GetOpenEventStoryFlag() ? Owner.m_StoryButtonSprites[0] : Owner.m_StoryButtonSprites[1], true);
                StoryButtonColor = UnityEngine.Color.white;
                // An unopened story shows the label as white at 0.8 alpha, against 1.0 when open.
                StoryButtonColor.a = Owner.m_Data.EventRaidData.GetOpenEventStoryFlag() ? 1f : 0.8f;
                Owner.m_StoryButtonText.color = StoryButtonColor;
                // The fade-in completion goes to Callbacks.InvokeCallback11. State is then set to
                // -1 and the method returns false, ending the iteration.
                ScreenManager.QuickFadeIn(new System.Action(Callbacks.InvokeCallback11));
                state = -1;
            }
            return false;
        }
        /// <summary>
        /// Follows the same state sequence as ApplyStoryProgressDisplay. The differences are
        /// different localization keys, LoadItemsByCount for the reward, ShowBackgroundSprite17 and
        /// ShowBannerSprite8 as callbacks, false as the last SetAtlasSprite argument for the story
        /// button, and FadeIn with InvokeCallback15.
        /// </summary>
        public bool MoveNext3()
        {
            int previousState = state;
            state = -1;
            if (previousState == 0)
            {
                Callbacks = new CallbackHandlers();
                Callbacks.Owner = this;
                Callbacks.OnComplete = onComplete;
                Owner.m_PersonPointText.text = string.Format(TextLocalizer.GetText("result_lvup_upfollow_info", "popup_unionbattle_unionselect_title"), NumberFormatter.FormatNumber(Owner.m_Data.GetPointValue().CurrentPoint));
                Owner.m_PersonNextPointText.text = string.Format(TextLocalizer.GetText("userID", string.Empty), NumberFormatter.FormatNumber(Owner.m_Data.GetPointValue().NextPoint));
                Owner.m_RankingText.text = Owner.m_Data.UserPoint.HasNoRank() ? TextLocalizer.GetText("setNavigationBarColor", string.Empty) : string.Format(TextLocalizer.GetText("battle_retry_message", string.Empty), Owner.m_Data.GetUserValue().Rank != 0ul ? NumberFormatter.FormatNumber(Owner.m_Data.GetUserValue().Rank) : "start_time");
                Owner.m_EventPeriodText.text = Owner.m_Data.EventRaidData.GetEventTimeText();
                Owner.m_PersonRewardIcon.SetActive(Owner.m_Data.GetStaminaValue().HasPersonReward);
                Owner.m_RankingRewardIcon.SetActive(Owner.m_Data.UserPoint.HasRankingReward);
                Owner.m_BossButton.SetActive(Owner.m_Data.GetBossFlag());
                if (Owner.m_PersonRewardParent.childCount != 0)
                {
                    int childIndex = 0;
                    while (childIndex < Owner.m_PersonRewardParent.childCount)
                    {
                        UnityEngine.Object.Destroy(Owner.m_PersonRewardParent.GetChild(childIndex).gameObject);
                        childIndex++;
                    }
                }
                // A zero reward id skips the reward yield and continues to the background load in
                // the same call, as in ApplyStoryProgressDisplay.
                if (Owner.m_Data.GetPointSnapshot().GetRewardId() == 0u)
                {
                    Owner.m_PersonRewardNameText.text = string.Empty;
                }
                else
                {
                    rewardCallbacks = new RewardCallbacks();
                    rewardCallbacks.Owner = this;
                    rewardCallbacks.RewardView = UnityEngine.Object.Instantiate<RewardItem>(Owner.m_RewardPrefab, Owner.m_PersonRewardParent, true);
                    current = UserSession.LoadItemsByCount((BuildConfig.ItemCategory)Owner.m_Data.GetStaminaValue().GetRewardCategory(), Owner.m_Data.UserPoint.GetRewardId(), new System.Action<string, ulong, UnityEngine.Sprite>(rewardCallbacks.ShowElnotecRewardItem));
                    if (!isDisposed)
                    {
                        state = 1;
                    }
                    return true;
                }
            }
            if (previousState == 0 || previousState == 1)
            {
                current = Owner.StartCoroutine(SpriteLoader.LoadBackground(Owner.m_Data.EventRaidData.GetBackgroundImageName(), new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(Callbacks.ShowBackgroundSprite17)));
                if (!isDisposed)
                {
                    state = 2;
                }
                return true;
            }
            if (previousState == 2)
            {
                isEventSession = Owner.IsEventSession();
                if (isEventSession)
                {
                    // Here the banner name comes from the BannerImage property rather than
                    // GetBannerImage.
                    current = Owner.StartCoroutine(SpriteLoader.LoadBanner(Owner.m_Data.EventRaidData.BannerImage, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(Callbacks.ShowBannerSprite8)));
                    if (!isDisposed)
                    {
                        state = 3;
                    }
                    return true;
                }
            }
            if (previousState == 2 || previousState == 3)
            {
                Owner.m_BannerImage.gameObject.SetActive(isEventSession);
                ImageHelper.SetAtlasSprite(Owner.m_QuestButton.image, isEventSession ? Owner.m_QuestButtonSprites[0] : Owner.m_QuestButtonSprites[1], false);
                Owner.m_QuestButton.enabled = isEventSession;
                Owner.m_StoryButton.enabled = Owner.m_Data.GetEventRaidData().GetOpenEventStory();
                ImageHelper.SetAtlasSprite(Owner.m_StoryButton.image, Owner.m_Data.GetEventRaidData().GetOpenEventStory() ? Owner.m_StoryButtonSprites[0] : Owner.m_StoryButtonSprites[1], false);
                StoryButtonColor = UnityEngine.Color.white;
                StoryButtonColor.a = Owner.m_Data.GetEventRaidData().OpenEventStory ? 1f : 0.8f;
                Owner.m_StoryButtonText.color = StoryButtonColor;
                // Uses FadeIn rather than QuickFadeIn. InvokeCallback15 receives the completion.
                ScreenManager.FadeIn(new System.Action(Callbacks.InvokeCallback15));
                state = -1;
            }
            return false;
        }
        private object GetStoredResult1()
        {
            return current;
        }
        /// <summary>
        /// IEnumerator.MoveNext forwards to ApplyStoryProgressDisplay, so that is the body a
        /// coroutine runner steps through.
        /// </summary>
        public bool MoveNext() => ApplyStoryProgressDisplay();
        object IEnumerator.Current => current;
        object IEnumerator<object>.Current => current;
        /// <summary>
        /// Rewinding is not supported; a new instance has to be created to run the sequence again.
        /// </summary>
        public void Reset() { throw new NotSupportedException(); }
        /// <summary>
        /// Stops advancement: the next step returns false, and a pending step will not move state
        /// forward.
        /// </summary>
        public void Dispose() { isDisposed = true; state = -1; }
    }
}
