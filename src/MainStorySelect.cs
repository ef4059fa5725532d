/*
 * Shows a main story selection menu with one page per army, paged by flicks or army icons. Init
 * starts a coroutine that fetches the story list and loads the shared page item. It then builds
 * the page roots, opens the page from "select_army_id" or the last army used, and fades in. Each
 * page change goes through OnArmyShift, which moves the single page item under the new page root,
 * refreshes the icons and plays that army's BGM. Clicking an unlocked story sends a
 * story/selectMain request, then fades out and loads the story scene; a locked story runs the
 * unlock flow instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class MainStorySelect : BaseMenu
{
	[Header("--軍ページ")]
	[SerializeField]
	PagingGrid m_ArmyPage;
	[Header("--軍ページグリッドの親")]
	[SerializeField]
	Transform m_ArmyPageGridRoot;
	[Header("--軍ページ項目")]
	[SerializeField]
	ArmyPageItem m_PageItem;
	[Header("--軍アイコンのグループ")]
	[SerializeField]
	MenuButtonGroup m_ArmyIconGroup;
	/// <summary>
	/// Filled once in PageInit from the grid root's children and indexed by page index, so page
	/// order must match child order.
	/// </summary>
	Transform[] m_PageRoots;
	/// <summary>
	/// The page last shown; MovePage and OnArmyShift compare against it to skip redundant
	/// refreshes.
	/// </summary>
	int m_PrevPageIndex;
	UtilImageOnOff[] m_ArmyIcons;
	StorySelectItem m_SelectStory;
	/// <summary>
	/// A 1-based army ID that is static, so it outlives this menu and is the default for
	/// "select_army_id" the next time it opens.
	/// </summary>
	static int s_LastArmyID = 1;

	//-------------------------------------------------------------------------

	void Start()
	{
		//--軍アイコンの初期化
		m_ArmyIconGroup.onClickEvent += this.OnClickArmyIcon;
	}

	//-------------------------------------------------------------------------

	void OnDestroy()
	{
		// Drops the story list cache that InitCoroutine fills through StoryListRequester.
		StoryListRequester.DeleteCache();
	}

	//-------------------------------------------------------------------------

	void Update()
	{
		// Flicks change pages only while input is enabled and the tutorial has ended.
		if (UserSession.IsInputEnabled() && !TutorialManager.IsNotEnded)
		{
			var flick_dir = InputManager.GetFlickDir(0);
			switch (flick_dir)
			{
				// A left flick moves to the next page (+1) and a right flick moves to the previous
				// one (-1).
				case SwipeInput.Direction.Left:
					//--戻る
					this.ShiftPage(1);
					break;
				case SwipeInput.Direction.Right:
					//--進む
					this.ShiftPage(-1);
					break;
				default:
					break;
			}
		}
	}

	//--クリックしたストーリー
	void OnClickStory(StorySelectItem storyItem)
	{
		SoundManager.PlaySE(2u, false);

		if (storyItem.isUnlocked)
		{
			//--ストーリー開始
			this.StartStory(storyItem);
		}
		else
		{
			//--解放ダイアログを表示する

			if (TutorialManager.IsNotEnded)
			{
				// During the tutorial, the first story item is handed to the tutorial process
				// before the unlock flow starts.
				TutorialManager.TutorialProcessRun(m_PageItem.chapterGroup.storyGroup.Items[0].gameObject);
			}

			// After the unlock, the tutorial path opens the story directly and advances the
			// tutorial. Unlock then runs UpdatePage so the page reflects the new state.
			StartCoroutine(StoryUnlockFlow.UnlockStoryRoutine(storyItem.mainStory.UnionId, storyItem.storyData.MainStoryId, () => {
				if (TutorialManager.IsNotEnded)
				{
					storyItem.storyData.OpenStory();
					TutorialManager.TutorialProcessRun();
				}
				storyItem.Unlock(m_PageItem.UpdatePage);
			}));
		}
	}

	//--ストーリー開始
	void StartStory(StorySelectItem storyItem)
	{
		// For example, page index 2 is stored as army ID 3, and InitCoroutine turns it back into
		// index 2.
		s_LastArmyID = m_ArmyPage.CurrentPage + 1;
		m_SelectStory = storyItem;
		ReqStartStory(storyItem.mainStory.UnionId, storyItem.storyData.MainStoryId, this.OnSuccessStartStory);
	}
	//--ストーリーの開始
	static CustomYieldInstruction ReqStartStory(uint mstUnionID, uint mstMainStoryID, System.Action<object> onSuccess)
	{
		// Both callbacks capture and clear isLoading, so the returned WaitWhile finishes on either
		// success or failure.
		var isLoading = true;
		ScreenManager.isRetryDialogNoWait = true;

		var hash = new Hashtable();
		hash["userID"] = UserSession.UserId;
		hash["mstUnionID"] = mstUnionID;
		hash["mstMainStoryID"] = mstMainStoryID;
		hash["masterVersion"] = UserSession.MasterVersion;

		Api.Request("story/selectMain", hash,
			(response) =>
			{
				isLoading = false;
				ScreenManager.isRetryDialogNoWait = false;
				onSuccess(response);
			},
			() =>
			{
				//--リクエスト中のフラグ
				isLoading = false;
				ScreenManager.isRetryDialogNoWait = false;
				return null;
			});
		return new WaitWhile(() => { return isLoading; });
	}

	void OnSuccessStartStory(object result)
	{
		// Reads the script name, the first-clear rewards and the voice download data from the
		// response.
		var reply = new DataReader(result);
		var scriptName = reply.GetValue<string>("scriptName");
		var rewards = reply.GetObjectList<RewardPresentEntry>("rewardDataList", null);
		var voiceList = new ScreenData(reply.GetValue<object>("voiceDownloadData"));

		ScreenManager.FadeOut(
			() =>
			{
				this.MoveADV(scriptName, rewards, voiceList);
			});
	}

	//--ADVに遷移する。
	void MoveADV(string scriptName, List<RewardPresentEntry> rewards, ScreenData voiceList)
	{
		SoundManager.StopBGM(false);

		var hash = new Dictionary<string, object>();
		hash.Add("story_name", scriptName);
		hash.Add("type", StoryScene.StoryCategory.MAIN);
		hash.Add("back_menu", SceneId.MainStorySelect);
		hash.Add("first_rewards", rewards);
		// Relies on m_SelectStory, which StartStory set before sending the request.
		hash.Add("story_id", m_SelectStory.chapterItem.chapterData.ChapterId);
		hash.Add("id", m_SelectStory.mainStory.UnionId);
		// When the check reports true, the same hash is passed through the voice download scene;
		// otherwise the story scene loads directly.
		VoiceDataManager.CheckVoiceAvailable(voiceList, (bResult) =>
		{
			if (bResult)
			{
				VoiceDataManager.OpenDownloadScene(voiceList, AppState.Story, hash);
			}
			else
			{
				UnitySceneManager.LoadScene(AppState.Story, hash, true);
			}
		});
	}

	//--クリックした軍アイコン
	void OnClickArmyIcon(int index)
	{
		// Clicks are ignored while the scroll animation runs or when the icon belongs to the
		// current page.
		if (m_PageItem.isScrollEffecting)
		{
			return;
		}

		if (m_ArmyPage.CurrentPage == index)
		{
			return;
		}
		SoundManager.PlaySE(1u, false);

		this.MovePage(index);
	}

	//--軍ページ変更
	void MovePage(int index)
	{
		// For example, with PageCount 4 an index of 7 is clamped to 3.
		index = Mathf.Clamp(index, 0, m_ArmyPage.PageCount - 1);
		//--前のページと同じかチェック
		if (m_PrevPageIndex == index)
			return;

		m_ArmyPage.MovePage(index);
		this.OnArmyShift();
	}

	//--軍ページをシフトさせる。
	public void ShiftPage(int direction)
	{
		// The sound plays only if the grid actually moved. OnArmyShift is still called, and it
		// returns early when the page is unchanged.
		m_ArmyPage.ShiftPage(direction);
		if (m_PrevPageIndex != m_ArmyPage.CurrentPage)
		{
			SoundManager.PlaySE(4u, false);
		}
		this.OnArmyShift();
	}

	//--軍ページの変更時の処理
	void OnArmyShift()
	{
		var index = m_ArmyPage.CurrentPage;
		// The army ID is stored before the early return, so it is updated even when the page did
		// not change.
		s_LastArmyID = index + 1;

		//--前のページと同じかチェック
		if (m_PrevPageIndex == index)
			return;

		m_PageItem.ScrollPage(index, m_PageRoots[index]);
		this.UpdateArmyIcons();
		m_PrevPageIndex = index;
		this.PlayArmyBGM(index);
	}

	//--軍アイコンの更新
	void UpdateArmyIcons()
	{
		for (int i = 0; i < m_ArmyIcons.Length; i++)
		{
			// Only the current page's icon is lit, and its button is disabled so it cannot be
			// clicked again.
			m_ArmyIcons[i].ImageSet(i == m_ArmyPage.CurrentPage);
		}

		for (int i = 0; i < m_ArmyIconGroup.contentsCount; i++)
		{
			m_ArmyIconGroup.GetContent(i).button.enabled = (i != m_ArmyPage.CurrentPage);
		}
	}

	//--戻る
	protected override void OnBack()
	{
		base.OnBack();

		//--前のシーンに戻る
		ScreenManager.FadeOut(() =>
			{
				UnitySceneManager.LoadMenu(SceneId.ArmySelect, null, false);
			});

	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);

		CommonUI.ShowTitle(CommonUI.ContentCategory.Story, TextLocalizer.GetText(HelpTextKind.Menu, "mainstory_menu_title", string.Empty));
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutC);
		CommonUI.ShowHome();

		StartCoroutine(this.InitCoroutine(hash));
	}

	IEnumerator InitCoroutine(Dictionary<string, object> hash)
	{
		// Converts the 1-based army ID into a page index; with no key and the default ID 1, the
		// index is 0.
		var armyIndex = ParamReader.GetOrDefault<int>(hash, "select_army_id", s_LastArmyID) - 1;

		//--リクエスト
		yield return StoryListRequester.GetCacheOrRunAPI(0, null, null);
		//--ストーリーデータを読み込む。
		yield return m_PageItem.Load();

		//--軍ボタンを初期化する
		if (m_ArmyIcons == null)
		{
			m_ArmyIcons = m_ArmyIconGroup.GetComponentsInChildren<UtilImageOnOff>();
		}

		this.PageInit(armyIndex);
		this.UpdateArmyIcons();
		yield return new WaitForSeconds(0.5f);		//--メニューのフェードインを見やすくするため

		//--フェードイン
		ScreenManager.FadeIn(() =>
			{
				if (TutorialManager.IsNotEnded)
				{
					TutorialManager.TutorialProcessRun(m_PageItem.chapterGroup.storyGroup.Items[0].gameObject);
				}
			});
	}

	//--ページを初期化する
	void PageInit(int armyIndex)
	{
		if (m_PageRoots == null)
		{
			m_PageRoots = new Transform[m_ArmyPageGridRoot.childCount];
			for (int i = 0; i < m_ArmyPageGridRoot.childCount; i++)
			{
				m_PageRoots[i] = m_ArmyPageGridRoot.GetChild(i);
			}
		}

		var idx = armyIndex;

		m_ArmyPage.SetPage(idx);
		// Moves the shared page item under the chosen page root, keeping its local transform
		// because worldPositionStays is false.
		m_PageItem.transform.SetParent(m_PageRoots[idx].transform, false);
		m_PageItem.Init(idx, this.OnClickStory);
		m_PrevPageIndex = idx;
		this.PlayArmyBGM(armyIndex);
	}

	//--軍ごとにBGMを再生する
	void PlayArmyBGM(int index)
	{
		// The BGM IDs for each army must be consecutive, starting at ADVOda for index 0.
		SoundManager.PlayBGM(BuildConfig.SceneId.ADVOda + index);
	}
}
