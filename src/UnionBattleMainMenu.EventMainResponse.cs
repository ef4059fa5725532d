/*
 * Handles the union battle main menu's server response. It builds an event data set from the
 * payload, then either hands off to story or script playback, jumps to the card story select menu,
 * or fills the main screen. Filling the screen loads the main image and, once the event has
 * started, the banner, with each load callback raising a shared completion counter. Union, reward,
 * ranking and battle-button UI then depend on whether a union is selected and the user has joined.
 * Both the screen-filling path and the null-data path end with BGM, common UI setup and a fade-in
 * that sets the tutorial state, while each early exit skips them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;

public partial class UnionBattleMainMenu : BaseMenu
{
		/// <summary>
		/// The single reward item cloned under m_RewardParentTra, kept so the next response can
		/// destroy it before creating another; null when none exists.
		/// </summary>
		private RewardItem m_RewardItemClone;
		/// <summary>
		/// Each yield break below hands control to another flow and skips the BGM, common UI
		/// initialisation and fade-in at the end.
		/// </summary>
		private IEnumerator GetEventMainResponse( object data, long packetno )
		{
				if (null != data)
				{
						m_UnionBattleMenuData = new EventDataSet( data );
						
						if( null != m_UnionBattleMenuData )
						{
								// A non-zero story id takes priority: the story plays and nothing
								// else on this screen is set up.
								if( 0 != m_UnionBattleMenuData.StoryId )
								{
										OPAndEDStoryPlay( m_UnionBattleMenuData.StoryId );
										yield break;
								}
								else if( true == IsForeverAndCheating() || true == IsThanksAndResentment() )
								{
										// Script playback needs at least one line; with an empty
										// list the code falls through to the finish check and
										// normal setup.
										if( 0 < m_UnionBattleMenuData.ScriptLines.Count )
										{
												EventADVPlaying( m_UnionBattleMenuData.ScriptLines, m_UnionBattleMenuData.Status, EventInfoData.GetEventADVType(), EventUserData.GetEditionKind() );
												yield break;
										}										
								}

								// On finish the menu is left for card story select, passing the
								// prebox value and a back-button type in the parameter dictionary.
								if( true == IsForeverAndCheatingFinish() )
								{
										Dictionary<string, object> _returnParam = new Dictionary<string, object>();

										_returnParam.Add( "menu_prebox_date_recieved", EventInfoData.GetMenuPrebox() );
										_returnParam.Add( "userID", ( int )BACKBUTTONTYPE.CARDSTORYSELECT_BACKBUTTON_SKINSHIP );

										ScreenManager.SetNextMenuChange( false );

										// When this page is already current the scene loads at
										// once; from any other page the load waits for the fade-in
										// callback.
										if( ScreenManager.CurrentPageType == ScreenManager.ScreenState.Menu_UnionBattle )
										{
												UnitySceneManager.LoadMenu( SceneId.MenuCardStorySelect, _returnParam, false );
										}
										else
										{
												ScreenManager.FadeIn( () => UnitySceneManager.LoadMenu( SceneId.MenuCardStorySelect, _returnParam, false ) );
										}
										yield break;
								}

								m_EventPeriodLbl.text = EventInfoData.GetEventPeriod();

								m_ResourceKeyList = new List<ulong>();

								// The main image coroutine is awaited before the banner load
								// starts.
								yield return StartCoroutine( SpriteLoader.LoadUnionBattleImgAsyncAndSetSprite(
										EventInfoData.GetMainImageVics(),
										( key, fileType, sprite ) =>
										{
												m_UnionBattleMainEventBannerImg.overrideSprite = sprite;

												// m_LoadCompleteCount is shared across loads: if
												// each callback fires once, it rises by two when the
												// event has started and by one otherwise.
												++m_LoadCompleteCount;
										}
								) );

								if( true == IsEventStart() )
								{
										yield return StartCoroutine( SpriteLoader.LoadUnionBattleBannerAsyncAndSetSprite(
												EventInfoData.GetMainEventBannerVics(),
												( key, fileType, sprite ) =>
												{
														m_EventBannerImg.overrideSprite = sprite;

														++m_LoadCompleteCount;
												}
										) );
								}

								ChangeUnionSelectedUI();

								// Without a selected union only the second tutorial step may run;
								// ranking, reward and button UI are left as ChangeUnionSelectedUI
								// set them.
								if( true == IsUnionSelected() )
								{
										EventPeriodTypeUIChange();

										if( true == IsJoinEvent() )
										{
												m_UnionRankingRewardReceiveBadge.SetActive( EventUnionData.isUnionRankRewardReceive );
												m_RewardListReceiveBadge.SetActive( EventUserData.GetUserRewardBadge() );

												UnionData _unionData = MasterTable<UnionData>.Lookup( EventUnionData.GetEventBelongUnionID().ToString() );
												// Crest and union labels are updated only when the
												// belonging union id is found in the master table.
												if( null != _unionData )
												{
														ImageHelper.SetAtlasSprite( m_CrestImg, UserSession.GetCrestSpriteName( m_CrestAtlas, EventUnionData.GetEventBelongUnionID() ), true );
														m_CrestImg.color = UserSession.GetCrestSpriteColor( EventUnionData.GetEventBelongUnionColorIndex() );
														m_UserUnionNameLbl.text = string.Format( TextLocalizer.GetText( TextKeys.UnionNameFormat, "btl_unit_icon_on" ), _unionData.ReadName());
														m_UserUnionPointLbl.text = string.Format( TextLocalizer.GetText( TextKeys.NumberFormat, "common_number" ), EventUnionData.GetEventBelongUnionPoint() );
												}
			
												// Only BEFORE and AFTER set the period label; any
												// other phase leaves its previous text.
												switch( EventUserData.GetPhaseKind() )
												{
												case ProfileData.TimingPhase.BEFORE:
														m_PeriodTypeLbl.text = TextLocalizer.GetText( TextKeys.PeriodBefore, "*" );
														break;
												case ProfileData.TimingPhase.AFTER:
														m_PeriodTypeLbl.text = TextLocalizer.GetText( TextKeys.PeriodChallenge, "item_new" );
														break;
												}

												m_UserRaningGetPointLbl.text = string.Format( TextLocalizer.GetText( TextKeys.NumberFormat, "common_number" ), EventUserData.Point );
												m_UserRaningNextPointLbl.text = string.Format( TextLocalizer.GetText( TextKeys.NumberFormat, "common_number" ), EventUserData.GetNextRewardText() );

												// Removing the previous clone keeps repeated
												// responses from stacking reward items.
												if( null != m_RewardItemClone )
												{
														Destroy( m_RewardItemClone.gameObject );
														m_RewardItemClone = null;
												}

												if( 0 < EventUserData.GetPresentAmount() )
												{
														// The template is activated only for instantiation
														// so the clone starts active, then hidden again so
														// the template itself never shows.
														m_RewardItemPrefab.gameObject.SetActive( true );
														RewardItem _item = Instantiate( m_RewardItemPrefab, m_RewardParentTra, false ) as RewardItem;
														m_RewardItemPrefab.gameObject.SetActive( false );
														m_RewardItemClone = _item;

														// The callback initialises this response's clone
														// through the captured _item, not through the field.
														yield return UserSession.LoadItemsByCategory(
																( BuildConfig.ItemCategory )EventUserData.GetApplicationLayer(), EventUserData.PresentValue,
																( key, fileType, sprite ) =>
																{
																		_item.Init( fileType, key, sprite );
																}
														);
												}
												else
												{
														m_RewardItemPrefab.gameObject.SetActive( false );
												}
										}

										// An empty ranking shows the waiting text instead of rows.
										if( 0 == EventUnionData.GetEventRank().Count )
										{
												m_UnionRankingWaitingTextObj.SetActive( true );
										}
										else
										{
												m_UnionRankingWaitingTextObj.SetActive( false );

												//cleanup old items
												if( 0 != m_UnionRankingItemRootTra.childCount )
												{
														// Unity defers Destroy to the end of the frame, so
														// childCount stays constant during this loop and
														// every old row is visited.
														for (int child = 0; child < m_UnionRankingItemRootTra.childCount; ++child )
														{
																Destroy( m_UnionRankingItemRootTra.GetChild( child ).gameObject );
														}
												}

												// The point and member lists are read at the same
												// index i as the rank list, so each must be at least
												// as long as it.
												ItemPool<UnionBattleRankingItem> _createList = new ItemPool<UnionBattleRankingItem>( m_UnionRankingItemPrefab, EventUnionData.GetEventRank().Count, m_UnionRankingItemRootTra, true );
												for( int i=0; i<_createList.Count; ++i )
												{
														UnionData _data = MasterTable<UnionData>.Lookup( EventUnionData.GetEventRank()[i].unionID.ToString() );
														// A union missing from the master table leaves its
														// pooled row uninitialised.
														if( null != _data )
														{
																_createList[i].Init( EventUnionData.GetEventRankPoints()[i].point, _data.ReadName(), EventUnionData.GetEventRankMembers()[i].memberCount );
														}
												}
										}

										m_UserRankingLbl.text = string.Format( TextLocalizer.GetText( TextKeys.UserRankFormat, "billing_useid_error_ttl" ), EventUserData.GetRankLabel() );

										// Battle button states: notice with blinking when the
										// battle flag is set, normal when it is not, and disabled
										// when the event has not started.
										if( true == IsEventStart() )
										{
												if( true == EventUserData.EventBattleFlag )
												{
														m_EventBattleBtnMultiSwitch.Switch( ( int )EVENUBATTLEBTN_SWITCHIDX.BATTLEBTN_NOTICE_ON );
														m_ImgBlink.PlayBlink();
												}
												else
												{
														m_EventBattleBtnMultiSwitch.Switch( ( int )EVENUBATTLEBTN_SWITCHIDX.BATTLEBTN_NORMAL );
												}
										}
										else
										{
												m_EventBattleBtnMultiSwitch.Switch( ( int )EVENUBATTLEBTN_SWITCHIDX.BATTLEBTN_DISABLE );
										}
								}
								else
								{
										// The unlock tutorial runs only if the union battle step
										// of the second tutorial has not progressed yet.
										if( false == TutorialManager.IsSeccondProgress( TutorialManager.ProgressStepInfo.UnionBattle ) )
										{
												TutorialManager.SeccondTutorialRun( TutorialManager.TASK_ID_EVENTMISSION_MAINMENU_UNLOCK, () => { TutorialMenu.SetState( TutorialManager.TASK_ID_EVENTMISSION_MAINMENU_UNLOCK ); } );
										}
								}
						}
				}

				// Reached both after full setup and when data is null.
				SoundManager.PlayBgmByType( BuildConfig.SceneId.ADVToyotomi );
				CommonUIInitialize();
				ScreenManager.FadeIn( () => { TutorialMenu.SetState( TutorialManager.TASK_ID_TUTORIAL_MENU_EVENTMISSION_MAINMENU ); } );
		}
}
