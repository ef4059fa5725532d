/*
 * Coroutine that rebuilds the event data from the menu's raw payload, then either hands control
 * elsewhere or fills in the union battle screen. A non-zero story id starts story playback,
 * pending script lines in two event states start ADV playback, and a finished event loads the
 * stage battle select scene; each of these ends the coroutine early. Otherwise it loads the
 * banners, union crest, points, reward item and ranking list, and sets the battle button. Only the
 * main setup path, or a payload that is not a dictionary, reaches the shared tail that plays BGM,
 * runs CommonUIInitialize and fades in.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class UnionBattleMainMenu : BaseMenu
{
	/// <summary>Raid boss banner shown while the event runs.</summary>
	[SerializeField]
	private Image m_RaidBossRootImg = null;

	private IEnumerator SetupFromMenuData()
	{
		// If the raw value is not a string-keyed dictionary, the cast gives null and all setup is
		// skipped, so only the BGM, common UI init and fade-in at the end run.
		Dictionary<string, object> args = this.m_UnionBattleMenuData.GetRawValue() as Dictionary<string, object>;
		if (args != null)
		{
			this.m_UnionBattleMenuData = new EventDataSet(args);
			if (this.m_UnionBattleMenuData != null)
			{
				if (this.m_UnionBattleMenuData.StoryId != 0u)
				{
					// Leaving here skips the BGM, CommonUIInitialize and FadeIn at the end, so the
					// story playback owns the next screen change.
					this.OPAndEDStoryPlay(this.m_UnionBattleMenuData.StoryId);
					yield break;
				}
				else
				{
					// An empty ScriptLines list falls through to the later branches even in these
					// two event states.
					if ((this.IsForeverAndCheating() || this.IsThanksAndResentment()) && this.m_UnionBattleMenuData.ScriptLines.Count > 0)
					{
						this.EventADVPlaying(this.m_UnionBattleMenuData.ScriptLines, this.m_UnionBattleMenuData.Status, this.EventInfoData.GetStoryCardList(), this.EventUserData.GetEditionType());
						yield break;
					}
					else
					{
						if (this.IsForeverAndCheatingFinish())
						{
							Dictionary<string, object> eventMissionTutorialParameter = new Dictionary<string, object>
							{
								{
									"card_frame_name/s_card/ca_name_s_001012001",
									this.EventInfoData.GetCardList()
								},
								{
									"イベント",
									6
								}
							};
							// Input stays disabled because this menu is being left; nothing in
							// this coroutine turns it back on.
							ScreenManager.SetInputEnabled(false);
							// With no screen transition in progress the scene loads at once;
							// otherwise it waits until FadeOut completes and loads from the
							// callback.
							if (ScreenManager.CurrentState == ScreenManager.ScreenState.None)
							{
								UnitySceneManager.LoadMenu(SceneId.MenuStageBattleSelect, eventMissionTutorialParameter, false);
							}
							else
							{
								ScreenManager.FadeOut(delegate()
								{
									UnitySceneManager.LoadMenu(SceneId.MenuStageBattleSelect, eventMissionTutorialParameter, false);
								});
							}
							yield break;
						}
						else
						{
							this.m_EventPeriodLbl.text = this.EventInfoData.GetPeriodText();
							this.m_ResourceKeyList = new List<ulong>();
							// Yielding on the loader makes the banner sprite set, and its resource
							// key recorded, before the union UI is built.
							yield return base.StartCoroutine(SpriteLoader.LoadSprite(this.EventInfoData.GetBannerPath(), delegate(ulong resourceKey, ResourceHandle keyInfo, Sprite sprite)
							{
								ImageHelper.SetAtlasSprite(this.m_BannerImg, sprite, false);
								this.m_ResourceKeyList.Add(resourceKey);
							}));
							if (this.IsEventStart())
							{
								// The raid boss banner is loaded only once the event has started;
								// before that the image keeps whatever sprite it already has.
								yield return base.StartCoroutine(SpriteLoader.LoadSpriteAsync(this.EventInfoData.GetRaidBossBannerPath(), delegate(ulong resourceKey, ResourceHandle keyInfo, Sprite sprite)
								{
									ImageHelper.SetAtlasSprite(this.m_RaidBossRootImg, sprite, true);
								}));
							}
							this.ChangeUnionSelectedUI();
							if (this.IsUnionSelected())
							{
								this.EventPeriodTypeUIChange();
								if (this.IsJoinEvent())
								{
									this.m_UnionRankingRewardReceiveBadge.SetActive(this.EventUnionData.HasRankingReward);
									this.m_RewardListReceiveBadge.SetActive(this.EventUserData.GetUnionRewardFlag());
									UnionData unionData = MasterTable<UnionData>.Lookup(this.EventUnionData.GetUnionId().ToString());
									if (unionData != null)
									{
										ImageHelper.SetAtlasSprite(this.m_CrestImg, UserSession.GetEmblemSpriteName(this.m_CrestAtlas, this.EventUnionData.GetEmblemId()), true);
										this.m_CrestImg.color = UserSession.GetEmblemColor(this.EventUnionData.EmblemColorId);
										this.m_UserUnionNameLbl.text = string.Format(TextLocalizer.GetText(TextKeys.UnionName, "menu_prebox_btn_filter_stone"), unionData.ReadNameCode());
										this.m_UserUnionPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), this.EventUnionData.GetScore());
									}
									// Only the BEFORE and AFTER phases set a label; any other
									// phase leaves the period label text as it was.
									switch (this.EventUserData.GetPhaseKind())
									{
									case ProfileData.TimingPhase.BEFORE:
										this.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.PeriodFirstHalf, "（前半）");
										break;
									case ProfileData.TimingPhase.AFTER:
										this.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.PeriodSecondHalf, "coop_ranking_title");
										break;
									default:
										break;
									}
									this.m_UserRaningGetPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), this.EventUserData.Point);
									this.m_UserRaningNextPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), this.EventUserData.GetNextRewardText());
									if (this.EventUserData.GetPresentAmount() != 0u)
									{
										// The template is deactivated before cloning, so the
										// instantiated reward item is created inactive as well.
										this.m_RewardItemPrefab.gameObject.SetActive(false);
										RewardItem rewardItem = UnityEngine.Object.Instantiate<RewardItem>(this.m_RewardItemPrefab, this.m_RewardParentTra, false);
										// The coroutine waits here until the item sprite is loaded
										// and passed to the reward item.
										yield return UserSession.LoadItemsByCount((BuildConfig.ItemCategory)this.EventUserData.GetApplicationLayer(), this.EventUserData.PresentValue, delegate(string backGroundImgName, ulong resourceKey, Sprite sprite)
										{
											rewardItem.SetInfoFromBanner(backGroundImgName, sprite);
											this.m_ResourceKeyList.Add(resourceKey);
										});
									}
									else
									{
										this.m_RewardItemPrefab.gameObject.SetActive(false);
									}
								}
								// An empty ranking list shows only the waiting text, and any old
								// ranking rows are left in place.
								if (this.EventUnionData.GetRankingList().Count == 0)
								{
									this.m_UnionRankingWaitingTextObj.SetActive(true);
								}
								else
								{
									this.m_UnionRankingWaitingTextObj.SetActive(false);
									if (this.m_UnionRankingItemRootTra.childCount > 0)
									{
										// Destroy takes effect at the end of the frame, so
										// childCount does not shrink during the loop and every
										// existing row is removed.
										for (int j = 0; j < this.m_UnionRankingItemRootTra.childCount; j++)
										{
											UnityEngine.Object.Destroy(this.m_UnionRankingItemRootTra.GetChild(j).gameObject);
										}
									}
									// The pool creates one row per ranking entry; a row whose
									// union id is not found in the master table is left without
									// Init.
									ItemPool<UnionBattleRankingItem> rankingItems = new ItemPool<UnionBattleRankingItem>(this.m_UnionRankingItemPrefab, this.EventUnionData.GetRankingEntries().Count, this.m_UnionRankingItemRootTra, false);
									for (int i = 0; i < rankingItems.Count; i++)
									{
										UnionData rankedUnion = MasterTable<UnionData>.Lookup(this.EventUnionData.GetRankingList()[i].GetUnionId().ToString());
										if (rankedUnion != null)
										{
											rankingItems[i].Init(this.EventUnionData.GetRankingEntries()[i].GetRank(), rankedUnion.ReadNameFull(), this.EventUnionData.GetRankingEntries()[i].Score);
										}
									}
								}
								// The user's own rank label is set whether or not the ranking list
								// is empty.
								this.m_UserRankingLbl.text = string.Format(TextLocalizer.GetText(TextKeys.RankingFormat, "mst_banner_id"), this.EventUserData.GetRank());
								// All three branches switch the button to state 1; only a started
								// event with the battle flag set also starts the blink.
								if (this.IsEventStart())
								{
									if (this.EventUserData.GetEventBattleFlag())
									{
										this.m_EventBattleBtnMultiSwitch.Switch(1);
										this.m_ImgBlink.StartBlink();
									}
									else
									{
										this.m_EventBattleBtnMultiSwitch.Switch(1);
									}
								}
								else
								{
									this.m_EventBattleBtnMultiSwitch.Switch(1);
								}
							}
							else
							{
								// With no union selected, the union battle tutorial runs once and
								// then opens union selection; after the tutorial is done nothing
								// happens here.
								if (!TutorialManager.IsTutorialDone(TutorialManager.ProgressStepInfo.UnionBattle))
								{
									TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.UnionBattle, delegate()
									{
										this.OnUnionSelect();
									});
								}
							}
						}
					}
				}
			}
		}
		SoundManager.PlayBGM(BuildConfig.SceneId.MainMenu);
		this.CommonUIInitialize();
		ScreenManager.FadeIn(delegate()
		{
			// The transition flag is cleared only after the fade-in has finished.
			ScreenManager.IsTransitioning = false;
		});
		yield break;
	}
}
