/*
 * A hand-rolled coroutine re-enables the ranking scroll view and scrollbar one frame after it
 * starts. The response handler builds records from a ranking reply, appends the in-range ones to
 * the menu's user list and starts loading their card resources. With selection index 0 and a
 * non-empty list, it requests an earlier rank window and passes that reply to a closure; otherwise
 * it initializes the list view and refreshes the display.
 */
#define DEBUG_LOCK_TEMPORARY_CLOSE
#define GRAY_MODE

using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class MenuRanking : BaseMenu
{
    private sealed partial class InitEndIterator : IEnumerator, IDisposable, IEnumerator<object>
    {
        public InitEndIterator()
        {
        }

        public void Dispose()
        {
            IsStopped = true;
            State = -1;
        }

        public bool MoveNext()
        {
            // State is set to -1 before the switch, so a finished or unknown state falls through
            // and returns false.
            int state = State;
            State = -1;
            switch (state)
            {
                case 0:
                    Current = null;
                    // After Dispose, State stays -1, so the next call ends the iteration.
                    if (!IsStopped)
                    {
                        State = 1;
                    }
                    // Yielding null makes a Unity coroutine wait one frame before case 1 runs.
                    return true;
                case 1:
                    Owner.m_ScrollRect.enabled = true;
                    Owner.m_Scrollbar.enabled = true;
                    State = -1;
                    break;
            }
            return false;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        internal MenuRanking Owner;

        internal object Current;

        internal bool IsStopped;

        internal int State;

        object IEnumerator.Current => Current;

        object IEnumerator<object>.Current => Current;
    }

    private sealed partial class CardListHandler
    {
        internal Hashtable RequestParams;
        internal Action onComplete;
        internal MenuRanking Owner;

        internal void HandleRankResponse(object response)
        {
            RankingRequestClosure closure = new RankingRequestClosure();
            closure.Handler = this;
            Owner.m_Data = new RecordLoader(response);
            closure.SelectedCard = null;
            // If no item's RecordId matches PrimaryValue, the index becomes 1, which skips the
            // follow-up request below.
            if (Owner.m_NowSelectIndex == 0 && Owner.m_Data.Items.Count > 0)
            {
                for (int i = 0; i < Owner.m_Data.Items.Count; i++)
                {
                    if (Owner.m_Data.PrimaryValue == Owner.m_Data.Items[i].RecordId)
                    {
                        closure.SelectedCard = Owner.m_Data.Items[i];
                        break;
                    }
                }
                if (closure.SelectedCard == null)
                {
                    Owner.m_NowSelectIndex = 1;
                }
            }
            List<EventRaidRanking> list = Owner.RemoveOutOgRange(Owner.m_Data.Items);
            Owner.m_UserDataList.AddRange(list.ToArray());
            Owner.StartCoroutine(Owner.CardResourceLoad(list));
            if (Owner.m_NowSelectIndex == 0 && Owner.m_UserDataList.Count > 0)
            {
                Owner.m_IsReInit = true;
                RequestParams[EVENT_KEY_NAME[(int)Owner.m_Type]] = Owner.m_EventId;
                // The window starts 150 ranks above the first entry, floored at the sort value:
                // rank 400 gives 250, while rank 100 with a floor of 1 gives 1.
                RequestParams["rank"] = ((long)Owner.m_UserDataList[0].Rank - 150) < (long)Owner.GetNowSort().ACGJFBECODO
                    ? (long)Owner.GetNowSort().ACGJFBECODO
                    : ((long)Owner.m_UserDataList[0].Rank - 150);
                Api.Request(API_NAME[(int)Owner.m_Type], RequestParams, new Action<object>(closure.LJMOKEHGAHJ), (Func<IEnumerator>)null);
            }
            else
            {
                // The list is sized to the whole accumulated user list, not just this reply's
                // items.
                Owner.m_List.Init(Owner.m_UserDataList.Count, Owner.m_ListItem, new Action<int, GameObject>(Owner.OnUpdate), new Action(closure.RaiseDoneAfterSort), false);
                Owner.DispUpdate();
            }
        }
    }
}
