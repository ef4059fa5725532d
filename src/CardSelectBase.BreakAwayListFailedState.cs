/*
 * Builds the card selection list as a Unity coroutine: CreateList hands out a CardSelectFlow bound
 * to this CardSelectBase, and that enumerator's MoveNext does all the work. While the tutorial is
 * not ended, the flow first sends a tutorial card list request and yields a WaitUntil on its
 * responder. It then resumes to fill the owner's editing card ids, sorted card list and filter,
 * and finally calls CreateCardList. BreakAwayListFailedState and CardSelectFlow keep their
 * progress in an integer State that is -1 while a step runs and after finishing, and their Dispose
 * forces that finished state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;

public partial class CardSelectBase : CharaSelectBase
{
    private IEnumerator CreateList()
    {
        // Owner must be set here, since MoveNext dereferences it on every path that builds the
        // list.
        return new CardSelectFlow { Owner = this };
    }

    // Nothing creates this loader and no piece holds its steps: it ends at once.
    private sealed partial class BackgroundEventLoader : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal object CurrentValue;
        public bool MoveNext() { return false; }
        object IEnumerator.Current { get { return this.CurrentValue; } }
        public void Reset() { throw new NotSupportedException(); }
        public void Dispose() { }

        [DebuggerHidden]
        public BackgroundEventLoader()
        {
        }

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.CurrentValue;
            }
        }
    }

    /// <summary>
    /// Yields null exactly once, which a Unity coroutine treats as waiting one frame, then ends;
    /// after Dispose, MoveNext returns false at once because State is -1.
    /// </summary>
    private sealed class BreakAwayListFailedState : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal object CurrentValue;

        internal bool Disposed;

        internal int State;

        [DebuggerHidden]
        public BreakAwayListFailedState()
        {
        }

        public bool MoveNext()
        {
            int state = this.State;
            this.State = -1;
            switch (state)
            {
                case 0:
                    this.CurrentValue = null;
                    // Disposed is read only here: if it is set, State stays -1, so the next call
                    // ends the enumerator.
                    if (!this.Disposed)
                    {
                        this.State = 1;
                    }
                    return true;
                case 1:
                    this.State = -1;
                    break;
            }
            return false;
        }

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.CurrentValue;
            }
        }

        [DebuggerHidden]
        public void Dispose()
        {
            this.Disposed = true;
            this.State = -1;
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return this.CurrentValue;
            }
        }

        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }
    }

    private sealed partial class CardSelectFlow : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal string RequestKey;

        internal CardSelectBase Owner;

        /// <summary>
        /// Returned as Current; while it holds a WaitUntil, Unity resumes the coroutine only once
        /// the responder's IsSaveReady returns true.
        /// </summary>
        internal object WaitOperation;

        /// <summary>
        /// Set only by Dispose; it keeps the flow from entering state 1, so a disposed flow
        /// finishes instead of resuming.
        /// </summary>
        internal bool IsReady;

        /// <summary>
        /// 0 before the first step, 1 while waiting for the tutorial response, -1 while a step runs
        /// or after finishing.
        /// </summary>
        internal int State;

        private CardSelectBase.CardSelectFlow.CardSelectActions callbacks;

        private CardSelectBase.CardSelectFlow.ResponseCallbacks responder;

        /// <summary>
        /// Cached delegate, created lazily on first use and shared by every flow.
        /// </summary>
        private static Func<CardData4, uint> idSelector;

        public bool MoveNext()
        {
            int state = this.State;
            // Marking the state -1 first means any path that does not set it again leaves the
            // enumerator finished.
            this.State = -1;
            switch (state)
            {
                case 0:
                    this.callbacks = new CardSelectBase.CardSelectFlow.CardSelectActions();
                    this.callbacks.Flow = this;
                    if (TutorialManager.IsNotEnded)
                    {
                        this.responder = new CardSelectBase.CardSelectFlow.ResponseCallbacks();
                        // Cleared before the request is sent, so the wait below starts from an
                        // unloaded responder.
                        this.responder.IsLoaded = false;
                        this.RequestKey = "tutorial/cardList";
                        Api.Request(this.RequestKey, null, new Action<object>(this.responder.ApplyUserDeckAndCardData), null);
                        this.WaitOperation = new WaitUntil(new Func<bool>(this.responder.IsSaveReady));
                        if (!this.IsReady)
                        {
                            this.State = 1;
                        }
                        return true;
                    }
                    // With the tutorial ended there is no request or wait, and the list is built
                    // in this same call.
                    break;
                case 1:
                    break;
                default:
                    return false;
            }
            // Example: decks holding cards 1,2 and 3 give m_EditingCardsAll = [1,2,3]; a card in
            // two decks appears twice, since AddRange keeps duplicates.
            this.Owner.m_EditingCardsAll = new List<uint>();
            for (int i = 0; i < UserSession.DeckList.Count; i++)
            {
                this.Owner.m_EditingCardsAll.AddRange(UserSession.DeckList[i].CardIds.ToArray());
            }
            this.Owner.userCardList = PopupCardSort.Sort(UserSession.CharacterList);
            CardSelectBase owner = this.Owner;
            List<CardData4> characters = UserSession.CharacterList;
            if (CardSelectBase.CardSelectFlow.idSelector == null)
            {
                CardSelectBase.CardSelectFlow.idSelector = new Func<CardData4, uint>(CardSelectBase.CardSelectFlow.SelectCardIdK);
            }
            owner.Filtering(PopupCardFilter.Filtering(characters.Select(CardSelectBase.CardSelectFlow.idSelector).ToList<uint>()));
            this.Owner.m_FilterInit = false;
            this.Owner.isSelectMode = false;
            this.callbacks.NeedsTutorial = false;
            // NeedsTutorial becomes true only in SkinShip mode, before the skinship separation
            // step's second progress, and when at least one listed card has SkinState 1; the break
            // stops at the first such card.
            if (this.Owner.m_Type == CardSelectBase.CardSelectMode.SkinShip && !TutorialManager.IsSeccondProgress(TutorialManager.ProgressStepInfo.SkinshipSeparation))
            {
                for (int j = 0; j < this.Owner.userCardList.Count; j++)
                {
                    if (this.Owner.userCardList[j].SkinState == 1)
                    {
                        this.callbacks.NeedsTutorial = true;
                        break;
                    }
                }
            }
            // Returning false right after this ends the coroutine, so a flow builds the list at
            // most once.
            this.Owner.CreateCardList(new Action(this.callbacks.ShowCardListFadeOnce));
            return false;
        }

        [DebuggerHidden]
        public void Dispose()
        {
            this.IsReady = true;
            this.State = -1;
        }

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.WaitOperation;
            }
        }

        private static uint SelectCardIdK(CardData4 card)
        {
            return card.Id;
        }
    }
}
