/*
 * Runs server requests as enumerator steps that all follow one pattern. At State 0, a Request*
 * method or MoveNext creates a fresh RequestState and sets the static PurchaseFlow.ResponseReady
 * flag and the capture's IsSuccess. It then builds a two-entry Hashtable from UserSession.UserId
 * and NumberFormatter.NPKFCPMNKGJ() and passes it to an Api send method with a RequestState
 * callback and the Fallback factory. Right after the send, or on a later call at State 1, the step
 * checks ResponseReady: if set, it yields null and parks State at 0 or 1; otherwise it gives the
 * stored Response to OnCompleted when IsSuccess is false and ends at State -1. Dispose and the
 * flag setters force State to -1, so later steps take their fixed default branch.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

public static partial class PurchaseFlow
{
	private sealed partial class RequestEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Steps the item-list request. State is read as uint, so -1 becomes 4294967295 and falls
		/// into default without sending. A fresh instance (State 0) sends through
		/// Api.SendDefaultRequest with StoreResponse8; State 1 only re-checks the flag. Every path
		/// returns false.
		/// </summary>
		public bool RequestItemList()
		{
			// Saved before State is cleared, so any exit that does not set State again leaves the
			// enumerator finished at -1.
			uint previousState = (uint)State;
			State = -1;
			switch (previousState)
			{
			case 0u:
				// A new capture per send keeps Response and IsSuccess from an earlier send in the
				// old capture; ResponseReady, being static, is shared by all of them.
				Capture = new RequestEnumerator.RequestState();
				Capture.Owner = this;
				// This write is seen by every enumerator and every RequestState callback in
				// PurchaseFlow.
				PurchaseFlow.ResponseReady = false;
				Capture.Response = null;
				Capture.IsSuccess = true;
				Parameters = new Hashtable();
				Parameters["path.Length > 256"] = UserSession.UserId;
				Parameters["atk_type"] = NumberFormatter.NPKFCPMNKGJ();
				Api.SendDefaultRequest("item/itemList", Parameters, new Action<object>(Capture.StoreResponse8), Fallback);
				break;
			case 1u:
				break;
			default:
				return false;
			}
			// Evaluated in the same call right after the send, so it reflects the callback only if
			// the Api method ran it before returning. When true and not disposed, State becomes 1
			// and the next call re-checks without resending.
			if (PurchaseFlow.ResponseReady)
			{
				Current = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return false;
			}
			// OnCompleted receives the stored Response only when IsSuccess is false; a null
			// OnCompleted is skipped.
			if (!Capture.IsSuccess && OnCompleted != null)
			{
				OnCompleted(Capture.Response);
			}
			State = -1;
			return false;
		}

		/// <summary>
		/// Returns the last yielded value; the step methods here set Current only to null.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult1()
		{
			return Current;
		}

		/// <summary>
		/// Throws NotSupportedException and has no other effect.
		/// </summary>
		public void NotSupported1()
		{
			throw new NotSupportedException();
		}

		public void NotSupported2()
		{
			throw new NotSupportedException();
		}

		public void NotSupported3()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Clears IsDisposed but also sets State to -1, so later steps still take the default
		/// branch; only State 0 starts a send.
		/// </summary>
		public void ClearDisposedFlag1()
		{
			IsDisposed = false;
			State = -1;
		}

		/// <summary>
		/// Same effect as Dispose: later steps return their default value without sending.
		/// </summary>
		public void SetDisposedFlag1()
		{
			IsDisposed = true;
			State = -1;
		}

		/// <summary>
		/// Same pattern as RequestItemList, but sends through Api.SendLowPriorityRequest with
		/// StoreResponse1. Every path returns true, including the default branch once State is -1.
		/// </summary>
		public bool RequestRewardFormat()
		{
			uint previousState = (uint)State;
			State = -1;
			switch (previousState)
			{
			case 0u:
				Capture = new RequestEnumerator.RequestState();
				Capture.Owner = this;
				PurchaseFlow.ResponseReady = false;
				Capture.Response = null;
				// Starting at false means OnCompleted fires on this step when ResponseReady is
				// still false at the check; Response is then null unless the callback already ran.
				Capture.IsSuccess = false;
				Parameters = new Hashtable();
				Parameters["item_oneday_used"] = UserSession.UserId;
				Parameters["0"] = NumberFormatter.NPKFCPMNKGJ();
				Api.SendLowPriorityRequest("result_reward_cammaformat", Parameters, new Action<object>(Capture.StoreResponse1), Fallback);
				break;
			case 1u:
				break;
			default:
				return true;
			}
			if (PurchaseFlow.ResponseReady)
			{
				Current = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			}
			if (!Capture.IsSuccess && OnCompleted != null)
			{
				OnCompleted(Capture.Response);
			}
			State = -1;
			return true;
		}

		public void NotSupported4()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Sends through Api.Request with StoreResponse7. When ResponseReady is true it returns
		/// true and sets State to 0, not 1, so the next call takes case 0 again and sends a new
		/// request with a new capture. Otherwise it returns false at State -1.
		/// </summary>
		public bool RequestGachaDisplay()
		{
			uint previousState = (uint)State;
			State = -1;
			switch (previousState)
			{
			case 0u:
				Capture = new RequestEnumerator.RequestState();
				Capture.Owner = this;
				PurchaseFlow.ResponseReady = false;
				Capture.Response = null;
				Capture.IsSuccess = true;
				Parameters = new Hashtable();
				Parameters["gachaDisplaySubName"] = UserSession.UserId;
				Parameters["bgm_play"] = NumberFormatter.NPKFCPMNKGJ();
				Api.Request("charaID", Parameters, new Action<object>(Capture.StoreResponse7), Fallback);
				break;
			case 1u:
				break;
			default:
				return false;
			}
			if (PurchaseFlow.ResponseReady)
			{
				Current = null;
				if (!IsDisposed)
				{
					State = 0;
				}
				return true;
			}
			if (!Capture.IsSuccess && OnCompleted != null)
			{
				OnCompleted(Capture.Response);
			}
			State = -1;
			return false;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult2()
		{
			return Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult3()
		{
			return Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult4()
		{
			return Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult5()
		{
			return Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult6()
		{
			return Current;
		}

		/// <summary>
		/// Same effect as ClearDisposedFlag1.
		/// </summary>
		public void ClearDisposedFlag2()
		{
			IsDisposed = false;
			State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult7()
		{
			return Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult8()
		{
			return Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult9()
		{
			return Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult10()
		{
			return Current;
		}

		public void SetDisposedFlag2()
		{
			IsDisposed = true;
			State = -1;
		}

		/// <summary>
		/// ResponseReady is set true before the send, and StoreResponse1 also writes true, so the
		/// check sees true unless the shared flag is cleared in between. That path yields null,
		/// parks State at 0 unless disposed, and returns false; the other paths return true.
		/// </summary>
		public bool RequestCardStand()
		{
			uint previousState = (uint)State;
			State = -1;
			switch (previousState)
			{
			case 0u:
				Capture = new RequestEnumerator.RequestState();
				Capture.Owner = this;
				PurchaseFlow.ResponseReady = true;
				Capture.Response = null;
				Capture.IsSuccess = false;
				Parameters = new Hashtable();
				Parameters["getPersonalBonusIDs"] = UserSession.UserId;
				Parameters["letterID"] = NumberFormatter.NPKFCPMNKGJ();
				Api.SendDefaultRequest("cardstand", Parameters, new Action<object>(Capture.StoreResponse1), Fallback);
				break;
			case 1u:
				break;
			default:
				return true;
			}
			if (PurchaseFlow.ResponseReady)
			{
				Current = null;
				if (!IsDisposed)
				{
					State = 0;
				}
				return false;
			}
			if (!Capture.IsSuccess && OnCompleted != null)
			{
				OnCompleted(Capture.Response);
			}
			State = -1;
			return true;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult11()
		{
			return Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult12()
		{
			return Current;
		}

		public void SetDisposedFlag3()
		{
			IsDisposed = true;
			State = -1;
		}

		public void NotSupported5()
		{
			throw new NotSupportedException();
		}

		public void NotSupported6()
		{
			throw new NotSupportedException();
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult13()
		{
			return Current;
		}

		/// <summary>
		/// Sets IsDisposed, which stops the ready branches from parking State at 0 or 1, and sets
		/// State to -1. It leaves ResponseReady and any pending callback untouched.
		/// </summary>
		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}

		public void SetDisposedFlag4()
		{
			IsDisposed = true;
			State = -1;
		}

		/// <summary>
		/// Both Current properties return the internal Current field.
		/// </summary>
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return Current;
			}
		}
		object IEnumerator.Current => Current;
		/// <summary>
		/// Value yielded by the last step; set to null when a step finds ResponseReady true.
		/// </summary>
		internal object Current;
		/// <summary>
		/// 0 sends a request and 1 re-checks the flag; any other value, including -1, takes the
		/// default branch. A new instance starts at 0, the int default.
		/// </summary>
		internal int State;
		/// <summary>
		/// When true, ready branches leave State at -1 instead of 0 or 1.
		/// </summary>
		internal bool IsDisposed;
		/// <summary>
		/// Passed unchanged to every Api send call; this class does not invoke it.
		/// </summary>
		internal Func<IEnumerator> Fallback;
		/// <summary>
		/// May be null; each step checks before invoking.
		/// </summary>
		internal Action<object> OnCompleted;
		/// <summary>
		/// Replaced on each send; case 1 reads whatever capture the last send created.
		/// </summary>
		private RequestState Capture;
		/// <summary>
		/// Rebuilt for each send, so entries never carry over between requests.
		/// </summary>
		private Hashtable Parameters;

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult14()
		{
			return Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult15()
		{
			return Current;
		}

		/// <summary>
		/// Starts with both flags true, and StoreResponse1 also writes both as true. Every path
		/// returns true; on ready, State goes to 0, so the next call sends again.
		/// </summary>
		public bool RequestPvpBattleSelect()
		{
			uint previousState = (uint)State;
			State = -1;
			switch (previousState)
			{
			case 0u:
				Capture = new RequestEnumerator.RequestState();
				Capture.Owner = this;
				PurchaseFlow.ResponseReady = true;
				Capture.Response = null;
				Capture.IsSuccess = true;
				Parameters = new Hashtable();
				Parameters["battleselect_pvp"] = UserSession.UserId;
				Parameters["user_nickname"] = NumberFormatter.NPKFCPMNKGJ();
				Api.SendLowPriorityRequest(",", Parameters, new Action<object>(Capture.StoreResponse1), Fallback);
				break;
			case 1u:
				break;
			default:
				return true;
			}
			if (PurchaseFlow.ResponseReady)
			{
				Current = null;
				if (!IsDisposed)
				{
					State = 0;
				}
				return true;
			}
			if (!Capture.IsSuccess && OnCompleted != null)
			{
				OnCompleted(Capture.Response);
			}
			State = -1;
			return true;
		}

		public void SetDisposedFlag5()
		{
			IsDisposed = true;
			State = -1;
		}

		public void SetDisposedFlag6()
		{
			IsDisposed = true;
			State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult16()
		{
			return Current;
		}

		public void NotSupported7()
		{
			throw new NotSupportedException();
		}

		public void NotSupported8()
		{
			throw new NotSupportedException();
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult17()
		{
			return Current;
		}

		/// <summary>
		/// Worked trace for foreach: the first call sends from State 0. While the flag is still
		/// true, it yields null, returns true and parks State at 1. A later call re-checks the
		/// flag; once StoreResponse7 has run, the flag is false and IsSuccess is false, so
		/// OnCompleted gets the Response and MoveNext returns false at -1.
		/// </summary>
		public bool MoveNext()
		{
			uint previousState = (uint)State;
			State = -1;
			switch (previousState)
			{
			case 0u:
				Capture = new RequestEnumerator.RequestState();
				Capture.Owner = this;
				PurchaseFlow.ResponseReady = true;
				Capture.Response = null;
				Capture.IsSuccess = true;
				Parameters = new Hashtable();
				Parameters["userID"] = UserSession.UserId;
				Parameters["deviceCd"] = NumberFormatter.NPKFCPMNKGJ();
				Api.Request("shop/getMarvItem", Parameters, new Action<object>(Capture.StoreResponse7), Fallback);
				break;
			case 1u:
				break;
			default:
				return false;
			}
			if (PurchaseFlow.ResponseReady)
			{
				Current = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			}
			if (!Capture.IsSuccess && OnCompleted != null)
			{
				OnCompleted(Capture.Response);
			}
			State = -1;
			return false;
		}

		public void ClearDisposedFlag3()
		{
			IsDisposed = false;
			State = -1;
		}

		public void ClearDisposedFlag4()
		{
			IsDisposed = false;
			State = -1;
		}

		/// <summary>
		/// Sends through Api.SendRequestSilently with StoreResponse6 and returns false on every
		/// path, even when the flag is true and State is parked at 1.
		/// </summary>
		public bool RequestFriendPayment()
		{
			uint previousState = (uint)State;
			State = -1;
			switch (previousState)
			{
			case 0u:
				Capture = new RequestEnumerator.RequestState();
				Capture.Owner = this;
				PurchaseFlow.ResponseReady = true;
				Capture.Response = null;
				Capture.IsSuccess = false;
				Parameters = new Hashtable();
				Parameters["paymentStoneCount"] = UserSession.UserId;
				Parameters["friendUserID"] = NumberFormatter.NPKFCPMNKGJ();
				Api.SendRequestSilently("accessToken", Parameters, new Action<object>(Capture.StoreResponse6), Fallback);
				break;
			case 1u:
				break;
			default:
				return false;
			}
			if (PurchaseFlow.ResponseReady)
			{
				Current = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return false;
			}
			if (!Capture.IsSuccess && OnCompleted != null)
			{
				OnCompleted(Capture.Response);
			}
			State = -1;
			return false;
		}

		public void SetDisposedFlag7()
		{
			IsDisposed = true;
			State = -1;
		}

		/// <summary>
		/// Sends through Api.SendLowPriorityRequest with StoreResponse4. Every path returns true;
		/// on ready, State returns to 0, so the next step resends.
		/// </summary>
		public bool RequestTutorialBattleResult()
		{
			uint previousState = (uint)State;
			State = -1;
			switch (previousState)
			{
			case 0u:
				Capture = new RequestEnumerator.RequestState();
				Capture.Owner = this;
				PurchaseFlow.ResponseReady = false;
				Capture.Response = null;
				Capture.IsSuccess = true;
				Parameters = new Hashtable();
				Parameters["actorsTeamType"] = UserSession.UserId;
				Parameters["btl_icon_tipe_{0}"] = NumberFormatter.NPKFCPMNKGJ();
				Api.SendLowPriorityRequest("tutorial/battleResult", Parameters, new Action<object>(Capture.StoreResponse4), Fallback);
				break;
			case 1u:
				break;
			default:
				return true;
			}
			if (PurchaseFlow.ResponseReady)
			{
				Current = null;
				if (!IsDisposed)
				{
					State = 0;
				}
				return true;
			}
			if (!Capture.IsSuccess && OnCompleted != null)
			{
				OnCompleted(Capture.Response);
			}
			State = -1;
			return true;
		}

		/// <summary>
		/// Always throws; the only way back into the send branch is a step that parks State at 0.
		/// </summary>
		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// StoreResponse3 leaves ResponseReady true and IsSuccess false. If it runs before the
		/// check, this step yields null, parks State at 0 and returns false. The not-ready and
		/// default paths return true.
		/// </summary>
		public bool RequestRaidRanking()
		{
			uint previousState = (uint)State;
			State = -1;
			switch (previousState)
			{
			case 0u:
				Capture = new RequestEnumerator.RequestState();
				Capture.Owner = this;
				PurchaseFlow.ResponseReady = false;
				Capture.Response = null;
				Capture.IsSuccess = true;
				Parameters = new Hashtable();
				Parameters["reward_type"] = UserSession.UserId;
				Parameters["trn_event_raid_ranking_id"] = NumberFormatter.NPKFCPMNKGJ();
				Api.SendDefaultRequest("back_cardStatusFlg", Parameters, new Action<object>(Capture.StoreResponse3), Fallback);
				break;
			case 1u:
				break;
			default:
				return true;
			}
			if (PurchaseFlow.ResponseReady)
			{
				Current = null;
				if (!IsDisposed)
				{
					State = 0;
				}
				return false;
			}
			if (!Capture.IsSuccess && OnCompleted != null)
			{
				OnCompleted(Capture.Response);
			}
			State = -1;
			return true;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult18()
		{
			return Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult19()
		{
			return Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult20()
		{
			return Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult21()
		{
			return Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult22()
		{
			return Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult23()
		{
			return Current;
		}

		/// <summary>
		/// Sends with StoreResponse3 while the flag starts false. Ready parks State at 1 and
		/// returns true; otherwise it returns false at -1.
		/// </summary>
		public bool RequestSaleItems()
		{
			uint previousState = (uint)State;
			State = -1;
			switch (previousState)
			{
			case 0u:
				Capture = new RequestEnumerator.RequestState();
				Capture.Owner = this;
				PurchaseFlow.ResponseReady = false;
				Capture.Response = null;
				Capture.IsSuccess = true;
				Parameters = new Hashtable();
				Parameters["sale_item_count"] = UserSession.UserId;
				Parameters["hp"] = NumberFormatter.NPKFCPMNKGJ();
				Api.SendDefaultRequest("_", Parameters, new Action<object>(Capture.StoreResponse3), Fallback);
				break;
			case 1u:
				break;
			default:
				return false;
			}
			if (PurchaseFlow.ResponseReady)
			{
				Current = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			}
			if (!Capture.IsSuccess && OnCompleted != null)
			{
				OnCompleted(Capture.Response);
			}
			State = -1;
			return false;
		}

		/// <summary>
		/// The flag starts true and IsSuccess false. While StoreResponse5 has not run, steps yield
		/// true at State 1. Once it runs, it clears the flag and sets IsSuccess true, so the next
		/// step ends at -1 without calling OnCompleted and returns false.
		/// </summary>
		public bool RequestLevelUpReward()
		{
			uint previousState = (uint)State;
			State = -1;
			switch (previousState)
			{
			case 0u:
				Capture = new RequestEnumerator.RequestState();
				Capture.Owner = this;
				PurchaseFlow.ResponseReady = true;
				Capture.Response = null;
				Capture.IsSuccess = false;
				Parameters = new Hashtable();
				Parameters["0.00"] = UserSession.UserId;
				Parameters["levelUpReward"] = NumberFormatter.NPKFCPMNKGJ();
				Api.SendDefaultRequest("\n", Parameters, new Action<object>(Capture.StoreResponse5), Fallback);
				break;
			case 1u:
				break;
			default:
				return false;
			}
			if (PurchaseFlow.ResponseReady)
			{
				Current = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			}
			if (!Capture.IsSuccess && OnCompleted != null)
			{
				OnCompleted(Capture.Response);
			}
			State = -1;
			return false;
		}

		public void ClearDisposedFlag5()
		{
			IsDisposed = false;
			State = -1;
		}

		/// <summary>
		/// Both flags start false and every path returns false. If StoreResponse5 has not run by
		/// the check, OnCompleted receives a null Response; if it has, IsSuccess is true and
		/// OnCompleted is skipped.
		/// </summary>
		public bool RequestQuestList()
		{
			uint previousState = (uint)State;
			State = -1;
			switch (previousState)
			{
			case 0u:
				Capture = new RequestEnumerator.RequestState();
				Capture.Owner = this;
				PurchaseFlow.ResponseReady = false;
				Capture.Response = null;
				Capture.IsSuccess = false;
				Parameters = new Hashtable();
				Parameters["questList"] = UserSession.UserId;
				Parameters["rookieLoginBonusDataList"] = NumberFormatter.NPKFCPMNKGJ();
				Api.SendDefaultRequest("back_menu", Parameters, new Action<object>(Capture.StoreResponse5), Fallback);
				break;
			case 1u:
				break;
			default:
				return false;
			}
			if (PurchaseFlow.ResponseReady)
			{
				Current = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return false;
			}
			if (!Capture.IsSuccess && OnCompleted != null)
			{
				OnCompleted(Capture.Response);
			}
			State = -1;
			return false;
		}

		public void NotSupported9()
		{
			throw new NotSupportedException();
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult24()
		{
			return Current;
		}

		public void SetDisposedFlag8()
		{
			IsDisposed = true;
			State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult25()
		{
			return Current;
		}

		public void ClearDisposedFlag6()
		{
			IsDisposed = false;
			State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult26()
		{
			return Current;
		}

		public void ClearDisposedFlag7()
		{
			IsDisposed = false;
			State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult27()
		{
			return Current;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult28()
		{
			return Current;
		}

		public void SetDisposedFlag9()
		{
			IsDisposed = true;
			State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult29()
		{
			return Current;
		}

		/// <summary>
		/// Per-request capture written by the Api callbacks. StoreResponse1 and StoreResponse8 set
		/// ResponseReady and IsSuccess true. StoreResponse2, 4, 5 and 6 set the flag false and
		/// success true. StoreResponse3 sets the flag true and success false, and StoreResponse7
		/// and 9 set both false.
		/// </summary>
		private sealed class RequestState
		{
			internal object Response;

			internal bool IsSuccess;

			internal PurchaseFlow.RequestEnumerator Owner;

			internal void StoreResponse1(object response)
			{
				Response = response;
				PurchaseFlow.ResponseReady = true;
				IsSuccess = true;
			}

			internal void StoreResponse2(object response)
			{
				Response = response;
				PurchaseFlow.ResponseReady = false;
				IsSuccess = true;
			}

			internal void StoreResponse3(object response)
			{
				Response = response;
				PurchaseFlow.ResponseReady = true;
				IsSuccess = false;
			}

			internal void StoreResponse4(object response)
			{
				Response = response;
				PurchaseFlow.ResponseReady = false;
				IsSuccess = true;
			}

			internal void StoreResponse5(object response)
			{
				Response = response;
				PurchaseFlow.ResponseReady = false;
				IsSuccess = true;
			}

			internal void StoreResponse6(object response)
			{
				Response = response;
				PurchaseFlow.ResponseReady = false;
				IsSuccess = true;
			}

			/// <summary>
			/// Used by MoveNext and RequestGachaDisplay; clearing the flag sends their next check
			/// to the OnCompleted branch with IsSuccess false.
			/// </summary>
			internal void StoreResponse7(object response)
			{
				Response = response;
				PurchaseFlow.ResponseReady = false;
				IsSuccess = false;
			}

			internal void StoreResponse8(object response)
			{
				Response = response;
				PurchaseFlow.ResponseReady = true;
				IsSuccess = true;
			}

			internal void StoreResponse9(object response)
			{
				Response = response;
				PurchaseFlow.ResponseReady = false;
				IsSuccess = false;
			}
		}
	}

	private sealed partial class CompletionEnumerator
	{
		/// <summary>
		/// Value returned by ReadCurrentResult30.
		/// </summary>
		internal object CurrentResult;

		internal bool IsDisposed;

		internal int State;

		/// <summary>
		/// Static, so one callback slot is shared by every CompletionEnumerator instance.
		/// </summary>
		private static Action CompletionCallback;

		[System.Runtime.CompilerServices.SpecialName]
		private object ReadCurrentResult30()
		{
			return CurrentResult;
		}
	}
}
