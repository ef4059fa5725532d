/*
 * Holds the state that a purchase flow's enumerators share with the callbacks they register, so a
 * callback can write an outcome that the enumerator reads on a later step. For the inventory
 * query, CallbackScopeLink sends every success, failure and error callback into one End step. End
 * stores the outcome in RestoreScope and clears the flag in LoadingScope. Inventory callbacks go
 * to HandleRestoredPurchases instead.
 */
using System;

public static partial class PurchaseFlow
{
	private sealed partial class CallbackEnumerator
	{
		// 1回の要求の状態
		internal sealed class FlowContext
		{
			internal CallbackEnumerator owner;
			internal ulong requestId;
			internal bool succeeded;
		}

		internal sealed class LoadState
		{
			internal CallbackEnumerator owner;
			internal bool isLoading;
		}
	}

	private sealed partial class InventoryQueryEnumerator
	{
		// 結果 (read once the query ends)
		internal sealed class RestoreScope
		{
			internal InventoryQueryEnumerator owner;
			internal bool result;
		}

		internal sealed class LoadingScope
		{
			internal InventoryQueryEnumerator owner;
			internal bool isLoading;
		}

		/// <summary>
		/// The query's callbacks: the inventory goes through HandleRestoredPurchases; success, failure and error end the wait
		/// (only success leaves the result true).
		/// </summary>
		internal sealed class CallbackScopeLink
		{
			internal InventoryQueryEnumerator owner;
			internal RestoreScope restoreScope;
			internal LoadingScope loadingScope;
			internal Action onSuccess;
			internal Action onFailure;

			private void End(bool result)
			{
				// The result is written before isLoading drops, so any reader that sees the wait
				// end already finds the final value. Repeated calls overwrite it: OnSuccessA
				// followed by OnErrorB leaves false.
				restoreScope.result = result;
				loadingScope.isLoading = false;
			}

			private void Inventory(object inventory)
			{
				// Inventory callbacks leave isLoading and result untouched, so only a later
				// success, failure or error callback ends the wait.
				PurchaseFlow.HandleRestoredPurchases(0UL, inventory, onSuccess, onFailure);
			}

			internal void OnSuccessA() { End(true); }
			internal void OnSuccessB() { End(true); }
			internal void OnSuccessC() { End(true); }
			internal void OnSuccessD() { End(true); }
			internal void OnSuccessE() { End(true); }
			internal void OnFailureA() { End(false); }
			internal void OnFailureB() { End(false); }
			internal void OnFailureC() { End(false); }
			internal void OnFailureD() { End(false); }
			/// <summary>
			/// The error text and the canceled flag are ignored, so a cancel counts as a failure.
			/// </summary>
			internal void OnErrorA(string error, bool canceled) { End(false); }
			internal void OnErrorB(string error, bool canceled) { End(false); }
			internal void OnInventoryA(object inventory) { Inventory(inventory); }
			internal void OnInventoryB(object inventory) { Inventory(inventory); }
			internal void OnInventoryC(object inventory) { Inventory(inventory); }
			internal void OnInventoryD(object inventory) { Inventory(inventory); }
		}
	}
}
