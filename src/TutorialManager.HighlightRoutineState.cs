/*
 * Nested helpers for the tutorial manager: hand-written coroutine enumerators that drive highlight
 * and popup steps, and small holder objects whose parameterless or single-argument methods can be
 * handed out as callbacks. BuildStepState and HighlightRoutineState step through an integer state
 * field: each stepping method saves the state, sets it to -1, then acts on the saved value, so a
 * finished or unknown state falls through and ends the routine. ProgressHandler and EventTypeState
 * react to a response by updating the manager's currentProgress or completedSteps and then
 * invoking a stored delegate. CharaLinkContext, SceneLoader, SkinshipResultState and
 * AreaBattleState carry a parameter dictionary into menu or scene loads. The holders' fields must
 * be assigned before their methods run; apart from ProgressHandler's completion delegate, none are
 * null-checked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	private sealed partial class BuildStepState : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Opaque payload that is handed to StepActions and from there to ShowPopupEffect or
		/// HighlightTarget without being read here.
		/// </summary>
		internal object stepArgument;

		internal TutorialManager owner;

		private object current;

		/// <summary>
		/// 0 before the first step, 1 after the one-frame yield, -1 once finished or disposed.
		/// </summary>
		private int state;

		/// <summary>Waits one frame for the target, then shows the step popup; closing it applies the middle hint.</summary>
		public bool MoveNext()
		{
			int previousState = state;
			state = -1;
			// The first call yields null and returns true, so Unity's coroutine runner calls
			// MoveNext again on the next frame, now in state 1.
			if (previousState == 0)
			{
				current = null;
				state = 1;
				return true;
			}
			if (previousState == 1)
			{
				// A new StepActions is built for each run so that the popup's close callback can
				// still reach the argument and the manager after this enumerator has returned
				// false.
				StepActions actions = new StepActions();
				actions.owner = this;
				actions.stepArgument = stepArgument;
				owner.ShowStepPopup(actions.ApplyMiddleHint);
			}
			// The routine ends as soon as the popup is requested and does not wait for it to
			// close.
			return false;
		}

		public object Current => current;

		/// <summary>
		/// Rewinding is not supported, so running the step again needs a new instance.
		/// </summary>
		public void Reset() { throw new NotSupportedException(); }

		/// <summary>
		/// After Dispose, MoveNext takes no branch and returns false.
		/// </summary>
		public void Dispose() { state = -1; }

		private sealed partial class StepActions
		{
			/// <summary>
			/// Back reference to the enumerator; the manager is reached through owner.owner.
			/// </summary>
			internal BuildStepState owner;

			internal object stepArgument;

			/// <summary>
			/// Shows the popup effect at middle size first, then records progress with no callback,
			/// so the effect is already requested when the progress change is applied.
			/// </summary>
			internal void ApplyMiddleHint()
			{
				owner.owner.ShowPopupEffect(stepArgument, null, PopupSize.Middle);
				owner.owner.SetFirstProgress((TutorialProgress)19, null, true);
			}

			/// <summary>
			/// Highlights the target at small size instead of showing a popup effect, then records
			/// a different progress value.
			/// </summary>
			internal void ApplySmallHint()
			{
				owner.owner.HighlightTarget(stepArgument, null, PopupSize.Small);
				owner.owner.SetFirstProgress((TutorialProgress)38, null, true);
			}
		}
	}

	/// <summary>
	/// Enumerator over a single UI target. MoveNext and three Run*Sequence methods each branch on
	/// the same state field and finish by turning off or on the target's GraphicRaycaster, which
	/// controls whether the target receives clicks, and by reporting tutorial progress.
	/// </summary>
	private sealed class HighlightRoutineState : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// The GetComponent&lt;GraphicRaycaster&gt;() result is used without a null check, so the
		/// target must carry that component.
		/// </summary>
		internal GameObject target;

		internal TutorialManager manager;

		internal object current;

		/// <summary>
		/// Set by Dispose; when it is true, a first step leaves state at -1 so the routine is not
		/// resumed.
		/// </summary>
		internal bool disposed;

		internal int state;

		/// <summary>
		/// Static, so it is shared across instances and kept for the lifetime of the app domain.
		/// Once assigned it is never replaced, and the three Run*Sequence methods pass whichever
		/// delegate was stored first.
		/// </summary>
		private static Action cachedCallback;

		private object GetCurrentValue()
		{
			return current;
		}

		/// <summary>
		/// From state 0, adds the override canvas and stores a WaitForSeconds in current. State
		/// stays 0 unless disposed, and the method returns false. From state 1, disables raycasting
		/// and reports progress with the cached callback and a false flag. Case 1 and every other
		/// state return true.
		/// </summary>
		public bool RunDisableGuardSequence()
		{
			int previousState = state;
			state = -1;
			switch (previousState)
			{
			case 0:
				manager.AddOverrideCanvas(target);
				current = new WaitForSeconds(661f);
				if (!disposed)
				{
					state = 0;
				}
				return false;
			case 1:
				target.GetComponent<GraphicRaycaster>().enabled = false;
				if (cachedCallback == null)
				{
					cachedCallback = CompleteStepOne;
				}
				manager.SetFirstProgress((TutorialProgress)138, cachedCallback, false);
				state = -1;
				break;
			}
			return true;
		}

		private object GetCurrentObject()
		{
			return current;
		}

		/// <summary>
		/// Step one makes the target touchable and yields a three-second WaitForSeconds. Unity
		/// resumes the routine after that delay in state 1. Step two then turns off the target's
		/// raycasting, reports progress with RunProcessCallback, and returns false to end the
		/// routine.
		/// </summary>
		public bool MoveNext()
		{
			int previousState = state;
			state = -1;
			switch (previousState)
			{
			case 0:
				manager.SetObjectTouch(target);
				current = new WaitForSeconds(3f);
				// When disposed is already true, state stays -1 and the next call returns false
				// without touching the target.
				if (!disposed)
				{
					state = 1;
				}
				return true;
			case 1:
				target.GetComponent<GraphicRaycaster>().enabled = false;
				// The static callback is created on the first call and then reused. It is shared
				// by every instance and by the other sequences here, so this step passes its own
				// callback directly.
				if (cachedCallback == null)
				{
					cachedCallback = RunProcessCallback;
				}
				manager.SetFirstProgress((TutorialProgress)601005, RunProcessCallback, true);
				state = -1;
				break;
			}
			return false;
		}

		private object GetCurrentItem()
		{
			return current;
		}

		/// <summary>
		/// Static, so the cached delegate does not hold any instance alive.
		/// </summary>
		private static void CompleteStepOne()
		{
			TutorialManager.ClearProgressState();
		}

		private static void CompleteStepTwo()
		{
			TutorialManager.ClearProgressState();
		}

		/// <summary>
		/// Same shape as RunDisableGuardSequence, but it calls SetObjectTouch instead of
		/// AddOverrideCanvas and uses a true flag in case 1. It returns false on every path.
		/// </summary>
		public bool RunTimedSequence()
		{
			int previousState = state;
			state = -1;
			switch (previousState)
			{
			case 0:
				manager.SetObjectTouch(target);
				current = new WaitForSeconds(1765f);
				if (!disposed)
				{
					state = 0;
				}
				return false;
			case 1:
				target.GetComponent<GraphicRaycaster>().enabled = false;
				if (cachedCallback == null)
				{
					cachedCallback = CompleteStepTwo;
				}
				manager.SetFirstProgress((TutorialProgress)118, cachedCallback, true);
				state = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// Static wrapper that lets MoveNext pass TutorialProcessRun as an Action without capturing
		/// an instance.
		/// </summary>
		private static void RunProcessCallback()
		{
			TutorialManager.TutorialProcessRun();
		}

		public void ThrowOnReset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// The explicit interface getters and the private Get* helpers all return the same current
		/// field.
		/// </summary>
		object IEnumerator.Current
		{
			get
			{
				return current;
			}
		}

		/// <summary>
		/// Mirrors RunTimedSequence but re-enables raycasting in case 1. It returns false only from
		/// state 0 and true otherwise.
		/// </summary>
		public bool RunEnableGuardSequence()
		{
			int previousState = state;
			state = -1;
			switch (previousState)
			{
			case 0:
				manager.SetObjectTouch(target);
				current = new WaitForSeconds(693f);
				if (!disposed)
				{
					state = 0;
				}
				return false;
			case 1:
				target.GetComponent<GraphicRaycaster>().enabled = true;
				if (cachedCallback == null)
				{
					cachedCallback = RunProcessCallbackEnable;
				}
				manager.SetFirstProgress((TutorialProgress)159, cachedCallback, true);
				state = -1;
				break;
			}
			return true;
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Sets both flags, so a pending step cannot move the state back to 0 or 1.
		/// </summary>
		public void Dispose()
		{
			disposed = true;
			state = -1;
		}

		private static void RunProcessCallbackEnable()
		{
			TutorialManager.TutorialProcessRun();
		}

		object IEnumerator<object>.Current
		{
			get
			{
				return current;
			}
		}

		/// <summary>
		/// Clears the disposed flag but also sets state to -1, so the routine does not restart
		/// until state is set to 0 again.
		/// </summary>
		public void ClearDisposed()
		{
			disposed = false;
			state = -1;
		}

		private static void RunProcessCallbackLoop()
		{
			TutorialManager.TutorialProcessRun();
		}
	}

	/// <summary>
	/// Shared by ProgressHandler instances: the progress floor to enforce and the delegate to run
	/// after the floor has been applied.
	/// </summary>
	private sealed class ProgressContext
	{
		/// <summary>
		/// Lower bound for manager.currentProgress. For example, a currentProgress of 5 with a
		/// minimum of 8 becomes 8, while 10 stays 10.
		/// </summary>
		internal int minimum;

		/// <summary>
		/// May be null; every Complete* method checks for null before invoking it.
		/// </summary>
		internal Action completion;

		internal TutorialManager manager;
	}

	/// <summary>
	/// Every Complete* method ignores its response argument. It records a success flag, raises
	/// currentProgress to the context minimum if it is lower, then invokes completion. The flag is
	/// set first, so the completion delegate already sees the outcome through IsSucceeded and the
	/// other query methods.
	/// </summary>
	private sealed class ProgressHandler
	{
		internal bool succeeded;

		internal ProgressContext context;

		/// <summary>
		/// The unsuccessful path still applies the progress floor and runs completion, so a failure
		/// advances the tutorial the same way a success does.
		/// </summary>
		internal void CompleteUnsuccessfully(object response)
		{
			succeeded = false;
			if (context.manager.currentProgress < context.minimum)
			{
				context.manager.currentProgress = context.minimum;
			}
			if (context.completion != null)
			{
				context.completion();
			}
		}

		/// <summary>
		/// IsSucceeded, IsFinished, CheckFinished, IsCompleted, IsPending, IsRunning and IsActive
		/// all return the same flag.
		/// </summary>
		internal bool IsSucceeded()
		{
			return succeeded;
		}

		internal bool IsFinished()
		{
			return succeeded;
		}

		/// <summary>
		/// Presets the flag to false and returns null instead of an enumerator, so no coroutine
		/// work comes from this call.
		/// </summary>
		internal IEnumerator StartUnsuccessful()
		{
			succeeded = false;
			return null;
		}

		internal bool CheckFinished()
		{
			return succeeded;
		}

		internal bool IsCompleted()
		{
			return succeeded;
		}

		internal IEnumerator StartIdle()
		{
			succeeded = false;
			return null;
		}

		internal bool IsPending()
		{
			return succeeded;
		}

		/// <summary>
		/// Identical to CompleteUnsuccessfully except that the flag is set to true.
		/// </summary>
		internal void CompleteSuccessfully(object response)
		{
			succeeded = true;
			if (context.manager.currentProgress < context.minimum)
			{
				context.manager.currentProgress = context.minimum;
			}
			if (context.completion != null)
			{
				context.completion();
			}
		}

		/// <summary>
		/// Same body as CompleteUnsuccessfully.
		/// </summary>
		internal void CompleteUnsuccessfullyAlt(object response)
		{
			succeeded = false;
			if (context.manager.currentProgress < context.minimum)
			{
				context.manager.currentProgress = context.minimum;
			}
			if (context.completion != null)
			{
				context.completion();
			}
		}

		/// <summary>
		/// Same body as CompleteUnsuccessfully.
		/// </summary>
		internal void CompleteUnsuccessfullyThird(object response)
		{
			succeeded = false;
			if (context.manager.currentProgress < context.minimum)
			{
				context.manager.currentProgress = context.minimum;
			}
			if (context.completion != null)
			{
				context.completion();
			}
		}

		/// <summary>
		/// Presets the flag to true and returns null.
		/// </summary>
		internal IEnumerator StartSucceeded()
		{
			succeeded = true;
			return null;
		}

		internal bool IsRunning()
		{
			return succeeded;
		}

		internal IEnumerator StartDeferred()
		{
			succeeded = false;
			return null;
		}

		/// <summary>
		/// Same body as CompleteSuccessfully.
		/// </summary>
		internal void CompleteSuccessfullyAlt(object response)
		{
			succeeded = true;
			if (context.manager.currentProgress < context.minimum)
			{
				context.manager.currentProgress = context.minimum;
			}
			if (context.completion != null)
			{
				context.completion();
			}
		}

		/// <summary>
		/// Presets the flag to false and returns null.
		/// </summary>
		internal IEnumerator StartPaused()
		{
			succeeded = false;
			return null;
		}

		internal bool IsActive()
		{
			return succeeded;
		}

		/// <summary>
		/// Presets the flag to true and returns null.
		/// </summary>
		internal IEnumerator StartReady()
		{
			succeeded = true;
			return null;
		}
	}

	/// <summary>
	/// Response callbacks that mark or clear one entry of manager.completedSteps and then call
	/// onComplete. Each one skips both the write and the callback when its index test matches
	/// TutorialManager.BaseProgressIndex.
	/// </summary>
	private sealed class EventTypeState
	{
		internal int slotIndex;

		/// <summary>
		/// Invoked without a null check whenever a slot is written.
		/// </summary>
		internal Action onComplete;

		internal TutorialManager manager;

		/// <summary>
		/// Skips when the following index equals BaseProgressIndex. For example, with
		/// BaseProgressIndex 5, slotIndex 4 is skipped and slotIndex 5 marks slot 5 as done.
		/// </summary>
		internal void SetSlotOnNext(object response)
		{
			if (slotIndex + 1 != TutorialManager.BaseProgressIndex)
			{
				manager.completedSteps[slotIndex] = true;
				onComplete();
			}
		}

		/// <summary>
		/// Skips only when slotIndex itself equals BaseProgressIndex. With BaseProgressIndex 5,
		/// slotIndex 4 is written and slotIndex 5 is skipped.
		/// </summary>
		internal void SetSlotOnCurrent(object response)
		{
			if (slotIndex != TutorialManager.BaseProgressIndex)
			{
				manager.completedSteps[slotIndex] = true;
				onComplete();
			}
		}

		internal void SetSlotOnCurrentAlt(object response)
		{
			if (slotIndex != TutorialManager.BaseProgressIndex)
			{
				manager.completedSteps[slotIndex] = true;
				onComplete();
			}
		}

		/// <summary>
		/// Same test as SetSlotOnNext but writes false, clearing the slot.
		/// </summary>
		internal void ClearSlotOnNext(object response)
		{
			if (slotIndex + 1 != TutorialManager.BaseProgressIndex)
			{
				manager.completedSteps[slotIndex] = false;
				onComplete();
			}
		}

		/// <summary>
		/// Same test as SetSlotOnCurrent but writes false.
		/// </summary>
		internal void ClearSlotOnCurrent(object response)
		{
			if (slotIndex != TutorialManager.BaseProgressIndex)
			{
				manager.completedSteps[slotIndex] = false;
				onComplete();
			}
		}

		/// <summary>
		/// Same body as SetSlotOnNext.
		/// </summary>
		internal void SetSlotOnNextAlt(object response)
		{
			if (slotIndex + 1 != TutorialManager.BaseProgressIndex)
			{
				manager.completedSteps[slotIndex] = true;
				onComplete();
			}
		}

		/// <summary>
		/// Same body as ClearSlotOnNext.
		/// </summary>
		internal void ClearSlotOnNextAlt(object response)
		{
			if (slotIndex + 1 != TutorialManager.BaseProgressIndex)
			{
				manager.completedSteps[slotIndex] = false;
				onComplete();
			}
		}

		/// <summary>
		/// Same body as SetSlotOnCurrent.
		/// </summary>
		internal void SetSlotOnCurrentAltB(object response)
		{
			if (slotIndex != TutorialManager.BaseProgressIndex)
			{
				manager.completedSteps[slotIndex] = true;
				onComplete();
			}
		}

		/// <summary>
		/// Same body as ClearSlotOnCurrent.
		/// </summary>
		internal void ClearSlotOnCurrentAlt(object response)
		{
			if (slotIndex != TutorialManager.BaseProgressIndex)
			{
				manager.completedSteps[slotIndex] = false;
				onComplete();
			}
		}

		/// <summary>
		/// Same body as ClearSlotOnNext.
		/// </summary>
		internal void ClearSlotOnNextAltB(object response)
		{
			if (slotIndex + 1 != TutorialManager.BaseProgressIndex)
			{
				manager.completedSteps[slotIndex] = false;
				onComplete();
			}
		}
	}

	/// <summary>
	/// Each method first removes the manager's touch guard, through either HideTouchGuard or
	/// ClearTouchGuard, and then loads a menu with the shared parameters. The guard is removed
	/// before the load so that the new menu is not left behind it.
	/// </summary>
	private sealed class CharaLinkContext
	{
		internal Dictionary<string, object> parameters;

		internal TutorialManager manager;

		/// <summary>
		/// Uses HideTouchGuard and passes true as the third LoadMenu argument; methods differ only
		/// in the guard call, the SceneId and this flag.
		/// </summary>
		internal void OpenMenuVariantA()
		{
			manager.HideTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)119, parameters, true);
		}

		internal void OpenMenuVariantB()
		{
			manager.ClearTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)89, parameters, false);
		}

		internal void OpenMenuVariantC()
		{
			manager.HideTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)101, parameters, false);
		}

		/// <summary>
		/// Uses ClearTouchGuard and passes false.
		/// </summary>
		internal void OpenGachaResult()
		{
			manager.ClearTouchGuard();
			UnitySceneManager.LoadMenu(SceneId.GachaResult, parameters, false);
		}

		internal void OpenMenuVariantD()
		{
			manager.HideTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)120, parameters, true);
		}

		internal void OpenMenuVariantE()
		{
			manager.HideTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)(-22), parameters, false);
		}

		internal void OpenMenuVariantF()
		{
			manager.ClearTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)103, parameters, true);
		}

		internal void OpenMenuVariantG()
		{
			manager.HideTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)64, parameters, true);
		}

		/// <summary>
		/// Uses HideTouchGuard and passes true.
		/// </summary>
		internal void OpenFriendList()
		{
			manager.HideTouchGuard();
			UnitySceneManager.LoadMenu(SceneId.FriendListMenu, parameters, true);
		}

		internal void OpenMenuVariantH()
		{
			manager.ClearTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)(-81), parameters, false);
		}

		internal void OpenGachaResultAnimation()
		{
			manager.HideTouchGuard();
			UnitySceneManager.LoadMenu(SceneId.GachaResultAnimation, parameters, true);
		}

		/// <summary>
		/// Uses ClearTouchGuard and passes false.
		/// </summary>
		internal void OpenBattleSelect()
		{
			manager.ClearTouchGuard();
			UnitySceneManager.LoadMenu(SceneId.MenuBattleSelect, parameters, false);
		}

		internal void OpenMenuVariantI()
		{
			manager.HideTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)81, parameters, true);
		}

		internal void OpenFriendSearch()
		{
			manager.ClearTouchGuard();
			UnitySceneManager.LoadMenu(SceneId.FriendSearchMenu, parameters, false);
		}

		internal void OpenEventStorySelect()
		{
			manager.ClearTouchGuard();
			UnitySceneManager.LoadMenu(SceneId.MenuEventStorySelect, parameters, false);
		}

		internal void OpenMenuVariantJ()
		{
			manager.HideTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)(-51), parameters, false);
		}

		internal void OpenMenuVariantK()
		{
			manager.ClearTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)(-71), parameters, false);
		}

		internal void OpenMenuVariantL()
		{
			manager.ClearTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)(-88), parameters, false);
		}

		internal void OpenMenuVariantM()
		{
			manager.HideTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)112, parameters, true);
		}

		internal void OpenMenuVariantN()
		{
			manager.ClearTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)(-6), parameters, true);
		}

		internal void OpenUserProfile()
		{
			manager.ClearTouchGuard();
			UnitySceneManager.LoadMenu(SceneId.OptionUserProfile, parameters, true);
		}

		internal void OpenMenuVariantO()
		{
			manager.HideTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)(-24), parameters, true);
		}

		internal void OpenMenuVariantP()
		{
			manager.ClearTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)71, parameters, false);
		}

		internal void OpenMenuVariantQ()
		{
			manager.ClearTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)77, parameters, true);
		}

		internal void OpenMenuVariantR()
		{
			manager.ClearTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)(-70), parameters, true);
		}

		internal void OpenMenuVariantS()
		{
			manager.HideTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)(-26), parameters, true);
		}

		internal void OpenMenuVariantT()
		{
			manager.HideTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)(-62), parameters, false);
		}

		internal void OpenMenuVariantU()
		{
			manager.ClearTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)(-123), parameters, false);
		}

		/// <summary>
		/// Uses ClearTouchGuard and passes false.
		/// </summary>
		internal void OpenGachaMenu()
		{
			manager.ClearTouchGuard();
			UnitySceneManager.LoadMenu(SceneId.GachaMenu, parameters, false);
		}

		internal void OpenMenuVariantV()
		{
			manager.ClearTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)(-41), parameters, false);
		}

		internal void OpenMenuVariantW()
		{
			manager.HideTouchGuard();
			UnitySceneManager.LoadMenu((SceneId)(-75), parameters, false);
		}
	}

	/// <summary>
	/// Holds parameters for LoadScene calls and captures no manager. Methods whose names end in
	/// Stacked pass true as the third argument, and those ending in Replaced pass false.
	/// </summary>
	private sealed class SceneLoader
	{
		internal Dictionary<string, object> parameters;

		internal void LoadBootSceneStacked()
		{
			UnitySceneManager.LoadScene(AppState.Boot, parameters, true);
		}

		internal void LoadMainMenuSceneStacked()
		{
			UnitySceneManager.LoadScene(AppState.MainMenu, parameters, true);
		}

		internal void LoadDownloadSceneStacked()
		{
			UnitySceneManager.LoadScene(AppState.Download, parameters, true);
		}

		internal void LoadStorySceneStackedA()
		{
			UnitySceneManager.LoadScene(AppState.Story, parameters, true);
		}

		/// <summary>
		/// Same call as LoadSceneEightStackedB, and LoadStorySceneStackedA matches
		/// LoadStorySceneStackedB.
		/// </summary>
		internal void LoadSceneEightStackedA()
		{
			UnitySceneManager.LoadScene((AppState)8, parameters, true);
		}

		internal void LoadBattleSceneReplaced()
		{
			UnitySceneManager.LoadScene(AppState.Battle, parameters, false);
		}

		internal void LoadSceneEightStackedB()
		{
			UnitySceneManager.LoadScene((AppState)8, parameters, true);
		}

		internal void LoadBattleSceneStacked()
		{
			UnitySceneManager.LoadScene(AppState.Battle, parameters, true);
		}

		internal void LoadStorySceneStackedB()
		{
			UnitySceneManager.LoadScene(AppState.Story, parameters, true);
		}

		internal void LoadBootSceneReplaced()
		{
			UnitySceneManager.LoadScene(AppState.Boot, parameters, false);
		}

		internal void LoadMainMenuSceneReplaced()
		{
			UnitySceneManager.LoadScene(AppState.MainMenu, parameters, false);
		}

		internal void LoadTitleSceneStacked()
		{
			UnitySceneManager.LoadScene(AppState.Title, parameters, true);
		}

		internal void LoadTestIphone5MainMenuReplaced()
		{
			UnitySceneManager.LoadScene(AppState.TestIphone5MainMenu, parameters, false);
		}

		internal void LoadTestIphone5MainMenuStacked()
		{
			UnitySceneManager.LoadScene(AppState.TestIphone5MainMenu, parameters, true);
		}

		internal void LoadTitleSceneReplaced()
		{
			UnitySceneManager.LoadScene(AppState.Title, parameters, false);
		}
	}

	/// <summary>
	/// Same pattern as SceneLoader. Several methods have identical bodies, such as
	/// LoadBattleSceneStackedA through D, which all pass AppState.Battle with true.
	/// </summary>
	private sealed class SkinshipResultState
	{
		internal Dictionary<string, object> parameters;

		internal void LoadMainMenuSceneReplacedA()
		{
			UnitySceneManager.LoadScene(AppState.MainMenu, parameters, false);
		}

		internal void LoadBattleSceneStackedA()
		{
			UnitySceneManager.LoadScene(AppState.Battle, parameters, true);
		}

		internal void LoadMainMenuSceneStackedA()
		{
			UnitySceneManager.LoadScene(AppState.MainMenu, parameters, true);
		}

		internal void LoadBattleSceneStackedB()
		{
			UnitySceneManager.LoadScene(AppState.Battle, parameters, true);
		}

		internal void LoadBootSceneReplacedA()
		{
			UnitySceneManager.LoadScene(AppState.Boot, parameters, false);
		}

		internal void LoadBattleSceneReplacedA()
		{
			UnitySceneManager.LoadScene(AppState.Battle, parameters, false);
		}

		internal void LoadDownloadSceneReplaced()
		{
			UnitySceneManager.LoadScene(AppState.Download, parameters, false);
		}

		internal void LoadMainMenuSceneStackedB()
		{
			UnitySceneManager.LoadScene(AppState.MainMenu, parameters, true);
		}

		internal void LoadBootSceneStackedA()
		{
			UnitySceneManager.LoadScene(AppState.Boot, parameters, true);
		}

		internal void LoadTitleSceneStackedA()
		{
			UnitySceneManager.LoadScene(AppState.Title, parameters, true);
		}

		internal void LoadDownloadSceneStacked()
		{
			UnitySceneManager.LoadScene(AppState.Download, parameters, true);
		}

		internal void LoadMainMenuSceneReplacedB()
		{
			UnitySceneManager.LoadScene(AppState.MainMenu, parameters, false);
		}

		internal void LoadStorySceneStackedA()
		{
			UnitySceneManager.LoadScene(AppState.Story, parameters, true);
		}

		internal void LoadBattleSceneStackedC()
		{
			UnitySceneManager.LoadScene(AppState.Battle, parameters, true);
		}

		/// <summary>
		/// Loads AppState.Length with the stored parameters, as the other methods do with their
		/// states.
		/// </summary>
		internal void LoadLengthSceneStacked()
		{
			UnitySceneManager.LoadScene(AppState.Length, parameters, true);
		}

		internal void LoadBootSceneStackedB()
		{
			UnitySceneManager.LoadScene(AppState.Boot, parameters, true);
		}

		internal void LoadTitleSceneStackedB()
		{
			UnitySceneManager.LoadScene(AppState.Title, parameters, true);
		}

		internal void LoadBattleSceneStackedD()
		{
			UnitySceneManager.LoadScene(AppState.Battle, parameters, true);
		}

		internal void LoadStorySceneStackedB()
		{
			UnitySceneManager.LoadScene(AppState.Story, parameters, true);
		}
	}

	private sealed partial class AreaBattleState
	{
		/// <summary>
		/// Parameters for every load in AreaBattleState. Each method first calls either
		/// CommonUI.Hide or CommonUI.HideCommonRoot, then loads a scene with these parameters. Go
		/// by the call in the body rather than the Hide or Show prefix in the method name.
		/// </summary>
		internal Dictionary<string, object> SceneParams;

		/// <summary>
		/// Calls CommonUI.Hide, then loads Story with false.
		/// </summary>
		internal void HideCommonUiAndLoadStoryReplaced()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Story, SceneParams, false);
		}

		/// <summary>
		/// Despite the name, calls CommonUI.HideCommonRoot, then loads Download with true.
		/// </summary>
		internal void ShowCommonUiAndLoadDownloadStacked()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Download, SceneParams, true);
		}

		internal void HideCommonUiAndLoadSceneEightStacked()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene((AppState)8, SceneParams, true);
		}

		internal void ShowCommonUiAndLoadDownloadReplaced()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Download, SceneParams, false);
		}

		internal void ShowCommonUiAndLoadStoryReplaced()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Story, SceneParams, false);
		}

		internal void ShowCommonUiAndLoadLengthStacked()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Length, SceneParams, true);
		}

		internal void HideCommonUiAndLoadDownloadReplaced()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Download, SceneParams, false);
		}

		internal void ShowCommonUiAndLoadStoryStacked()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Story, SceneParams, true);
		}

		/// <summary>
		/// Calls CommonUI.Hide, then loads Battle with true.
		/// </summary>
		internal void HideCommonUiAndLoadBattleStacked()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Battle, SceneParams, true);
		}

		internal void ShowCommonUiAndLoadMainMenuStacked()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.MainMenu, SceneParams, true);
		}

		internal void HideCommonUiAndLoadTitleReplaced()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Title, SceneParams, false);
		}

		internal void HideCommonUiAndLoadSceneEightReplaced()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene((AppState)8, SceneParams, false);
		}

		internal void ShowCommonUiAndLoadLengthReplaced()
		{
			CommonUI.HideCommonRoot();
			UnitySceneManager.LoadScene(AppState.Length, SceneParams, false);
		}

		internal void HideCommonUiAndLoadBootStacked()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Boot, SceneParams, true);
		}

		/// <summary>
		/// Calls CommonUI.Hide, then loads MainMenu with false.
		/// </summary>
		internal void HideCommonUiAndLoadMainMenuReplaced()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.MainMenu, SceneParams, false);
		}
	}
}
