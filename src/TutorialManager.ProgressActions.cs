/*
 * Runs tutorial steps on the shared TutorialManager. Each step method in ProgressActions plays a
 * sound effect, opens or closes the manager's creditObject, and then passes a TutorialProgress
 * value and a callback to SetFirstProgress. The callbacks are static handlers that call either
 * ClearProgressState or TutorialProcessRun. They are wrapped in Action delegates held in static
 * fields, so every ProgressActions instance and every step method that names the same handler gets
 * the same delegate. The other ProgressActions methods only pass one ItemArgs entry and a
 * PopupSize to ShowPopupEffect or HighlightTarget. DeferredFadeContext holds its own Manager and
 * Arguments, and pairs one such popup or highlight call with a SetFirstProgress call whose
 * callback is null.
 */
using UnityEngine;
using System;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	private sealed partial class ProgressActions
	{
		// Delegate caches of the handlers below, one per callback target.
		internal static Action CachedStopTutorialFlowA, CachedStopTutorialFlowB, CachedStopTutorialFlowC, CachedStopTutorialFlowD,
			CachedRunBoardCallbackOne, CachedRunBoardCallbackTwo, CachedRunBoardCallbackFour, CachedRunBoardCallbackFive,
			CachedRunBoardCallbackSix, CachedRunBoardCallbackSeven, CachedRunBoardCallbackNine, CachedRunBoardCallbackEleven,
			CachedRunBoardCallbackTwelve, CachedRunBoardCallbackThirteen, CachedRunBoardCallbackFourteen, CachedRunBoardCallbackSixteen,
			CachedRunBoardCallbackNineteen, CachedRunProcessCallbackA, CachedRunProcessCallbackC, CachedRunProcessCallbackE,
			CachedRunProcessCallbackF, CachedRunProcessCallbackG, CachedRunProcessCallbackI, CachedRunTutorialProcessE;
		/// <summary>
		/// Every step method follows the same order: sound, then creditObject, then
		/// SetFirstProgress. So by the time SetFirstProgress runs, the object has already been
		/// opened or closed. This is the only method that fills CachedStopTutorialFlowC, so its
		/// delegate is created on the first call here.
		/// </summary>
		internal void OpenStep178()
		{
			SoundManager.PlaySE(6u, true);
			this.Manager.OpenObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			// The value is held as int and cast to TutorialProgress at the call. C# does no range
			// check on an int-to-enum cast, so 178 reaches SetFirstProgress whether or not the
			// enum declares a member with that value.
			int progress = 178;
			Action callback;
			// The delegate is built at most once while its target's static field is null and reused
			// after that, so repeated calls allocate no new Action.
			if ((callback = TutorialManager.ProgressActions.CachedStopTutorialFlowC) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedStopTutorialFlowC = new Action(TutorialManager.ProgressActions.StopTutorialFlowC));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		/// <summary>
		/// This is the closing counterpart of the open steps, using CloseObject on the same
		/// creditObject. CachedRunBoardCallbackNine is also used by CloseStep62Repeat and
		/// OpenStep98Repeat. Whichever of the three runs first creates the delegate, and the other
		/// two hand SetFirstProgress that same instance.
		/// </summary>
		internal void CloseStepNeg88()
		{
			SoundManager.PlaySE(8u, false);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			// Negative progress values go through the same unchecked cast as positive ones, for
			// example -88 here.
			int progress = -88;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunBoardCallbackNine) == null)
			{
				// This assignment runs only when this target's field is still null. Once it is set,
				// the existing delegate is returned.
				callback = (TutorialManager.ProgressActions.CachedRunBoardCallbackNine = new Action(TutorialManager.ProgressActions.RunBoardCallbackNine));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		/// <summary>
		/// Same creditObject call and callback field as CloseStepNeg88. It differs in sound id 6,
		/// progress 62 and a last argument of true, where CloseStepNeg88 passes false.
		/// </summary>
		internal void CloseStep62Repeat()
		{
			SoundManager.PlaySE(6u, false);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = 62;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunBoardCallbackNine) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunBoardCallbackNine = new Action(TutorialManager.ProgressActions.RunBoardCallbackNine));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, true);
		}
		/// <summary>
		/// The handler is static, so an Action built from it has no target instance. The cached
		/// delegate therefore does not depend on which ProgressActions object created it.
		/// CloseStepNeg5 reaches it through CachedRunBoardCallbackOne.
		/// </summary>
		private static void RunBoardCallbackOne()
		{
			TutorialManager.ClearProgressState();
		}
		/// <summary>
		/// Reads ItemArgs[0], so ItemArgs must be non-null and hold at least one element. Otherwise
		/// the indexer throws before ShowPopupEffect is reached. The size passed is PopupSize.Left.
		/// </summary>
		internal void SelectTarget0Size3()
		{
			this.Manager.ShowPopupEffect(this.ItemArgs[0], null, TutorialManager.PopupSize.Left);
		}
		/// <summary>
		/// CloseStepNeg80 and CloseStepNeg46Repeat both reach this handler through the one
		/// CachedRunBoardCallbackTwo delegate.
		/// </summary>
		private static void RunBoardCallbackTwo()
		{
			TutorialManager.ClearProgressState();
		}
		/// <summary>
		/// Same call as SelectTarget0Size3 except that the size is PopupSize.Middle.
		/// SelectTarget1Middle makes the same call for ItemArgs[1].
		/// </summary>
		internal void SelectTarget0Middle()
		{
			this.Manager.ShowPopupEffect(this.ItemArgs[0], null, TutorialManager.PopupSize.Middle);
		}
		/// <summary>
		/// CachedStopTutorialFlowA is also filled by CloseStepNeg86. Opening at 190 and closing at
		/// -86 therefore pass SetFirstProgress the same delegate, but with true here and false
		/// there.
		/// </summary>
		internal void OpenStep190Repeat()
		{
			SoundManager.PlaySE(3u, true);
			this.Manager.OpenObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = 190;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedStopTutorialFlowA) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedStopTutorialFlowA = new Action(TutorialManager.ProgressActions.StopTutorialFlowA));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, true);
		}
		/// <summary>
		/// CachedRunProcessCallbackG is shared with CloseStep35. Invoking it ends in
		/// TutorialProcessRun, not ClearProgressState.
		/// </summary>
		internal void OpenStepNeg138()
		{
			SoundManager.PlaySE(5u, false);
			this.Manager.OpenObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = -138;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunProcessCallbackG) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunProcessCallbackG = new Action(TutorialManager.ProgressActions.RunProcessCallbackG));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		/// <summary>
		/// This is the only method that fills CachedRunBoardCallbackNineteen. It passes true as the
		/// last argument.
		/// </summary>
		internal void OpenStep93Repeat()
		{
			SoundManager.PlaySE(3u, true);
			this.Manager.OpenObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = 93;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunBoardCallbackNineteen) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunBoardCallbackNineteen = new Action(TutorialManager.ProgressActions.RunBoardCallbackNineteen));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, true);
		}
		/// <summary>
		/// CachedRunTutorialProcessE is also filled by CloseStep119. Both close creditObject and
		/// pass false. They differ in sound (6 with false here, 4 with true there) and in progress
		/// (140 versus 119).
		/// </summary>
		internal void CloseStep140()
		{
			SoundManager.PlaySE(6u, false);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = 140;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunTutorialProcessE) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunTutorialProcessE = new Action(TutorialManager.ProgressActions.RunTutorialProcessE));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		/// <summary>
		/// CloseStep61 reaches this handler through CachedRunProcessCallbackA. It calls the static
		/// TutorialProcessRun, so it needs no ProgressActions instance when it fires.
		/// </summary>
		private static void RunProcessCallbackA()
		{
			TutorialManager.TutorialProcessRun();
		}
		/// <summary>
		/// This is the only user of CachedRunProcessCallbackF, which calls TutorialProcessRun when
		/// invoked.
		/// </summary>
		internal void OpenStepNeg96()
		{
			SoundManager.PlaySE(3u, false);
			this.Manager.OpenObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = -96;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunProcessCallbackF) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunProcessCallbackF = new Action(TutorialManager.ProgressActions.RunProcessCallbackF));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		/// <summary>
		/// The Apply methods call HighlightTarget where the Select methods call ShowPopupEffect.
		/// Both use the same argument shape: one ItemArgs entry, null, then a PopupSize.
		/// </summary>
		internal void ApplyTarget0Big()
		{
			this.Manager.HighlightTarget(this.ItemArgs[0], null, TutorialManager.PopupSize.Big);
		}
		/// <summary>
		/// Shares CachedRunBoardCallbackSix with OpenStep45. One of them closes creditObject and
		/// the other opens it, but both hand over the same delegate.
		/// </summary>
		internal void CloseStep118()
		{
			SoundManager.PlaySE(6u, false);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = 118;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunBoardCallbackSix) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunBoardCallbackSix = new Action(TutorialManager.ProgressActions.RunBoardCallbackSix));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		/// <summary>
		/// Reads ItemArgs[1], so ItemArgs needs at least two elements. With only one element it
		/// throws IndexOutOfRangeException.
		/// </summary>
		internal void ApplyTarget1Middle()
		{
			this.Manager.HighlightTarget(this.ItemArgs[1], null, TutorialManager.PopupSize.Middle);
		}
		/// <summary>
		/// Same body as RunBoardCallbackOne, but delegates to different methods are never equal,
		/// even when their bodies match.
		/// </summary>
		private static void RunBoardCallbackThree()
		{
			TutorialManager.ClearProgressState();
		}
		/// <summary>
		/// CloseStepNeg56 caches this handler in CachedRunBoardCallbackFour.
		/// </summary>
		private static void RunBoardCallbackFour()
		{
			TutorialManager.ClearProgressState();
		}
		internal void ApplyTarget1Small()
		{
			this.Manager.HighlightTarget(this.ItemArgs[1], null, TutorialManager.PopupSize.Small);
		}
		/// <summary>
		/// CloseStepNeg7 reaches this handler through CachedRunBoardCallbackFive.
		/// </summary>
		private static void RunBoardCallbackFive()
		{
			TutorialManager.ClearProgressState();
		}
		/// <summary>
		/// The size passed is PopupSize.Disable. How HighlightTarget treats it is decided inside
		/// that method.
		/// </summary>
		internal void ApplyTarget1Size4()
		{
			this.Manager.HighlightTarget(this.ItemArgs[1], null, TutorialManager.PopupSize.Disable);
		}
		/// <summary>
		/// This is the only method that fills CachedRunBoardCallbackSeven. It passes true to PlaySE
		/// and false to SetFirstProgress.
		/// </summary>
		internal void CloseStep81()
		{
			SoundManager.PlaySE(2u, true);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = 81;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunBoardCallbackSeven) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunBoardCallbackSeven = new Action(TutorialManager.ProgressActions.RunBoardCallbackSeven));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		/// <summary>
		/// Same body as RunProcessCallbackA: a single static call to TutorialProcessRun.
		/// </summary>
		private static void RunProcessCallbackB()
		{
			TutorialManager.TutorialProcessRun();
		}
		/// <summary>
		/// Uses ItemArgs[1] with PopupSize.Bottom. SelectTarget0Size8 makes the same call for
		/// ItemArgs[0].
		/// </summary>
		internal void SelectTarget1Size8()
		{
			this.Manager.ShowPopupEffect(this.ItemArgs[1], null, TutorialManager.PopupSize.Bottom);
		}
		/// <summary>
		/// Reached from both CloseStep118 and OpenStep45.
		/// </summary>
		private static void RunBoardCallbackSix()
		{
			TutorialManager.ClearProgressState();
		}
		/// <summary>
		/// This is the only user of CachedRunBoardCallbackEleven. The sound flag is false while the
		/// last SetFirstProgress argument is true.
		/// </summary>
		internal void CloseStepNeg133Repeat()
		{
			SoundManager.PlaySE(5u, false);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = -133;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunBoardCallbackEleven) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunBoardCallbackEleven = new Action(TutorialManager.ProgressActions.RunBoardCallbackEleven));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, true);
		}
		private static void RunBoardCallbackSeven()
		{
			TutorialManager.ClearProgressState();
		}
		private static void RunBoardCallbackEight()
		{
			TutorialManager.ClearProgressState();
		}
		/// <summary>
		/// CachedRunProcessCallbackC is shared by three steps: this one, CloseStepNeg7Repeat and
		/// OpenStepNeg104Repeat. The first of them to run creates the delegate.
		/// </summary>
		internal void OpenStepNeg167()
		{
			SoundManager.PlaySE(5u, false);
			this.Manager.OpenObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = -167;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunProcessCallbackC) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunProcessCallbackC = new Action(TutorialManager.ProgressActions.RunProcessCallbackC));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		/// <summary>
		/// Progress -144 is also set by OpenStepNeg144, with StopTutorialFlowD, sound 6 and false.
		/// The same progress value can therefore reach SetFirstProgress with either callback,
		/// depending on which method runs.
		/// </summary>
		internal void CloseStepNeg144Repeat()
		{
			SoundManager.PlaySE(5u, true);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = -144;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunBoardCallbackSixteen) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunBoardCallbackSixteen = new Action(TutorialManager.ProgressActions.RunBoardCallbackSixteen));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, true);
		}
		/// <summary>
		/// Target of CachedRunBoardCallbackNine, which is used by three step methods.
		/// </summary>
		private static void RunBoardCallbackNine()
		{
			TutorialManager.ClearProgressState();
		}
		/// <summary>
		/// This is the third user of CachedRunBoardCallbackNine, and the only one of the three that
		/// opens creditObject instead of closing it.
		/// </summary>
		internal void OpenStep98Repeat()
		{
			SoundManager.PlaySE(2u, true);
			this.Manager.OpenObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = 98;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunBoardCallbackNine) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunBoardCallbackNine = new Action(TutorialManager.ProgressActions.RunBoardCallbackNine));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, true);
		}
		/// <summary>
		/// Invoked through the delegate shared by three step methods, so all of them end in
		/// TutorialProcessRun.
		/// </summary>
		private static void RunProcessCallbackC()
		{
			TutorialManager.TutorialProcessRun();
		}
		private static void RunBoardCallbackTen()
		{
			TutorialManager.ClearProgressState();
		}
		/// <summary>
		/// Second user of CachedRunTutorialProcessE, after CloseStep140.
		/// </summary>
		internal void CloseStep119()
		{
			SoundManager.PlaySE(4u, true);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = 119;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunTutorialProcessE) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunTutorialProcessE = new Action(TutorialManager.ProgressActions.RunTutorialProcessE));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		private static void RunProcessCallbackD()
		{
			TutorialManager.TutorialProcessRun();
		}
		/// <summary>
		/// CachedStopTutorialFlowB is also filled by CloseStepNeg48Repeat. Progress 18 also appears
		/// in DeferredFadeContext.ApplyTarget1SmallStep18, which passes a null callback instead.
		/// </summary>
		internal void OpenStep18()
		{
			SoundManager.PlaySE(5u, false);
			this.Manager.OpenObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = 18;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedStopTutorialFlowB) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedStopTutorialFlowB = new Action(TutorialManager.ProgressActions.StopTutorialFlowB));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		/// <summary>
		/// Uses ItemArgs[0] with PopupSize.Right. SelectTarget0Size5 makes the same pairing through
		/// ShowPopupEffect.
		/// </summary>
		internal void ApplyTarget0Size5()
		{
			this.Manager.HighlightTarget(this.ItemArgs[0], null, TutorialManager.PopupSize.Right);
		}
		private static void RunBoardCallbackEleven()
		{
			TutorialManager.ClearProgressState();
		}
		/// <summary>
		/// Makes exactly the same call as SelectTarget0Size8Alt.
		/// </summary>
		internal void SelectTarget0Size8()
		{
			this.Manager.ShowPopupEffect(this.ItemArgs[0], null, TutorialManager.PopupSize.Bottom);
		}
		/// <summary>
		/// Shares CachedRunBoardCallbackTwo with CloseStepNeg46Repeat. Here the last argument is
		/// false; there it is true.
		/// </summary>
		internal void CloseStepNeg80()
		{
			SoundManager.PlaySE(4u, true);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = -80;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunBoardCallbackTwo) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunBoardCallbackTwo = new Action(TutorialManager.ProgressActions.RunBoardCallbackTwo));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		/// <summary>
		/// Needs two ItemArgs elements, as every method that reads index 1 does.
		/// </summary>
		internal void ApplyTarget1Big()
		{
			this.Manager.HighlightTarget(this.ItemArgs[1], null, TutorialManager.PopupSize.Big);
		}
		private static void RunBoardCallbackTwelve()
		{
			TutorialManager.ClearProgressState();
		}
		/// <summary>
		/// The size passed is PopupSize.Center.
		/// </summary>
		internal void SelectTarget1Size6()
		{
			this.Manager.ShowPopupEffect(this.ItemArgs[1], null, TutorialManager.PopupSize.Center);
		}
		private static void RunBoardCallbackThirteen()
		{
			TutorialManager.ClearProgressState();
		}
		/// <summary>
		/// Uses ItemArgs[0] with PopupSize.Small. ApplyTarget1Small makes the same call for index
		/// 1.
		/// </summary>
		internal void ApplyTarget0Small()
		{
			this.Manager.HighlightTarget(this.ItemArgs[0], null, TutorialManager.PopupSize.Small);
		}
		/// <summary>
		/// Passes true as the last argument, as the methods whose names end in Repeat do.
		/// CloseStep118, which shares this callback, passes false.
		/// </summary>
		internal void OpenStep45()
		{
			SoundManager.PlaySE(6u, false);
			this.Manager.OpenObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = 45;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunBoardCallbackSix) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunBoardCallbackSix = new Action(TutorialManager.ProgressActions.RunBoardCallbackSix));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, true);
		}
		/// <summary>
		/// Second user of CachedStopTutorialFlowA, alongside OpenStep190Repeat.
		/// </summary>
		internal void CloseStepNeg86()
		{
			SoundManager.PlaySE(2u, true);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = -86;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedStopTutorialFlowA) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedStopTutorialFlowA = new Action(TutorialManager.ProgressActions.StopTutorialFlowA));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		/// <summary>
		/// SelectTarget1Size6 makes the same call for ItemArgs[1].
		/// </summary>
		internal void SelectTarget0Size6()
		{
			this.Manager.ShowPopupEffect(this.ItemArgs[0], null, TutorialManager.PopupSize.Center);
		}
		/// <summary>
		/// PlaySE takes a uint, and the ids used in this class run from 0u through 8u. This method
		/// uses 0u, and CloseStep34 uses it too.
		/// </summary>
		internal void CloseStepNeg56()
		{
			SoundManager.PlaySE(0u, true);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = -56;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunBoardCallbackFour) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunBoardCallbackFour = new Action(TutorialManager.ProgressActions.RunBoardCallbackFour));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		/// <summary>
		/// OpenStepNeg148Repeat reaches this handler through CachedRunBoardCallbackFourteen.
		/// </summary>
		private static void RunBoardCallbackFourteen()
		{
			TutorialManager.ClearProgressState();
		}
		/// <summary>
		/// CloseStepNeg106Repeat reaches this handler through CachedRunProcessCallbackE.
		/// </summary>
		private static void RunProcessCallbackE()
		{
			TutorialManager.TutorialProcessRun();
		}
		private static void RunProcessCallbackF()
		{
			TutorialManager.TutorialProcessRun();
		}
		/// <summary>
		/// The size passed is PopupSize.Top. No ItemArgs[0] variant with Top appears in this class.
		/// </summary>
		internal void SelectTarget1Size7()
		{
			this.Manager.ShowPopupEffect(this.ItemArgs[1], null, TutorialManager.PopupSize.Top);
		}
		/// <summary>
		/// This is the only user of CachedStopTutorialFlowD. It shares progress -144 with
		/// CloseStepNeg144Repeat.
		/// </summary>
		internal void OpenStepNeg144()
		{
			SoundManager.PlaySE(6u, true);
			this.Manager.OpenObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = -144;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedStopTutorialFlowD) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedStopTutorialFlowD = new Action(TutorialManager.ProgressActions.StopTutorialFlowD));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		internal void ApplyTarget0Middle()
		{
			this.Manager.HighlightTarget(this.ItemArgs[0], null, TutorialManager.PopupSize.Middle);
		}
		private static void RunBoardCallbackFifteen()
		{
			TutorialManager.ClearProgressState();
		}
		/// <summary>
		/// This is the only method that fills CachedRunProcessCallbackA.
		/// </summary>
		internal void CloseStep61()
		{
			SoundManager.PlaySE(3u, false);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = 61;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunProcessCallbackA) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunProcessCallbackA = new Action(TutorialManager.ProgressActions.RunProcessCallbackA));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		/// <summary>
		/// Makes the same call as SelectTarget0Size8. Both methods name distinct methods, so any
		/// delegates built from them are unequal.
		/// </summary>
		internal void SelectTarget0Size8Alt()
		{
			this.Manager.ShowPopupEffect(this.ItemArgs[0], null, TutorialManager.PopupSize.Bottom);
		}
		internal void CloseStepNeg46Repeat()
		{
			SoundManager.PlaySE(3u, true);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = -46;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunBoardCallbackTwo) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunBoardCallbackTwo = new Action(TutorialManager.ProgressActions.RunBoardCallbackTwo));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, true);
		}
		internal void SelectTarget1Middle()
		{
			this.Manager.ShowPopupEffect(this.ItemArgs[1], null, TutorialManager.PopupSize.Middle);
		}
		private static void RunBoardCallbackSixteen()
		{
			TutorialManager.ClearProgressState();
		}
		/// <summary>
		/// This is the only user of CachedRunBoardCallbackThirteen. It uses sound id 7 with false.
		/// </summary>
		internal void CloseStepNeg84()
		{
			SoundManager.PlaySE(7u, false);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = -84;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunBoardCallbackThirteen) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunBoardCallbackThirteen = new Action(TutorialManager.ProgressActions.RunBoardCallbackThirteen));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		internal void SelectTarget0Size5()
		{
			this.Manager.ShowPopupEffect(this.ItemArgs[0], null, TutorialManager.PopupSize.Right);
		}
		/// <summary>
		/// This is the only user of CachedRunBoardCallbackOne.
		/// </summary>
		internal void CloseStepNeg5()
		{
			SoundManager.PlaySE(1u, false);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = -5;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunBoardCallbackOne) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunBoardCallbackOne = new Action(TutorialManager.ProgressActions.RunBoardCallbackOne));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		/// <summary>
		/// Shares progress -7 with CloseStepNeg7 but uses a different callback. This step ends in
		/// TutorialProcessRun, while CloseStepNeg7 ends in ClearProgressState.
		/// </summary>
		internal void CloseStepNeg7Repeat()
		{
			SoundManager.PlaySE(6u, false);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = -7;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunProcessCallbackC) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunProcessCallbackC = new Action(TutorialManager.ProgressActions.RunProcessCallbackC));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, true);
		}
		/// <summary>
		/// Uses sound id 8 with true. CachedRunBoardCallbackFourteen is filled only here.
		/// </summary>
		internal void OpenStepNeg148Repeat()
		{
			SoundManager.PlaySE(8u, true);
			this.Manager.OpenObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = -148;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunBoardCallbackFourteen) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunBoardCallbackFourteen = new Action(TutorialManager.ProgressActions.RunBoardCallbackFourteen));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, true);
		}
		/// <summary>
		/// This is the only user of CachedRunProcessCallbackI.
		/// </summary>
		internal void OpenStep19()
		{
			SoundManager.PlaySE(1u, false);
			this.Manager.OpenObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = 19;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunProcessCallbackI) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunProcessCallbackI = new Action(TutorialManager.ProgressActions.RunProcessCallbackI));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		private static void RunProcessCallbackG()
		{
			TutorialManager.TutorialProcessRun();
		}
		private static void RunProcessCallbackH()
		{
			TutorialManager.TutorialProcessRun();
		}
		internal void ApplyTarget0Size3()
		{
			this.Manager.HighlightTarget(this.ItemArgs[0], null, TutorialManager.PopupSize.Left);
		}
		/// <summary>
		/// Unlike CloseStepNeg7Repeat, this step passes true to PlaySE and false to
		/// SetFirstProgress, and uses RunBoardCallbackFive.
		/// </summary>
		internal void CloseStepNeg7()
		{
			SoundManager.PlaySE(7u, true);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = -7;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunBoardCallbackFive) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunBoardCallbackFive = new Action(TutorialManager.ProgressActions.RunBoardCallbackFive));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		/// <summary>
		/// Third user of CachedRunProcessCallbackC, and the only one of those that opens
		/// creditObject. CloseStepNeg7Repeat closes it, and OpenStepNeg167 passes false.
		/// </summary>
		internal void OpenStepNeg104Repeat()
		{
			SoundManager.PlaySE(3u, false);
			this.Manager.OpenObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = -104;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunProcessCallbackC) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunProcessCallbackC = new Action(TutorialManager.ProgressActions.RunProcessCallbackC));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, true);
		}
		/// <summary>
		/// Shares CachedStopTutorialFlowB with OpenStep18 but passes true as the last argument.
		/// </summary>
		internal void CloseStepNeg48Repeat()
		{
			SoundManager.PlaySE(4u, true);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = -48;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedStopTutorialFlowB) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedStopTutorialFlowB = new Action(TutorialManager.ProgressActions.StopTutorialFlowB));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, true);
		}
		private static void RunProcessCallbackI()
		{
			TutorialManager.TutorialProcessRun();
		}
		/// <summary>
		/// Makes the same call as SelectTarget0Size3.
		/// </summary>
		internal void SelectTarget0Size3Alt()
		{
			this.Manager.ShowPopupEffect(this.ItemArgs[0], null, TutorialManager.PopupSize.Left);
		}
		private static void RunBoardCallbackSeventeen()
		{
			TutorialManager.ClearProgressState();
		}
		/// <summary>
		/// This is the only method that fills CachedRunProcessCallbackE.
		/// </summary>
		internal void CloseStepNeg106Repeat()
		{
			SoundManager.PlaySE(3u, true);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = -106;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunProcessCallbackE) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunProcessCallbackE = new Action(TutorialManager.ProgressActions.RunProcessCallbackE));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, true);
		}
		/// <summary>
		/// ShowPopupEffect with PopupSize.Big on ItemArgs[1]. ApplyTarget1Big uses the same size
		/// through HighlightTarget.
		/// </summary>
		internal void SelectTarget1Big()
		{
			this.Manager.ShowPopupEffect(this.ItemArgs[1], null, TutorialManager.PopupSize.Big);
		}
		private static void RunBoardCallbackEighteen()
		{
			TutorialManager.ClearProgressState();
		}
		private static void RunBoardCallbackNineteen()
		{
			TutorialManager.ClearProgressState();
		}
		/// <summary>
		/// Second user of CachedRunProcessCallbackG, alongside OpenStepNeg138.
		/// </summary>
		internal void CloseStep35()
		{
			SoundManager.PlaySE(4u, false);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = 35;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunProcessCallbackG) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunProcessCallbackG = new Action(TutorialManager.ProgressActions.RunProcessCallbackG));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
		/// <summary>
		/// This is the only user of CachedRunBoardCallbackTwelve.
		/// </summary>
		internal void CloseStep34()
		{
			SoundManager.PlaySE(0u, true);
			this.Manager.CloseObject(this.Manager.creditObject);
			TutorialManager manager = this.Manager;
			int progress = 34;
			Action callback;
			if ((callback = TutorialManager.ProgressActions.CachedRunBoardCallbackTwelve) == null)
			{
				callback = (TutorialManager.ProgressActions.CachedRunBoardCallbackTwelve = new Action(TutorialManager.ProgressActions.RunBoardCallbackTwelve));
			}
			manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, callback, false);
		}
	}
	private sealed partial class DeferredFadeContext
	{
		/// <summary>
		/// Each method reads index 0 or 1 of this array. Methods that read index 1 need at least
		/// two elements, and a null array throws on the first access.
		/// </summary>
		internal object[] Arguments;
		/// <summary>
		/// Every method dereferences this reference twice, once for the popup or highlight and once
		/// for SetFirstProgress.
		/// </summary>
		internal TutorialManager Manager;
		/// <summary>
		/// The popup call comes first, then SetFirstProgress with a null callback. ProgressActions
		/// steps pass a cached delegate in that position instead.
		/// </summary>
		internal void SelectTarget1SmallStepNeg159()
		{
			this.Manager.ShowPopupEffect(this.Arguments[1], null, TutorialManager.PopupSize.Small);
			this.Manager.SetFirstProgress((TutorialManager.TutorialProgress)(-159), null, true);
		}
		/// <summary>
		/// Differs from ApplyTarget0SmallStepNeg125 only in passing true as the last argument.
		/// </summary>
		internal void ApplyTarget0SmallStepNeg125Repeat()
		{
			this.Manager.HighlightTarget(this.Arguments[0], null, TutorialManager.PopupSize.Small);
			this.Manager.SetFirstProgress((TutorialManager.TutorialProgress)(-125), null, true);
		}
		internal void SelectTarget1SmallStepNeg172()
		{
			this.Manager.ShowPopupEffect(this.Arguments[1], null, TutorialManager.PopupSize.Small);
			this.Manager.SetFirstProgress((TutorialManager.TutorialProgress)(-172), null, true);
		}
		/// <summary>
		/// Uses a Middle highlight on index 0, then sets progress 33 with false.
		/// </summary>
		internal void ApplyTarget0MiddleStep33()
		{
			this.Manager.HighlightTarget(this.Arguments[0], null, TutorialManager.PopupSize.Middle);
			this.Manager.SetFirstProgress((TutorialManager.TutorialProgress)33, null, false);
		}
		internal void SelectTarget1SmallStepNeg40()
		{
			this.Manager.ShowPopupEffect(this.Arguments[1], null, TutorialManager.PopupSize.Small);
			this.Manager.SetFirstProgress((TutorialManager.TutorialProgress)(-40), null, false);
		}
		internal void SelectTarget1SmallStepNeg175()
		{
			this.Manager.ShowPopupEffect(this.Arguments[1], null, TutorialManager.PopupSize.Small);
			this.Manager.SetFirstProgress((TutorialManager.TutorialProgress)(-175), null, true);
		}
		/// <summary>
		/// Leaves Arguments and Manager at null. Both must be assigned before any method runs,
		/// because each method uses both.
		/// </summary>
		public DeferredFadeContext()
		{
		}
		internal void ApplyTarget0MiddleStep173()
		{
			this.Manager.HighlightTarget(this.Arguments[0], null, TutorialManager.PopupSize.Middle);
			this.Manager.SetFirstProgress((TutorialManager.TutorialProgress)173, null, false);
		}
		internal void ApplyTarget1SmallStep18()
		{
			this.Manager.HighlightTarget(this.Arguments[1], null, TutorialManager.PopupSize.Small);
			this.Manager.SetFirstProgress((TutorialManager.TutorialProgress)18, null, true);
		}
		/// <summary>
		/// Uses a named TutorialProgress member here, where every other method casts an int.
		/// </summary>
		internal void ApplyTarget0MiddleBattleStageSelectOK()
		{
			this.Manager.HighlightTarget(this.Arguments[0], null, TutorialManager.PopupSize.Middle);
			this.Manager.SetFirstProgress(TutorialManager.TutorialProgress.BattleStageSelectOK, null, true);
		}
		internal void SelectTarget1SmallStepNeg35()
		{
			this.Manager.ShowPopupEffect(this.Arguments[1], null, TutorialManager.PopupSize.Small);
			this.Manager.SetFirstProgress((TutorialManager.TutorialProgress)(-35), null, false);
		}
		/// <summary>
		/// Same highlight as ApplyTarget0SmallStepNeg125Repeat, with false as the last argument.
		/// </summary>
		internal void ApplyTarget0SmallStepNeg125()
		{
			this.Manager.HighlightTarget(this.Arguments[0], null, TutorialManager.PopupSize.Small);
			this.Manager.SetFirstProgress((TutorialManager.TutorialProgress)(-125), null, false);
		}
		internal void ApplyTarget0SmallStepNeg75()
		{
			this.Manager.HighlightTarget(this.Arguments[0], null, TutorialManager.PopupSize.Small);
			this.Manager.SetFirstProgress((TutorialManager.TutorialProgress)(-75), null, false);
		}
		internal void SelectTarget1SmallStepNeg5()
		{
			this.Manager.ShowPopupEffect(this.Arguments[1], null, TutorialManager.PopupSize.Small);
			this.Manager.SetFirstProgress((TutorialManager.TutorialProgress)(-5), null, false);
		}
		internal void SelectTarget0MiddleStepNeg154()
		{
			this.Manager.ShowPopupEffect(this.Arguments[0], null, TutorialManager.PopupSize.Middle);
			this.Manager.SetFirstProgress((TutorialManager.TutorialProgress)(-154), null, false);
		}
		/// <summary>
		/// Progress 190 also appears in ProgressActions.OpenStep190Repeat, which passes
		/// StopTutorialFlowA as the callback instead of null.
		/// </summary>
		internal void ApplyTarget1MiddleStep190()
		{
			this.Manager.HighlightTarget(this.Arguments[1], null, TutorialManager.PopupSize.Middle);
			this.Manager.SetFirstProgress((TutorialManager.TutorialProgress)190, null, true);
		}
		internal void SelectTarget1SmallStepNeg107()
		{
			this.Manager.ShowPopupEffect(this.Arguments[1], null, TutorialManager.PopupSize.Small);
			this.Manager.SetFirstProgress((TutorialManager.TutorialProgress)(-107), null, false);
		}
		internal void ApplyTarget0SmallStep175()
		{
			this.Manager.HighlightTarget(this.Arguments[0], null, TutorialManager.PopupSize.Small);
			this.Manager.SetFirstProgress((TutorialManager.TutorialProgress)175, null, false);
		}
		internal void ApplyTarget1SmallStep111()
		{
			this.Manager.HighlightTarget(this.Arguments[1], null, TutorialManager.PopupSize.Small);
			this.Manager.SetFirstProgress((TutorialManager.TutorialProgress)111, null, true);
		}
		/// <summary>
		/// Reads Arguments[1], then passes progress -193 with true and no callback.
		/// </summary>
		internal void SelectTarget1SmallStepNeg193()
		{
			this.Manager.ShowPopupEffect(this.Arguments[1], null, TutorialManager.PopupSize.Small);
			this.Manager.SetFirstProgress((TutorialManager.TutorialProgress)(-193), null, true);
		}
	}
}
