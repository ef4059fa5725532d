/*
 * Two coroutines build the union battle main menu from the top data they receive. Each wraps that
 * data in an EventDataSet kept in m_UnionBattleMenuData, then takes the first case that holds:
 * play a story, play event script lines, move to another scene, or fill in the menu UI. The UI
 * path waits for the key visual sprite to load, and for the banner once the event has started. It
 * then fills in the union details, reward item, ranking list and battle button, or starts the
 * tutorial when no union is selected. The sprite callbacks at the end place each loaded sprite on
 * its image and record its resource key in m_ResourceKeyList.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class UnionBattleMainMenu : BaseMenu
{
	/// <summary>
	/// Every yield break below skips the closing BGM, CommonUIInitialize and ScreenManager steps at
	/// the end. Those steps run only when topData is null or after the menu UI path.
	/// </summary>
	private IEnumerator SetupTopData(object topData)
	{
		// With null topData nothing is built, and control goes straight to the closing steps.
		if (topData != null)
		{
			m_UnionBattleMenuData = new EventDataSet(topData);
			if (m_UnionBattleMenuData != null)
			{
				// A nonzero story id takes priority over every other case. Story playback replaces
				// the menu, so the coroutine ends here.
				if (m_UnionBattleMenuData.StoryId != 0)
				{
					OPAndEDStoryPlay(m_UnionBattleMenuData.StoryId);
					yield break;
				}
				else
				{
					// Script playback needs one of the two checks to hold and at least one script
					// line. With an empty list the code goes on to the finish check instead of
					// ending.
					if (IsForeverAndCheating() || IsThanksAndResentment())
					{
						if (m_UnionBattleMenuData.ScriptLines.Count != 0)
						{
							EventADVPlaying(m_UnionBattleMenuData.ScriptLines, m_UnionBattleMenuData.Status, EventInfoData.MCGMEPNPPKB(), EventUserData.GetTimingPhase());
							yield break;
						}
					}
					if (IsForeverAndCheatingFinish())
					{
						Dictionary<string, object> sceneParams = new Dictionary<string, object>
						{
							["shop_price"] = EventInfoData.PCPDIFAEJAB(),
							["deviceCd"] = 5
						};
						ScreenManager.AAGADFMMIJK(true);
						// In state ML the menu scene loads at once. In any other state a different
						// scene load is handed to ScreenManager as a callback.
						if (ScreenManager.LDPFKFPJAJP == ScreenManager.ScreenState.ML)
						{
							UnitySceneManager.LoadMenu(SceneId.MenuLoveMainSub, sceneParams, false);
						}
						else
						{
							ScreenManager.NDKNKEFJJPH(() => UnitySceneManager.LoadMenu(SceneId.ArmySelect, sceneParams, true));
						}
						yield break;
					}
					else
					{
						m_EventPeriodLbl.text = EventInfoData.LJHILGANGKP();
						// A new list is created before any sprite load because each sprite
						// callback adds its resource key to it. Keys from an earlier run are
						// dropped here.
						m_ResourceKeyList = new List<ulong>();
						// Waiting on StartCoroutine makes the key visual finish loading before the
						// banner load and the UI steps below begin.
						yield return StartCoroutine(SpriteLoader.OKEOICOJANL(EventInfoData.GOGJLKHEIHG(), ApplyKeyVisualAnimated));
						if (IsEventStart())
						{
							// The banner loads only after the event has started. Before that the
							// banner image is left untouched.
							yield return StartCoroutine(SpriteLoader.BJMEPCBGKEA(EventInfoData.EEBMOAMIACA(), OnBannerLoadedWithoutFade));
						}
						// This runs before the union check, so the selected or unselected UI state
						// is applied in both outcomes.
						ChangeUnionSelectedUI();
						if (IsUnionSelected())
						{
							EventPeriodTypeUIChange();
							// Badges, crest, union name, points and reward are filled in only for
							// a joined user. The ranking list and battle button below are set
							// either way.
							if (IsJoinEvent())
							{
								m_UnionRankingRewardReceiveBadge.SetActive(EventUnionData.HPFIGCGFGHH());
								m_RewardListReceiveBadge.SetActive(EventUserData.GetUnionRewardFlag());
								UnionData unionData = MasterTable<UnionData>.Lookup(EventUnionData.ABPDKBBMEBN.ToString());
								// If the master table has no row for the user's union id, the
								// crest and the two union labels keep their earlier contents.
								if (unionData != null)
								{
									ImageHelper.SetAtlasSprite(m_CrestImg, UserSession.FNGOGCNNHOL(m_CrestAtlas, EventUnionData.ABPDKBBMEBN), true);
									m_CrestImg.color = UserSession.EJIKAGJLFBC(EventUnionData.ILKHGEICCBI());
									m_UserUnionNameLbl.text = string.Format(TextLocalizer.GetText(TextKeys.BOOGJHIJJEL, "com_btn_m_off_yellow"), unionData.ReadName());
									m_UserUnionPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.KGPHIHMNKBK, string.Empty), EventUnionData.KLLICMCOJBJ());
								}
								// Only two phase values set the period label. Any other phase
								// leaves its earlier text.
								switch (EventUserData.GetPhaseKind())
								{
								case default(ProfileData.TimingPhase):
									m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.AEPFMLENHOB, "card_frame_name/ca_name_0100101");
									break;
								case ProfileData.TimingPhase.AFTER:
									m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.APLJPCCFGMF, "first_rewards");
									break;
								}
								m_UserRaningGetPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.KGPHIHMNKBK, string.Empty), EventUserData.GetPointText());
								m_UserRaningNextPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.KGPHIHMNKBK, string.Empty), EventUserData.GetRewardText());
								// A zero amount only hides the template, and no reward item is
								// created. Otherwise a copy is made under m_RewardParentTra. The
								// coroutine then waits for the item load, whose callback fills
								// that copy.
								if (EventUserData.GetPresentAmount() != 0)
								{
									m_RewardItemPrefab.gameObject.SetActive(value: false);
									RewardItem rewardItem = Instantiate(m_RewardItemPrefab, m_RewardParentTra, worldPositionStays: false);
									yield return UserSession.LoadItemsByCount((BuildConfig.ItemCategory)EventUserData.PresentType, EventUserData.PresentValue, delegate(string name, ulong resourceKey, Sprite sprite)
									{
										rewardItem.MGHOOIJCOJL(name, resourceKey, sprite);
									});
								}
								else
								{
									m_RewardItemPrefab.gameObject.SetActive(value: false);
								}
							}
							// An empty list shows the waiting text here, while a non-empty list
							// hides it.
							if (EventUnionData.LAPLFJHFJAL().Count == 0)
							{
								m_UnionRankingWaitingTextObj.SetActive(value: true);
							}
							else
							{
								m_UnionRankingWaitingTextObj.SetActive(value: false);
								if (m_UnionRankingItemRootTra.childCount != 0)
								{
									// Destroy is deferred to the end of the frame, so childCount
									// stays the same during this loop. Starting at 0 queues every
									// child under the root for removal.
									for (int i = 0; i < m_UnionRankingItemRootTra.childCount; i++)
									{
										UnityEngine.Object.Destroy(m_UnionRankingItemRootTra.GetChild(i).gameObject);
									}
								}
								// The pool size comes from the count of the LOGHNMGMNHL list, and
								// each pooled item is filled by index. An entry whose union id has
								// no master table row leaves its pooled item without Init.
								ItemPool<UnionBattleRankingItem> rankingItems = new ItemPool<UnionBattleRankingItem>(m_UnionRankingItemPrefab, EventUnionData.LOGHNMGMNHL().Count, m_UnionRankingItemRootTra, false);
								for (int i = 0; i < rankingItems.Count; i++)
								{
									UnionData unionData = MasterTable<UnionData>.Lookup(EventUnionData.CNBNFNCDINN()[i].FMHHHCFBIBC().ToString());
									if (unionData != null)
									{
										rankingItems[i].Init(EventUnionData.BMHBNPAEKOI()[i].HOENPGENGHK(), unionData.ReadNameLabel(), EventUnionData.CNBNFNCDINN()[i].ABEANANEJNF());
									}
								}
							}
							// The rank label is set for every selected-union user, joined or not.
							m_UserRankingLbl.text = string.Format(TextLocalizer.GetText(TextKeys.DHGCBEJMMNC, "billing_untreated_finish_message"), EventUserData.GetRankLabel());
							if (IsEventStart())
							{
								// While battle is available the button goes to state 2 and the
								// blink starts, otherwise to state 1. Before the event starts it
								// shows state 0.
								if (EventUserData.GetEventBattleState())
								{
									m_EventBattleBtnMultiSwitch.EFBFMNDHAJE(2);
									m_ImgBlink.ICFKENICBKJ();
								}
								else
								{
									m_EventBattleBtnMultiSwitch.Switch(1);
								}
							}
							else
							{
								m_EventBattleBtnMultiSwitch.EFBFMNDHAJE(0);
							}
						}
						else if (!TutorialManager.IsSeccondProgress(TutorialManager.ProgressStepInfo.UnionBattle))
						{
							TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.UnionBattle, LockBackKeyFromCallback);
						}
					}
				}
			}
		}
		// Closing steps shared by the null-data path and the full UI path.
		SoundManager.PlayBGM(BuildConfig.SceneId.Title);
		CommonUIInitialize();
		// MarkScreenFinished sets ScreenManager.IsTransitioning to true when ScreenManager invokes
		// it.
		ScreenManager.KJFDAJEEMFJ(MarkScreenFinished);
	}

	/// <summary>
	/// Same order of cases as SetupTopData, with different data sources and targets. Here the
	/// direct scene load happens in state HB, the crest flag is false, and the script call passes
	/// GetPhaseKind. The closing callback is HideMenuScreen.
	/// </summary>
	private IEnumerator SetupTopDataAlt(object topData)
	{
		if (topData != null)
		{
			m_UnionBattleMenuData = new EventDataSet(topData);
			if (m_UnionBattleMenuData != null)
			{
				if (m_UnionBattleMenuData.StoryId != 0)
				{
					OPAndEDStoryPlay(m_UnionBattleMenuData.StoryId);
					yield break;
				}
				else
				{
					if (IsForeverAndCheating() || IsThanksAndResentment())
					{
						if (m_UnionBattleMenuData.ScriptLines.Count != 0)
						{
							EventADVPlaying(m_UnionBattleMenuData.ScriptLines, m_UnionBattleMenuData.Status, EventInfoData.IDANDIDAECD(), EventUserData.GetPhaseKind());
							yield break;
						}
					}
					if (IsForeverAndCheatingFinish())
					{
						Dictionary<string, object> sceneParams = new Dictionary<string, object>
						{
							["com_btn_tab_{0}"] = EventInfoData.IBJJCCFKPGD,
							["skill_effect_type"] = 7
						};
						ScreenManager.EACMHFJMLGK(false);
						if (ScreenManager.AOAHKIIOLAE() == ScreenManager.ScreenState.HB)
						{
							UnitySceneManager.LoadMenu(SceneId.MenuPK3SurvivalTeamSelect, sceneParams, true);
						}
						else
						{
							ScreenManager.OEBOPNNKIHG(() => UnitySceneManager.LoadMenu(SceneId.MenuEventTeamSelect, sceneParams, true));
						}
						yield break;
					}
					else
					{
						m_EventPeriodLbl.text = EventInfoData.EJBDJMOINEP();
						m_ResourceKeyList = new List<ulong>();
						// ApplyKeyVisualAnimatedAlt forwards to ApplyKeyVisualAnimated, so the key
						// visual is applied the same way as in the first copy.
						yield return StartCoroutine(SpriteLoader.OKEOICOJANL(EventInfoData.JIMANLIJCPN(), ApplyKeyVisualAnimatedAlt));
						if (IsEventStart())
						{
							yield return StartCoroutine(SpriteLoader.BJMEPCBGKEA(EventInfoData.OBDKDIKBKPB, OnBannerLoaded));
						}
						ChangeUnionSelectedUI();
						if (IsUnionSelected())
						{
							EventPeriodTypeUIChange();
							if (IsJoinEvent())
							{
								m_UnionRankingRewardReceiveBadge.SetActive(EventUnionData.IHOENCGLIEF);
								m_RewardListReceiveBadge.SetActive(EventUserData.GetUnionDisplayFlag());
								UnionData unionData = MasterTable<UnionData>.Lookup(EventUnionData.ABPDKBBMEBN.ToString());
								if (unionData != null)
								{
									ImageHelper.SetAtlasSprite(m_CrestImg, UserSession.FNGOGCNNHOL(m_CrestAtlas, EventUnionData.CGGJONLAABD()), false);
									m_CrestImg.color = UserSession.EJIKAGJLFBC(EventUnionData.GBBPDMADMHP());
									m_UserUnionNameLbl.text = string.Format(TextLocalizer.GetText(TextKeys.BOOGJHIJJEL, "open_story_count"), unionData.ReadNameLabel());
									m_UserUnionPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.KGPHIHMNKBK, string.Empty), EventUnionData.OHLHGEINJIL);
								}
								switch (EventUserData.GetPhaseKind())
								{
								case ProfileData.TimingPhase.BEFORE:
									m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.AEPFMLENHOB, "2");
									break;
								case ProfileData.TimingPhase.AFTER:
									m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.APLJPCCFGMF, "eventRaid/ranking");
									break;
								}
								m_UserRaningGetPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.KGPHIHMNKBK, string.Empty), EventUserData.GetPointLabel());
								m_UserRaningNextPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.KGPHIHMNKBK, string.Empty), EventUserData.NextRewardPoint);
								// The presence check reads GetPresentValue, but the load is given
								// GetPresentAmount.
								if (EventUserData.GetPresentValue() != 0)
								{
									m_RewardItemPrefab.gameObject.SetActive(value: false);
									RewardItem rewardItem = Instantiate(m_RewardItemPrefab, m_RewardParentTra, worldPositionStays: false);
									yield return UserSession.LoadItemsByCategory((BuildConfig.ItemCategory)EventUserData.PresentType, EventUserData.GetPresentAmount(), delegate(string name, ulong resourceKey, Sprite sprite)
									{
										rewardItem.MGHOOIJCOJL(name, resourceKey, sprite);
									});
								}
								else
								{
									m_RewardItemPrefab.gameObject.SetActive(value: false);
								}
							}
							// An empty list shows the waiting text and skips the pool. A non-empty
							// list hides the text and rebuilds the items.
							if (EventUnionData.LOGHNMGMNHL().Count == 0)
							{
								m_UnionRankingWaitingTextObj.SetActive(value: true);
							}
							else
							{
								m_UnionRankingWaitingTextObj.SetActive(value: false);
								if (m_UnionRankingItemRootTra.childCount != 0)
								{
									for (int i = 0; i < m_UnionRankingItemRootTra.childCount; i++)
									{
										UnityEngine.Object.Destroy(m_UnionRankingItemRootTra.GetChild(i).gameObject);
									}
								}
								ItemPool<UnionBattleRankingItem> rankingItems = new ItemPool<UnionBattleRankingItem>(m_UnionRankingItemPrefab, EventUnionData.ODNLCKLDNLP.Count, m_UnionRankingItemRootTra, false);
								// Entries start at index 0, so every pooled item is filled from
								// the ranking list.
								for (int i = 0; i < rankingItems.Count; i++)
								{
									UnionData unionData = MasterTable<UnionData>.Lookup(EventUnionData.LOGHNMGMNHL()[i].BCFFFGMBDFJ().ToString());
									if (unionData != null)
									{
										rankingItems[i].Init(EventUnionData.LOGHNMGMNHL()[i].AIFHIEINCEO(), unionData.ReadNameValue(), EventUnionData.LOGHNMGMNHL()[i].EGCMGFMKBOJ);
									}
								}
							}
							m_UserRankingLbl.text = string.Format(TextLocalizer.GetText(TextKeys.DHGCBEJMMNC, "battle_num"), EventUserData.GetRank());
							if (IsEventStart())
							{
								// While battle is available the button goes to state 2 and the
								// blink starts, otherwise to state 1. Before the event starts it
								// shows state 0.
								if (EventUserData.GetEventState())
								{
									m_EventBattleBtnMultiSwitch.Switch(2);
									m_ImgBlink.OFKGOOEAABJ();
								}
								else
								{
									m_EventBattleBtnMultiSwitch.EFBFMNDHAJE(1);
								}
							}
							else
							{
								m_EventBattleBtnMultiSwitch.Switch(0);
							}
						}
						else if (!TutorialManager.IsTutorialDone(TutorialManager.ProgressStepInfo.UnionBattle))
						{
							TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.UnionBattle, LockBackKeyAlternate);
						}
					}
				}
			}
		}
		// These closing steps run under the same conditions as in the first copy. The BGM call and
		// the screen callback differ.
		SoundManager.PlayBgmByType(BuildConfig.SceneId.ADVOda);
		CommonUIInitialize();
		ScreenManager.LGLHMDAMHPJ(HideMenuScreen);
	}

	// Callbacks of the setup copies above (the same work as the coroutine's callbacks).
	private void ApplyKeyVisualAnimated(ulong resourceKey, ResourceHandle handle, Sprite sprite) { ImageHelper.SetAtlasSprite(m_KeyVisualImg, sprite, true); m_ResourceKeyList.Add(resourceKey); }
	/// <summary>
	/// Forwards unchanged, so both coroutines set the key visual with the flag true and record its
	/// key.
	/// </summary>
	private void ApplyKeyVisualAnimatedAlt(ulong resourceKey, ResourceHandle handle, Sprite sprite) => ApplyKeyVisualAnimated(resourceKey, handle, sprite);
	/// <summary>
	/// The banner sprite is set with the flag false, and its resource key joins the list reset
	/// before loading.
	/// </summary>
	private void OnBannerLoaded(ulong resourceKey, ResourceHandle handle, Sprite sprite) { ImageHelper.SetAtlasSprite(m_BannerImg, sprite, false); m_ResourceKeyList.Add(resourceKey); }
	/// <summary>
	/// Forwards to OnBannerLoaded, so both banner callbacks have the same effect.
	/// </summary>
	private void OnBannerLoadedWithoutFade(ulong resourceKey, ResourceHandle handle, Sprite sprite) => OnBannerLoaded(resourceKey, handle, sprite);
	/// <summary>
	/// This callback and the next two all lock the back key in the same way.
	/// </summary>
	private static void LockBackKeyFromCallback() => InputManager.BackKeyEventLock(true);
	private static void LockBackKeyAlternate() => InputManager.BackKeyEventLock(true);
	private static void LockBackKeyAlt() => InputManager.BackKeyEventLock(true);
	/// <summary>
	/// Passed to ScreenManager as the closing callback of SetupTopDataAlt, and hides the menu
	/// screen.
	/// </summary>
	private static void HideMenuScreen() => ScreenManager.SetMenuScreenVisible(false);
	/// <summary>
	/// Passed as the closing callback of SetupTopData, and only sets the transition flag.
	/// </summary>
	private static void MarkScreenFinished() => ScreenManager.IsTransitioning = true;
	private static void EnableScreenOverlay() => ScreenManager.AAGADFMMIJK(true);
	/// <summary>
	/// Routes to OnBack, the menu's back handling.
	/// </summary>
	private void SendBackKey() => OnBack();
}
