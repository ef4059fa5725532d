/*
 * Two hand-written iterator state machines run billing steps as Unity coroutines. The first clears
 * PurchaseFlow's ResponseReady and IsRequestPending flags on its first step and finishes without
 * yielding. The second yields a confirmation dialog coroutine, then a pending-purchase coroutine,
 * then null on each step while a shared FlowState flag stays set. Either callback of the
 * pending-purchase coroutine clears that flag, which ends the wait. Each MoveNext sets State to -1
 * before acting, so an unadvanced state returns false on the next call.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public static partial class PurchaseFlow {
 private sealed partial class CoroutineEnumerator : IEnumerator, IDisposable, IEnumerator<object> {
 internal object CurrentValue;
 internal int State;
 public bool MoveNext()
 {
  int step = State;
  // Because of this reset, any call after step 0 falls through and returns false.
  State = -1;
  if (step == 0)
  {
   PurchaseFlow.ResponseReady = false;
   PurchaseFlow.IsRequestPending = false;
  }
  return false;
 }
 object IEnumerator.Current { [System.Diagnostics.DebuggerHiddenAttribute] get {
  return CurrentValue;
 }
}
[System.Diagnostics.DebuggerHiddenAttribute]
public void Dispose()
{
}
object IEnumerator<object>.Current { [System.Diagnostics.DebuggerHiddenAttribute] get {
  return CurrentValue;
}
}
[System.Diagnostics.DebuggerHiddenAttribute]
public void Reset()
{
 throw new NotSupportedException();
}
}
private sealed partial class BillingFlowEnumerator : IEnumerator, IDisposable, IEnumerator<object> {
internal object CurrentValue;
internal bool IsCancelled;
internal int State;
private FlowState flowState;
private static Action cachedCallback;
[System.Diagnostics.DebuggerHiddenAttribute]
public BillingFlowEnumerator()
{
}
[System.Diagnostics.DebuggerHiddenAttribute]
public void Reset()
{
throw new NotSupportedException();
}
object IEnumerator<object>.Current { [System.Diagnostics.DebuggerHiddenAttribute] get {
return CurrentValue;
}
}
object IEnumerator.Current { [System.Diagnostics.DebuggerHiddenAttribute] get {
return CurrentValue;
}
}
public bool MoveNext()
{
uint step = (uint)State;
State = -1;
switch (step)
{
case 0U:
flowState = new FlowState();
BillingFlowEnumerator self = this;
BillingManager manager = SingletonMonoBehaviour<BillingManager>.Instance;
string title = TextLocalizer.GetText("billing_Confirmation", "購入確認");
string message = TextLocalizer.GetText("billing_Confirmation_message", "未処理の決済アイテムがあるため、\n決済処理を再開します。\n\n※この処理による新たな課金は発生いたしません。");
// The no-op callback is created once and then reused for every dialog.
if (cachedCallback == null)
{
cachedCallback = EmptyStepStaticJ;
}

self.CurrentValue = manager.StartCoroutine(ShowConfirmDialog(title, message, cachedCallback, null));
// After Dispose, State stays -1, so the next MoveNext ends the flow.
if (!IsCancelled)
{
State = 1;
}
return true;

case 1U:
flowState.IsConfirmed = true;
CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(ProcessPendingPurchases(new Action(flowState.ShowPurchaseFinishPopup), new Action(flowState.ClearAndUnlock)));
if (!IsCancelled)
{
State = 2;
}
return true;

case 2U:
case 3U:
// For example, once ClearAndUnlock or ShowPurchaseFinishPopup has run, IsConfirmed is false, and
// the flow stops here.
if (flowState.IsConfirmed)
{
CurrentValue = null;
if (!IsCancelled)
{
State = 3;
}
return true;
}
State = -1;
break;
}
return false;
}
[System.Diagnostics.DebuggerHiddenAttribute]
public void Dispose()
{
IsCancelled = true;
State = -1;
}
private static void EmptyStepStaticJ()
{
}
// Shared with the pending-purchase run: either end of it clears IsConfirmed and ends the wait.
private sealed class FlowState
{
internal bool IsConfirmed;
internal void ShowPurchaseFinishPopup() { IsConfirmed = false; }
internal void ClearAndUnlock() { IsConfirmed = false; }
}
}
}
