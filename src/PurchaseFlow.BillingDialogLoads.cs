/*
 * Runs a billing dialog sequence as a step-by-step enumerator: each step method copies State,
 * resets it to -1, does one stage and stores the next, while Current exposes CoroutineHandle for a
 * Unity runner to wait on. In MoveNext a localized dialog starts on the BillingManager singleton,
 * then ExpectedToken is compared with UserSession.UserId to choose either a second dialog or a
 * ClosureState callback registered through AHMNCPMGFMN and BMFDEKBFOCC. MatchedKeys is then filled
 * from DataStorage under PurchaseFlow.ConfigPath, and a ScreenManager call plus
 * PurchaseFlow.ResponseReady close the sequence. The Load methods repeat this shape with other
 * keys, texts and stage numbers, and they share the two static callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class PurchaseFlow
{
    private sealed partial class BillingDialogFlow : IEnumerator, IDisposable, IEnumerator<object>
    {
        // 処理済みレシートの持ち主, its file and its product
        internal uint ExpectedToken;
        /// <summary>
        /// Passed to PurchaseFlow.AHMNCPMGFMN on the matching-user path of step 1, just before the
        /// callback registration that uses CallbackKey.
        /// </summary>
        internal string CacheKey;
        /// <summary>
        /// Key under which BMFDEKBFOCC registers the ClosureState delegate. Each step method pairs
        /// it with its own ClosureState method and a 0 or 1 flag.
        /// </summary>
        internal string CallbackKey;
        /// <summary>
        /// Stage of the sequence. Every step method copies it and writes -1 before doing any work,
        /// so a call after the last stage lands in the default branch. Only cases 0 to 4 have work.
        /// Every other value falls to default, including -1 and the 5 to 8 written by some paths.
        /// </summary>
        internal int State;
        /// <summary>
        /// When true, steps still run their side effects but skip writing the next State, leaving
        /// the -1 set on entry, so the following call ends in default. MarkLoadSkipped and
        /// MarkLoadPending set it; Dispose32, ClearLoadPending, ClearLoadSkipped and ClearStateFlag
        /// reset it.
        /// </summary>
        internal bool IsDisposed;
        /// <summary>
        /// Value handed out as Current. After a dialog launch it holds the Coroutine started on
        /// BillingManager. After a load or a wait step it is null, which a Unity runner treats as
        /// waiting one frame.
        /// </summary>
        private object CoroutineHandle;
        /// <summary>
        /// Recreated before each DataStorage.BHNLCDJFNJH call and filled through ref; an empty
        /// result leads to PurchaseFlow.LHGLOLIBFEI.
        /// </summary>
        private ArrayList MatchedKeys;
        /// <summary>
        /// Built fresh on the matching-user path of step 1, with Owner pointing back here and
        /// IsSignaled set true before its delegate is registered. State 2 keeps yielding while
        /// IsSignaled stays true.
        /// </summary>
        private ClosureState ClosureScope;
        /// <summary>
        /// Static and created only when null, so the first case-0 step to run, from any method or
        /// instance, fixes the delegate. For example, once MoveNext has run first, LoadRewardList
        /// still passes DoNothingB rather than NoOpCancel.
        /// </summary>
        private static Action CompletionCallback;
        /// <summary>
        /// Follows the same first-wins rule, here for the dialog shown when ExpectedToken differs
        /// from UserSession.UserId.
        /// </summary>
        private static Action CloseCallback;

        /// <summary>
        /// Empty handlers given to the dialog coroutines as callbacks, so closing a dialog runs
        /// nothing here.
        /// </summary>
        private static void OnStoryFallback() { }
        private static void OnMenuDone() { }
        private static void OnSelectionDone() { }
        private static void NoOpCancel() { }
        private static void NoOpConfirm() { }
        private static void NoOpDismiss() { }
        private static void NoOpFinish() { }
        private static void NoOpTimeout() { }

        /// <summary>
        /// Reward-list variant. From 0 it moves to 1, then either to 6 after the mismatch dialog or
        /// to 8 after registering SignalComplete with flag 0; both 6 and 8 hit default and return
        /// false on the next call. Cases 2 to 4 run only if State was set to them elsewhere. Cases
        /// 2 and 3 load "rewardDataList" and go back to 0, while case 4 calls LoadingSubCount and
        /// clears ResponseReady.
        /// </summary>
        public bool LoadRewardList()
        {
            // Copy the stage, then mark the machine finished, so only an explicit assignment below
            // keeps it running.
            uint pC = (uint)State;
            State = -1;
            switch (pC)
            {
            case 0u:
            {
                PurchaseFlow.BillingDialogFlow flow = this;
                if (CompletionCallback == null)
                {
                    CompletionCallback = new Action(NoOpCancel);
                }
                // Each fallback text goes to TextLocalizer.GetText with its key. The Coroutine
                // returned by StartCoroutine becomes Current, so the runner waits until the dialog
                // coroutine ends.
                flow.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.KKMPOJJHHIL(TextLocalizer.GetText(TextKeys.LLGBOEKGIFC, "mst_chara_id"), TextLocalizer.GetText(TextKeys.IHHEKHOFMFJ, "option_sns_url_ios_line"), CompletionCallback, TextLocalizer.GetText(TextKeys.BOPCGANDKEN, "mst_card_story_id")));
                if (!IsDisposed)
                {
                    State = 1;
                }
                return true;
            }
            case 1u:
                ScreenManager.IDLNAEJLKCH();
                // For a different user, a second dialog with a null fourth argument is shown
                // instead of the callback registration.
                if (ExpectedToken != UserSession.UserId)
                {
                    PurchaseFlow.BillingDialogFlow flow2 = this;
                    if (CloseCallback == null)
                    {
                        CloseCallback = new Action(NoOpFinish);
                    }
                    flow2.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.KKMPOJJHHIL(TextLocalizer.GetText(TextKeys.MKOJFKGBLCC, "card_no"), TextLocalizer.GetText(TextKeys.HHLCCOENIPJ, "battle_result_eventpoint_point_format"), CloseCallback, null));
                    if (!IsDisposed)
                    {
                        State = 6;
                    }
                    return true;
                }
                ClosureScope = new PurchaseFlow.BillingDialogFlow.ClosureState();
                ClosureScope.Owner = this;
                // AHMNCPMGFMN runs with CacheKey before IsSignaled is raised and the delegate is
                // registered. The wait in state 2 depends on IsSignaled already being true when
                // that stage runs.
                PurchaseFlow.AHMNCPMGFMN(CacheKey);
                ClosureScope.IsSignaled = true;
                PurchaseFlow.BMFDEKBFOCC(CallbackKey, new Action(ClosureScope.SignalComplete), 0);
                break;
            case 2u:
            case 3u:
                // In state 2 with the latch still raised, control breaks out to the tail, which
                // yields null and rewrites State. This method never clears IsSignaled itself, so
                // leaving the wait relies on another party changing it. State 3, or state 2 once
                // IsSignaled is false, goes on to the load.
                if (pC == 2u && ClosureScope.IsSignaled)
                {
                    break;
                }
                MatchedKeys = new ArrayList();
                // The last argument is false here, while LoadStorage and LoadMultipleText pass
                // true.
                DataStorage.BHNLCDJFNJH(PurchaseFlow.ConfigPath, "rewardDataList", ref MatchedKeys, false);
                if (MatchedKeys.Count == 0)
                {
                    PurchaseFlow.LHGLOLIBFEI();
                }
                CoroutineHandle = null;
                if (!IsDisposed)
                {
                    State = 0;
                }
                return true;
            case 4u:
                ScreenManager.LoadingSubCount();
                PurchaseFlow.ResponseReady = false;
                State = -1;
                return false;
            default:
                return false;
            }
            // Tail for every break: yield null for one frame and store this method's follow-up
            // stage, 8 here.
            CoroutineHandle = null;
            if (!IsDisposed)
            {
                State = 8;
            }
            return true;
        }

        private object GetCurrentLoadResult()
        {
            return CoroutineHandle;
        }

        /// <summary>
        /// What a Unity runner waits on after each true return. The private Get methods below
        /// return the same field.
        /// </summary>
        public object Current => CoroutineHandle;
        /// <summary>
        /// Reset goes to Reset2, which throws NotSupportedException. Restarting therefore needs
        /// State written back to 0 directly, or a new instance.
        /// </summary>
        void IEnumerator.Reset() => Reset2();
        public void Dispose() => Dispose32();

        /// <summary>
        /// State -1 ends the sequence, and IsDisposed goes back to false, so if State is later set
        /// again, steps resume writing their next stage.
        /// </summary>
        public void Dispose32()
        {
            IsDisposed = false;
            State = -1;
        }

        private static void OnPrefetchDone()
        {
        }

        public void Reset2()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Back-data variant. Case 0 writes 0 back, so while IsDisposed is false each call from 0
        /// starts another dialog and the sequence never reaches 1 by itself. From 1 it moves to 3
        /// on a user mismatch, or to 7 after registering ClearCompletion with flag 1. State 3 loads
        /// "back_data" and moves to 8. Every path returns true, including default, so a runner that
        /// checks the return value never sees it finish.
        /// </summary>
        public bool LoadBackData()
        {
            uint pC = (uint)State;
            State = -1;
            switch (pC)
            {
            case 0u:
            {
                PurchaseFlow.BillingDialogFlow flow = this;
                if (CompletionCallback == null)
                {
                    // OnPrefetchDone is used only if no earlier step has set CompletionCallback.
                    CompletionCallback = new Action(OnPrefetchDone);
                }
                flow.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.KKMPOJJHHIL(TextLocalizer.GetText(TextKeys.LLGBOEKGIFC, "{0:#,0}"), TextLocalizer.GetText(TextKeys.IHHEKHOFMFJ, "open_menu"), CompletionCallback, TextLocalizer.GetText(TextKeys.BOPCGANDKEN, "menu_prebox_list_warningtitle")));
                if (!IsDisposed)
                {
                    State = 0;
                }
                return true;
            }
            case 1u:
                ScreenManager.IDLNAEJLKCH();
                if (ExpectedToken != UserSession.UserId)
                {
                    PurchaseFlow.BillingDialogFlow flow2 = this;
                    if (CloseCallback == null)
                    {
                        CloseCallback = new Action(NoOpDismiss);
                    }
                    flow2.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.KKMPOJJHHIL(TextLocalizer.GetText(TextKeys.MKOJFKGBLCC, "multi"), TextLocalizer.GetText(TextKeys.HHLCCOENIPJ, "new_flg"), CloseCallback, null));
                    if (!IsDisposed)
                    {
                        State = 3;
                    }
                    return true;
                }
                ClosureScope = new PurchaseFlow.BillingDialogFlow.ClosureState();
                ClosureScope.Owner = this;
                PurchaseFlow.AHMNCPMGFMN(CacheKey);
                ClosureScope.IsSignaled = true;
                PurchaseFlow.BMFDEKBFOCC(CallbackKey, new Action(ClosureScope.ClearCompletion), 1);
                break;
            case 2u:
            case 3u:
                if (pC == 2u && ClosureScope.IsSignaled)
                {
                    break;
                }
                MatchedKeys = new ArrayList();
                DataStorage.BHNLCDJFNJH(PurchaseFlow.ConfigPath, "back_data", ref MatchedKeys, false);
                if (MatchedKeys.Count == 0)
                {
                    PurchaseFlow.LHGLOLIBFEI();
                }
                CoroutineHandle = null;
                if (!IsDisposed)
                {
                    State = 8;
                }
                return true;
            case 4u:
                // Case 4 calls ScreenManager.EANIPPKAKGF and clears ResponseReady, yet still
                // returns true.
                ScreenManager.EANIPPKAKGF();
                PurchaseFlow.ResponseReady = false;
                State = -1;
                return true;
            default:
                return true;
            }
            CoroutineHandle = null;
            if (!IsDisposed)
            {
                // Tail stage is 7, which falls to default on the next call.
                State = 7;
            }
            return true;
        }

        private object GetCurrentHandle()
        {
            return CoroutineHandle;
        }

        private object GetCurrentRequest()
        {
            return CoroutineHandle;
        }

        /// <summary>
        /// Ends the sequence with State -1 and raises IsDisposed. Even if State is set again later,
        /// a step then runs once and leaves State at -1.
        /// </summary>
        public void MarkLoadSkipped()
        {
            IsDisposed = true;
            State = -1;
        }

        private static void OnSkipDone()
        {
        }

        /// <summary>
        /// Same effect as MarkLoadSkipped.
        /// </summary>
        public void MarkLoadPending()
        {
            IsDisposed = true;
            State = -1;
        }

        /// <summary>
        /// Ends the sequence and lowers IsDisposed; ClearLoadSkipped, ClearStateFlag and Dispose32
        /// do the same.
        /// </summary>
        public void ClearLoadPending()
        {
            IsDisposed = false;
            State = -1;
        }

        /// <summary>
        /// Storage variant. Case 0 writes 0 back, as in LoadBackData. Step 1 calls LoadingAddCount,
        /// then moves to 8 after a mismatch dialog or to 2 after registering SignalFinished with
        /// flag 1. State 2 waits on IsSignaled, then loads "storage" with true and moves to 7. Case
        /// 4 calls CEAIHHHOJDH and clears ResponseReady, and no path returns false.
        /// </summary>
        public bool LoadStorage()
        {
            uint pC = (uint)State;
            State = -1;
            switch (pC)
            {
            case 0u:
            {
                PurchaseFlow.BillingDialogFlow flow = this;
                if (CompletionCallback == null)
                {
                    CompletionCallback = new Action(OnSelectionDone);
                }
                flow.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.KKMPOJJHHIL(TextLocalizer.GetText(TextKeys.LLGBOEKGIFC, "option_gameoption_section_bgm"), TextLocalizer.GetText(TextKeys.IHHEKHOFMFJ, "path"), CompletionCallback, TextLocalizer.GetText(TextKeys.BOPCGANDKEN, "com_btn_s_off_yellow")));
                if (!IsDisposed)
                {
                    State = 0;
                }
                return true;
            }
            case 1u:
                ScreenManager.LoadingAddCount();
                if (ExpectedToken != UserSession.UserId)
                {
                    PurchaseFlow.BillingDialogFlow flow2 = this;
                    if (CloseCallback == null)
                    {
                        // The mismatch dialog here uses OnBackDataDone if CloseCallback is still
                        // unset.
                        CloseCallback = new Action(OnBackDataDone);
                    }
                    flow2.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.KKMPOJJHHIL(TextLocalizer.GetText(TextKeys.MKOJFKGBLCC, "月"), TextLocalizer.GetText(TextKeys.HHLCCOENIPJ, "mst_item"), CloseCallback, null));
                    if (!IsDisposed)
                    {
                        State = 8;
                    }
                    return true;
                }
                ClosureScope = new PurchaseFlow.BillingDialogFlow.ClosureState();
                ClosureScope.Owner = this;
                PurchaseFlow.AHMNCPMGFMN(CacheKey);
                ClosureScope.IsSignaled = true;
                PurchaseFlow.BMFDEKBFOCC(CallbackKey, new Action(ClosureScope.SignalFinished), 1);
                break;
            case 2u:
            case 3u:
                if (pC == 2u && ClosureScope.IsSignaled)
                {
                    break;
                }
                MatchedKeys = new ArrayList();
                // Passes true as the last argument, unlike the false used by the reward,
                // back-data, present, union and "*" loads.
                DataStorage.BHNLCDJFNJH(PurchaseFlow.ConfigPath, "storage", ref MatchedKeys, true);
                if (MatchedKeys.Count == 0)
                {
                    PurchaseFlow.LHGLOLIBFEI();
                }
                CoroutineHandle = null;
                if (!IsDisposed)
                {
                    State = 7;
                }
                return true;
            case 4u:
                ScreenManager.CEAIHHHOJDH();
                PurchaseFlow.ResponseReady = false;
                State = -1;
                return true;
            default:
                return true;
            }
            CoroutineHandle = null;
            if (!IsDisposed)
            {
                // Stage 2 makes the next call enter the wait on ClosureScope.IsSignaled.
                State = 2;
            }
            return true;
        }

        /// <summary>
        /// Throws, as Reset2 does.
        /// </summary>
        public void RejectReset()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Multiple-text variant. From 0 it moves to 1, where step 1 calls LoadingAddCount. On a
        /// mismatch it moves to 3, which loads "multipleText" with true and sets State to 7.
        /// Otherwise it registers ClearLatch with flag 0 and moves to 6. Stages 6 and 7 fall to
        /// default, which returns true, as every other path does. Case 4 calls KNPODEIENII and sets
        /// ResponseReady to true.
        /// </summary>
        public bool LoadMultipleText()
        {
            uint pC = (uint)State;
            State = -1;
            switch (pC)
            {
            case 0u:
            {
                PurchaseFlow.BillingDialogFlow flow = this;
                if (CompletionCallback == null)
                {
                    CompletionCallback = new Action(OnPrefetchDone);
                }
                flow.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.KKMPOJJHHIL(TextLocalizer.GetText(TextKeys.LLGBOEKGIFC, "gachaDisplayId"), TextLocalizer.GetText(TextKeys.IHHEKHOFMFJ, "rankingList"), CompletionCallback, TextLocalizer.GetText(TextKeys.BOPCGANDKEN, "kamon_blur_{0}")));
                if (!IsDisposed)
                {
                    State = 1;
                }
                return true;
            }
            case 1u:
                ScreenManager.LoadingAddCount();
                if (ExpectedToken != UserSession.UserId)
                {
                    PurchaseFlow.BillingDialogFlow flow2 = this;
                    if (CloseCallback == null)
                    {
                        CloseCallback = new Action(DoNothingA);
                    }
                    flow2.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.KKMPOJJHHIL(TextLocalizer.GetText(TextKeys.MKOJFKGBLCC, "purchaseToken"), TextLocalizer.GetText(TextKeys.HHLCCOENIPJ, "movie/"), CloseCallback, null));
                    if (!IsDisposed)
                    {
                        State = 3;
                    }
                    return true;
                }
                ClosureScope = new PurchaseFlow.BillingDialogFlow.ClosureState();
                ClosureScope.Owner = this;
                PurchaseFlow.AHMNCPMGFMN(CacheKey);
                ClosureScope.IsSignaled = true;
                PurchaseFlow.BMFDEKBFOCC(CallbackKey, new Action(ClosureScope.ClearLatch), 0);
                break;
            case 2u:
            case 3u:
                if (pC == 2u && ClosureScope.IsSignaled)
                {
                    break;
                }
                MatchedKeys = new ArrayList();
                DataStorage.BHNLCDJFNJH(PurchaseFlow.ConfigPath, "multipleText", ref MatchedKeys, true);
                if (MatchedKeys.Count == 0)
                {
                    PurchaseFlow.LHGLOLIBFEI();
                }
                CoroutineHandle = null;
                if (!IsDisposed)
                {
                    State = 7;
                }
                return true;
            case 4u:
                ScreenManager.KNPODEIENII();
                // Sets ResponseReady true, whereas MoveNext, LoadRewardList, LoadBackData and
                // LoadStorage set it false in their case 4.
                PurchaseFlow.ResponseReady = true;
                State = -1;
                return true;
            default:
                return true;
            }
            CoroutineHandle = null;
            if (!IsDisposed)
            {
                // Stage 6 falls to default on the next call.
                State = 6;
            }
            return true;
        }

        private static void OnBackDataDone()
        {
        }

        private static void OnStorageDone()
        {
        }

        private static void OnPresentDone()
        {
        }

        private object GetCurrentTask()
        {
            return CoroutineHandle;
        }

        public void RejectResetAgain()
        {
            throw new NotSupportedException();
        }

        public void ClearLoadSkipped()
        {
            IsDisposed = false;
            State = -1;
        }

        private object GetCurrentOperation()
        {
            return CoroutineHandle;
        }

        private static void OnUnionDone()
        {
        }

        public void ClearStateFlag()
        {
            IsDisposed = false;
            State = -1;
        }

        /// <summary>
        /// Present-list variant whose return values differ from the others. Every dialog, wait and
        /// load step returns false; only case 4 and default return true. Case 0 writes 0 back. Step
        /// 1 moves to 4 on a mismatch, or to 7 after registering SignalFinished with flag 0. Stage
        /// 4 then calls IHCPJCOCABG, sets ResponseReady true and returns true. A load from 2 or 3
        /// reads "presentList" and returns to 0.
        /// </summary>
        public bool LoadPresentList()
        {
            uint pC = (uint)State;
            State = -1;
            switch (pC)
            {
            case 0u:
            {
                PurchaseFlow.BillingDialogFlow flow = this;
                if (CompletionCallback == null)
                {
                    CompletionCallback = new Action(DoNothingC);
                }
                flow.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.KKMPOJJHHIL(TextLocalizer.GetText(TextKeys.LLGBOEKGIFC, "banner_image"), TextLocalizer.GetText(TextKeys.IHHEKHOFMFJ, "{0} / {1}"), CompletionCallback, TextLocalizer.GetText(TextKeys.BOPCGANDKEN, "NO Element")));
                if (!IsDisposed)
                {
                    State = 0;
                }
                // Returns false even though a dialog coroutine was just started and stored in
                // CoroutineHandle.
                return false;
            }
            case 1u:
                ScreenManager.LoadingAddCount();
                if (ExpectedToken != UserSession.UserId)
                {
                    PurchaseFlow.BillingDialogFlow flow2 = this;
                    if (CloseCallback == null)
                    {
                        CloseCallback = new Action(NoOpTimeout);
                    }
                    flow2.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.KKMPOJJHHIL(TextLocalizer.GetText(TextKeys.MKOJFKGBLCC, "settlementID"), TextLocalizer.GetText(TextKeys.HHLCCOENIPJ, "battle_retire_title"), CloseCallback, null));
                    if (!IsDisposed)
                    {
                        // Stage 4 is where this method finishes, with ResponseReady set true.
                        State = 4;
                    }
                    return false;
                }
                ClosureScope = new PurchaseFlow.BillingDialogFlow.ClosureState();
                ClosureScope.Owner = this;
                PurchaseFlow.AHMNCPMGFMN(CacheKey);
                ClosureScope.IsSignaled = true;
                PurchaseFlow.BMFDEKBFOCC(CallbackKey, new Action(ClosureScope.SignalFinished), 0);
                break;
            case 2u:
            case 3u:
                if (pC == 2u && ClosureScope.IsSignaled)
                {
                    break;
                }
                MatchedKeys = new ArrayList();
                DataStorage.BHNLCDJFNJH(PurchaseFlow.ConfigPath, "presentList", ref MatchedKeys, false);
                if (MatchedKeys.Count == 0)
                {
                    PurchaseFlow.LHGLOLIBFEI();
                }
                CoroutineHandle = null;
                if (!IsDisposed)
                {
                    State = 0;
                }
                return false;
            case 4u:
                ScreenManager.IHCPJCOCABG();
                PurchaseFlow.ResponseReady = true;
                State = -1;
                return true;
            default:
                return true;
            }
            CoroutineHandle = null;
            if (!IsDisposed)
            {
                State = 7;
            }
            return false;
        }

        /// <summary>
        /// The IEnumerator step a Unity runner calls. State 0 starts the confirmation dialog and
        /// moves to 1. State 1 calls LoadingAddCount; for a different user it shows the 9001 error
        /// dialog and moves to 3, otherwise it registers ClearWaiting and moves to 2. State 2
        /// yields null each frame while IsSignaled is raised. State 2 or 3 then loads with "*" and
        /// moves to 4. State 4 calls LoadingSubCount, clears ResponseReady and returns false.
        /// </summary>
        public bool MoveNext()
        {
            uint pC = (uint)State;
            State = -1;
            switch (pC)
            {
            case 0u:
            {
                PurchaseFlow.BillingDialogFlow flow = this;
                if (CompletionCallback == null)
                {
                    CompletionCallback = new Action(DoNothingB);
                }
                flow.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.KKMPOJJHHIL(TextLocalizer.GetText(TextKeys.LLGBOEKGIFC, "確認"), TextLocalizer.GetText(TextKeys.IHHEKHOFMFJ, "処理済みのデータがあるので削除を行います。"), CompletionCallback, TextLocalizer.GetText(TextKeys.BOPCGANDKEN, "再開")));
                if (!IsDisposed)
                {
                    State = 1;
                }
                return true;
            }
            case 1u:
                // LoadingAddCount here is matched by LoadingSubCount in case 4, since both the
                // mismatch and the callback paths reach stage 4 through the load unless IsDisposed
                // stops the chain.
                ScreenManager.LoadingAddCount();
                if (ExpectedToken != UserSession.UserId)
                {
                    PurchaseFlow.BillingDialogFlow flow2 = this;
                    if (CloseCallback == null)
                    {
                        CloseCallback = new Action(OnStoryFallback);
                    }
                    flow2.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.KKMPOJJHHIL(TextLocalizer.GetText(TextKeys.MKOJFKGBLCC, "エラー"), TextLocalizer.GetText(TextKeys.HHLCCOENIPJ, "エラーが発生しました(9001)。"), CloseCallback, null));
                    if (!IsDisposed)
                    {
                        State = 3;
                    }
                    return true;
                }
                ClosureScope = new PurchaseFlow.BillingDialogFlow.ClosureState();
                ClosureScope.Owner = this;
                PurchaseFlow.AHMNCPMGFMN(CacheKey);
                ClosureScope.IsSignaled = true;
                PurchaseFlow.BMFDEKBFOCC(CallbackKey, new Action(ClosureScope.ClearWaiting), 0);
                break;
            case 2u:
            case 3u:
                if (pC == 2u && ClosureScope.IsSignaled)
                {
                    break;
                }
                MatchedKeys = new ArrayList();
                // An empty MatchedKeys calls LHGLOLIBFEI before the final stage.
                DataStorage.BHNLCDJFNJH(PurchaseFlow.ConfigPath, "*", ref MatchedKeys, false);
                if (MatchedKeys.Count == 0)
                {
                    PurchaseFlow.LHGLOLIBFEI();
                }
                CoroutineHandle = null;
                if (!IsDisposed)
                {
                    State = 4;
                }
                return true;
            case 4u:
                ScreenManager.LoadingSubCount();
                PurchaseFlow.ResponseReady = false;
                State = -1;
                // Returning false ends a Unity coroutine; State stays -1, so further calls return
                // false from default.
                return false;
            default:
                return false;
            }
            CoroutineHandle = null;
            if (!IsDisposed)
            {
                State = 2;
            }
            return true;
        }

        /// <summary>
        /// Union variant. From 0 it moves to 1, where step 1 calls CLCPPGOPAEJ. On a mismatch it
        /// moves to 4; the next call then runs IHCPJCOCABG, sets ResponseReady true and returns
        /// false. On a match it registers CancelSignal with flag 0 and moves to 3, which loads the
        /// "百" key and moves to 5. Stage 5 falls to default and returns false. This method never
        /// writes State 2, so its wait runs only if State is set elsewhere.
        /// </summary>
        public bool LoadUnionData()
        {
            uint pC = (uint)State;
            State = -1;
            switch (pC)
            {
            case 0u:
            {
                PurchaseFlow.BillingDialogFlow flow = this;
                if (CompletionCallback == null)
                {
                    CompletionCallback = new Action(DoNothingC);
                }
                flow.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.KKMPOJJHHIL(TextLocalizer.GetText(TextKeys.LLGBOEKGIFC, "card_story_name"), TextLocalizer.GetText(TextKeys.IHHEKHOFMFJ, "mst_union_id"), CompletionCallback, TextLocalizer.GetText(TextKeys.BOPCGANDKEN, " ")));
                if (!IsDisposed)
                {
                    State = 1;
                }
                return true;
            }
            case 1u:
                ScreenManager.CLCPPGOPAEJ();
                if (ExpectedToken != UserSession.UserId)
                {
                    PurchaseFlow.BillingDialogFlow flow2 = this;
                    if (CloseCallback == null)
                    {
                        CloseCallback = new Action(OnStoryFallback);
                    }
                    flow2.CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.KKMPOJJHHIL(TextLocalizer.GetText(TextKeys.MKOJFKGBLCC, "billing_receipt_error"), TextLocalizer.GetText(TextKeys.HHLCCOENIPJ, "enemyHP"), CloseCallback, null));
                    if (!IsDisposed)
                    {
                        State = 4;
                    }
                    return true;
                }
                ClosureScope = new PurchaseFlow.BillingDialogFlow.ClosureState();
                ClosureScope.Owner = this;
                PurchaseFlow.AHMNCPMGFMN(CacheKey);
                ClosureScope.IsSignaled = true;
                PurchaseFlow.BMFDEKBFOCC(CallbackKey, new Action(ClosureScope.CancelSignal), 0);
                break;
            case 2u:
            case 3u:
                if (pC == 2u && ClosureScope.IsSignaled)
                {
                    break;
                }
                MatchedKeys = new ArrayList();
                DataStorage.BHNLCDJFNJH(PurchaseFlow.ConfigPath, "百", ref MatchedKeys, false);
                if (MatchedKeys.Count == 0)
                {
                    PurchaseFlow.LHGLOLIBFEI();
                }
                CoroutineHandle = null;
                if (!IsDisposed)
                {
                    State = 5;
                }
                return true;
            case 4u:
                ScreenManager.IHCPJCOCABG();
                PurchaseFlow.ResponseReady = true;
                State = -1;
                return false;
            default:
                return false;
            }
            CoroutineHandle = null;
            if (!IsDisposed)
            {
                State = 3;
            }
            return true;
        }

        private object GetCurrentCoroutine()
        {
            return CoroutineHandle;
        }
    }
}
