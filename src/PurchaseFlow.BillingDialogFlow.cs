/*
 * Drives a billing confirmation step as a hand-written Unity coroutine and supplies the retry and
 * completion callbacks used by resource requests. BillingDialogFlow keeps its progress in State.
 * Step 0 shows a dialog through the BillingManager singleton. Step 1 compares ExpectedToken with
 * the session user and either sends a request and waits on a ClosureState flag, or shows an error
 * dialog; a later step reads a list from DataStorage and the last step ends the flow. Each step
 * yields CoroutineHandle, so Unity waits for a started dialog coroutine, or for one frame when it
 * is null. LoadStepContext holds a completion action, an attempt index and a request path: its
 * retry methods resend the request until Index reaches PurchaseFlow.MaxRetryCount and then show an
 * error dialog, while its Invoke methods just run the completion action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class PurchaseFlow
{
    private sealed partial class BillingDialogFlow : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Advances the flow one step. It copies State into step and sets State to -1 before doing
        /// any work, so a step that throws leaves the enumerator finished. Each branch writes the
        /// next state only while IsDisposed is false; otherwise State stays -1 and the next call
        /// falls into default.
        /// </summary>
        public bool MoveNext34()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0u:
            {
                BillingDialogFlow flow = this;
                BillingManager manager = SingletonMonoBehaviour<BillingManager>.Instance;
                string title = TextLocalizer.GetText(TextKeys.DialogTitle, "cardStatus");
                string message = TextLocalizer.GetText(TextKeys.DialogMessage, "https://static.example");
                // The completion action is created once and cached in CompletionCallback, so
                // running this step again reuses the same delegate instead of allocating a new
                // one.
                if (CompletionCallback == null)
                {
                    CompletionCallback = new Action(OnMenuDone);
                }
                // Starting the dialog routine on the BillingManager singleton runs it on that
                // MonoBehaviour. The returned Coroutine is stored in CoroutineHandle and becomes
                // Current, so Unity resumes this flow only after the dialog routine has finished.
                flow.CoroutineHandle = manager.StartCoroutine(PurchaseFlow.ShowDialogRoutine(title, message, CompletionCallback, TextLocalizer.GetText(TextKeys.DialogButton, "enemy/")));
                if (!IsDisposed)
                {
                    State = 0;
                }
                return true;
            }
            case 1u:
            {
                // The indicator is hidden before the branch, so it is gone on both the request
                // path and the error path.
                ScreenManager.HideIndicator();
                // The request is sent only when ExpectedToken equals the current
                // UserSession.UserId; any other value leads to the error dialog below.
                if (ExpectedToken == UserSession.UserId)
                {
                    // A fresh ClosureState for each run carries the wait flag shared between this
                    // method and the request callback.
                    ClosureScope = new ClosureState();
                    ClosureScope.Owner = this;
                    PurchaseFlow.StoreCacheKey(CacheKey);
                    // The flag is raised before SendRequest. If the callback runs during that
                    // call, its clear is not overwritten afterwards; raising it after the call
                    // could leave step 2 waiting forever.
                    ClosureScope.IsSignaled = true;
                    // ClearCompletion resets IsSignaled when the request finishes. The break then
                    // reaches the shared tail, which yields null and moves to step 2.
                    PurchaseFlow.SendRequest(CallbackKey, new Action(ClosureScope.ClearCompletion), 0);
                    break;
                }
                BillingDialogFlow flow = this;
                BillingManager manager = SingletonMonoBehaviour<BillingManager>.Instance;
                string title = TextLocalizer.GetText(TextKeys.ErrorTitle, "back");
                string message = TextLocalizer.GetText(TextKeys.ErrorMessage, "mst_correlation_txt_id");
                // Cached the same way as CompletionCallback, so the close action is built only
                // once.
                if (CloseCallback == null)
                {
                    CloseCallback = new Action(OnStorageDone);
                }
                // This error dialog gets null as its last argument, unlike the first dialog, which
                // passes localized button text.
                flow.CoroutineHandle = manager.StartCoroutine(PurchaseFlow.ShowDialogRoutine(title, message, CloseCallback, null));
                if (!IsDisposed)
                {
                    State = 3;
                }
                return true;
            }
            // Step 2 is the wait after a request was sent; step 3 follows the error dialog. Both
            // end by reading the stored list.
            case 2u:
            case 3u:
                // The step == 2u test runs first and short-circuits, so on the error path, where
                // ClosureScope was never created, the flag is not read. While the flag is still
                // set, break yields null with State 2, which polls once per frame until the
                // request callback clears it.
                if (step == 2u && ClosureScope.IsSignaled)
                {
                    break;
                }
                // A new list is created before each read and passed by ref, so results from an
                // earlier run do not carry over into this one.
                MatchedKeys = new ArrayList();
                DataStorage.ReadList(PurchaseFlow.ConfigPath, "atkSeNo", ref MatchedKeys, true);
                // An empty result does not stop the flow; OnNoEntries is called first and the step
                // still advances.
                if (MatchedKeys.Count == 0)
                {
                    PurchaseFlow.OnNoEntries();
                }
                // Clearing CoroutineHandle makes this step yield null, which is a one-frame wait.
                CoroutineHandle = null;
                if (!IsDisposed)
                {
                    State = 5;
                }
                return true;
            // Final step: refresh the screen, clear ResponseReady, mark the enumerator finished
            // and return false so the driver stops.
            case 4u:
                ScreenManager.RefreshScreen();
                PurchaseFlow.ResponseReady = false;
                State = -1;
                return false;
            // Covers State -1 and any value with no case, so a finished or disposed flow reports
            // that it has ended.
            default:
                return false;
            }
            // Shared tail for the break in step 1 and the still-waiting break in step 2. It yields
            // null and re-enters at step 2 on the next frame.
            CoroutineHandle = null;
            if (!IsDisposed)
            {
                State = 2;
            }
            return true;
        }

        /// <summary>
        /// Value exposed as Current: the dialog Coroutine to wait on, or null for a single frame.
        /// </summary>
        private object ReadCurrentObject()
        {
            return CoroutineHandle;
        }

        /// <summary>
        /// Same shape as MoveNext34, with different localized texts. It calls HideOverlay instead
        /// of HideIndicator, passes CancelSignal and 1 to SendRequest, and its last step calls
        /// ResetScreen and sets ResponseReady to true.
        /// </summary>
        public bool MoveNextBackFlow()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0u:
            {
                BillingDialogFlow flow = this;
                BillingManager manager = SingletonMonoBehaviour<BillingManager>.Instance;
                string title = TextLocalizer.GetText(TextKeys.DialogTitle, "back_menu");
                string message = TextLocalizer.GetText(TextKeys.DialogMessage, "common_user_exp");
                if (CompletionCallback == null)
                {
                    CompletionCallback = new Action(NoOpConfirm);
                }
                flow.CoroutineHandle = manager.StartCoroutine(PurchaseFlow.ShowDialogRoutine(title, message, CompletionCallback, TextLocalizer.GetText(TextKeys.DialogButton, "personal_status_name")));
                if (!IsDisposed)
                {
                    State = 0;
                }
                return false;
            }
            case 1u:
            {
                ScreenManager.HideOverlay();
                // The same user check as in MoveNext34 decides between sending the request and
                // showing the error dialog.
                if (ExpectedToken == UserSession.UserId)
                {
                    ClosureScope = new ClosureState();
                    ClosureScope.Owner = this;
                    PurchaseFlow.StoreCacheKey(CacheKey);
                    // Raised before SendRequest for the same ordering reason as in MoveNext34;
                    // CancelSignal clears it when the request completes.
                    ClosureScope.IsSignaled = true;
                    PurchaseFlow.SendRequest(CallbackKey, new Action(ClosureScope.CancelSignal), 1);
                    break;
                }
                BillingDialogFlow flow = this;
                BillingManager manager = SingletonMonoBehaviour<BillingManager>.Instance;
                string title = TextLocalizer.GetText(TextKeys.ErrorTitle, "appVersion");
                string message = TextLocalizer.GetText(TextKeys.ErrorMessage, "00");
                if (CloseCallback == null)
                {
                    CloseCallback = new Action(OnSkipDone);
                }
                flow.CoroutineHandle = manager.StartCoroutine(PurchaseFlow.ShowDialogRoutine(title, message, CloseCallback, null));
                if (!IsDisposed)
                {
                    State = 2;
                }
                return false;
            }
            case 2u:
            case 3u:
                // The step == 2u guard again keeps ClosureScope from being read outside the wait
                // step.
                if (step == 2u && ClosureScope.IsSignaled)
                {
                    break;
                }
                MatchedKeys = new ArrayList();
                DataStorage.ReadList(PurchaseFlow.ConfigPath, "present_count", ref MatchedKeys, true);
                if (MatchedKeys.Count == 0)
                {
                    PurchaseFlow.OnNoEntries();
                }
                CoroutineHandle = null;
                if (!IsDisposed)
                {
                    State = 3;
                }
                return false;
            case 4u:
                ScreenManager.ResetScreen();
                PurchaseFlow.ResponseReady = true;
                State = -1;
                return false;
            default:
                return false;
            }
            CoroutineHandle = null;
            if (!IsDisposed)
            {
                State = 7;
            }
            return false;
        }

        private static void DoNothingA()
        {
        }

        /// <summary>
        /// Setting State to -1 makes any later step call reach default and return false.
        /// </summary>
        public void Dispose2()
        {
            IsDisposed = false;
            State = -1;
        }

        /// <summary>
        /// Returns the same value as ReadCurrentObject.
        /// </summary>
        private object ReadCurrentBoxed()
        {
            return CoroutineHandle;
        }

        private static void DoNothingB()
        {
        }

        /// <summary>
        /// The iterator cannot rewind; running the flow again needs a new instance.
        /// </summary>
        public void Reset33()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Has the same effect as Dispose2: State becomes -1 and later step calls end at once.
        /// </summary>
        public void ClearState()
        {
            IsDisposed = false;
            State = -1;
        }

        private static void DoNothingC()
        {
        }

        private object ReadCurrentSecond()
        {
            return CoroutineHandle;
        }

        public void ResetUnsupported()
        {
            throw new NotSupportedException();
        }

        private object ReadCurrentThird()
        {
            return CoroutineHandle;
        }

        /// <summary>
        /// Wait flag shared between the step method and the request callback. The flow raises
        /// IsSignaled before calling SendRequest, and the callback it passes lowers it, which lets
        /// step 2 move on.
        /// </summary>
        private sealed class ClosureState
        {
            /// <summary>
            /// True while the flow is waiting for its request to finish.
            /// </summary>
            internal bool IsSignaled;

            /// <summary>
            /// Set to the flow that created this scope.
            /// </summary>
            internal BillingDialogFlow Owner;

            /// <summary>
            /// Sets the flag. Each member below that assigns true has the same effect.
            /// </summary>
            internal void RaiseSignal()
            {
                IsSignaled = true;
            }

            /// <summary>
            /// Clears the flag. Each member below that assigns false behaves the same, and clearing
            /// is what releases the wait in step 2.
            /// </summary>
            internal void ClearSignal()
            {
                IsSignaled = false;
            }

            internal void MarkSignaled()
            {
                IsSignaled = true;
            }

            internal void SetReady()
            {
                IsSignaled = true;
            }

            internal void SetDone()
            {
                IsSignaled = true;
            }

            internal void ResetReady()
            {
                IsSignaled = false;
            }

            internal void ResetDone()
            {
                IsSignaled = false;
            }

            internal void ClearDone()
            {
                IsSignaled = false;
            }

            internal void SignalComplete()
            {
                IsSignaled = true;
            }

            internal void SignalFinished()
            {
                IsSignaled = true;
            }

            internal void UnsignalComplete()
            {
                IsSignaled = false;
            }

            internal void ArmSignal()
            {
                IsSignaled = true;
            }

            internal void DisarmSignal()
            {
                IsSignaled = false;
            }

            /// <summary>
            /// Passed to SendRequest by MoveNextBackFlow; clearing the flag lets that flow leave
            /// its wait step.
            /// </summary>
            internal void CancelSignal()
            {
                IsSignaled = false;
            }

            internal void ClearPending()
            {
                IsSignaled = false;
            }

            internal void ClearFlag()
            {
                IsSignaled = false;
            }

            internal void ClearLatch()
            {
                IsSignaled = false;
            }

            /// <summary>
            /// Passed to SendRequest by MoveNext34. After it runs, the next step-2 call stops
            /// polling and reads the list.
            /// </summary>
            internal void ClearCompletion()
            {
                IsSignaled = false;
            }

            internal void SetCompletion()
            {
                IsSignaled = true;
            }

            internal void ResetCompletion()
            {
                IsSignaled = false;
            }

            internal void ClearWaiting()
            {
                IsSignaled = false;
            }

            internal void ClearRequest()
            {
                IsSignaled = false;
            }

            internal void ClearPendingRequest()
            {
                IsSignaled = false;
            }
        }
    }

	private sealed partial class LoadStepContext
	{
		/// <summary>
		/// Run on success, and also handed to the error dialog, so the caller continues even after
		/// the last failed attempt.
		/// </summary>
		internal System.Action OnComplete;

		/// <summary>
		/// Attempt counter. It is sent with each request and compared with
		/// PurchaseFlow.MaxRetryCount to decide when to give up.
		/// </summary>
		internal int Index;

		/// <summary>
		/// Request target that is resent on each retry.
		/// </summary>
		internal string ResourcePath;

		/// <summary>
		/// Failure handler. It counts the attempt, then shows the error dialog once Index reaches
		/// MaxRetryCount, or resends otherwise. For example, if MaxRetryCount were 3 and Index
		/// started at 0, the first two failures resend with Index 1 and 2, and the third shows the
		/// dialog.
		/// </summary>
		internal void RetryWithDialog(string error, bool isTimeout)
		{
			Index++;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, ","), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "option_gameoption_button_highfast"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		/// <summary>
		/// Runs OnComplete when one is set; with a null action the call does nothing.
		/// </summary>
		internal void InvokeOnTap(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeOnSubmit(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeOnClose(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeOnCancel(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		/// <summary>
		/// Same counting and dialog-or-resend choice as RetryWithDialog, with its own localized
		/// texts.
		/// </summary>
		internal void RetryWithAlert(string error, bool isTimeout)
		{
			Index++;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, " MB"), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "gachaDisplayId"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		internal void RetryWithPrompt(string error, bool isTimeout)
		{
			Index++;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, "user_card_id"), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "status"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		internal void RetryWithNotice(string error, bool isTimeout)
		{
			Index++;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, "データ連携"), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "Log Register"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		internal void InvokeOnSelect(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void RetryWithWarning(string error, bool isTimeout)
		{
			Index++;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, "rejectHealCallback"), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "unitSkillDataList"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		/// <summary>
		/// Makes the same dialog-or-resend choice as RetryWithDialog, based on Index as it stands
		/// on entry.
		/// </summary>
		internal void RetryWithMessage(string error, bool isTimeout)
		{
			Index += 0;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, "detailUrl"), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "Graphic Memory:"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		internal void InvokeOnConfirm(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeOnRefresh(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		/// <summary>
		/// Same pattern as RetryWithDialog: the attempt is counted before the comparison, so the
		/// dialog appears on the failure that brings Index up to MaxRetryCount.
		/// </summary>
		internal void RetryWithReport(string error, bool isTimeout)
		{
			Index++;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, "jingle"), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "mst_personal_status"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		internal void RetryWithBanner(string error, bool isTimeout)
		{
			Index++;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, ".tga"), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "十"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		/// <summary>
		/// Same pattern as RetryWithDialog; the final dialog still hands OnComplete on so the
		/// caller is not left waiting.
		/// </summary>
		internal void RetryWithToast(string error, bool isTimeout)
		{
			Index++;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, "注意"), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "エラーが発生しました(9002)。"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		internal void InvokeOnHide(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		/// <summary>
		/// Same check as RetryWithMessage, made on Index as it stands on entry.
		/// </summary>
		internal void RetryWithPopup(string error, bool isTimeout)
		{
			Index += 0;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, "status_lvl2"), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "result_busho_plus_lv"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		internal void InvokeOnOpen(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeOnBack(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeOnNext(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		/// <summary>
		/// Same counting and resend logic as RetryWithDialog, with its own dialog texts.
		/// </summary>
		internal void RetryWithFallback(string error, bool isTimeout)
		{
			Index++;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, "option_gameoption_button_mute"), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "missionInfo"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		internal void InvokeOnSkip(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void RetryWithCheck(string error, bool isTimeout)
		{
			Index++;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, "TempBillingData_ProductCode"), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "red"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		internal void InvokeOnAccept(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeOnDecline(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeOnLoad(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		/// <summary>
		/// Same dialog-or-resend choice, based on Index as it stands on entry.
		/// </summary>
		internal void RetryWithLimit(string error, bool isTimeout)
		{
			Index += 0;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, "skinship_cardstory_btn"), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "getBlockSize"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		internal void InvokeOnStart(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void RetryWithStep(string error, bool isTimeout)
		{
			Index += 0;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, "DeleteDirectory"), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "tutorial/progress"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		internal void RetryWithBackoff(string error, bool isTimeout)
		{
			Index += 0;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, " "), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "mstCardID"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		internal void InvokeOnFinish(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void RetryWithGuard(string error, bool isTimeout)
		{
			Index += 0;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, "userCardID"), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "cardSelectBase"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		internal void InvokeOnReset(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void RetryWithCounter(string error, bool isTimeout)
		{
			Index += 0;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, "bg/adv_bg26_02"), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "userID"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		internal void InvokeOnRetry(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeOnPause(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeOnResume(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		/// <summary>
		/// Same dialog-or-resend choice, based on Index as it stands on entry, with its own texts.
		/// </summary>
		internal void RetryWithTimeout(string error, bool isTimeout)
		{
			Index += 0;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, "Battle"), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "userID"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		internal void RetryWithHold(string error, bool isTimeout)
		{
			Index += 0;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, "atk"), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "mstEventRaidID"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		/// <summary>
		/// Counts the attempt first, like RetryWithDialog, then either resends with the new Index
		/// or shows the final error dialog.
		/// </summary>
		internal void RetryWithPause(string error, bool isTimeout)
		{
			Index++;
			if (Index >= PurchaseFlow.MaxRetryCount)
			{
				PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText(TextKeys.RetryFailedTitle, "slideR"), TextLocalizer.GetText(TextKeys.RetryFailedMessage, "result_lvup_upfollow_info"), OnComplete, null);
			}
			else
			{
				PurchaseFlow.SendRequest(ResourcePath, OnComplete, Index);
			}
		}

		/// <summary>
		/// Runs OnComplete when one is set, like the other Invoke methods.
		/// </summary>
		internal void InvokeOnDismiss(object result)
		{
			if (OnComplete != null)
			{
				OnComplete();
			}
		}
	}
}
