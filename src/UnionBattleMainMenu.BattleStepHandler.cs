/*
 * Holds the state of an event flow run for the union battle menu. Owner is the menu that runs
 * coroutines, State is a step counter that every finishing or clearing method sets to -1, and
 * Completed records whether the flow ended. The StartTopDataCoroutine methods pass a server
 * response on to the owner's GetUnionBattleTopDataSuccess coroutine. Static helpers switch
 * ScreenManager flags on or off. BattleStepHandler keeps the flags that reply callbacks write and
 * later checks read, plus the arguments used when loading the next menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
public partial class UnionBattleMainMenu : BaseMenu {
    private sealed partial class EventFlowEnumerator : IEnumerator, IDisposable, IEnumerator<object> {
        /// <summary>
        /// Menu whose StartCoroutine runs every top-data handler; it must be set before any
        /// StartTopDataCoroutine call, or that call throws a NullReferenceException.
        /// </summary>
        internal UnionBattleMainMenu Owner;
        internal Dictionary<string, object> Arguments;
        /// <summary>
        /// Step counter; -1 means no step is pending, and every completion, clear and Dispose
        /// method stores it.
        /// </summary>
        internal int State;
        /// <summary>
        /// True after MarkCompleted, MarkCompletedAgain, MarkCompletedOnce or Dispose; false after
        /// any Clear method; State becomes -1 in both cases.
        /// </summary>
        internal bool Completed;
        /// <summary>
        /// Last yielded value; both Current getters and every GetCurrentValue method return it
        /// unchanged.
        /// </summary>
        private object currentValue;
        private static Action CachedCallback;
        private List<string> AdvTextLines;
        private EventDataSet.EventStatus AdvCharaId;
        private ProfileData.TimingPhase AdvUnionId;
        private uint EventId;
        private BattleStepHandler Callbacks;
        /// <summary>Callbacks of one status-update step: the reply stores its flag, the wait reads it, the fade-out loads the next menu with SceneArgs.</summary>
        private sealed class BattleStepHandler
        {
            internal EventFlowEnumerator Parent;
            /// <summary>
            /// Written by the four OnResult methods with the reply's bool as given, so a false
            /// reply reads as false from both IsResultPending and IsAwaitingResult.
            /// </summary>
            internal bool ResultFlag;
            /// <summary>
            /// ClearDoneFlag stores its argument like OnDoneSignaled, so it clears the flag only
            /// when passed false; the three IsSequence checks all return this flag.
            /// </summary>
            internal bool DoneFlag;
            /// <summary>
            /// Passed to LoadMenu by reference, so it must be filled before an OpenMenu call;
            /// changes made after the call reach whatever the loader kept.
            /// </summary>
            internal Dictionary<string, object> SceneArgs;
            internal void OnResultReset(bool ok) { ResultFlag = ok; }
            internal void OnResultAcknowledged(bool ok) { ResultFlag = ok; }
            internal void OnResultConfirmed(bool ok) { ResultFlag = ok; }
            internal void OnResultReceived(bool ok) { ResultFlag = ok; }
            internal bool IsResultPending() { return ResultFlag; }
            internal bool IsAwaitingResult() { return ResultFlag; }
            internal void OnDoneSignaled(bool ok) { DoneFlag = ok; }
            internal void ClearDoneFlag(bool ok) { DoneFlag = ok; }
            internal bool IsSequenceRunning() { return DoneFlag; }
            internal bool IsSequenceDone() { return DoneFlag; }
            internal bool IsSequenceComplete() { return DoneFlag; }
            /// <summary>
            /// The three loaders differ only in the SceneId target; each passes SceneArgs and false
            /// to UnitySceneManager.LoadMenu.
            /// </summary>
            internal void OpenMenuWhenReady() { UnitySceneManager.LoadMenu(SceneId.EventStory, SceneArgs, false); }
            internal void OpenMenuFromFade() { UnitySceneManager.LoadMenu(SceneId.EventTop, SceneArgs, false); }
            internal void OpenUnionSelectMenu() { UnitySceneManager.LoadMenu(SceneId.UnionSelect, SceneArgs, false); }
        }
        /// <summary>
        /// The coroutine runs on Owner, not on this enumerator, so Dispose or MarkCompleted here
        /// does not stop it; the response goes through untouched.
        /// </summary>
        internal void StartTopDataCoroutineA(object response) {
            Owner.StartCoroutine(Owner.GetUnionBattleTopDataSuccess(response));
        }
        private object GetCurrentValueA()
        {
            return currentValue;
        }
        internal void StartTopDataCoroutineB(object response) {
            Owner.StartCoroutine(Owner.GetUnionBattleTopDataSuccess(response));
        }
        private object GetCurrentValueB()
        {
            return currentValue;
        }
        /// <summary>
        /// Completed and State change together, so a finished flow reads as done by either test.
        /// </summary>
        public void MarkCompleted()
        {
            Completed = true;
            State = -1;
        }
        /// <summary>
        /// Resetting is not supported; running the flow again needs a new enumerator.
        /// </summary>
        public void Reset4()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Static, so it touches no flow state; it calls ScreenManager.AGAOHOGBGHB with false, and
        /// EnableScreenOverlay, EnableScreenFade and EnableScreenFadeIn call their targets with
        /// true.
        /// </summary>
        private static void DisableScreenLock()
        {
            ScreenManager.AGAOHOGBGHB(false);
        }
        private object GetCurrentValueC()
        {
            return currentValue;
        }
        internal void StartTopDataCoroutineC(object response) {
            Owner.StartCoroutine(Owner.GetUnionBattleTopDataSuccess(response));
        }
        private object GetCurrentValueD()
        {
            return currentValue;
        }
        /// <summary>
        /// Clears Completed but still sets State to -1, so the flow neither counts as finished nor
        /// has a step left to resume.
        /// </summary>
        public void ClearCompleted()
        {
            Completed = false;
            State = -1;
        }
        internal void StartTopDataCoroutineD(object response) {
            Owner.StartCoroutine(Owner.GetUnionBattleTopDataSuccess(response));
        }
        private object GetCurrentValueE()
        {
            return currentValue;
        }
        private static void EnableScreenOverlay()
        {
            ScreenManager.EACMHFJMLGK(true);
        }
        private object GetCurrentValueF()
        {
            return currentValue;
        }
        /// <summary>
        /// Sets the shared static ScreenManager.FNOHEOJKIOF; SetScreenFlagOff and ClearScreenFlag
        /// both set it back to false, and the last call wins.
        /// </summary>
        private static void SetScreenFlagOn()
        {
            ScreenManager.FNOHEOJKIOF = true;
        }
        internal void StartTopDataCoroutineE(object response) {
            Owner.StartCoroutine(Owner.GetUnionBattleTopDataSuccess(response));
        }
        internal void StartTopDataCoroutineF(object response) {
            Owner.StartCoroutine(Owner.GetUnionBattleTopDataSuccess(response));
        }
        public void MarkCompletedAgain()
        {
            Completed = true;
            State = -1;
        }
        internal void StartTopDataCoroutineG(object response) {
            Owner.StartCoroutine(Owner.GetUnionBattleTopDataSuccess(response));
        }
        public void ResetUnsupportedA()
        {
            throw new NotSupportedException();
        }
        private static void SetScreenFlagOff()
        {
            ScreenManager.FNOHEOJKIOF = false;
        }
        private static void EnableScreenFade()
        {
            ScreenManager.NNCPIHMHKJI(true);
        }
        internal void StartTopDataCoroutineH(object response) {
            Owner.StartCoroutine(Owner.GetUnionBattleTopDataSuccess(response));
        }
        public void ClearCompletedAgain()
        {
            Completed = false;
            State = -1;
        }
        /// <summary>
        /// Non-generic Current; before the first yield it returns null, the default of
        /// currentValue.
        /// </summary>
        object IEnumerator.Current {
            [DebuggerHidden]
            get {
                return currentValue;
            }
        }
        public void ResetUnsupportedB()
        {
            throw new NotSupportedException();
        }
        internal void StartTopDataCoroutineI(object response) {
            Owner.StartCoroutine(Owner.GetUnionBattleTopDataSuccess(response));
        }
        internal void StartTopDataCoroutineJ(object response) {
            Owner.StartCoroutine(Owner.GetUnionBattleTopDataSuccess(response));
        }
        public void ClearCompletedOnce()
        {
            Completed = false;
            State = -1;
        }
        private object GetCurrentValueG()
        {
            return currentValue;
        }
        private static void ClearScreenFlag()
        {
            ScreenManager.FNOHEOJKIOF = false;
        }
        private static void EnableScreenOverlayAlt()
        {
            ScreenManager.EACMHFJMLGK(true);
        }
        private object GetCurrentValueH()
        {
            return currentValue;
        }
        private object GetCurrentValueI()
        {
            return currentValue;
        }
        public void MarkCompletedOnce()
        {
            Completed = true;
            State = -1;
        }
        /// <summary>
        /// Has the same effect as MarkCompleted, so after disposal the flow reads as completed with
        /// State -1.
        /// </summary>
        [DebuggerHidden]
        public void Dispose()
        {
            Completed = true;
            State = -1;
        }
        private object GetCurrentValueJ()
        {
            return currentValue;
        }
        private static void EnableScreenFadeInAlt()
        {
            ScreenManager.AAGADFMMIJK(true);
        }
        /// <summary>
        /// Generic Current returns the same field as the non-generic one, so the two never differ.
        /// </summary>
        object IEnumerator<object>.Current {
            [DebuggerHidden]
            get {
                return currentValue;
            }
        }
        private object GetCurrentValueK()
        {
            return currentValue;
        }
        public void ClearCompletedLast()
        {
            Completed = false;
            State = -1;
        }
        internal void StartTopDataCoroutineK(object response) {
            Owner.StartCoroutine(Owner.GetUnionBattleTopDataSuccess(response));
        }
        private object GetCurrentValueL()
        {
            return currentValue;
        }
        public void ResetUnsupportedC()
        {
            throw new NotSupportedException();
        }
        private static void EnableScreenFadeIn()
        {
            ScreenManager.AAGADFMMIJK(true);
        }
        public void ResetUnsupportedD()
        {
            throw new NotSupportedException();
        }
    }
}
