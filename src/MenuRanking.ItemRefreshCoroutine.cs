/*
 * Refreshes one row of the scrolling ranking list as a one-step coroutine: a single MoveNext call
 * names the row after its index, then hides it, fills it from m_UserDataList, or asks for another
 * page. While isReqNow is set on the Owner, rows are only hidden. A row past the loaded list, or
 * row 0 when the first entry's IIIEKKKJHJL is false, locks scrolling, sets isReqNow, stops the
 * m_ScrollShowCoro coroutine and calls RankingRequest. The ItemClosure callback then merges the
 * reply, fills the row if the list now reaches it, clears isReqNow and restarts Initend in
 * m_ScrollShowCoro.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public partial class MenuRanking : BaseMenu
{
    private sealed partial class ItemRefreshCoroutine : IEnumerator, System.IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Menu whose list, flags, scroll widgets and coroutines this refresh reads and changes;
        /// the closure reaches it through ParentIterator.
        /// </summary>
        internal MenuRanking Owner;

        internal GameObject ItemObject;

        internal int ItemIndex;

        /// <summary>
        /// Only 0 runs the body of MoveNext; any other value makes MoveNext do nothing and return
        /// false.
        /// </summary>
        internal int State;

        internal object Current;

        object IEnumerator.Current => Current;

        object IEnumerator<object>.Current => Current;

        /// <summary>
        /// Restarting is not supported, so each refresh needs its own instance.
        /// </summary>
        public void Reset() { throw new System.NotSupportedException(); }

        /// <summary>One row's page request: the reply is merged and the row refreshed (as OnUpDateCoro's request).</summary>
        internal sealed class ItemClosure
        {
            internal ItemRefreshCoroutine ParentIterator;
            internal int RankIndex;
            internal GameObject ItemObject;

            internal void OnRankLoadedShowItemA(object result)
            {
                MenuRanking owner = ParentIterator.Owner;
                // The reply is merged first, so the bounds check below tests RankIndex against the
                // grown list.
                owner.AddApiSuccess(result, true);
                // If the merged list still does not reach RankIndex, the row is left as it was.
                if (RankIndex < owner.m_UserDataList.Count)
                {
                    ItemObject.GetComponent<MenuRankingItem>().Init(owner.m_UserDataList[RankIndex], owner.m_UserDataList[RankIndex].RecordId == owner.m_Data.PrimaryValue, owner.m_Type);
                }
                // Clearing isReqNow lets later refreshes fill rows again, and Initend restarts in
                // the m_ScrollShowCoro slot that the request step emptied.
                owner.isReqNow = false;
                owner.m_ScrollShowCoro = owner.StartCoroutine(owner.Initend());
            }
            /// <summary>
            /// Each of these handlers runs the same merge-and-refresh as OnRankLoadedShowItemA.
            /// </summary>
            internal void OnRankLoadedScreenOffHideItem(object result) => OnRankLoadedShowItemA(result);
            internal void OnRankRequestedEnableHideItem(object result) => OnRankLoadedShowItemA(result);
            internal void OnRankRequestedScreenOffHideItem(object result) => OnRankLoadedShowItemA(result);
            internal void OnRankRequestedScreenOffShowItem(object result) => OnRankLoadedShowItemA(result);
            internal void OnRankRequestedScreenOnShowLaterItem(object result) => OnRankLoadedShowItemA(result);
        }

        public bool MoveNext()
        {
            int state = State;
            // Setting -1 before the body runs makes any later call a no-op; every path returns
            // false, so the coroutine ends after one step.
            State = -1;
            if (state == 0)
            {
                MenuRanking.ItemRefreshCoroutine.ItemClosure itemClosure = new MenuRanking.ItemRefreshCoroutine.ItemClosure();
                itemClosure.ParentIterator = this;
                itemClosure.RankIndex = ItemIndex;
                itemClosure.ItemObject = ItemObject;
                if (itemClosure.ItemObject != null)
                {
                    itemClosure.ItemObject.name = itemClosure.RankIndex.ToString();
                }
                // A page request is already pending, so the row is hidden until the callback fills
                // it.
                if (Owner.isReqNow)
                {
                    itemClosure.ItemObject.SetActive(false);
                }
                else
                {
                    bool flag = false;
                    // For a row past the end, flag becomes true when the last entry's CCNFNGOPEKC
                    // plus the count of earlier entries with the same value reaches LPCKIMMGAEG.
                    // For example, a last value of 98, two earlier 98s and LPCKIMMGAEG 100 give
                    // 98+2=100, so flag is true. An empty list leaves flag false.
                    if (Owner.m_UserDataList.Count > 0 && Owner.m_UserDataList.Count <= itemClosure.RankIndex)
                    {
                        uint sameRankCount = 0u;
                        for (int i = Owner.m_UserDataList.Count - 2; i >= 0; i--)
                        {
                            if (Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].CCNFNGOPEKC == Owner.m_UserDataList[i].CCNFNGOPEKC)
                            {
                                sameRankCount++;
                            }
                        }
                        flag = (Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].CCNFNGOPEKC + sameRankCount >= Owner.GetNowSort().LPCKIMMGAEG);
                    }
                    // Requests are only made once Initend has finished, the list has entries and
                    // no re-init is in progress.
                    if (Owner.isInitEnd && Owner.m_UserDataList != null && Owner.m_UserDataList.Count > 0 && !Owner.m_IsReInit)
                    {
                        if ((Owner.m_UserDataList.Count <= itemClosure.RankIndex && !flag) || (0 >= itemClosure.RankIndex && !Owner.m_UserDataList[0].IIIEKKKJHJL))
                        {
                            itemClosure.ItemObject.SetActive(false);
                            ScreenManager.FNOHEOJKIOF = true;
                            // Scrolling stays disabled and isReqNow stays set until the reply
                            // arrives.
                            Owner.m_Scrollbar.enabled = false;
                            Owner.m_ScrollRect.enabled = false;
                            Owner.isReqNow = true;
                            // Initend is stopped while the page loads; the callback starts it
                            // again.
                            if (Owner.m_ScrollShowCoro != null)
                            {
                                Owner.StopCoroutine(Owner.m_ScrollShowCoro);
                                Owner.m_ScrollShowCoro = null;
                            }
                            uint rank;
                            if (itemClosure.RankIndex > 0)
                            {
                                // Rows past the end ask for the page after the last loaded entry:
                                // a last CCNFNGOPEKC of 300 requests 301.
                                rank = Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].CCNFNGOPEKC + 1u;
                            }
                            else
                            {
                                // Row 0 asks 150 above the first entry, clamped at ACGJFBECODO,
                                // with long arithmetic to keep the uint from wrapping. With
                                // ACGJFBECODO 1, a first value of 400 gives 250, while 100 gives
                                // -50, which is below 1, so 1 is used.
                                rank = (((long)Owner.m_UserDataList[0].CCNFNGOPEKC - 150L < Owner.GetNowSort().ACGJFBECODO) ? (uint)Owner.GetNowSort().ACGJFBECODO : (uint)(Owner.m_UserDataList[0].CCNFNGOPEKC - 150uL));
                            }
                            if (itemClosure.RankIndex == 0)
                            {
                                itemClosure.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[itemClosure.RankIndex], Owner.m_UserDataList[itemClosure.RankIndex].GPLKPDLHDCN == Owner.m_Data.FINBHLCFBJK, Owner.m_Type);
                            }
                            Owner.RankingRequest(rank, itemClosure.OnRankLoadedShowItemA);
                            // The fill below is skipped; the row is filled by the callback.
                            return false;
                        }
                    }
                    if (0 <= itemClosure.RankIndex && Owner.m_UserDataList.Count > itemClosure.RankIndex)
                    {
                        if (itemClosure.ItemObject != null)
                        {
                            itemClosure.ItemObject.SetActive(true);
                            // The second argument marks the entry whose GPLKPDLHDCN equals
                            // m_Data.FINBHLCFBJK.
                            itemClosure.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[itemClosure.RankIndex], Owner.m_UserDataList[itemClosure.RankIndex].GPLKPDLHDCN == Owner.m_Data.FINBHLCFBJK, Owner.m_Type);
                        }
                    }
                    else if (itemClosure.ItemObject != null)
                    {
                        // Rows outside the list are hidden, including rows past the end when flag
                        // is true.
                        itemClosure.ItemObject.SetActive(false);
                    }
                }
            }
            return false;
        }
    }
}
