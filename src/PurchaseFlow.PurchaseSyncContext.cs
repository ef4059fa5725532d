/*
 * Defines numbered shop item kinds and a private context that passes a list of Google purchases to
 * RecordPurchase and then calls SendPurchaseReport. Every context method has the same shape: read
 * one stamp from GetSyncStamp, get the BillingManager singleton, loop over the shared purchases
 * list passing the stamp, a purchase and its index to RecordPurchase, and end with
 * SendPurchaseReport(string.Empty, a, b), where a and b are each 0 or 1. The methods differ only
 * in the loop's start index, its counter step and the a/b pair, and several Variant methods repeat
 * another method's body exactly. The purchases field is the only state they share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public static partial class PurchaseFlow
{
    /// <summary>
    /// The explicit numbers 1 to 8 fix each member's integer value, so reordering the declarations
    /// does not change any stored or compared number; default(ShopItemKind) is 0, which matches no
    /// member.
    /// </summary>
    public enum ShopItemKind
    {
        /// <summary>
        /// Casting an int outside 1 to 8 to this enum still succeeds but produces an unnamed value,
        /// for which Enum.IsDefined(typeof(ShopItemKind), value) returns false.
        /// </summary>
        OnceGacha = 1,
        TenGacha = 2,
        BattleContinue = 3,
        HealSP = 4,
        HealBP = 5,
        StoryOpen = 6,
        PayOnceGacha = 7,
        PayTenGacha = 8,
    }

    private sealed partial class PurchaseSyncEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Private and nested, so only PurchaseSyncEnumerator can create or call it. Its methods
        /// read the purchases field and keep no other state between calls.
        /// </summary>
        private sealed class PurchaseSyncContext
        {
            /// <summary>
            /// Not initialized here, so it stays null until a caller assigns it; if it is still
            /// null, the loop condition's Count access throws NullReferenceException after
            /// GetSyncStamp has already run. With an empty list, every method skips its loop and
            /// goes straight to the report.
            /// </summary>
            internal List<GooglePurchase> purchases;

            /// <summary>
            /// The loop starts at index 1, so purchases[0] is never passed to RecordPurchase; with
            /// a one-element list the loop is skipped and only the 1, 0 report is sent.
            /// </summary>
            internal void SyncFrom1NoStep10()
            {
                // The stamp is read once before the loop, so every RecordPurchase call in this
                // method receives the same value rather than a fresh stamp per purchase.
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 1; i < this.purchases.Count; i += 0)
                {
                    // The third argument is the list index i, not a count of recorded purchases,
                    // so in methods that start at 1 the first purchase handed over carries index
                    // 1.
                    RecordPurchase(num, this.purchases[i], i);
                }
                // The 1, 0 pair is the only difference between this method and SyncFrom1NoStep11,
                // which sends 1, 1.
                SendPurchaseReport(string.Empty, 1UL, 0UL);
            }

            internal void SyncFrom1NoStep11()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 1; i < this.purchases.Count; i += 0)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 1UL, 1UL);
            }

            /// <summary>
            /// The body is identical to SyncFrom1NoStep11 and SyncFrom1NoStep11Variant3, so an edit
            /// to one of them does not carry over to the others.
            /// </summary>
            internal void SyncFrom1NoStep11Variant2()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 1; i < this.purchases.Count; i += 0)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 1UL, 1UL);
            }

            /// <summary>
            /// The start-at-zero case: with three purchases it calls RecordPurchase(num,
            /// purchases[0], 0), then the same for indexes 1 and 2, all with one stamp, and then
            /// sends the 0, 0 pair.
            /// </summary>
            internal void SyncFrom0Step00()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                // The condition reads Count on every pass, so if the list changes length while the
                // loop runs, the number of purchases reached changes with it.
                for (int i = 0; i < this.purchases.Count; i++)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 0UL, 0UL);
            }

            /// <summary>
            /// Same start and step as SyncFrom1NoStep10, but the report pair is 0, 1;
            /// SyncFrom1NoStep01Variant2 repeats this body exactly.
            /// </summary>
            internal void SyncFrom1NoStep01()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 1; i < this.purchases.Count; i += 0)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 0UL, 1UL);
            }

            /// <summary>
            /// Starting at 0 means purchases[0] is included here, unlike the SyncFrom1 methods; the
            /// report pair is 1, 0.
            /// </summary>
            internal void SyncFrom0NoStep10()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 0; i < this.purchases.Count; i += 0)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 1UL, 0UL);
            }

            /// <summary>
            /// With three purchases it records indexes 1 and 2 under one stamp, skips purchases[0],
            /// and then sends 1, 1. SyncFrom1Step11Variant2, Variant3 and Variant4 have exactly
            /// this body.
            /// </summary>
            internal void SyncFrom1Step11()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 1; i < this.purchases.Count; i++)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 1UL, 1UL);
            }

            /// <summary>
            /// With two purchases it records indexes 0 and 1 and then sends 1, 1;
            /// SyncFrom0Step11Variant2 and Variant3 are exact copies.
            /// </summary>
            internal void SyncFrom0Step11()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 0; i < this.purchases.Count; i++)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 1UL, 1UL);
            }

            /// <summary>
            /// It is the only start-at-one, step-by-one method that sends 0, 0: with four purchases
            /// it records indexes 1, 2 and 3 and leaves out index 0.
            /// </summary>
            internal void SyncFrom1Step00()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 1; i < this.purchases.Count; i++)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 0UL, 0UL);
            }

            /// <summary>
            /// Starts at 0 and sends the 0, 1 pair; SyncFrom0NoStep01Variant2 has the same body.
            /// </summary>
            internal void SyncFrom0NoStep01()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 0; i < this.purchases.Count; i += 0)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 0UL, 1UL);
            }

            internal void SyncFrom1Step11Variant2()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 1; i < this.purchases.Count; i++)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 1UL, 1UL);
            }

            /// <summary>
            /// With two purchases it records indexes 0 and 1 under one stamp and then sends 0, 1.
            /// </summary>
            internal void SyncFrom0Step01()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 0; i < this.purchases.Count; i++)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 0UL, 1UL);
            }

            /// <summary>
            /// With three purchases it records indexes 0, 1 and 2 and then sends 1, 0;
            /// SyncFrom0Step10Variant2 repeats this body.
            /// </summary>
            internal void SyncFrom0Step10()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 0; i < this.purchases.Count; i++)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 1UL, 0UL);
            }

            internal void SyncFrom0Step10Variant2()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 0; i < this.purchases.Count; i++)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 1UL, 0UL);
            }

            /// <summary>
            /// Starts at 1 and sends 0, 0, and SyncFrom1NoStep00Variant2 is identical; a list of
            /// zero or one purchases skips the loop entirely.
            /// </summary>
            internal void SyncFrom1NoStep00()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 1; i < this.purchases.Count; i += 0)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 0UL, 0UL);
            }

            /// <summary>
            /// Starts at 0, so purchases[0] is included, and sends the 1, 1 pair after the loop.
            /// </summary>
            internal void SyncFrom0NoStep11()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 0; i < this.purchases.Count; i += 0)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 1UL, 1UL);
            }

            /// <summary>
            /// With three purchases it records indexes 1 and 2 and then sends 1, 0;
            /// SyncFrom1Step10Variant2 is an exact copy.
            /// </summary>
            internal void SyncFrom1Step10()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 1; i < this.purchases.Count; i++)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 1UL, 0UL);
            }

            internal void SyncFrom1Step10Variant2()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 1; i < this.purchases.Count; i++)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 1UL, 0UL);
            }

            /// <summary>
            /// Same body as SyncFrom0Step00 and SyncFrom0Step00Variant3: every index from 0 to
            /// Count - 1, then the 0, 0 report.
            /// </summary>
            internal void SyncFrom0Step00Variant2()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 0; i < this.purchases.Count; i++)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 0UL, 0UL);
            }

            internal void SyncFrom0NoStep01Variant2()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 0; i < this.purchases.Count; i += 0)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 0UL, 1UL);
            }

            /// <summary>
            /// Duplicates SyncFrom1NoStep01: start at index 1, then the 0, 1 pair.
            /// </summary>
            internal void SyncFrom1NoStep01Variant2()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 1; i < this.purchases.Count; i += 0)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 0UL, 1UL);
            }

            /// <summary>
            /// Duplicates SyncFrom1NoStep10, as does SyncFrom1NoStep10Variant3: start at index 1,
            /// then the 1, 0 pair.
            /// </summary>
            internal void SyncFrom1NoStep10Variant2()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 1; i < this.purchases.Count; i += 0)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 1UL, 0UL);
            }

            internal void SyncFrom0Step11Variant2()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 0; i < this.purchases.Count; i++)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 1UL, 1UL);
            }

            internal void SyncFrom1Step11Variant3()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 1; i < this.purchases.Count; i++)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 1UL, 1UL);
            }

            internal void SyncFrom1Step11Variant4()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 1; i < this.purchases.Count; i++)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 1UL, 1UL);
            }

            /// <summary>
            /// The third copy of the SyncFrom1NoStep11 body, sending 1, 1 after a loop that starts
            /// at index 1.
            /// </summary>
            internal void SyncFrom1NoStep11Variant3()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 1; i < this.purchases.Count; i += 0)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 1UL, 1UL);
            }

            internal void SyncFrom0Step00Variant3()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 0; i < this.purchases.Count; i++)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 0UL, 0UL);
            }

            internal void SyncFrom0Step11Variant3()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 0; i < this.purchases.Count; i++)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 1UL, 1UL);
            }

            /// <summary>
            /// Like the other start-at-one methods, an empty or one-element list passes nothing to
            /// RecordPurchase and reaches the 1, 0 report directly.
            /// </summary>
            internal void SyncFrom1NoStep10Variant3()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 1; i < this.purchases.Count; i += 0)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                SendPurchaseReport(string.Empty, 1UL, 0UL);
            }

            internal void SyncFrom1NoStep00Variant2()
            {
                ulong num = GetSyncStamp();
                BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
                for (int i = 1; i < this.purchases.Count; i += 0)
                {
                    RecordPurchase(num, this.purchases[i], i);
                }
                // As in SyncFrom1NoStep00, the final report sends the empty string with 0, 0,
                // after a loop that never touches purchases[0].
                SendPurchaseReport(string.Empty, 0UL, 0UL);
            }
        }
    }
}
