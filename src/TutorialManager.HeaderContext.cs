/*
 * Gathers small helper methods that act on a TutorialManager held in an Owner field, most reading
 * their targets from an object array named Arguments. One group plays a sound effect, shows or
 * rejects the first panel for the credit object, and registers a tutorial progress step whose
 * completion callback runs the tutorial process or clears progress state. Another group parses a
 * server response with DataReader, stores its user items in UserSession, copies bonus, stone and
 * BP values onto the manager and then refreshes the common UI. Bubble handlers point a highlight
 * or popup effect at an argument, sometimes anchored to another argument's transform. The iterator
 * waits one second and then opens a step popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager> {

    private sealed partial class HeaderContext
    {
        /// <summary>
        /// Order matters here: the sound and panel change happen first, then the progress step is
        /// registered. The callback is created only when cachedCallback is still null, so once any
        /// method of this class has filled it, this method reuses that value instead of
        /// RelayProcessRunD.
        /// </summary>
        internal void PlayIntroStepA()
        {
            SoundManager.PlaySE(6u, true);
            Owner.ShowFirstPanel(Owner.creditObject);
            if (cachedCallback == null)
            {
                cachedCallback = RelayProcessRunD;
            }
            // The third argument is true here but false in several sibling methods; the progress
            // values are plain casts, so changing the number registers a different step.
            Owner.SetFirstProgress((TutorialProgress)(-93), cachedCallback, true);
        }

        /// <summary>
        /// Uses the first argument as the highlight target with no anchor transform (null), unlike
        /// the anchored handlers further down.
        /// </summary>
        internal void ShowPrimaryBubbleItem0Size7()
        {
            Owner.HighlightTarget(Arguments[0], null, PopupSize.Big);
        }

        /// <summary>
        /// Each Apply*Response method follows the same pipeline: wrap the raw response, read one
        /// list of UserItem by key, store it in UserSession, copy the session's bonus points, read
        /// three ints by key into the manager, then refresh the UI. This one ends with
        /// ApplyCommonUI.
        /// </summary>
        internal void ApplyBattleAttackResponse(object response)
        {
            DataReader reader = new DataReader(response);
            List<UserItem> items = reader.GetObjectList<UserItem>("masterVersion", null);
            // SetItems runs before BonusPoints is read, so bonusPoints picks up whatever the
            // session holds after the new items are stored.
            UserSession.SetItems(items);
            Owner.bonusPoints = UserSession.BonusPoints;
            // The three GetValue keys are passed as they are; the UI refresh on the last line runs
            // only after all three manager fields have been assigned.
            Owner.stoneCount = reader.GetValue<int>("{0} <color=#A8932C>{1}<size=14>{2}</size></color>まで");
            Owner.defaultBp = reader.GetValue<int>("ef_battle_atk_en_{0}{1}");
            Owner.bpAmount = reader.GetValue<int>("userID");
            Owner.ApplyCommonUI();
        }

        /// <summary>
        /// Same as the highlight above but on the second argument with a cast size value; Arguments
        /// must hold at least two elements or the index throws.
        /// </summary>
        internal void ShowPrimaryBubbleItem1Size5()
        {
            Owner.HighlightTarget(Arguments[1], null, (PopupSize)5);
        }

        /// <summary>
        /// Same read-store-assign pipeline as ApplyBattleAttackResponse, with different keys,
        /// finishing with RefreshCommonUiStats rather than ApplyCommonUI.
        /// </summary>
        internal void ApplyPlayerColorResponse(object response)
        {
            DataReader reader = new DataReader(response);
            List<UserItem> items = reader.GetObjectList<UserItem>("playerID", null);
            UserSession.SetItems(items);
            Owner.bonusPoints = UserSession.BonusPoints;
            Owner.stoneCount = reader.GetValue<int>("#b4b4b4ff");
            Owner.defaultBp = reader.GetValue<int>("#f0e6ffff");
            Owner.bpAmount = reader.GetValue<int>("_Color");
            Owner.RefreshCommonUiStats();
        }

        /// <summary>
        /// Plays the sound with false as its second argument and rejects rather than shows the
        /// credit panel before registering the step; the shared callback rule applies, so
        /// RelayProcessRunB is used only if nothing filled cachedCallback earlier.
        /// </summary>
        internal void PlayIntroStepB()
        {
            SoundManager.PlaySE(6u, false);
            Owner.RejectFirstPanel(Owner.creditObject);
            if (cachedCallback == null)
            {
                cachedCallback = RelayProcessRunB;
            }
            Owner.SetFirstProgress((TutorialProgress)155, cachedCallback, false);
        }

        /// <summary>
        /// Static relays let a method group be stored as an Action without capturing this; the
        /// clearing variants A to F all do the same single call.
        /// </summary>
        private static void RelayToSharedHandlerA()
        {
            TutorialManager.ClearProgressState();
        }

        /// <summary>
        /// Rejects the credit panel and registers a progress step whose fallback callback clears
        /// progress state instead of running the tutorial process.
        /// </summary>
        internal void PlayBattleStepA()
        {
            SoundManager.PlaySE(1u, true);
            Owner.RejectFirstPanel(Owner.creditObject);
            if (cachedCallback == null)
            {
                cachedCallback = RelayToSharedHandlerA;
            }
            Owner.SetFirstProgress((TutorialProgress)188, cachedCallback, false);
        }

        /// <summary>
        /// Secondary bubbles go through ShowPopupEffect rather than HighlightTarget; the arguments
        /// are the same shape: target, anchor (none here) and size.
        /// </summary>
        internal void ShowSecondaryBubbleItem0Size7()
        {
            Owner.ShowPopupEffect(Arguments[0], null, (PopupSize)7);
        }

        internal void ShowPrimaryBubbleItem1Size4()
        {
            Owner.HighlightTarget(Arguments[1], null, (PopupSize)4);
        }

        /// <summary>
        /// Same pipeline again, ending with RefreshCommonUiStones, which several of the other
        /// response handlers also use.
        /// </summary>
        internal void ApplyCardConfigResponse(object response)
        {
            DataReader reader = new DataReader(response);
            List<UserItem> items = reader.GetObjectList<UserItem>("mstCardID5", null);
            UserSession.SetItems(items);
            Owner.bonusPoints = UserSession.BonusPoints;
            Owner.stoneCount = reader.GetValue<int>("000");
            Owner.defaultBp = reader.GetValue<int>("0000");
            Owner.bpAmount = reader.GetValue<int>("V{0}_VA_{1}");
            Owner.RefreshCommonUiStones();
        }

        internal void ShowSecondaryBubbleItem1Size6()
        {
            Owner.ShowPopupEffect(Arguments[1], null, (PopupSize)6);
        }

        private static void RelayToSharedHandlerB()
        {
            TutorialManager.ClearProgressState();
        }

        private static void RelayToSharedHandlerC()
        {
            TutorialManager.ClearProgressState();
        }

        private static void RelayToSharedHandlerD()
        {
            TutorialManager.ClearProgressState();
        }

        /// <summary>
        /// Shows the credit panel and registers a step whose fallback callback clears progress
        /// state.
        /// </summary>
        internal void PlayCancelStepA()
        {
            SoundManager.PlaySE(8u, false);
            Owner.ShowFirstPanel(Owner.creditObject);
            if (cachedCallback == null)
            {
                cachedCallback = RelayToSharedHandlerE;
            }
            Owner.SetFirstProgress((TutorialProgress)(-149), cachedCallback, false);
        }

        internal void PlayCancelStepB()
        {
            SoundManager.PlaySE(5u, false);
            Owner.ShowFirstPanel(Owner.creditObject);
            if (cachedCallback == null)
            {
                cachedCallback = RelayToSharedHandlerA;
            }
            Owner.SetFirstProgress((TutorialProgress)(-180), cachedCallback, false);
        }

        internal void ShowSecondaryBubbleItem0Size4()
        {
            Owner.ShowPopupEffect(Arguments[0], null, (PopupSize)4);
        }

        /// <summary>
        /// Relays of this kind forward to the static TutorialProcessRun.
        /// </summary>
        private static void RelayProcessRunA()
        {
            TutorialManager.TutorialProcessRun();
        }

        /// <summary>
        /// Reads the item list under "userItemDataList" and the values "stone", "user_max_bp" and
        /// "user_bp" into stoneCount, defaultBp and bpAmount in that order.
        /// </summary>
        internal void ApplyUserItemResponse(object response)
        {
            DataReader reader = new DataReader(response);
            List<UserItem> items = reader.GetObjectList<UserItem>("userItemDataList", null);
            UserSession.SetItems(items);
            Owner.bonusPoints = UserSession.BonusPoints;
            Owner.stoneCount = reader.GetValue<int>("stone");
            Owner.defaultBp = reader.GetValue<int>("user_max_bp");
            Owner.bpAmount = reader.GetValue<int>("user_bp");
            Owner.RefreshCommonUiStones();
        }

        internal void ApplyUserRankResponse(object response)
        {
            DataReader reader = new DataReader(response);
            List<UserItem> items = reader.GetObjectList<UserItem>("userRank", null);
            UserSession.SetItems(items);
            Owner.bonusPoints = UserSession.BonusPoints;
            Owner.stoneCount = reader.GetValue<int>("voice_event");
            Owner.defaultBp = reader.GetValue<int>("masterVersion");
            Owner.bpAmount = reader.GetValue<int>("subButtleTurn");
            Owner.RefreshCommonUiStones();
        }

        /// <summary>
        /// Ends with RefreshCommonUiStats, so the stats area is refreshed rather than the stone
        /// display.
        /// </summary>
        internal void ApplyRaidSprResponse(object response)
        {
            DataReader reader = new DataReader(response);
            List<UserItem> items = reader.GetObjectList<UserItem>("raid_spr", null);
            UserSession.SetItems(items);
            Owner.bonusPoints = UserSession.BonusPoints;
            Owner.stoneCount = reader.GetValue<int>("new");
            Owner.defaultBp = reader.GetValue<int>("リトライ");
            Owner.bpAmount = reader.GetValue<int>("deckID");
            Owner.RefreshCommonUiStats();
        }

        private static void RelayToSharedHandlerE()
        {
            TutorialManager.ClearProgressState();
        }

        /// <summary>
        /// Same pipeline with login-related keys; the GetValue results are cast to int like the
        /// others.
        /// </summary>
        internal void ApplyLoginTokenResponse(object response)
        {
            DataReader reader = new DataReader(response);
            List<UserItem> items = reader.GetObjectList<UserItem>("ukey : ", null);
            UserSession.SetItems(items);
            Owner.bonusPoints = UserSession.BonusPoints;
            Owner.stoneCount = reader.GetValue<int>("appIdToken");
            Owner.defaultBp = reader.GetValue<int>("loginHash");
            Owner.bpAmount = reader.GetValue<int>("card_frame_name/");
            Owner.RefreshCommonUiStones();
        }

        private static void RelayProcessRunB()
        {
            TutorialManager.TutorialProcessRun();
        }

        /// <summary>
        /// Registers a step with true as the third argument and falls back to RunTutorialProcess as
        /// its callback.
        /// </summary>
        internal void PlayAdvanceStepB()
        {
            SoundManager.PlaySE(2u, false);
            Owner.ShowFirstPanel(Owner.creditObject);
            if (cachedCallback == null)
            {
                cachedCallback = RunTutorialProcess;
            }
            Owner.SetFirstProgress((TutorialProgress)503001, cachedCallback, true);
        }

        /// <summary>
        /// Differs from most handlers above in calling UpdateItems instead of SetItems, and it
        /// finishes with ApplyCommonUI.
        /// </summary>
        internal void ApplyLimitFlagResponse(object response)
        {
            DataReader reader = new DataReader(response);
            List<UserItem> items = reader.GetObjectList<UserItem>("limitFlg", null);
            UserSession.UpdateItems(items);
            Owner.bonusPoints = UserSession.BonusPoints;
            Owner.stoneCount = reader.GetValue<int>("ElnotecAV_00");
            Owner.defaultBp = reader.GetValue<int>("story_name");
            Owner.bpAmount = reader.GetValue<int>("targetTeam");
            Owner.ApplyCommonUI();
        }

        private static void RelayToSharedHandlerF()
        {
            TutorialManager.ClearProgressState();
        }

        internal void ShowPrimaryBubbleItem0Size7Again()
        {
            Owner.HighlightTarget(Arguments[0], null, (PopupSize)7);
        }

        /// <summary>
        /// Also uses UpdateItems rather than SetItems; finishes by refreshing the stone display.
        /// </summary>
        internal void ApplyGoldStoreResponse(object response)
        {
            DataReader reader = new DataReader(response);
            List<UserItem> items = reader.GetObjectList<UserItem>("goldsp", null);
            UserSession.UpdateItems(items);
            Owner.bonusPoints = UserSession.BonusPoints;
            Owner.stoneCount = reader.GetValue<int>("ranking");
            Owner.defaultBp = reader.GetValue<int>("mstEventStoryID");
            Owner.bpAmount = reader.GetValue<int>("name");
            Owner.RefreshCommonUiStones();
        }

        /// <summary>
        /// Plays sound 0 and shows the credit panel before registering step 126 with true as its
        /// third argument.
        /// </summary>
        internal void PlayIntroStepC()
        {
            SoundManager.PlaySE(0u, false);
            Owner.ShowFirstPanel(Owner.creditObject);
            if (cachedCallback == null)
            {
                cachedCallback = RelayProcessRunC;
            }
            Owner.SetFirstProgress((TutorialProgress)126, cachedCallback, true);
        }

        private static void RelayProcessRunC()
        {
            TutorialManager.TutorialProcessRun();
        }

        /// <summary>
        /// Like PlayBattleStepA but with true as the third argument and RelayToSharedHandlerC as
        /// the fallback callback.
        /// </summary>
        internal void PlayBattleStepB()
        {
            SoundManager.PlaySE(1u, true);
            Owner.RejectFirstPanel(Owner.creditObject);
            if (cachedCallback == null)
            {
                cachedCallback = RelayToSharedHandlerC;
            }
            Owner.SetFirstProgress((TutorialProgress)(-44), cachedCallback, true);
        }

        private static void RelayProcessRunD()
        {
            TutorialManager.TutorialProcessRun();
        }

        /// <summary>
        /// Popup effect on the second argument with no anchor.
        /// </summary>
        internal void ShowSecondaryBubbleItem1Size7()
        {
            Owner.ShowPopupEffect(Arguments[1], null, (PopupSize)7);
        }
    }

    /// <summary>
    /// Each handler calls HighlightTarget (primary) or ShowPopupEffect (secondary) with an
    /// Arguments element as target and an Arguments element's transform as anchor. The anchor
    /// element must be a GameObject: the as cast yields null otherwise, and reading transform then
    /// throws.
    /// </summary>
    private sealed class AnchoredBubbleHandlers
    {
        /// <summary>
        /// Expected to hold at least two elements for handlers that index 1; element 0 is used as
        /// the anchor or target in others.
        /// </summary>
        internal object[] Arguments;
        /// <summary>
        /// Manager receiving every call.
        /// </summary>
        internal TutorialManager Owner;

        internal void ShowSecondaryBubbleMiddleItem1OnItem1()
        {
            Owner.ShowPopupEffect(Arguments[1], (Arguments[1] as GameObject).transform, PopupSize.Middle);
        }

        internal void ShowPrimaryBubbleSmallItem1OnItem1()
        {
            Owner.HighlightTarget(Arguments[1], (Arguments[1] as GameObject).transform, PopupSize.Small);
        }

        internal void ShowPrimaryBubbleMiddleItem1OnItem1()
        {
            Owner.HighlightTarget(Arguments[1], (Arguments[1] as GameObject).transform, PopupSize.Middle);
        }

        internal void ShowPrimaryBubbleMiddleItem1OnItem02()
        {
            // Targets the second argument but anchors it to the first argument's transform, so
            // element 0 must be a GameObject even though it is not the target.
            Owner.HighlightTarget(Arguments[1], (Arguments[0] as GameObject).transform, PopupSize.Middle);
        }

        internal void ShowSecondaryBubbleSmallItem1OnItem0()
        {
            Owner.ShowPopupEffect(Arguments[1], (Arguments[0] as GameObject).transform, PopupSize.Small);
        }

        internal void ShowPrimaryBubbleMiddleItem0OnItem0()
        {
            Owner.HighlightTarget(Arguments[0], (Arguments[0] as GameObject).transform, PopupSize.Middle);
        }

        internal void ShowPrimaryBubbleSmallItem1OnItem1Repeat()
        {
            Owner.HighlightTarget(Arguments[1], (Arguments[1] as GameObject).transform, PopupSize.Small);
        }

        internal void ShowSecondaryBubbleSmallItem0OnItem0()
        {
            Owner.ShowPopupEffect(Arguments[0], (Arguments[0] as GameObject).transform, PopupSize.Small);
        }

        internal void ShowSecondaryBubbleMiddleItem0OnItem0()
        {
            Owner.ShowPopupEffect(Arguments[0], (Arguments[0] as GameObject).transform, PopupSize.Middle);
        }

        internal void ShowSecondaryBubbleMiddleItem0OnItem0Repeat()
        {
            Owner.ShowPopupEffect(Arguments[0], (Arguments[0] as GameObject).transform, PopupSize.Middle);
        }

        internal void ShowPrimaryBubbleMiddleItem1OnItem12()
        {
            Owner.HighlightTarget(Arguments[1], (Arguments[1] as GameObject).transform, PopupSize.Middle);
        }

        internal void ShowPrimaryBubbleMiddleItem0OnItem0Repeat()
        {
            Owner.HighlightTarget(Arguments[0], (Arguments[0] as GameObject).transform, PopupSize.Middle);
        }

        /// <summary>
        /// Here too the anchor comes from element 0 while element 1 is the target; several later
        /// handlers repeat exactly this call.
        /// </summary>
        internal void ShowPrimaryBubbleSmallItem1OnItem0()
        {
            Owner.HighlightTarget(Arguments[1], (Arguments[0] as GameObject).transform, PopupSize.Small);
        }

        internal void ShowSecondaryBubbleSmallItem1OnItem1()
        {
            Owner.ShowPopupEffect(Arguments[1], (Arguments[1] as GameObject).transform, PopupSize.Small);
        }

        internal void ShowPrimaryBubbleSmallItem1OnItem0Repeat()
        {
            Owner.HighlightTarget(Arguments[1], (Arguments[0] as GameObject).transform, PopupSize.Small);
        }

        internal void ShowSecondaryBubbleMiddleItem0OnItem1()
        {
            Owner.ShowPopupEffect(Arguments[0], (Arguments[1] as GameObject).transform, PopupSize.Middle);
        }

        internal void ShowPrimaryBubbleSmallItem1OnItem0Third()
        {
            Owner.HighlightTarget(Arguments[1], (Arguments[0] as GameObject).transform, PopupSize.Small);
        }

        internal void ShowPrimaryBubbleSmallItem1OnItem0Fourth()
        {
            Owner.HighlightTarget(Arguments[1], (Arguments[0] as GameObject).transform, PopupSize.Small);
        }

        internal void ShowSecondaryBubbleMiddleItem0OnItem0Third()
        {
            Owner.ShowPopupEffect(Arguments[0], (Arguments[0] as GameObject).transform, PopupSize.Middle);
        }

        internal void ShowSecondaryBubbleMiddleItem1OnItem12()
        {
            Owner.ShowPopupEffect(Arguments[1], (Arguments[1] as GameObject).transform, PopupSize.Middle);
        }

        internal void ShowSecondaryBubbleMiddleItem0OnItem0Fourth()
        {
            Owner.ShowPopupEffect(Arguments[0], (Arguments[0] as GameObject).transform, PopupSize.Middle);
        }

        internal void ShowSecondaryBubbleMiddleItem0OnItem0Fifth()
        {
            Owner.ShowPopupEffect(Arguments[0], (Arguments[0] as GameObject).transform, PopupSize.Middle);
        }

        internal void ShowPrimaryBubbleSmallItem1OnItem1Again()
        {
            Owner.HighlightTarget(Arguments[1], (Arguments[1] as GameObject).transform, PopupSize.Small);
        }

        internal void ShowSecondaryBubbleMiddleItem1OnItem1Repeat()
        {
            Owner.ShowPopupEffect(Arguments[1], (Arguments[1] as GameObject).transform, PopupSize.Middle);
        }

        internal void ShowPrimaryBubbleMiddleItem1OnItem0()
        {
            Owner.HighlightTarget(Arguments[1], (Arguments[0] as GameObject).transform, PopupSize.Middle);
        }
    }

    /// <summary>
    /// Smaller set built the same way: Owner plus Arguments, each method one HighlightTarget call
    /// with an anchor taken from an argument's transform.
    /// </summary>
    private sealed class BubbleShowHandlers
    {
        internal object[] Arguments;
        internal TutorialManager Owner;

        internal void ShowPrimaryBubbleSmallItem0OnItem0()
        {
            Owner.HighlightTarget(Arguments[0], (Arguments[0] as GameObject).transform, PopupSize.Small);
        }

        internal void ShowPrimaryBubbleMiddleItem1OnItem1()
        {
            Owner.HighlightTarget(Arguments[1], (Arguments[1] as GameObject).transform, PopupSize.Middle);
        }

        internal void ShowPrimaryBubbleMiddleItem1OnItem0()
        {
            Owner.HighlightTarget(Arguments[1], (Arguments[0] as GameObject).transform, PopupSize.Middle);
        }

        internal void ShowPrimaryBubbleSmallItem1OnItem0()
        {
            Owner.HighlightTarget(Arguments[1], (Arguments[0] as GameObject).transform, PopupSize.Small);
        }
    }

    private sealed partial class ProgressStepIterator2 : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Manager on which the popup and progress calls are made.
        /// </summary>
        internal TutorialManager Owner;
        /// <summary>
        /// Value last yielded by MoveNext; both Current properties return it.
        /// </summary>
        internal object CurrentValue;
        /// <summary>
        /// Set by Dispose; a stop requested before the first MoveNext keeps State at -1 after the
        /// wait is yielded, so the popup step never runs.
        /// </summary>
        internal bool StopRequested;
        /// <summary>
        /// 0 means not started, 1 means the wait was yielded and the popup is next, -1 means
        /// finished.
        /// </summary>
        internal int State;
        /// <summary>
        /// Static, so it is shared by every instance and every Begin method; whichever Begin method
        /// runs first decides the callback that all later calls pass.
        /// </summary>
        private static Action cachedCallback;

        object IEnumerator<object>.Current
        {
            get { return CurrentValue; }
        }

        object IEnumerator.Current
        {
            get { return CurrentValue; }
        }

        private static void RelayToSharedHandlerG()
        {
            TutorialManager.ClearProgressState();
        }

        private static void RelayProcessRunE()
        {
            TutorialManager.TutorialProcessRun();
        }

        private static void RelayProcessRunF()
        {
            TutorialManager.TutorialProcessRun();
        }

        /// <summary>
        /// The Begin methods differ only in the progress value, the fallback callback and the third
        /// SetFirstProgress argument.
        /// </summary>
        internal void BeginProgressStepA()
        {
            if (cachedCallback == null)
            {
                cachedCallback = RelayProcessRunE;
            }
            Owner.SetFirstProgress((TutorialProgress)43, cachedCallback, true);
        }

        /// <summary>
        /// This method is handed to ShowStepPopup in MoveNext, so it runs whenever that popup calls
        /// it back.
        /// </summary>
        internal void BeginLargeProgress()
        {
            if (cachedCallback == null)
            {
                cachedCallback = RelayProcessRunF;
            }
            Owner.SetFirstProgress((TutorialProgress)601001, cachedCallback, true);
        }

        internal void BeginFinalProgress()
        {
            if (cachedCallback == null)
            {
                cachedCallback = RelayProcessRunE;
            }
            Owner.SetFirstProgress((TutorialProgress)56, cachedCallback, false);
        }

        /// <summary>
        /// Uses RunTutorialProcessAgain as the fallback callback.
        /// </summary>
        internal void BeginNegativeProgress()
        {
            if (cachedCallback == null)
            {
                cachedCallback = RunTutorialProcessAgain;
            }
            Owner.SetFirstProgress((TutorialProgress)(-171), cachedCallback, false);
        }

        internal void BeginDeferredProgress()
        {
            if (cachedCallback == null)
            {
                cachedCallback = RunTutorialProcess;
            }
            Owner.SetFirstProgress((TutorialProgress)(-111), cachedCallback, false);
        }

        internal void BeginQueuedProgress()
        {
            if (cachedCallback == null)
            {
                cachedCallback = RunTutorialProcessAgain;
            }
            Owner.SetFirstProgress((TutorialProgress)86, cachedCallback, true);
        }

        internal void BeginSecondQueuedProgress()
        {
            if (cachedCallback == null)
            {
                cachedCallback = RunTutorialProcessAgain;
            }
            Owner.SetFirstProgress((TutorialProgress)57, cachedCallback, true);
        }

        /// <summary>
        /// Two-step coroutine: the first call yields WaitForSeconds(1f) for Unity to wait on, the
        /// second opens the step popup and ends. For example with State 0: returns true with the
        /// wait, State becomes 1; next call shows the popup and returns false.
        /// </summary>
        public bool MoveNext()
        {
            int step = State;
            // State is reset before the work runs, so an exception in either step leaves the
            // iterator finished instead of repeating that step.
            State = -1;
            if (step == 0)
            {
                CurrentValue = new WaitForSeconds(1f);
                // Even when stopping, the wait is still yielded once; only the advance to step 1
                // is skipped.
                if (!StopRequested)
                {
                    State = 1;
                }
                return true;
            }
            if (step == 1)
            {
                // Passes BeginLargeProgress as the callback rather than running it directly.
                Owner.ShowStepPopup(BeginLargeProgress);
                State = -1;
            }
            // Also reached for State -1 or any unknown value, so calling MoveNext after completion
            // just returns false.
            return false;
        }

        /// <summary>
        /// Restarting is not supported; a new instance is needed to run the sequence again.
        /// </summary>
        public void Reset()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Marks the iterator as stopped and finished so any later MoveNext returns false.
        /// </summary>
        public void Dispose()
        {
            StopRequested = true;
            State = -1;
        }
    }
}
