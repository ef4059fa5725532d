/*
 * Runs one-shot refresh steps for a single row of the ranking list owned by a MenuRanking. Each
 * MoveNext variant does its work only when the coroutine is in state 0. It names the row's
 * GameObject after its index, then reads the owner's isReqNow, isInitEnd, m_IsReInit flags and
 * m_UserDataList to pick one of three outcomes: only toggle the row, fill it through
 * MenuRankingItem.Init with the matching entry, or start Owner.RankingRequest with a callback
 * bound to a new ItemClosure. Before a request goes out, the request branches change the owner's
 * scroll components, isReqNow and m_ScrollShowCoro.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class MenuRanking : BaseMenu
{
    private sealed partial class ItemRefreshCoroutine : IEnumerator, IDisposable, IEnumerator<object> {
        /// <summary>
        /// State 0 runs once. An in-flight request only shows the row. A request may start when the
        /// index is past the loaded entries and the list end is not reached, or when the index is 0
        /// or less and entry 1's BGHDLNDINAL() is false. Loaded rows are filled and left hidden.
        /// </summary>
        public bool MoveNext63() {
            int state = State;
            // State is taken and set to -1 before any work, so a second call skips the body and
            // goes straight to the return.
            State = -1;
            if (state == 0) {
                // A new closure per run holds this iterator, the index and the row object, so the
                // RankingRequest callback can still reach them after this method has returned.
                ItemRefreshCoroutine.ItemClosure item = new ItemRefreshCoroutine.ItemClosure();
                item.ParentIterator = this;
                item.RankIndex = ItemIndex;
                item.ItemObject = ItemObject;
                if (item.ItemObject != null) {
                    // The row object is named after its index, e.g. index 7 gives "7".
                    item.ItemObject.name = item.RankIndex.ToString();
                }
                // While a request is already pending, the row is only made visible. No data is
                // read and no new request starts.
                if (Owner.isReqNow) item.ItemObject.SetActive(true);
                else {
                    // atEnd stays true unless the index lies at or past the loaded entries, in
                    // which case it is recomputed below.
                    var atEnd = true;
                    if (Owner.m_UserDataList.Count > 0 && Owner.m_UserDataList.Count <= item.RankIndex) {
                        var sameRankCount = 0u;
                        // Counts entries from Count-3 down to 0 whose CCNFNGOPEKC equals the last
                        // entry's. The last two entries are never compared. Example: Count 5
                        // checks indices 2, 1 and 0, and two matches give sameRankCount 2.
                        for (var i = Owner.m_UserDataList.Count - 3; i >= 0; i--) {
                            if (Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].CCNFNGOPEKC == Owner.m_UserDataList[i].CCNFNGOPEKC) {
                                sameRankCount++;
                            }
                        }
                        // Example: the last entry's FBIEMAMJMED() is 48 and sameRankCount is 2,
                        // giving 50. If GetNowSort().OCLMKBLBMDL() is 50 or less, atEnd is true
                        // and no request is made for indices past the list.
                        atEnd = Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].FBIEMAMJMED() + sameRankCount >= Owner.GetNowSort().OCLMKBLBMDL();
                    }
                    // Requests need init finished, at least two entries and no reinit in progress.
                    // Otherwise the branch near the bottom only fills or hides the row.
                    if (Owner.isInitEnd && Owner.m_UserDataList != null && Owner.m_UserDataList.Count > 1 && !Owner.m_IsReInit) {
                        // && binds tighter than ||, so either clause alone starts a request: a
                        // past-the-end index when not at the end, or an index of 0 or less when
                        // entry 1's BGHDLNDINAL() is false.
                        if (Owner.m_UserDataList.Count <= item.RankIndex && !atEnd || 0 >= item.RankIndex && !Owner.m_UserDataList[1].BGHDLNDINAL()) {
                            item.ItemObject.SetActive(true);
                            // Before requesting, the screen call runs, scrolling is re-enabled and
                            // isReqNow is cleared.
                            ScreenManager.AAGADFMMIJK(false);
                            Owner.m_Scrollbar.enabled = true;
                            Owner.m_ScrollRect.enabled = true;
                            Owner.isReqNow = false;
                            // A running scroll-show coroutine is stopped, and the field is nulled
                            // so the next check does not try to stop it again.
                            if (Owner.m_ScrollShowCoro != null) {
                                Owner.StopCoroutine(Owner.m_ScrollShowCoro);
                                Owner.m_ScrollShowCoro = null;
                            }
                            // An index above 0 continues from the last loaded entry's
                            // FBIEMAMJMED(). Otherwise the code compares, as long values, a figure
                            // taken from entry 1 against the sort's KMBBFPDKMGJ(). It then uses
                            // either that entry-1 figure cast to uint or the sort's BHFMOFKKHFP().
                            var startRank = (item.RankIndex > 0) ? (Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].FBIEMAMJMED() + 0u) : (((long)(Owner.m_UserDataList[1].FBIEMAMJMED() - 61uL) >= (long)Owner.GetNowSort().KMBBFPDKMGJ()) ? ((uint)(Owner.m_UserDataList[1].CCNFNGOPEKC - 193uL)) : Owner.GetNowSort().BHFMOFKKHFP());
                            if (item.RankIndex == 0) {
                                // Row 0 is filled before the request goes out. The flag passed is
                                // whether its GPLKPDLHDCN equals Owner.m_Data.FOMJNDGGOFO().
                                item.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[item.RankIndex], Owner.m_UserDataList[item.RankIndex].GPLKPDLHDCN == Owner.m_Data.FOMJNDGGOFO(), Owner.m_Type);
                            }
                            // The owner later invokes the closure's handler with the response
                            // object.
                            Owner.RankingRequest(startRank, new Action<object>(item.OnRankRequestedScreenOnShowLaterItem));
                        }
                        else if (0 <= item.RankIndex && Owner.m_UserDataList.Count > item.RankIndex) {
                            if (item.ItemObject != null) {
                                item.ItemObject.SetActive(false);
                                item.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[item.RankIndex], Owner.m_UserDataList[item.RankIndex].GPLKPDLHDCN == Owner.m_Data.BBOPFICNJNO(), Owner.m_Type);
                            }
                        }
                        else if (item.ItemObject != null) {
                            item.ItemObject.SetActive(false);
                        }
                    }
                    else if (0 <= item.RankIndex && Owner.m_UserDataList.Count > item.RankIndex) {
                        if (item.ItemObject != null) {
                            item.ItemObject.SetActive(false);
                            item.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[item.RankIndex], Owner.m_UserDataList[item.RankIndex].GPLKPDLHDCN == Owner.m_Data.BBOPFICNJNO(), Owner.m_Type);
                        }
                    }
                    else if (item.ItemObject != null) {
                        item.ItemObject.SetActive(false);
                    }
                }
            }
            // Returns true even after the state has been consumed, so this variant never reports
            // completion.
            return true;
        }
        /// <summary>
        /// Holds nothing to release. The attribute keeps the debugger from stepping into it.
        /// </summary>
        [DebuggerHidden]
        public void Dispose() {
        }
        /// <summary>
        /// Follows the MoveNext63 layout with these changes. A pending request hides the row. atEnd
        /// defaults to false. A request happens for index 1 or less when entry 0's BGHDLNDINAL() is
        /// false. The request branch calls EACMHFJMLGK(true) and disables the scroll rect. Index 0
        /// is made active without data.
        /// </summary>
        public bool MoveNextDescending2() {
            int state = State;
            State = -1;
            if (state == 0) {
                ItemRefreshCoroutine.ItemClosure item = new ItemRefreshCoroutine.ItemClosure();
                item.ParentIterator = this;
                item.RankIndex = ItemIndex;
                item.ItemObject = ItemObject;
                if (item.ItemObject != null) {
                    item.ItemObject.name = item.RankIndex.ToString();
                }
                if (Owner.isReqNow) item.ItemObject.SetActive(false);
                else {
                    var atEnd = false;
                    if (Owner.m_UserDataList.Count > 0 && Owner.m_UserDataList.Count <= item.RankIndex) {
                        // The count starts at 1 here, so the comparison below adds at least one to
                        // the last entry's value.
                        var sameRankCount = 1u;
                        // Runs only when Count is 6 or more. Example: Count 7 checks indices 2 and
                        // 1, comparing the last entry's CCNFNGOPEKC with each FBIEMAMJMED(), so
                        // sameRankCount ends between 1 and 3.
                        for (var i = Owner.m_UserDataList.Count - 5; i >= 1; i--) {
                            if (Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].CCNFNGOPEKC == Owner.m_UserDataList[i].FBIEMAMJMED()) {
                                sameRankCount++;
                            }
                        }
                        // The sense is reversed from MoveNext63: atEnd is true while the sum is
                        // still below OCLMKBLBMDL().
                        atEnd = (Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].CCNFNGOPEKC + sameRankCount < Owner.GetNowSort().OCLMKBLBMDL());
                    }
                    if (Owner.isInitEnd && Owner.m_UserDataList != null && Owner.m_UserDataList.Count > 1 && !Owner.m_IsReInit) {
                        if (Owner.m_UserDataList.Count <= item.RankIndex && !atEnd || 1 >= item.RankIndex && !Owner.m_UserDataList[0].BGHDLNDINAL()) {
                            item.ItemObject.SetActive(false);
                            ScreenManager.EACMHFJMLGK(true);
                            Owner.m_Scrollbar.enabled = true;
                            Owner.m_ScrollRect.enabled = false;
                            Owner.isReqNow = false;
                            if (Owner.m_ScrollShowCoro != null) {
                                Owner.StopCoroutine(Owner.m_ScrollShowCoro);
                                Owner.m_ScrollShowCoro = null;
                            }
                            // An index above 1 continues from the last entry's CCNFNGOPEKC plus
                            // one. For 0 or 1, entry 0's FBIEMAMJMED(), compared as long, decides
                            // between the sort's DKAMLEHIAKD() and a value derived from that same
                            // entry.
                            var startRank = (item.RankIndex > 1) ? (Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].CCNFNGOPEKC + 1u) : (((long)(Owner.m_UserDataList[0].FBIEMAMJMED() - 18446744073709551417uL) < (long)Owner.GetNowSort().BHFMOFKKHFP()) ? Owner.GetNowSort().DKAMLEHIAKD() : ((uint)(Owner.m_UserDataList[0].FBIEMAMJMED() - 18446744073709551513uL)));
                            if (item.RankIndex == 0) {
                                item.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[item.RankIndex], Owner.m_UserDataList[item.RankIndex].AOOECMMDGFP() == Owner.m_Data.IOOJKLFPMBK(), Owner.m_Type);
                            }
                            Owner.RankingRequest(startRank, new Action<object>(item.OnRankRequestedScreenOffShowItem));
                        }
                        else if (1 <= item.RankIndex && Owner.m_UserDataList.Count > item.RankIndex) {
                            if (item.ItemObject != null) {
                                item.ItemObject.SetActive(false);
                                item.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[item.RankIndex], Owner.m_UserDataList[item.RankIndex].AOOECMMDGFP() == Owner.m_Data.HCKPKCBCLMI(), Owner.m_Type);
                            }
                        }
                        else if (item.ItemObject != null) {
                            item.ItemObject.SetActive(true);
                        }
                    }
                    else if (1 <= item.RankIndex && Owner.m_UserDataList.Count > item.RankIndex) {
                        if (item.ItemObject != null) {
                            item.ItemObject.SetActive(false);
                            item.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[item.RankIndex], Owner.m_UserDataList[item.RankIndex].AOOECMMDGFP() == Owner.m_Data.HCKPKCBCLMI(), Owner.m_Type);
                        }
                    }
                    else if (item.ItemObject != null) {
                        item.ItemObject.SetActive(true);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Every Current accessor in this class returns the same field. None of the MoveNext
        /// variants here assign it.
        /// </summary>
        private object GetCurrent2() {
            return Current;
        }
        private object GetCurrentNonGeneric() {
            return Current;
        }
        /// <summary>
        /// Does nothing. No state is touched.
        /// </summary>
        public void Close() {
        }
        /// <summary>
        /// Shows the row during a pending request. The list end is recomputed only with two or more
        /// entries. The outer guard accepts one entry, so the request test checks Count &gt; 1
        /// itself before reading entry 1. The request branch sets isReqNow to true and disables the
        /// scrollbar.
        /// </summary>
        public bool MoveNextReloadTop() {
            int state = State;
            State = -1;
            if (state == 0) {
                ItemRefreshCoroutine.ItemClosure item = new ItemRefreshCoroutine.ItemClosure();
                item.ParentIterator = this;
                item.RankIndex = ItemIndex;
                item.ItemObject = ItemObject;
                if (item.ItemObject != null) {
                    item.ItemObject.name = item.RankIndex.ToString();
                }
                if (Owner.isReqNow) item.ItemObject.SetActive(true);
                else {
                    var atEnd = false;
                    if (Owner.m_UserDataList.Count > 1 && Owner.m_UserDataList.Count <= item.RankIndex) {
                        var sameRankCount = 1u;
                        // Example: Count 4 checks indices 2 and 1 against the last entry's
                        // FBIEMAMJMED(). Count 2 skips the loop and leaves sameRankCount at 1.
                        for (var i = Owner.m_UserDataList.Count - 2; i >= 1; i--) {
                            if (Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].FBIEMAMJMED() == Owner.m_UserDataList[i].CCNFNGOPEKC) {
                                sameRankCount++;
                            }
                        }
                        // atEnd is true once the last entry's CCNFNGOPEKC plus the count reaches
                        // the sort's CLDONJGLLLN().
                        atEnd = (Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].CCNFNGOPEKC + sameRankCount >= Owner.GetNowSort().CLDONJGLLLN());
                    }
                    if (Owner.isInitEnd && Owner.m_UserDataList != null && Owner.m_UserDataList.Count > 0 && !Owner.m_IsReInit) {
                        // The Count > 1 test guards the read of entry 1, which the outer condition
                        // (Count > 0) does not guarantee.
                        if (Owner.m_UserDataList.Count <= item.RankIndex && !atEnd || 1 >= item.RankIndex && Owner.m_UserDataList.Count > 1 && !Owner.m_UserDataList[1].OHKJIGHPIPC()) {
                            item.ItemObject.SetActive(false);
                            ScreenManager.AAGADFMMIJK(false);
                            Owner.m_Scrollbar.enabled = false;
                            Owner.m_ScrollRect.enabled = true;
                            // isReqNow is set rather than cleared. Until something resets it, the
                            // next run of any variant takes the early pending-request branch.
                            Owner.isReqNow = true;
                            if (Owner.m_ScrollShowCoro != null) {
                                Owner.StopCoroutine(Owner.m_ScrollShowCoro);
                                Owner.m_ScrollShowCoro = null;
                            }
                            // An index above 1 continues from the last entry's FBIEMAMJMED().
                            // Otherwise entry 1's CCNFNGOPEKC, compared as long against
                            // BHFMOFKKHFP(), selects DHOKFMGAOGF() or a value derived from that
                            // entry.
                            var startRank = (item.RankIndex > 1) ? (Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].FBIEMAMJMED() + 0u) : (((long)(Owner.m_UserDataList[1].CCNFNGOPEKC - 98uL) < (long)Owner.GetNowSort().BHFMOFKKHFP()) ? Owner.GetNowSort().DHOKFMGAOGF() : ((uint)(Owner.m_UserDataList[1].CCNFNGOPEKC - 18446744073709551435uL)));
                            if (item.RankIndex == 0) {
                                item.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[item.RankIndex], Owner.m_UserDataList[item.RankIndex].AOOECMMDGFP() == Owner.m_Data.BMNGJBFONGK(), Owner.m_Type);
                            }
                            // The callback bound here is the closure's
                            // OnRankRequestedScreenOffHideItem.
                            Owner.RankingRequest(startRank, new Action<object>(item.OnRankRequestedScreenOffHideItem));
                        }
                        else if (0 <= item.RankIndex && Owner.m_UserDataList.Count > item.RankIndex) {
                            if (item.ItemObject != null) {
                                item.ItemObject.SetActive(false);
                                item.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[item.RankIndex], Owner.m_UserDataList[item.RankIndex].AOOECMMDGFP() == Owner.m_Data.FOMJNDGGOFO(), Owner.m_Type);
                            }
                        }
                        else if (item.ItemObject != null) {
                            item.ItemObject.SetActive(false);
                        }
                    }
                    else if (0 <= item.RankIndex && Owner.m_UserDataList.Count > item.RankIndex) {
                        if (item.ItemObject != null) {
                            item.ItemObject.SetActive(false);
                            item.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[item.RankIndex], Owner.m_UserDataList[item.RankIndex].AOOECMMDGFP() == Owner.m_Data.FOMJNDGGOFO(), Owner.m_Type);
                        }
                    }
                    else if (item.ItemObject != null) {
                        item.ItemObject.SetActive(false);
                    }
                }
            }
            return true;
        }
        private object GetCurrentCopy() {
            return Current;
        }
        /// <summary>
        /// Unlike the other variants, this one makes rows visible in its fill and fallback
        /// branches. A pending request hides the row instead. The request branch sets
        /// ScreenManager.FNOHEOJKIOF to false and marks a request pending.
        /// </summary>
        public bool MoveNextActivateItem() {
            int state = State;
            State = -1;
            if (state == 0) {
                ItemRefreshCoroutine.ItemClosure item = new ItemRefreshCoroutine.ItemClosure();
                item.ParentIterator = this;
                item.RankIndex = ItemIndex;
                item.ItemObject = ItemObject;
                if (item.ItemObject != null) {
                    item.ItemObject.name = item.RankIndex.ToString();
                }
                if (Owner.isReqNow) item.ItemObject.SetActive(false);
                else {
                    var atEnd = true;
                    if (Owner.m_UserDataList.Count > 1 && Owner.m_UserDataList.Count <= item.RankIndex) {
                        var sameRankCount = 1u;
                        // Runs only when Count is 5 or more. Example: Count 6 checks indices 2 and
                        // 1. The loop never looks at entry 0.
                        for (var i = Owner.m_UserDataList.Count - 4; i >= 1; i--) {
                            if (Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].FBIEMAMJMED() == Owner.m_UserDataList[i].CCNFNGOPEKC) {
                                sameRankCount++;
                            }
                        }
                        atEnd = Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].CCNFNGOPEKC + sameRankCount < Owner.GetNowSort().OCLMKBLBMDL();
                    }
                    if (Owner.isInitEnd && Owner.m_UserDataList != null && Owner.m_UserDataList.Count > 1 && !Owner.m_IsReInit) {
                        // The request condition for the top of the list reads entry 0's
                        // IIIEKKKJHJL field rather than a method result.
                        if (Owner.m_UserDataList.Count <= item.RankIndex && !atEnd || 0 >= item.RankIndex && !Owner.m_UserDataList[0].IIIEKKKJHJL) {
                            item.ItemObject.SetActive(true);
                            ScreenManager.FNOHEOJKIOF = false;
                            Owner.m_Scrollbar.enabled = false;
                            Owner.m_ScrollRect.enabled = true;
                            Owner.isReqNow = true;
                            if (Owner.m_ScrollShowCoro != null) {
                                Owner.StopCoroutine(Owner.m_ScrollShowCoro);
                                Owner.m_ScrollShowCoro = null;
                            }
                            // Index above 0 continues from the last entry's FBIEMAMJMED().
                            // Otherwise a figure from entry 1 is compared as long against
                            // DKIELEGGCHL(), and the result picks OBBLFCPNJGO() or a value taken
                            // from entry 0.
                            var startRank = (item.RankIndex > 0) ? (Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].FBIEMAMJMED() + 0u) : (((long)(Owner.m_UserDataList[1].CCNFNGOPEKC - 18446744073709551493uL) < (long)Owner.GetNowSort().DKIELEGGCHL()) ? Owner.GetNowSort().OBBLFCPNJGO() : ((uint)(Owner.m_UserDataList[0].FBIEMAMJMED() - 174uL)));
                            if (item.RankIndex == 0) {
                                item.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[item.RankIndex], Owner.m_UserDataList[item.RankIndex].AOOECMMDGFP() == Owner.m_Data.GNLNKNFKCJO(), Owner.m_Type);
                            }
                            // Uses the same callback as MoveNext63.
                            Owner.RankingRequest(startRank, new Action<object>(item.OnRankRequestedScreenOnShowLaterItem));
                        }
                        else if (0 <= item.RankIndex && Owner.m_UserDataList.Count > item.RankIndex) {
                            if (item.ItemObject != null) {
                                item.ItemObject.SetActive(true);
                                // Loaded rows are shown and filled. The match flag compares
                                // AOOECMMDGFP() with the FINBHLCFBJK property.
                                item.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[item.RankIndex], Owner.m_UserDataList[item.RankIndex].AOOECMMDGFP() == Owner.m_Data.FINBHLCFBJK, Owner.m_Type);
                            }
                        }
                        else if (item.ItemObject != null) {
                            item.ItemObject.SetActive(true);
                        }
                    }
                    else if (0 <= item.RankIndex && Owner.m_UserDataList.Count > item.RankIndex) {
                        if (item.ItemObject != null) {
                            item.ItemObject.SetActive(true);
                            item.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[item.RankIndex], Owner.m_UserDataList[item.RankIndex].AOOECMMDGFP() == Owner.m_Data.FINBHLCFBJK, Owner.m_Type);
                        }
                    }
                    else if (item.ItemObject != null) {
                        item.ItemObject.SetActive(true);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Rewinding is not supported, so state 0 cannot be re-entered this way.
        /// </summary>
        public void Reset3() {
            throw new NotSupportedException();
        }
        /// <summary>
        /// No-op.
        /// </summary>
        public void Pause() {
        }
        private object GetCurrentAlias() {
            return Current;
        }
        public void Resume() {
        }
        /// <summary>
        /// Throws on any call, and nothing here sets Current.
        /// </summary>
        public void SetCurrentValue() {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Counts down to index 0, comparing CCNFNGOPEKC on both sides. The request branch sets
        /// ScreenManager.FNOHEOJKIOF to true, enables both scroll components and clears isReqNow.
        /// The reply goes to OnRankRequestedEnableHideItem.
        /// </summary>
        public bool MoveNextScrollDown() {
            int state = State;
            State = -1;
            if (state == 0) {
                ItemRefreshCoroutine.ItemClosure item = new ItemRefreshCoroutine.ItemClosure();
                item.ParentIterator = this;
                item.RankIndex = ItemIndex;
                item.ItemObject = ItemObject;
                if (item.ItemObject != null) {
                    item.ItemObject.name = item.RankIndex.ToString();
                }
                if (Owner.isReqNow) item.ItemObject.SetActive(true);
                else {
                    var atEnd = true;
                    if (Owner.m_UserDataList.Count > 1 && Owner.m_UserDataList.Count <= item.RankIndex) {
                        var sameRankCount = 1u;
                        // Example: Count 5 checks indices 1 and 0. Count 4 checks only index 0.
                        // Count 3 or less skips the loop.
                        for (var i = Owner.m_UserDataList.Count - 4; i >= 0; i--) {
                            if (Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].CCNFNGOPEKC == Owner.m_UserDataList[i].CCNFNGOPEKC) {
                                sameRankCount++;
                            }
                        }
                        // atEnd is true once the last entry's FBIEMAMJMED() plus the count reaches
                        // CFKMOBOOIAB().
                        atEnd = Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].FBIEMAMJMED() + sameRankCount >= Owner.GetNowSort().CFKMOBOOIAB();
                    }
                    if (Owner.isInitEnd && Owner.m_UserDataList != null && Owner.m_UserDataList.Count > 1 && !Owner.m_IsReInit) {
                        if (Owner.m_UserDataList.Count <= item.RankIndex && !atEnd || 1 >= item.RankIndex && !Owner.m_UserDataList[0].BGHDLNDINAL()) {
                            item.ItemObject.SetActive(true);
                            ScreenManager.FNOHEOJKIOF = true;
                            Owner.m_Scrollbar.enabled = true;
                            Owner.m_ScrollRect.enabled = true;
                            Owner.isReqNow = false;
                            if (Owner.m_ScrollShowCoro != null) {
                                Owner.StopCoroutine(Owner.m_ScrollShowCoro);
                                Owner.m_ScrollShowCoro = null;
                            }
                            // For index 0, entry 0's CCNFNGOPEKC, compared as long against the
                            // ACGJFBECODO field, picks between a value from entry 1 and the sort's
                            // OBBLFCPNJGO().
                            var startRank = (item.RankIndex > 0) ? (Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].FBIEMAMJMED() + 0u) : (((long)(Owner.m_UserDataList[0].CCNFNGOPEKC - 18446744073709551615uL) >= (long)Owner.GetNowSort().ACGJFBECODO) ? ((uint)(Owner.m_UserDataList[1].CCNFNGOPEKC - 115uL)) : Owner.GetNowSort().OBBLFCPNJGO());
                            if (item.RankIndex == 0) {
                                item.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[item.RankIndex], Owner.m_UserDataList[item.RankIndex].AOOECMMDGFP() == Owner.m_Data.FCAIDJEDCPB(), Owner.m_Type);
                            }
                            Owner.RankingRequest(startRank, new Action<object>(item.OnRankRequestedEnableHideItem));
                        }
                        else if (0 <= item.RankIndex && Owner.m_UserDataList.Count > item.RankIndex) {
                            if (item.ItemObject != null) {
                                item.ItemObject.SetActive(false);
                                item.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[item.RankIndex], Owner.m_UserDataList[item.RankIndex].AOOECMMDGFP() == Owner.m_Data.BBOPFICNJNO(), Owner.m_Type);
                            }
                        }
                        else if (item.ItemObject != null) {
                            item.ItemObject.SetActive(false);
                        }
                    }
                    else if (0 <= item.RankIndex && Owner.m_UserDataList.Count > item.RankIndex) {
                        if (item.ItemObject != null) {
                            item.ItemObject.SetActive(false);
                            item.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[item.RankIndex], Owner.m_UserDataList[item.RankIndex].AOOECMMDGFP() == Owner.m_Data.BBOPFICNJNO(), Owner.m_Type);
                        }
                    }
                    else if (item.ItemObject != null) {
                        item.ItemObject.SetActive(false);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// No-op.
        /// </summary>
        public void Cancel() {
        }
        /// <summary>
        /// Has the same layout as the others but returns false. It is the only variant in this
        /// class that reports the coroutine as finished. Index 0 is filled only inside the request
        /// branch and is otherwise just hidden.
        /// </summary>
        public bool MoveNextFinish() {
            int state = State;
            State = -1;
            if (state == 0) {
                ItemRefreshCoroutine.ItemClosure item = new ItemRefreshCoroutine.ItemClosure();
                item.ParentIterator = this;
                item.RankIndex = ItemIndex;
                item.ItemObject = ItemObject;
                if (item.ItemObject != null) {
                    item.ItemObject.name = item.RankIndex.ToString();
                }
                if (Owner.isReqNow) item.ItemObject.SetActive(false);
                else {
                    var atEnd = false;
                    if (Owner.m_UserDataList.Count > 0 && Owner.m_UserDataList.Count <= item.RankIndex) {
                        var sameRankCount = 1u;
                        // Runs only when Count is 8 or more. Example: Count 10 checks indices 2, 1
                        // and 0.
                        for (var i = Owner.m_UserDataList.Count - 8; i >= 0; i--) {
                            if (Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].CCNFNGOPEKC == Owner.m_UserDataList[i].FBIEMAMJMED()) {
                                sameRankCount++;
                            }
                        }
                        // atEnd is true while the sum stays below the sort's LPCKIMMGAEG field.
                        atEnd = (Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].FBIEMAMJMED() + sameRankCount < Owner.GetNowSort().LPCKIMMGAEG);
                    }
                    if (Owner.isInitEnd && Owner.m_UserDataList != null && Owner.m_UserDataList.Count > 1 && !Owner.m_IsReInit) {
                        // For the top of the list, a request needs index 0 or less and entry 1's
                        // FFNFHNDNFFC() to be false.
                        if (Owner.m_UserDataList.Count <= item.RankIndex && !atEnd || 0 >= item.RankIndex && !Owner.m_UserDataList[1].FFNFHNDNFFC()) {
                            item.ItemObject.SetActive(true);
                            ScreenManager.EACMHFJMLGK(true);
                            Owner.m_Scrollbar.enabled = true;
                            Owner.m_ScrollRect.enabled = true;
                            Owner.isReqNow = true;
                            if (Owner.m_ScrollShowCoro != null) {
                                Owner.StopCoroutine(Owner.m_ScrollShowCoro);
                                Owner.m_ScrollShowCoro = null;
                            }
                            // Both page directions add one. The last entry's FBIEMAMJMED() plus
                            // one is used for an index above 0. Otherwise the long comparison
                            // against PJNFDJHEOJP() picks KMBBFPDKMGJ() or a value from entry 0.
                            var startRank = (item.RankIndex > 0) ? (Owner.m_UserDataList[Owner.m_UserDataList.Count - 1].FBIEMAMJMED() + 1u) : (((long)(Owner.m_UserDataList[1].CCNFNGOPEKC - 18446744073709551510uL) < (long)Owner.GetNowSort().PJNFDJHEOJP()) ? Owner.GetNowSort().KMBBFPDKMGJ() : ((uint)(Owner.m_UserDataList[0].FBIEMAMJMED() - 18446744073709551500uL)));
                            if (item.RankIndex == 0) {
                                // The flag compares GPLKPDLHDCN with FINBHLCFBJK, unlike the
                                // AOOECMMDGFP() test in the fill branches.
                                item.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[item.RankIndex], Owner.m_UserDataList[item.RankIndex].GPLKPDLHDCN == Owner.m_Data.FINBHLCFBJK, Owner.m_Type);
                            }
                            // The reply goes to OnRankLoadedScreenOffHideItem.
                            Owner.RankingRequest(startRank, new Action<object>(item.OnRankLoadedScreenOffHideItem));
                        }
                        else if (1 <= item.RankIndex && Owner.m_UserDataList.Count > item.RankIndex) {
                            if (item.ItemObject != null) {
                                item.ItemObject.SetActive(false);
                                item.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[item.RankIndex], Owner.m_UserDataList[item.RankIndex].AOOECMMDGFP() == Owner.m_Data.BBOPFICNJNO(), Owner.m_Type);
                            }
                        }
                        else if (item.ItemObject != null) {
                            item.ItemObject.SetActive(false);
                        }
                    }
                    else if (1 <= item.RankIndex && Owner.m_UserDataList.Count > item.RankIndex) {
                        if (item.ItemObject != null) {
                            item.ItemObject.SetActive(false);
                            item.ItemObject.GetComponent<MenuRankingItem>().Init(Owner.m_UserDataList[item.RankIndex], Owner.m_UserDataList[item.RankIndex].AOOECMMDGFP() == Owner.m_Data.BBOPFICNJNO(), Owner.m_Type);
                        }
                    }
                    else if (item.ItemObject != null) {
                        item.ItemObject.SetActive(false);
                    }
                }
            }
            // Returning false tells a coroutine runner to stop after this single step.
            return false;
        }
        /// <summary>
        /// Throws on any call.
        /// </summary>
        public void ResetPosition() {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Throws on any call, so the iterator cannot restart.
        /// </summary>
        public void Rewind() {
            throw new NotSupportedException();
        }
    }
}
