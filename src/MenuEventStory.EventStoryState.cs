/*
 * Prepares a scene transition out of the event story menu and routes it through a voice-data
 * check. Each Show method in EventActionHandler reads a back-data string, a reward list and a
 * preload source from its data argument. It packs them into a fresh EventStoryState along with the
 * owner's event id, event type, back-page flag and the current event's story id, then hands one of
 * that state's RunPreload methods to ScreenManager.FadeOut. That RunPreload method passes Preload
 * to VoiceDataManager.CheckVoiceAvailable, and a paired Enter method receives the bool result. On
 * true the Enter method opens the download scene toward one AppState; otherwise it loads an
 * AppState directly with the same SceneParams. MenuOpener holds a menu id and parameters for
 * LoadMenu calls that differ only in their final bool.
 */
using System;
using System.Collections.Generic;

public partial class MenuEventStory : BaseMenu
{
    private sealed partial class EventActionHandler
    {
        /// <summary>
        /// Builds a transition with the AWAY story category and SceneId.OptionItemList and hands it
        /// to RunPreloadForDownloadOrBattle. After the fade, that method leads to
        /// EnterDownloadOrBattle: the Download scene opens when the voice check reports true, and
        /// Battle loads with true as the last argument when it reports false.
        /// </summary>
        internal void ShowGiveUpRaid(object data)
        {
            // Each call gets its own state object because the fade callback reads Preload and
            // SceneParams only when it is invoked. If one instance were shared, a second Show call
            // before the callback would replace the first call's values.
            EventStoryState state = new EventStoryState();
            state.Parent = this;
            DataReader reader = new DataReader(data);
            string backData = reader.GetValue<string>("enemy_spr");
            // The reward list is not inspected here; it is stored as-is in SceneParams for the
            // receiving scene.
            List<RewardPresentEntry> entries = reader.GetObjectList<RewardPresentEntry>("eventRaid/giveup", null);
            // This ScreenData is what CheckVoiceAvailable examines and, on the true branch, what
            // OpenDownloadScene receives, so it decides whether the download scene appears.
            state.Preload = new ScreenData(reader.GetValue<object>("chara_face"));
            // Dictionary.Add throws ArgumentException on a repeated key, so every key added to
            // SceneParams in each Show method must be distinct.
            state.SceneParams = new Dictionary<string, object>();
            state.SceneParams.Add("back_data", backData);
            state.SceneParams.Add(",", StoryScene.StoryCategory.AWAY);
            state.SceneParams.Add("battle_wave_reward_title", SceneId.OptionItemList);
            state.SceneParams.Add("chara_height", entries);
            // EventIndex must be a valid position in Owner.m_EventData; otherwise this lookup
            // throws before FadeOut is reached and no transition starts.
            state.SceneParams.Add("beginner_mission_receive_type", Owner.m_EventData[EventIndex].EventStoryId);
            state.SceneParams.Add("mst_union_id", Owner.m_EventID);
            // The owner's event id, event type and back-page flag are grouped into one nested
            // dictionary, so the receiving scene gets them as a single SceneParams entry.
            Dictionary<string, object> eventParams = new Dictionary<string, object>();
            eventParams["ultra_wipe_start"] = Owner.m_EventID;
            eventParams["gacha_discharge_popup_bottom_explain"] = Owner.m_EventType;
            eventParams["story_name"] = Owner.m_IsBackEventPage;
            // This uses the indexer rather than Add, so an existing entry under this key would be
            // replaced instead of raising an exception.
            state.SceneParams["biteMarkFinish"] = eventParams;
            // Nothing is loaded here; the scene choice happens only when FadeOut invokes the
            // callback and the voice check returns.
            ScreenManager.FadeOut(new Action(state.RunPreloadForDownloadOrBattle));
        }

        /// <summary>
        /// Follows the same steps as ShowGiveUpRaid but with the EVENT category, SceneId.EventStory
        /// and a story id taken from ReadEventStoryId(). It also ends in
        /// RunPreloadForDownloadOrBattle, so the outcome is the Download scene on true or Battle on
        /// false.
        /// </summary>
        internal void ShowBattleResume(object data)
        {
            EventStoryState state = new EventStoryState();
            state.Parent = this;
            DataReader reader = new DataReader(data);
            string backData = reader.GetValue<string>("");
            List<RewardPresentEntry> entries = reader.GetObjectList<RewardPresentEntry>("userID", null);
            state.Preload = new ScreenData(reader.GetValue<object>("result_busho_plus_lv"));
            state.SceneParams = new Dictionary<string, object>();
            state.SceneParams.Add("TempBillingData_ProductCode", backData);
            state.SceneParams.Add("Network error.", StoryScene.StoryCategory.EVENT);
            state.SceneParams.Add("receive_time_ranking", SceneId.EventStory);
            state.SceneParams.Add("- バトルの中断データがあります。\nバトルを再開します。", entries);
            state.SceneParams.Add("nothing tag", Owner.m_EventData[EventIndex].ReadEventStoryId());
            state.SceneParams.Add("battlemenu_helpselect_plus", Owner.m_EventID);
            Dictionary<string, object> eventParams = new Dictionary<string, object>();
            eventParams["color"] = Owner.m_EventID;
            eventParams["000000000"] = Owner.m_EventType;
            eventParams["userID"] = Owner.m_IsBackEventPage;
            state.SceneParams["testNickName"] = eventParams;
            ScreenManager.FadeOut(new Action(state.RunPreloadForDownloadOrBattle));
        }

        /// <summary>
        /// Uses the MAIN category and SceneId.EventList. It hands off to RunPreloadForLength
        /// instead of the battle path, so the voice check leads to the download scene toward
        /// AppState.Length on true, or loads AppState.Title directly on false.
        /// </summary>
        internal void ShowEventList(object data)
        {
            EventStoryState state = new EventStoryState();
            state.Parent = this;
            DataReader reader = new DataReader(data);
            string backData = reader.GetValue<string>("{0}<size=36>pt</size>");
            List<RewardPresentEntry> entries = reader.GetObjectList<RewardPresentEntry>("story/eventList", null);
            state.Preload = new ScreenData(reader.GetValue<object>("targetTeam"));
            state.SceneParams = new Dictionary<string, object>();
            state.SceneParams.Add("id", backData);
            state.SceneParams.Add("注意", StoryScene.StoryCategory.MAIN);
            state.SceneParams.Add("load_menu", SceneId.EventList);
            state.SceneParams.Add("unitedit_menu_title", entries);
            state.SceneParams.Add("id_token", Owner.m_EventData[EventIndex].ReadEventStoryId());
            state.SceneParams.Add("raid_boss_image", Owner.m_EventID);
            Dictionary<string, object> eventParams = new Dictionary<string, object>();
            eventParams["option/getOptionSetting"] = Owner.m_EventID;
            eventParams["back_menu"] = Owner.m_EventType;
            eventParams["commonheader_bp_format"] = Owner.m_IsBackEventPage;
            state.SceneParams["bannerImage"] = eventParams;
            // Of the three Show methods, this is the only one whose fallback LoadScene call passes
            // false as its last argument; the other two reach Battle with true.
            ScreenManager.FadeOut(new Action(state.RunPreloadForLength));
        }

        /// <summary>
        /// Carries the data for one transition and pairs each RunPreload method with an Enter
        /// callback. Every Enter method has the same shape. On true it calls OpenDownloadScene with
        /// Preload, a target AppState and SceneParams. On false it calls LoadScene with a target
        /// AppState, SceneParams and a bool. The methods differ only in those two targets and that
        /// bool.
        /// </summary>
        private sealed class EventStoryState
        {
            /// <summary>
            /// Must be assigned before any RunPreload method runs, because it is read both by the
            /// availability check and by the true branch of the Enter callback.
            /// </summary>
            internal ScreenData Preload;
            /// <summary>
            /// Both branches of every Enter method receive this same dictionary, so the download
            /// path and the direct load see identical parameters.
            /// </summary>
            internal Dictionary<string, object> SceneParams;
            internal EventActionHandler Parent;

            /// <summary>
            /// Pairs with EnterDownloadOrBattleLoad: Download opens on true, and Battle loads with
            /// true on false.
            /// </summary>
            internal void RunPreloadForBattle()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterDownloadOrBattleLoad));
            }

            /// <summary>
            /// On true the download scene is opened toward Boot; on false TestIphone5MainMenu is
            /// loaded directly with false as the last argument.
            /// </summary>
            internal void EnterBootOrTestMenu(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.Boot, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.TestIphone5MainMenu, SceneParams, false);
                }
            }

            /// <summary>
            /// This is the target of all three Show paths that use RunPreloadForDownloadOrBattle.
            /// On true the Download scene opens with Preload; on false Battle loads with true as
            /// the last argument.
            /// </summary>
            internal void EnterDownloadOrBattle(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.Download, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Battle, SceneParams, true);
                }
            }

            internal void EnterTestMenuOrStory(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.TestIphone5MainMenu, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Story, SceneParams, true);
                }
            }

            /// <summary>
            /// On true the download scene is opened toward Story; on false MainMenu loads with
            /// false.
            /// </summary>
            internal void EnterStoryOrMainMenu(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.Story, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.MainMenu, SceneParams, false);
                }
            }

            /// <summary>
            /// Pairs with EnterDownloadOrMainMenu, so the result is Download on true or MainMenu
            /// loaded with true on false.
            /// </summary>
            internal void RunPreloadForDownloadOrMain()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterDownloadOrMainMenu));
            }

            internal void RunPreloadForTitleOrStory()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterTitleOrStory));
            }

            /// <summary>
            /// The callback is EnterSceneEightOrDownload: true opens the download scene toward
            /// SceneEight, and false loads Download with true.
            /// </summary>
            internal void RunPreloadForBootOrDownload()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterSceneEightOrDownload));
            }

            /// <summary>
            /// Both branches target AppState.Story; the voice check only decides whether Story is
            /// reached through the download scene or loaded directly with true.
            /// </summary>
            internal void EnterStoryFromEvent(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.Story, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Story, SceneParams, true);
                }
            }

            internal void EnterTestMenuOrBoot(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.TestIphone5MainMenu, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Boot, SceneParams, false);
                }
            }

            internal void EnterLengthOrTitle(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.Length, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Title, SceneParams, false);
                }
            }

            /// <summary>
            /// Entry point used by ShowGiveUpRaid and ShowBattleResume after their fade.
            /// </summary>
            internal void RunPreloadForDownloadOrBattle()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterDownloadOrBattle));
            }

            internal void EnterSceneEightOrBoot(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.SceneEight, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Boot, SceneParams, true);
                }
            }

            internal void EnterDownloadOrBootMenu(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.Download, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Boot, SceneParams, false);
                }
            }

            internal void EnterTitleOrBattle(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.Title, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Battle, SceneParams, false);
                }
            }

            /// <summary>
            /// The callback is EnterSceneEightOrMainMenu, whose two branches both target
            /// SceneEight.
            /// </summary>
            internal void RunPreloadForSceneEight()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterSceneEightOrMainMenu));
            }

            /// <summary>
            /// Pairs with EnterTestMenuOrStory: true opens the download scene toward
            /// TestIphone5MainMenu, and false loads Story with true.
            /// </summary>
            internal void RunPreloadForTestMenu()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterTestMenuOrStory));
            }

            internal void EnterDownloadOrSceneEight(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.Download, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.SceneEight, SceneParams, true);
                }
            }

            internal void EnterTestMenuOrBattle(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.TestIphone5MainMenu, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Battle, SceneParams, true);
                }
            }

            internal void EnterBootOrBattle(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.Boot, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Battle, SceneParams, false);
                }
            }

            /// <summary>
            /// Pairs with EnterDownloadOrSceneEight: Download on true, or SceneEight loaded with
            /// true on false.
            /// </summary>
            internal void RunPreloadForSceneEightDownload()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterDownloadOrSceneEight));
            }

            /// <summary>
            /// Pairs with EnterMainMenuOrBattleLoad: true opens the download scene toward MainMenu,
            /// and false loads Battle with true.
            /// </summary>
            internal void RunPreloadForMainMenu()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterMainMenuOrBattleLoad));
            }

            internal void EnterStoryOrBattle(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.Story, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Battle, SceneParams, true);
                }
            }

            /// <summary>
            /// Same targets and final bool as EnterDownloadOrBattle.
            /// </summary>
            internal void EnterDownloadOrBattleLoad(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.Download, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Battle, SceneParams, true);
                }
            }

            /// <summary>
            /// Same targets and final bool as EnterDownloadOrLengthLoad: Download on true, Length
            /// loaded with false on false.
            /// </summary>
            internal void EnterDownloadOrLength(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.Download, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Length, SceneParams, false);
                }
            }

            internal void EnterDownloadOrMainMenu(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.Download, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.MainMenu, SceneParams, true);
                }
            }

            internal void EnterBattleOrLength(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.Battle, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Length, SceneParams, true);
                }
            }

            /// <summary>
            /// Pairs with EnterStoryOrMainMenu, so the outcome is the download scene toward Story
            /// or MainMenu loaded with false.
            /// </summary>
            internal void RunPreloadForStory()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterStoryOrMainMenu));
            }

            internal void EnterSceneEightOrLength(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.SceneEight, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Length, SceneParams, false);
                }
            }

            internal void EnterMainMenuOrBattle(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.MainMenu, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Battle, SceneParams, false);
                }
            }

            /// <summary>
            /// Used by ShowEventList. Its callback EnterLengthOrTitle opens the download scene
            /// toward Length on true and loads Title with false on false.
            /// </summary>
            internal void RunPreloadForLength()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterLengthOrTitle));
            }

            internal void EnterMainMenuOrSceneEight(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.MainMenu, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.SceneEight, SceneParams, true);
                }
            }

            /// <summary>
            /// Pairs with EnterDownloadOrBootMenu: Download on true, Boot loaded with false on
            /// false.
            /// </summary>
            internal void RunPreloadForDownloadOrBoot()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterDownloadOrBootMenu));
            }

            internal void EnterSceneEightOrDownload(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.SceneEight, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Download, SceneParams, true);
                }
            }

            internal void EnterDownloadOrLengthLoad(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.Download, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Length, SceneParams, false);
                }
            }

            internal void EnterLengthOrBoot(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.Length, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Boot, SceneParams, false);
                }
            }

            internal void EnterMainMenuOrBattleLoad(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.MainMenu, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Battle, SceneParams, true);
                }
            }

            /// <summary>
            /// Uses the same callback as RunPreloadForDownloadOrMain and
            /// RunPreloadForDownloadMainMenu, so all three lead to the same outcomes.
            /// </summary>
            internal void RunPreloadForDownloadMain()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterDownloadOrMainMenu));
            }

            internal void RunPreloadForDownloadMainMenu()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterDownloadOrMainMenu));
            }

            internal void EnterBootOrLength(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.Boot, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Length, SceneParams, false);
                }
            }

            /// <summary>
            /// Both branches target SceneEight: on true it is reached through the download scene,
            /// and on false it is loaded directly with true.
            /// </summary>
            internal void EnterSceneEightOrMainMenu(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.SceneEight, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.SceneEight, SceneParams, true);
                }
            }

            /// <summary>
            /// Pairs with EnterBattleOrLength: true opens the download scene toward Battle, and
            /// false loads Length with true.
            /// </summary>
            internal void RunPreloadForBattleLength()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterBattleOrLength));
            }

            internal void EnterSceneEightOrDownloadNoLoad(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.SceneEight, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Download, SceneParams, false);
                }
            }

            /// <summary>
            /// Pairs with EnterSceneEightOrBoot: true opens the download scene toward SceneEight,
            /// and false loads Boot with true.
            /// </summary>
            internal void RunPreloadForSceneEightBoot()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterSceneEightOrBoot));
            }

            internal void EnterTitleOrStory(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.Title, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Story, SceneParams, true);
                }
            }

            /// <summary>
            /// Uses the same callback as RunPreloadForMainMenu, so the two behave alike.
            /// </summary>
            internal void RunPreloadForMainMenuBattle()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterMainMenuOrBattleLoad));
            }

            internal void EnterLengthOrStory(bool isAvailable)
            {
                if (isAvailable)
                {
                    VoiceDataManager.OpenDownloadScene(Preload, AppState.Length, SceneParams);
                }
                else
                {
                    UnitySceneManager.LoadScene(AppState.Story, SceneParams, true);
                }
            }

            /// <summary>
            /// Pairs with EnterMainMenuOrBattle, which differs from EnterMainMenuOrBattleLoad only
            /// in passing false instead of true when loading Battle.
            /// </summary>
            internal void RunPreloadForBattleMainMenu()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterMainMenuOrBattle));
            }

            /// <summary>
            /// This method and RunPreloadForBootMenuResume both use EnterBootOrTestMenu, so they
            /// lead to the same outcomes.
            /// </summary>
            internal void RunPreloadForBootMenu()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterBootOrTestMenu));
            }

            internal void RunPreloadForBootMenuResume()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterBootOrTestMenu));
            }

            /// <summary>
            /// Pairs with EnterStoryFromEvent, so Story is reached whichever way the voice check
            /// answers.
            /// </summary>
            internal void RunPreloadForStoryEvent()
            {
                VoiceDataManager.CheckVoiceAvailable(Preload, new Action<bool>(EnterStoryFromEvent));
            }
        }
    }

    /// <summary>
    /// Holds a menu id and its parameters for a deferred LoadMenu call. The Slot methods pass true
    /// as LoadMenu's last argument and the Instant methods pass false; otherwise every method is
    /// the same call.
    /// </summary>
    private sealed class MenuOpener
    {
        /// <summary>
        /// Read each time an Open method runs, not when the delegate is created, so changing it
        /// between calls changes which menu a later call loads.
        /// </summary>
        internal SceneId MenuId;
        internal Dictionary<string, object> MenuParams;

        internal void OpenMenuFirstSlot()
        {
            UnitySceneManager.LoadMenu(MenuId, MenuParams, true);
        }

        internal void OpenMenuSecondSlot()
        {
            UnitySceneManager.LoadMenu(MenuId, MenuParams, true);
        }

        internal void OpenMenuThirdSlot()
        {
            UnitySceneManager.LoadMenu(MenuId, MenuParams, true);
        }

        internal void OpenMenuFourthSlot()
        {
            UnitySceneManager.LoadMenu(MenuId, MenuParams, true);
        }

        /// <summary>
        /// This is the first of the four methods that pass false to LoadMenu;
        /// OpenMenuInstantSecond, Third and Fourth match it exactly.
        /// </summary>
        internal void OpenMenuInstantFirst()
        {
            UnitySceneManager.LoadMenu(MenuId, MenuParams, false);
        }

        internal void OpenMenuInstantSecond()
        {
            UnitySceneManager.LoadMenu(MenuId, MenuParams, false);
        }

        internal void OpenMenuFifthSlot()
        {
            UnitySceneManager.LoadMenu(MenuId, MenuParams, true);
        }

        internal void OpenMenuSixthSlot()
        {
            UnitySceneManager.LoadMenu(MenuId, MenuParams, true);
        }

        internal void OpenMenuSeventhSlot()
        {
            UnitySceneManager.LoadMenu(MenuId, MenuParams, true);
        }

        internal void OpenMenuInstantThird()
        {
            UnitySceneManager.LoadMenu(MenuId, MenuParams, false);
        }

        internal void OpenMenuEighthSlot()
        {
            UnitySceneManager.LoadMenu(MenuId, MenuParams, true);
        }

        internal void OpenMenuNinthSlot()
        {
            UnitySceneManager.LoadMenu(MenuId, MenuParams, true);
        }

        internal void OpenMenuTenthSlot()
        {
            UnitySceneManager.LoadMenu(MenuId, MenuParams, true);
        }

        internal void OpenMenuInstantFourth()
        {
            UnitySceneManager.LoadMenu(MenuId, MenuParams, false);
        }

        internal void OpenMenuEleventhSlot()
        {
            UnitySceneManager.LoadMenu(MenuId, MenuParams, true);
        }

        internal void OpenMenuTwelfthSlot()
        {
            UnitySceneManager.LoadMenu(MenuId, MenuParams, true);
        }
    }
}
