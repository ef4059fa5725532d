/*
 * Drives the tutorial's individual steps on a singleton manager. Most steps record a progress
 * value through SetFirstProgress, often after removing touch from the object held in creditObject,
 * and some then return to TutorialProcessRun through a cached delegate. Highlighting stores the
 * target in creditObject, spawns a particle effect under it scaled by PopupSize, enables touch on
 * it, and starts a ButtonBindingIterator coroutine carrying the action to run next. Other steps
 * send a server request or fade the screen out, then continue in a callback that updates session
 * data or loads a scene. Delegate fields are filled on first use and reused afterward.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// チュートリアル管理
/// </summary>
public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	/// <summary>
	/// 初回読み込みの通信
	/// </summary>
	private void RequestFirstLoad()
	{
		// Progress is recorded before the request is sent, so the step is already set while the
		// loading request is pending.
		SetFirstProgress((TutorialProgress)124, null, true);

		Hashtable postData = new Hashtable();
		postData["path"] = 1;
		postData["userCardList"] = 1;
		postData["_"] = 1;
		postData["battleselect_pvp"] = 0;
		postData["Boot"] = 0;
		postData["データの連携にはあらかじめ「データ登録」が必要です。\nデータを連携することによって登録していたデータを引き続き\nプレイすることが可能になります。\n\n「はい」を選択すると、MarvelousConnectの設定画面が表示されますので、\n「データ登録」を行ったSNSを選択後、画面の案内に従ってログインしてください。\n\nデータ連携を実行しますか？"] = 1;
		postData["//d"] = 0;
		postData["dllist.txt"] = 0;
		postData["end_time"] = 1;
		// The method group is turned into a delegate once and kept in the field, so later calls
		// pass the same instance.
		if (battleGeneratorRequest == null)
		{
			battleGeneratorRequest = EmptyCoroutine4;
		}
		Api.SendRequestWithLoading("mstEventSupporterID", postData, StartAreaBattle, battleGeneratorRequest);
	}

	/// <summary>
	/// スキンシップカードマップ開始
	/// </summary>
	private void CompleteSkinshipCardMap()
	{
		// Touch is removed from the highlighted object before the next step is recorded.
		DestroyObjectTouch(creditObject);
		SetFirstProgress(TutorialProgress.SkinshipCardMap, null, true);
	}

	private static void RunBootSequence()
	{
		ClearProgressState();
	}

	private void AdvanceAfterSe()
	{
		// Sound effect 2 plays before the highlight's touch is cleared and progress moves on.
		SoundManager.PlaySE(2u, false);
		DestroyObjectTouch(creditObject);
		if (battleProgressCallback == null)
		{
			battleProgressCallback = RunTutorialProcessNow;
		}
		// The cached callback reruns TutorialProcessRun, so this step hands control back to the
		// main tutorial flow.
		SetFirstProgress((TutorialProgress)302001, battleProgressCallback, true);
	}

	/// <summary>
	/// ボタンを付け直して押された時の処理を登録する
	/// </summary>
	private IEnumerator CreateButtonBindingIterator(object sourceObject, Action onComplete)
	{
		// The iterator is returned unstarted; callers must pass it to StartCoroutine.
		ButtonBindingIterator iterator = new ButtonBindingIterator();
		iterator.sourceObject = sourceObject;
		iterator.onComplete = onComplete;
		return iterator;
	}

	private void ShowRewardStep()
	{
		SetFirstProgress((TutorialProgress)79, null, true);
	}

	private void StartTouchGuardCoroutine()
	{
		ShowTouchGuard();
		StartCoroutine(CreateTouchGuardIterator());
	}

	private static readonly string MovieFileName = "op.usm";
	private static readonly int OverlaySortingOrder = 190;
	/// <summary>
	/// CompleteSecondProgress passes this value minus one, giving 98.
	/// </summary>
	private static readonly int BaseProgressIndex = 99;
	private static readonly string BeginnerMissionKey = "beginner_mission";

	private void CompleteStoryUnlock()
	{
		DestroyObjectTouch(creditObject);
		SetFirstProgress(TutorialProgress.StoryChapterUnlockAft, null, true);

		// The common UI key number is reset to 0 after the unlock step.
		CommonUI.SetKeyNum(0);
	}

	public uint GetProgressIndex()
	{
		// This returns currentStepId, not currentProgress.
		return currentStepId;
	}

	private void RunCallbackStep(object[] args)
	{
		// The object carries the arguments and this manager, so the popup callback can reach both
		// later.
		ProgressTierActions actions = new ProgressTierActions();
		actions.Arguments = args;
		actions.Owner = this;
		ShowStepPopup(actions.SetSkinshipProgressThenStartBig);
	}

	private void FadeOutToNextScene()
	{
		ShowTouchGuard();
		// The touch guard stays up during the fade, and LoadStageBattleSelect runs once the fade
		// ends.
		ScreenManager.FadeOut(LoadStageBattleSelect);
	}

	private static IEnumerator EmptyCoroutine4()
	{
		// Returns a null enumerator. RequestFirstLoad uses it as its default generator delegate.
		return null;
	}

	private void ShowSkinshipMenuProgress()
	{
		SetFirstProgress((TutorialProgress)84, null, true);
		// Two progress values are recorded in sequence, the second one cast from a negative
		// number.
		SetFirstProgress((TutorialProgress)(-122), null, true);
	}

	private void HighlightSmallTarget(object[] args)
	{
		ShowStepPopup(null);
		// The target comes from args[1]. Compare HighlightSmallAndPlay, which reads args[0].
		HighlightTarget(args[1], null, PopupSize.Small);
		MarkTutorialAcknowledged();
		StartCoroutine(CreateButtonBindingIterator(args[1], AdvanceAfterSe));
	}

	/// <summary>
	/// 反応しているアニメーションの生成
	/// </summary>
	/// <param name="obj"></param>
	/// <param name="size">サイズ大きさ</param>
	private void SpawnHighlightEffect2(GameObject obj, Transform parentTransform, PopupSize size)
	{
		// The previous effect is destroyed first, so this field tracks only one highlight effect
		// at a time.
		if (buttonAnimInstance != null)
		{
			UnityEngine.Object.Destroy(buttonAnimInstance);
		}
		// The effect is parented to the object, then moved to its local origin at unit scale so it
		// sits on the object itself.
		buttonAnimInstance = UnityEngine.Object.Instantiate(m_ButtonAnimParticle, obj.transform, true);
		buttonAnimInstance.transform.localScale = Vector3.one;
		buttonAnimInstance.transform.localPosition = Vector3.zero;
		EffectGroup componentEffectGroup = buttonAnimInstance.AddComponent<EffectGroup>();
		//貼り付ける前にサイズ決め
		switch (size)
		{
			// Small maps to 1.0, Middle to 1.5 and Big to 2.0. Any other value keeps the size the
			// new EffectGroup starts with.
			case PopupSize.Small:
				componentEffectGroup.SetSize(1.0f);
				break;
			case PopupSize.Middle:
				componentEffectGroup.SetSize(1.5f);
				break;
			case PopupSize.Big:
				componentEffectGroup.SetSize(2.0f);
				break;
			default:
				break;
		}

		componentEffectGroup.Play(true);
	}

	private IEnumerator CreateWaitIterator()
	{
		// Builds the same kind of iterator as CreateTouchGuardIterator, bound to this manager.
		ProgressStepIterator iterator = new ProgressStepIterator();
		iterator.Manager = this;
		return iterator;
	}

	private void ClearHighlightEffect(object[] args)
	{
		// A negative progress value is recorded with the flag false before the touch target in
		// args[0] is released and the effect destroyed.
		SetFirstProgress((TutorialProgress)(-167), null, false);
		ReleaseTouchTarget(args[0]);
		UnityEngine.Object.Destroy(buttonAnimInstance);
	}

	public void LoadChapterState(int progress, bool[] steps, bool missionEnded)
	{
		// A null step array becomes 58 false entries. LoadExtendedChapterState does the same with
		// 72.
		currentProgress = progress;
		completedSteps = steps;
		isMissionEnded = missionEnded;
		if (completedSteps == null)
		{
			completedSteps = new bool[58];
		}
	}

	private void RequestMainStoryList()
	{
		SetFirstProgress(TutorialProgress.StoryArmySelectDesc, null, true);
		Api.Request("tutorial/mainStoryList", null, (response) =>
		{
			// Runs when the response arrives: it raises the touch guard, stores the response and
			// item list on the session, then updates the stone count.
			ShowTouchGuard();
			UserSession.Response = new DataResponseHandler(response);
			DataReader reader = new DataReader(response);
			List<UserItem> items = reader.GetObjectList<UserItem>("userItemDataList", null);
			UserSession.SetItemList(items);
			bonusPoints = UserSession.BonusPoints;
			// Bonus points are read from the session after it is updated, while stones are read
			// directly from the response.
			stoneCount = reader.GetValue<int>("stone");
			RefreshCommonUiStones();
			if (cachedHideAction == null)
			{
				cachedHideAction = LoadArmyMenu;
			}
			// After the fade, the cached delegate loads the army menu.
			ScreenManager.FadeOut(cachedHideAction);
		}, () => null);
	}

	private void RunGuardedStep(object[] args)
	{
		DialogCallbacks callbacks = new DialogCallbacks();
		callbacks.Args = args;
		callbacks.Owner = this;
		ShowTouchGuard();
		ShowStepPopup(callbacks.PlaySmallDialogA);
	}

	private static void CompleteSecondProgress()
	{
		// Being static, this reaches the manager through Instance and sets the second progress to
		// 98.
		SingletonMonoBehaviour<TutorialManager>.Instance.SetSeccondProgress(BaseProgressIndex - 1, null);
		SingletonMonoBehaviour<TutorialManager>.Instance.ClearTouchGuard();
	}

	private IEnumerator CreateTouchGuardIterator()
	{
		ProgressStepIterator iterator = new ProgressStepIterator();
		iterator.Manager = this;
		return iterator;
	}

	private void RunTouchGuardedStep(object[] args)
	{
		DialogCallbacks callbacks = new DialogCallbacks();
		callbacks.Args = args;
		callbacks.Owner = this;
		ShowTouchGuard();
		ShowStepPopup(callbacks.PlayBigSkinshipDialog);
	}

	private void Awake()
	{
		// Initialization state is captured before base.Awake. Only the call that actually
		// initializes the singleton marks this object to survive scene loads, and later duplicates
		// do not.
		bool wasInitialized = SingletonMonoBehaviour<TutorialManager>.IsInitialized;
		base.Awake();
		if (!wasInitialized && SingletonMonoBehaviour<TutorialManager>.IsInitialized)
		{
			UnityEngine.Object.DontDestroyOnLoad(this);
		}
	}

	/// <summary>
	/// ボタン設定。あくまで先頭
	/// </summary>
	/// <param name="obj"></param>
	/// <param name="parentTransform"></param>
	/// <param name="size"></param>
	private void HighlightTarget(object obj, Transform parentTransform = null, PopupSize size = PopupSize.Small)
	{
		// The "as" cast yields null when args holds anything other than a GameObject.
		GameObject target = obj as GameObject;
		creditObject = target;
		SpawnHighlightEffect2(target, parentTransform, size);
		SetObjectTouch(target);
	}

	private static void RunTutorialProcessNow()
	{
		TutorialProcessRun();
	}

	private void ShowSkinshipResultDesc()
	{
		SetFirstProgress(TutorialProgress.SkinshipResultMapDesc, null, true);
	}

	private void HighlightMiddleTarget(object[] args)
	{
		ShowPopupEffect(args[1], null, PopupSize.Middle);
		HideScreenOverlay();
		// The middle-size popup effect is shown and the overlay hidden; ShowStartPopup is the
		// action handed to the binding iterator.
		StartCoroutine(CreateButtonBindingIterator(args[1], ShowStartPopup));
	}

	private void ShowSkinshipMenuStart()
	{
		SetFirstProgress(TutorialProgress.SkinshipMenuStart, null, true);
		SetFirstProgress(TutorialProgress.SkinshipMenuStartDesc, null, true);
	}

	/// <summary>
	/// タッチガードを残してメインメニューへ
	/// </summary>
	private void FadeOutToMainMenu()
	{
		ShowTouchGuard();
		// Inside the fade callback, CreditDesc is recorded before the main menu scene loads with
		// open_menu set to the main menu.
		ScreenManager.FadeOut(() =>
		{
			SetFirstProgress(TutorialProgress.CreditDesc, null, true);
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["open_menu"] = SceneId.MainMenu;
			UnitySceneManager.LoadScene(AppState.MainMenu, dictionary, false);
		});
	}

	/// <summary>
	/// 指定があればフェードしてから遷移
	/// </summary>
	/// <param name="postKey">引っ張る値</param>
	/// <param name="DestStrings">配置シーン名</param>
	private void RunConditionalStep(int postKey, SceneId DestStrings, Dictionary<string, object> dictionary, object[] DestStringToTarget)
	{
		ConditionalFadeContext context = new ConditionalFadeContext();
		context.ArgInt = postKey;
		context.ArgValue = DestStrings;
		context.ArgMap = dictionary;
		bool fadeOut = false;
		// Only the first element is read, parsed from its string form. For ["true"] the scene
		// loads after a fade. For null or empty it loads at once. Text other than true/false makes
		// bool.Parse throw.
		if (!ArrayUtility.IsNullOrEmpty(DestStringToTarget))
		{
			fadeOut = bool.Parse(DestStringToTarget[0].ToString());
		}

		// A null map is replaced so LoadDownloadScene always receives a dictionary.
		if (context.ArgMap == null)
		{
			context.ArgMap = new Dictionary<string, object>();
		}
		Action action = context.LoadDownloadScene;
		if (fadeOut)
		{
			ScreenManager.FadeOut(action);
		}
		else
		{
			action();
		}
	}

	private static void ReturnToTutorialProcess()
	{
		TutorialProcessRun();
	}

	private void HighlightSmallAndPlay(object[] args)
	{
		HighlightTarget(args[0], null, PopupSize.Small);
		ShowTouchGuard();
		// The nested callbacks play sound effect 2, show the step popup, then record progress
		// 203001 with a delegate that reruns the tutorial process.
		StartCoroutine(CreateButtonBindingIterator(args[0], () =>
		{
			SoundManager.PlaySE(2u, false);
			ShowStepPopup(() =>
			{
				if (cachedStartAction == null)
				{
					cachedStartAction = RunTutorialProcessAgain;
				}
				SetFirstProgress((TutorialProgress)203001, cachedStartAction, false);
			});
		}));
	}

	public static void TutorialProcessRun()
	{
		// The parameterless form forwards null to the overload that takes an argument.
		TutorialProcessRun(null);
	}

	private void RunStoryChapterSelect(object[] args)
	{
		BubbleShowHandlers handlers = new BubbleShowHandlers();
		handlers.Arguments = args;
		handlers.Owner = this;
		// The popup callback is registered before StoryChapterSelect progress is recorded.
		ShowStepPopup(handlers.ShowPrimaryBubbleSmallItem0OnItem0);
		SetFirstProgress(TutorialProgress.StoryChapterSelect, null, true);
	}

	public void LoadExtendedChapterState(int progress, bool[] steps, bool missionEnded)
	{
		currentProgress = progress;
		completedSteps = steps;
		isMissionEnded = missionEnded;
		if (completedSteps == null)
		{
			completedSteps = new bool[72];
		}
	}

	private static void RunTutorialProcessAgain()
	{
		TutorialProcessRun();
	}

	/// <summary>
	/// 連番のテキストを取得
	/// </summary>
	/// <param name="APIKey"></param>
	/// <returns></returns>
	private string[] LoadNumberedStrings(string APIKey)
	{
		List<string> list = new List<string>();
		// Keys are numbered from 1. For "intro" with intro_1 and intro_2 present and intro_3
		// missing, the result holds two strings. A missing intro_1 gives an empty array, and any
		// gap ends the scan.
		string keyPrefix = APIKey + "_";
		int i = 1;
		while (true)
		{
			string line = TextLocalizer.GetText(keyPrefix + i.ToString(), string.Empty);
			if (string.IsNullOrEmpty(line))
			{
				break;
			}
			list.Add(line);
			i++;
		}
		return list.ToArray();
	}

	private sealed partial class ButtonBindingIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal object sourceObject;
		internal GameObject buttonObject;
		internal Button button;
		internal Action onComplete;
		internal object currentValue;
		internal bool skipFlag;
		internal int stateIndex;
		private ButtonClickRelay actionClosure;

		/// <summary>
		/// Returns whatever the iterator last stored in currentValue.
		/// </summary>
		object IEnumerator<object>.Current
		{
			get
			{
				return currentValue;
			}
		}

		public void Reset()
		{
			// Reset is not supported; build a new iterator through CreateButtonBindingIterator
			// instead.
			throw new NotSupportedException();
		}
	}
}
