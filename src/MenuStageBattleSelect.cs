/*
 * Drives the battle-select menu. It fetches the quest list from the server and shows chapters and
 * areas, then takes the player through support selection and troop selection. After that it
 * requests battle generation and loads the battle scene. Init picks its path from the incoming
 * hash: tutorial, back from a card status view, back from unit edit, or normal entry. ApiSucsess
 * then sends the player to an event menu, shows an empty-list message, or builds the selection
 * group. dispType records the step on screen so OnBack can step back, and battle replies that
 * carry a resume id go through a popup and a bounded counter first.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class MenuStageBattleSelect : BaseMenu
{
	[SerializeField]
	private BattleSelectGroup m_BattleSelectGroup;
	
	[SerializeField]
	private PopupTroopSelect m_PopupTroopSelect;

	/// <summary>
	/// ボタンを押して直接レイドの編成画面に飛べる
	/// </summary>
	[Header("--レイドボス出現中ボタン")] [SerializeField]
	private GameObject m_RaidButton;

	[SerializeField]
	private UtilScrollRectSe m_ScrollSe;
	
	/// <summary>
	/// Target for tutorial highlighting in ApiSucsess and OnSelectQuest.
	/// </summary>
	[SerializeField]
	private GameObject m_FirstQuestButton;

	/// <summary>
	/// Tutorial highlight target once a support has been chosen.
	/// </summary>
	[SerializeField]
	private GameObject m_GoBattleButton;

	[SerializeField]
	private ScrollRect m_ScrollRect;

    /// <summary>
    /// Records which selection step is on screen; OnSelectQuest and OnSelectSupport advance it, and
    /// OnBack reads it to decide how far to step back.
    /// </summary>
    enum DisplayStage
    {
		SelectStage,
		SelectHelp,
		SelectTroop
    }

	private DisplayStage dispType;

	/// <summary>
	/// Chapters from the last quest-list reply; the indexes given to OnSelectQuest and
	/// OnSelectAreaDetail are positions in this list and in each chapter's Areas.
	/// </summary>
	List<QuestChapter> m_questList = new List<QuestChapter>();
    QuestChapter m_SelectQuest;
	GameRecord m_SelectArea;
	FriendProfile m_SelectSupport;
	/// <summary>
	/// Zero-based deck index; GoBattle sends it plus one as deckID and reads the deck's cards by
	/// this index.
	/// </summary>
	int m_SelectDeckNum;
	int m_SelectAreaNum;

	/// <summary>
	/// Support-selection popup created by OnSelectQuest through PopupManager; several exits destroy
	/// its object, and OnBack clears the reference after closing it.
	/// </summary>
	PopupHelpSelect m_heloPop;
	BuildConfig.QuestCategory m_eBattleType;
	BuildConfig.BattleType m_MstEventType;

	// バトル画面から戻ってきた時の自動フロー回数制御
	int m_CheckBattleReturnCnt;
	/// <summary>
	/// Limit for m_CheckBattleReturnCnt. GoBattle resets the count to zero and CheckBattleReturn
	/// adds one per resume reply, so the sixth resume reply in a row exceeds this value and the
	/// flow stops.
	/// </summary>
	int CHECK_BATTLE_RETURN_MAX = 5;

	/// <summary>
	/// Area id passed in as area_id; GetOldBannerNum uses it to open the chapter the player came
	/// from.
	/// </summary>
	uint m_OldAreaNum = 0;
	/// <summary>
	/// Static, so it outlives this menu object: GoBattle sets it before leaving for battle, and
	/// when the menu is built again GetOldBannerNum reads it to open the last chapter instead of
	/// searching.
	/// </summary>
	static bool s_IsLatestAfter = false;

	//BACK用データ
	SceneId m_BackMenu;
	Dictionary<string, object> m_BackData;
    // --------------------------
    // デストロイ
    // --------------------------
    void OnDestroy()
    {
        // The popup is created by PopupManager rather than held under this object, so its object
        // is destroyed explicitly here.
        if (m_heloPop != null) Destroy(m_heloPop.gameObject);
    }
	// --------------------------
	// メニュー固有処理
	// --------------------------
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		CommonUI.Show(CommonUI.PageKind.Battle);
		CommonUI.HideTerop();
		CommonUI.ShowHome();		

		// The tutorial path uses its own quest-list endpoint and forces the Normal category,
		// ignoring any type in the hash.
		if (TutorialManager.IsNotEnded)
		{
			m_eBattleType = BuildConfig.QuestCategory.Normal;
			dispType = DisplayStage.SelectStage;

			Api.Request("tutorial/questList", null, (result) =>
			{
				StartCoroutine(ApiSucsess(result));
			});
		}
		else if (hash.ContainsKey("cardStatus"))
		{
			// Returning from a card status view requests no quest list; it only fades in and, when
			// the back data carries helpTransition, reshows the support popup.
			ScreenManager.FadeIn(()=>{
				ScreenManager.IsBlackIn = false;
			});

			if (hash.ContainsKey("backData"))
			{
				var backData = (Dictionary<string, object>)hash["backData"];
				if (backData.ContainsKey("helpTransition"))
				{
					m_heloPop.gameObject.SetActive(true);
				}
			}
		}
		// 部隊編成から戻ってきた
		else if (hash.ContainsKey("unitedit"))
		{
			// Back from unit edit: the troop popup is rebuilt from the current area, support and
			// the session deck list, so troop selection is shown again; the last callback
			// redisplays the popup.
			m_PopupTroopSelect.Init(m_SelectAreaNum, m_SelectArea, UserSession.DeckList,
				m_SelectSupport, OnGoBattle, () =>
			{
                // トループセレクトからヘルプセレクトへ
                m_heloPop.gameObject.SetActive(true);
            }, OnGoUnitEdit, OnAutoEdit, () =>
			{
                m_PopupTroopSelect.Disp();
            });

			ScreenManager.FadeIn(()=>{
				ScreenManager.IsBlackIn = false;
			});
		}
		else
		{
			m_PopupTroopSelect.gameObject.SetActive(false);

			// Normal entry reads the category and the area to return to, defaulting to Normal and
			// 0; an area id of 0 makes GetOldBannerNum fall back to the last chapter.
			m_eBattleType = ParamReader.GetValue<BuildConfig.QuestCategory>(hash, "type", BuildConfig.QuestCategory.Normal);
			m_OldAreaNum = ParamReader.GetValue<uint>(hash, "area_id", 0u);

			dispType = DisplayStage.SelectStage;

			if (m_eBattleType == BuildConfig.QuestCategory.Special)
				TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.ProgressStepInfo.BattleSpecialQuest);

			// エリアリストAPI
			var getParam = new Hashtable();
			getParam["questListType"] = (int)m_eBattleType;
			Api.Request("battle/questList", getParam, (result) =>
			{
				StartCoroutine(ApiSucsess(result));
			});
		}

		// Scroll sound stays off until the fade-in at the end of ApiSucsess turns it on again.
		m_ScrollSe.ScrollEnabled = false;
		
		switch (m_eBattleType)
		{
			case BuildConfig.QuestCategory.Normal:
			case BuildConfig.QuestCategory.Event:
				CommonUI.ShowTitle(CommonUI.ContentCategory.Battle, "バトル選択");	
				break;
			case BuildConfig.QuestCategory.Special:
				CommonUI.ShowTitle(CommonUI.ContentCategory.Battle, "バトル選択");
				break;
		}
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);

		// Destination and payload for the SelectStage branch of OnBack; the defaults return to the
		// battle-select scene with no data.
		m_BackMenu = ParamReader.GetValue<SceneId>(hash, "back_menu", SceneId.MenuBattleSelect);
		m_BackData = ParamReader.GetValue<Dictionary<string, object>>(hash, "back_data", null);
    }
	
	/// <summary>
	/// Coroutine run on each quest-list reply. An eventID in the reply takes precedence over the
	/// quest list: eventType 3 and 4 load their event menus, and any other event type loads
	/// nothing.
	/// </summary>
	IEnumerator ApiSucsess(object result)
	{
		var resultHash = new DataReader(result);
		m_questList = resultHash.GetObjectList<QuestChapter>("questList", null);
		
		/// レイドボス出現中か
		var appearBossFlg = resultHash.ReadBoolFlagC("appearBossFlg");
		m_RaidButton.SetActive(appearBossFlg);
		
		m_MstEventType = resultHash.GetValue<BuildConfig.BattleType>("questType");

		// イベント画面に遷移
		if (resultHash.HasDataKey("eventID"))
		{
			var backData = new Dictionary<string, object>();
			backData.Add("id", resultHash.GetValue<uint>("eventID"));
			var eventType = resultHash.GetValue<int>("eventType");
			switch (eventType)
			{
				// Raidバトル
				case 3:
					UnitySceneManager.LoadMenu(SceneId.MenuCoopMain, backData, true);
					break;
				// ユニオンバトル
				case 4:
					// Only the union battle menu is given this menu as its return target.
					backData.Add("back_menu", SceneId.MenuBattleSelect);
					UnitySceneManager.LoadMenu(SceneId.UnionBattleMainMenu, backData, true);
					break;
			}
		}
		//********************************************************
		//　クエストリストがない場合
		//********************************************************
		else if (m_questList == null || m_questList.Count == 0)
		{
			// Clears the black-in flag so the message is visible; closing it sends the player to
			// the main menu.
			ScreenManager.IsBlackIn = false;
			var title = "注意";
            var body = "クエストがありません。\n再度入りなおしてください。";
			PopupManager.ShowMessage(title, body,
				(close) =>
				{
					UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
					close();
				}, null);
		}
		else
		{
			// The group calls OnSelectQuest and OnSelectAreaDetail, each with a chapter index and
			// an area index.
			m_BattleSelectGroup.Init(OnSelectQuest, m_questList, OnSelectAreaDetail);

			// Waits one frame after building the group before positioning the list on the
			// remembered chapter.
			yield return null;

			//スクロールを遷移したエリアにあわせる。
			yield return StartCoroutine(m_BattleSelectGroup.InitOpenStage(GetOldBannerNum(m_OldAreaNum)));

			//　全体表示を行う
			ScreenManager.FadeIn(()=>{
				m_ScrollSe.ScrollEnabled = true;
				
				// In the tutorial the first quest button is highlighted and manual scrolling is
				// switched off.
				if (TutorialManager.IsNotEnded)
				{
					TutorialManager.TutorialProcessRun(m_FirstQuestButton);
					m_ScrollRect.enabled = false;
				}
				
				if (m_eBattleType == BuildConfig.QuestCategory.Special)
					TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.BattleSpecialQuest, null);
			});
		}
	}
	//********************************************************

	//********************************************************
	//　クエスト選択
	//********************************************************
	public void OnSelectQuest(int questNum, int areaNum)
	{
		if(TutorialManager.IsNotEnded){TutorialManager.TutorialProcessRun(m_FirstQuestButton);}
		
		// Stores the choice for later steps; m_SelectAreaNum and m_SelectArea feed the troop popup
		// and GoBattle.
		m_SelectQuest = m_questList[questNum];
		m_SelectArea = m_SelectQuest.Areas[areaNum];
		m_SelectAreaNum = areaNum;
			
		// サポートセレクト表示
		dispType = DisplayStage.SelectHelp;
		m_BattleSelectGroup.gameObject.SetActive(false);
		// The popup calls OnSelectSupport when a support is picked and OnBack on cancel.
		m_heloPop = PopupManager.ShowPopupHelpSelect((int)m_MstEventType, OnSelectSupport, OnBack);
	}
	//********************************************************
	//　サポート選択
	//********************************************************
	public void OnSelectSupport(FriendProfile help)
	{
		m_SelectSupport = help;

		// 部隊セレクト表示
		dispType = DisplayStage.SelectTroop;

		// During the tutorial a null handler is pushed for the back key, otherwise OnBack.
		InputManager.BackKeyEventPush(TutorialManager.IsNotEnded ? null : (Action) OnBack);

		m_PopupTroopSelect.gameObject.SetActive(true);
		// Callbacks in order: start battle with a deck index, return to the support popup, open
		// unit edit, auto edit, and a last one that unlocks the back key and shows the popup.
		m_PopupTroopSelect.Init(m_SelectAreaNum, m_SelectArea, UserSession.DeckList, m_SelectSupport, OnGoBattle, () =>
		{
            // トループセレクトからヘルプセレクトへ
            m_heloPop.gameObject.SetActive(true);
        }, OnGoUnitEdit, OnAutoEdit, () =>
		{
			InputManager.BackKeyEventLock(false);
            m_PopupTroopSelect.Disp();
        });
		
		if(TutorialManager.IsNotEnded){TutorialManager.TutorialProcessRun(m_GoBattleButton);}
	}
	//********************************************************
	//　バトル出発
	//********************************************************
	public void OnGoBattle(int num)
	{
		ScreenManager.IsBlackIn = true;

		GoBattle(num);
	}

	private void GoBattle(int num)
	{
		m_SelectDeckNum = num;

        SoundManager.UninstallStoryVoice();
        SoundManager.InstallStoryVoice(string.Format("ElnotecBV_{0}", "00"), null);
        SoundManager.SetVolume();

		// Resets the resume counter so each departure gets the full allowance.
		m_CheckBattleReturnCnt = 0;

		var param = new Hashtable();
		param["userID"] = UserSession.UserId;
		param["areaID"] = m_SelectArea.AreaId;
		// The server's deck id is one-based.
		param["deckID"] = m_SelectDeckNum + 1;
		param["helpUserID"] = m_SelectSupport.UserId;
		param["helpCardID"] = m_SelectSupport.CardId;
		
		// One mstCardID key per slot up to BuildConfig.RetryLimit, starting at mstCardID1; slots
		// past the deck's card count are sent as 0. With three cards and a limit of five,
		// mstCardID4 and mstCardID5 carry 0.
		for (int i = 0; i < BuildConfig.RetryLimit; ++i)
		{
			uint cardId = UserSession.DeckList[m_SelectDeckNum].CardIds.Count > i ? UserSession.DeckList[m_SelectDeckNum].CardIds[i] : 0u;
			param["mstCardID" + (i + 1)] = cardId;
		}
		
		param["questListType"] = (int) m_eBattleType;


        // 選択エリアが最終エリアか
		s_IsLatestAfter = (m_questList[m_questList.Count - 1].Areas[m_questList[m_questList.Count - 1].Areas.Count - 1].AreaId ==
						   m_SelectArea.AreaId);

		var url = TutorialManager.IsNotEnded ? "tutorial/battleGenerator" : "battle/generator";
		Api.Request(url, param, (result) =>
		{
			StartCoroutine(BattleAPISucsess(result));
		}, null, true);
	}

	/// <summary>
	/// Handles the battle-generation reply. A reply with a resume id is handed to a popup;
	/// otherwise BP is deducted unless free, a voice line plays, and after 0.8 seconds the screen
	/// fades and the battle scene loads with the reply and area id.
	/// </summary>
	IEnumerator BattleAPISucsess(object result)
	{
		// バトル画面から帰ってきた時の、再取得系であるか
		var isReturn = CheckBattleReturn(result);
		if (!isReturn)
		{
			// Reached when CheckBattleReturn returned false because the resume count went over the
			// limit; nothing more is done with that reply.
			if (m_CheckBattleReturnCnt > CHECK_BATTLE_RETURN_MAX)
			{
				yield break;
			}

            TutorialManager.TutorialProcessRun();

			// BP消費処理
			if (!UserSession.IsBpFree)
			{
				UserSession.CurrentBp -= m_SelectArea.BpUsed;
				CommonUI.AddBP(-m_SelectArea.BpUsed, 0.5f);
			}

			// 戦闘前セリフ
            var characterData = MasterTable<CardMaster>.Lookup(UserSession.DeckList[m_SelectDeckNum].CardIds[0].ToString());
            UtilBattle.PlayVoice(BattleConfig.VoiceCue.GoBattle, characterData.CharaId, null);

            yield return new WaitForSeconds(0.8f);

            var backData = new Dictionary<string, object>();
			backData.Add("battleData", result);
			backData.Add("areaID", m_SelectArea.AreaId);
			ScreenManager.FadeOut(()=>{
                CommonUI.Hide();
				UnitySceneManager.LoadScene(AppState.Battle, backData, true);
            });

			// The popup is held outside this menu, so it is destroyed before the scene changes.
			if (m_heloPop != null)
			{
				Destroy(m_heloPop.gameObject);
			}
		}
		
		// Tracking sits outside the branch, so it runs for resume and normal replies alike.
		AppsFlyerTracker.TrackPurchaseCurrency(AppsFlyerTracker.TrackedEvent.af_stage_archieved, m_SelectArea.AreaId.ToString());
	}

	/// <summary>
	/// Returns true only when the reply has a non-zero battleComeBackID and the resume count is
	/// still within the limit; in that case the resume popup opens with BattleReturn as its
	/// callback.
	/// </summary>
	private bool CheckBattleReturn(object result)
	{
		var isReturn = false;

		var retHash = new DataReader(result);
		var battleComeBackID = retHash.GetValue<uint>("battleComeBackID");
		if (battleComeBackID != 0)
		{
			isReturn = true;

			m_CheckBattleReturnCnt++;
			if (m_CheckBattleReturnCnt > CHECK_BATTLE_RETURN_MAX)
			{
				return false;
			}

			TextKeys2.ShowResumeBattlePopup(battleComeBackID, BattleReturn, null);
		}

		return isReturn;
	}

	/// <summary>
	/// Called from the resume popup. Id 1 feeds the result back into BattleAPISucsess, which checks
	/// it again and counts toward the limit; other ids are cast to a battle mode that chooses the
	/// key for the data handed to the battle scene.
	/// </summary>
	void BattleReturn(uint battleComeBackID, object result)
	{
		//******************
		// リプレイ
		if (battleComeBackID == 1u)
		{
			StartCoroutine(BattleAPISucsess(result));
			return;
		}
		
		//******************
		// PVP・その他
		//******************
		var markStr = string.Empty;
		switch ((BuildConfig.BattleMode)battleComeBackID)
		{
			case BuildConfig.BattleMode.PvP:
				markStr = "pvpBattleData";
				break;
			case BuildConfig.BattleMode.Coop:
				markStr = "coopBattleData";
				break;
		}
		
		var stateLoadHash = new Dictionary<string, object>();
		stateLoadHash.Add(markStr, result);
		
		ScreenManager.FadeOut(() =>
		{
            CommonUI.Hide();
			UnitySceneManager.LoadScene(AppState.Battle, stateLoadHash, true);
        });
		
		if (m_heloPop != null)
		{
			Destroy(m_heloPop.gameObject);
		}
	}
	//********************************************************
	// 戻る
	//********************************************************
	protected override void OnBack()
	{
		// Steps back one stage: stage select locks the back key and leaves the menu, help select
		// closes the popup and shows the quest group again, and troop select hides the troop
		// popup.
		switch (dispType)
		{
			case DisplayStage.SelectStage:
					// ロビーに戻る
					InputManager.BackKeyEventLock(true);
					ScreenManager.IsBlackIn = true;
					ScreenManager.FadeOut(() =>
					{
						UnitySceneManager.LoadMenu(m_BackMenu, m_BackData, true);
					});
					return;
				
			case DisplayStage.SelectHelp:
				// サポートを選んでから、クエスト選択に戻る
				m_BattleSelectGroup.gameObject.SetActive(true);
				dispType = DisplayStage.SelectStage;
				if (m_heloPop != null)
				{
					m_heloPop.OnBack();
					m_heloPop = null;
				}
				return;
				
			case DisplayStage.SelectTroop:
				// 部隊を選んでから、サポート選択に戻る
				m_PopupTroopSelect.gameObject.SetActive(false);
                m_PopupTroopSelect.Hide();
                dispType = DisplayStage.SelectHelp;
				return;

		}
	}

	protected override void OnMoveTop()
	{
		base.OnMoveTop();
		if (m_heloPop != null)
		{
			Destroy(m_heloPop.gameObject);
		}
	}
	//********************************************************

	//********************************************************
	//　JoinRaid押下
	//********************************************************
	public void OnClickRaidButton()
	{
		SoundManager.PlaySE(2u, false);
		
		ScreenManager.IsBlackIn = true;
		ScreenManager.FadeOut(() =>
		{
			UnitySceneManager.LoadMenu(SceneId.MenuCoopRaid, null, true);
		});
	}

	//********************************************************
	//　エリア詳細表示
	//********************************************************
	public void OnSelectAreaDetail(int questNum, int areaNum)
	{
		// Unlike OnSelectQuest, this changes the selected quest and area but leaves
		// m_SelectAreaNum and dispType alone; it only opens the detail popup.
		m_SelectQuest = m_questList[questNum];
		m_SelectArea = m_SelectQuest.Areas[areaNum];
		
		PopupManager.ShowPopupAreaDetail(m_SelectArea);
	}
	//********************************************************

	//********************************************************
	//　部隊編成へ遷移
	//********************************************************
	public void OnGoUnitEdit()
	{
		SoundManager.PlaySE(2u, false);
		ScreenManager.IsBlackIn = true;
		
		var backData = new Dictionary<string, object>();
		backData.Add("back_menu", 11);
		ScreenManager.FadeOut(() =>
		{
			UnitySceneManager.LoadMenu(SceneId.UnitEdit, backData, false);
		});
	}
	//********************************************************

	//********************************************************
	//　部隊自動編成開始
	//********************************************************
	public void OnAutoEdit(int deckIndex)
	{
		Debug.Log("OnAutoEdit");
		// OnAutoEditEnd only logs the list it receives.
		PopupManager.ShowPopupAutoUnitEdit(OnAutoEditEnd);
	}
	
	public void OnAutoEditEnd(List<CardData4> cards)
	{
		Debug.Log("OnAutoEditEnd : " + cards);
	}
	//********************************************************
	
	//********************************************************
	// 区画ごとの位置取得
	//********************************************************
	private int GetOldBannerNum(uint _araeID)
	{
		int ret = m_questList.Count - 1;
		if (s_IsLatestAfter == false && _araeID != 0)
		{
			for (int i = 0; i < m_questList.Count; ++i)
			{
				for (int j = 0; j < m_questList[i].Areas.Count; ++j)
				{
					if (m_questList[i].Areas[j].AreaId == _araeID)
					{
						ret = i;
						break;
					}
				}
			}
		}

		return ret;
	}
	//********************************************************
}
