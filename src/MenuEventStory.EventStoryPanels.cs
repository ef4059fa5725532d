/*
 * Turns a server response into the launch of a story scene. Each ShowEventStoryPanel method builds
 * a new EventStoryState linked back to this handler. It reads a story key string, a
 * RewardPresentEntry list and a preload payload from the response through DataReader, and packs
 * them with the owning menu's event fields into SceneParams. The methods differ only in their
 * string keys, the StoryScene category and SceneId they record, which story of
 * Owner.m_EventData[EventIndex] they take, and which fade and preload callback they end with.
 * Nothing from the response is kept on the handler; every call starts from a fresh state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class MenuEventStory : BaseMenu
    {
        private sealed partial class EventActionHandler
        {
            /// <summary>
            /// Builds a CARD-category launch aimed at SceneId.MenuEventSelect, passing the entry's
            /// StoryData as the story value, and ends with the fast fade and
            /// RunPreloadForSceneEightBoot.
            /// </summary>
            internal void ShowEventStoryPanel01(object response)
            {
                // A new state per call means two responses handled in turn never share SceneParams
                // or Preload. Parent is set first so the state can reach this handler, and through
                // it Owner.
                EventStoryState state = new EventStoryState();
                state.Parent = this;
                // All reads below go through this one reader. The string, the list and the preload
                // object each come from their own literal key.
                DataReader reader = new DataReader(response);
                string storyKey = reader.GetValue<string>("setNavigationBarColor");
                // The second argument is null. Whatever the reader returns for this key, list or
                // null, is stored in SceneParams unchanged; no null check happens here.
                List<RewardPresentEntry> entries = reader.GetObjectList<RewardPresentEntry>("voice_all_card_story", null);
                // The raw object read from the response is wrapped in ScreenData and kept on the
                // state as Preload, apart from SceneParams.
                state.Preload = new ScreenData(reader.GetValue<object>("battle_retire_title"));
                // Each Add key must be distinct within this dictionary, because Dictionary.Add
                // throws ArgumentException on a repeated key. Here the six Add calls plus the
                // nested map give seven entries, all under different keys.
                state.SceneParams = new Dictionary<string, object>();
                state.SceneParams.Add(" ", storyKey);
                state.SceneParams.Add("common/readInfo", StoryScene.StoryCategory.CARD);
                state.SceneParams.Add(".bytes", SceneId.MenuEventSelect);
                state.SceneParams.Add("coop_title", entries);
                // Owner.m_EventData is indexed with EventIndex with no range check in this method.
                // The handler must already hold an index that addresses an existing event entry
                // before any panel method runs.
                state.SceneParams.Add("Boot", Owner.m_EventData[EventIndex].StoryData);
                state.SceneParams.Add("mst_event_id", Owner.m_EventID);
                // The nested map is set through the indexer, not Add, so a value already under
                // that key would be replaced rather than cause a throw. It repeats the event id
                // next to the event type and the back-page flag, giving three entries.
                state.SceneParams["still_new"] = new Dictionary<string, object>
                {
                { "Failed to ID", Owner.m_EventID },
                { "beforeLevel", Owner.m_EventType },
                { "dl_alart_storage", Owner.m_IsBackEventPage }
                };
                // The preload step is handed to FadeOutFast as an Action, so SceneParams and
                // Preload must be complete before this call. Nothing after it touches the state.
                ScreenManager.FadeOutFast(new Action(state.RunPreloadForSceneEightBoot));
            }

            /// <summary>
            /// SKINSHIP launch toward SceneId.SkinShipStory, using StoryData. Across the sixteen
            /// panels, StoryData is passed by 01, 02, 06, 14, 15 and 16; GetFirstStory by 03, 10
            /// and 12; GetLatestStory by 04, 05 and 08; GetCurrentStory by 07, 09, 11 and 13.
            /// </summary>
            internal void ShowEventStoryPanel02(object response)
            {
                EventStoryState state = new EventStoryState();
                state.Parent = this;
                DataReader reader = new DataReader(response);
                string storyKey = reader.GetValue<string>("chara_spr");
                List<RewardPresentEntry> entries = reader.GetObjectList<RewardPresentEntry>("/data/data", null);
                state.Preload = new ScreenData(reader.GetValue<object>("main/alwaysProcess"));
                state.SceneParams = new Dictionary<string, object>();
                state.SceneParams.Add("new_flg", storyKey);
                state.SceneParams.Add("selected_card_param", StoryScene.StoryCategory.SKINSHIP);
                state.SceneParams.Add("一", SceneId.SkinShipStory);
                state.SceneParams.Add("ribbonText", entries);
                state.SceneParams.Add("off", Owner.m_EventData[EventIndex].StoryData);
                state.SceneParams.Add("start_time", Owner.m_EventID);
                state.SceneParams["listImage"] = new Dictionary<string, object>
                {
                { "resource read count", Owner.m_EventID },
                { "userItemDataList", Owner.m_EventType },
                { "silver", Owner.m_IsBackEventPage }
                };
                // Shares RunPreloadForTitleOrStory and the fast fade with panel 06, although the
                // category and SceneId differ.
                ScreenManager.FadeOutFast(new Action(state.RunPreloadForTitleOrStory));
            }

            /// <summary>
            /// MAIN-category launch toward SceneId.MainStory. It takes GetFirstStory() of the
            /// current event entry, so the story value is computed by that call rather than read
            /// from StoryData.
            /// </summary>
            internal void ShowEventStoryPanel03(object response)
            {
                EventStoryState state = new EventStoryState();
                state.Parent = this;
                DataReader reader = new DataReader(response);
                string storyKey = reader.GetValue<string>("level");
                List<RewardPresentEntry> entries = reader.GetObjectList<RewardPresentEntry>("00", null);
                state.Preload = new ScreenData(reader.GetValue<object>("メインストーリーマスタは読み込まれていない"));
                state.SceneParams = new Dictionary<string, object>();
                state.SceneParams.Add("downloadList", storyKey);
                state.SceneParams.Add("presentBox/receivePresent", StoryScene.StoryCategory.MAIN);
                state.SceneParams.Add("id", SceneId.MainStory);
                state.SceneParams.Add("[{0}]{1}", entries);
                // GetFirstStory() is called while the dictionary is being filled. Its result is
                // captured at this moment, not when the scene later reads SceneParams.
                state.SceneParams.Add("mst_item_id", Owner.m_EventData[EventIndex].GetFirstStory());
                state.SceneParams.Add("mstEventStoryID", Owner.m_EventID);
                state.SceneParams["subCharaList"] = new Dictionary<string, object>
                {
                { "Get Key Failed", Owner.m_EventID },
                { "charaDataList", Owner.m_EventType },
                { "/and", Owner.m_IsBackEventPage }
                };
                ScreenManager.FadeOutFast(new Action(state.RunPreloadForSceneEight));
            }

            /// <summary>
            /// CARD launch toward SceneId.CardStory using GetLatestStory(). Unlike panel 01's fast
            /// fade, it uses the plain FadeOut.
            /// </summary>
            internal void ShowEventStoryPanel04(object response)
            {
                EventStoryState state = new EventStoryState();
                state.Parent = this;
                DataReader reader = new DataReader(response);
                string storyKey = reader.GetValue<string>("=");
                List<RewardPresentEntry> entries = reader.GetObjectList<RewardPresentEntry>("face", null);
                state.Preload = new ScreenData(reader.GetValue<object>("main/"));
                state.SceneParams = new Dictionary<string, object>();
                state.SceneParams.Add("eventUserData", storyKey);
                state.SceneParams.Add("com_icon_attribute_{0}", StoryScene.StoryCategory.CARD);
                state.SceneParams.Add("back_data", SceneId.CardStory);
                state.SceneParams.Add("info_type", entries);
                state.SceneParams.Add("/common", Owner.m_EventData[EventIndex].GetLatestStory());
                state.SceneParams.Add("Enter", Owner.m_EventID);
                state.SceneParams["color"] = new Dictionary<string, object>
                {
                { "mst_banner_id", Owner.m_EventID },
                { "sort", Owner.m_EventType },
                { "Base Layer.Start", Owner.m_IsBackEventPage }
                };
                // FadeOut without a speed suffix is used by only three panels: 04, 08 and 15. The
                // others use FadeOutFast (01, 02, 03, 06, 10, 11, 13, 16) or FadeOutSlow (05, 07,
                // 09, 12, 14).
                ScreenManager.FadeOut(new Action(state.RunPreloadForDownloadOrMain));
            }

            /// <summary>
            /// AWAKENING launch toward SceneId.AwakeningStory with GetLatestStory(), ending with
            /// the slow fade and RunPreloadForLength.
            /// </summary>
            internal void ShowEventStoryPanel05(object response)
            {
                EventStoryState state = new EventStoryState();
                state.Parent = this;
                DataReader reader = new DataReader(response);
                string storyKey = reader.GetValue<string>("eyePosList");
                List<RewardPresentEntry> entries = reader.GetObjectList<RewardPresentEntry>("battleComeBackID", null);
                // The same literal serves here as a response key and below as a SceneParams key.
                // These are separate lookups: the reader searches the response, while the Add
                // writes into the new dictionary.
                state.Preload = new ScreenData(reader.GetValue<object>("userID"));
                state.SceneParams = new Dictionary<string, object>();
                state.SceneParams.Add("userID", storyKey);
                state.SceneParams.Add("rare", StoryScene.StoryCategory.AWAKENING);
                state.SceneParams.Add("open_menu", SceneId.AwakeningStory);
                state.SceneParams.Add("mst_card_id", entries);
                state.SceneParams.Add("Network error.", Owner.m_EventData[EventIndex].GetLatestStory());
                state.SceneParams.Add("gacha_consume_confirm_popup_get_event", Owner.m_EventID);
                state.SceneParams["quest_mission_detail"] = new Dictionary<string, object>
                {
                { "letterID", Owner.m_EventID },
                { "Cache/", Owner.m_EventType },
                { "<主人公>", Owner.m_IsBackEventPage }
                };
                // RunPreloadForLength is also the callback of panel 11, but that panel reaches it
                // through FadeOutFast instead of FadeOutSlow.
                ScreenManager.FadeOutSlow(new Action(state.RunPreloadForLength));
            }

            /// <summary>
            /// Records StoryCategory.EVENT, the only panel that does so, paired with
            /// SceneId.UnionBattleUnionRewardList, and passes StoryData.
            /// </summary>
            internal void ShowEventStoryPanel06(object response)
            {
                EventStoryState state = new EventStoryState();
                state.Parent = this;
                DataReader reader = new DataReader(response);
                string storyKey = reader.GetValue<string>("pvpBattleData");
                List<RewardPresentEntry> entries = reader.GetObjectList<RewardPresentEntry>("limit_time", null);
                state.Preload = new ScreenData(reader.GetValue<object>("back_menu"));
                state.SceneParams = new Dictionary<string, object>();
                state.SceneParams.Add("selected_card", storyKey);
                state.SceneParams.Add("00", StoryScene.StoryCategory.EVENT);
                // The SceneId stored here is a value in the dictionary like the others. This
                // method performs no scene change itself; that is left to the callback given to
                // the fade.
                state.SceneParams.Add("view_start_datetime", SceneId.UnionBattleUnionRewardList);
                state.SceneParams.Add("Boot", entries);
                state.SceneParams.Add("dirPath [ ", Owner.m_EventData[EventIndex].StoryData);
                state.SceneParams.Add("000000000", Owner.m_EventID);
                state.SceneParams["card"] = new Dictionary<string, object>
                {
                { "000", Owner.m_EventID },
                { "_", Owner.m_EventType },
                { "|", Owner.m_IsBackEventPage }
                };
                ScreenManager.FadeOutFast(new Action(state.RunPreloadForTitleOrStory));
            }

            /// <summary>
            /// AWAKENING launch toward SceneId.AwakeningStoryList using GetCurrentStory(), ending
            /// with the slow fade and RunPreloadForMainMenu.
            /// </summary>
            internal void ShowEventStoryPanel07(object response)
            {
                EventStoryState state = new EventStoryState();
                state.Parent = this;
                DataReader reader = new DataReader(response);
                string storyKey = reader.GetValue<string>("common_item_count_pt");
                List<RewardPresentEntry> entries = reader.GetObjectList<RewardPresentEntry>("mstEventSupporterID", null);
                state.Preload = new ScreenData(reader.GetValue<object>("emissions"));
                state.SceneParams = new Dictionary<string, object>();
                state.SceneParams.Add("battleComeBackID", storyKey);
                state.SceneParams.Add("skinship_magic_quartz_yellow", StoryScene.StoryCategory.AWAKENING);
                state.SceneParams.Add("receive_time_2", SceneId.AwakeningStoryList);
                state.SceneParams.Add(" Object", entries);
                // GetCurrentStory() is used by panels 07, 09, 11 and 13, each of which records a
                // list-type SceneId.
                state.SceneParams.Add("cardStatus", Owner.m_EventData[EventIndex].GetCurrentStory());
                state.SceneParams.Add("rewardDataList", Owner.m_EventID);
                state.SceneParams["detailUrl"] = new Dictionary<string, object>
                {
                { "mstUnionID", Owner.m_EventID },
                { "off", Owner.m_EventType },
                { "receive_time_1", Owner.m_IsBackEventPage }
                };
                ScreenManager.FadeOutSlow(new Action(state.RunPreloadForMainMenu));
            }

            /// <summary>
            /// DEBUG-category launch toward SceneId.DebugStory with GetLatestStory(), using the
            /// plain FadeOut and RunPreloadForDownloadMainMenu.
            /// </summary>
            internal void ShowEventStoryPanel08(object response)
            {
                EventStoryState state = new EventStoryState();
                state.Parent = this;
                DataReader reader = new DataReader(response);
                string storyKey = reader.GetValue<string>("#,0");
                List<RewardPresentEntry> entries = reader.GetObjectList<RewardPresentEntry>("八", null);
                state.Preload = new ScreenData(reader.GetValue<object>("menu_prebox_btn_filter_other"));
                state.SceneParams = new Dictionary<string, object>();
                state.SceneParams.Add("Play", storyKey);
                state.SceneParams.Add("iconType", StoryScene.StoryCategory.DEBUG);
                state.SceneParams.Add("mst_raid_boss_id", SceneId.DebugStory);
                state.SceneParams.Add("mission/receiveDailyMissionReward", entries);
                state.SceneParams.Add("chara_voice_actor", Owner.m_EventData[EventIndex].GetLatestStory());
                state.SceneParams.Add("ElnotecToitu.acf", Owner.m_EventID);
                state.SceneParams["AlbumCharaSelect"] = new Dictionary<string, object>
                {
                { "deckName", Owner.m_EventID },
                { "union_name", Owner.m_EventType },
                { "event/announce/", Owner.m_IsBackEventPage }
                };
                // The callback is bound to this call's own state instance, so the preload runs
                // against the SceneParams built just above and not against another panel's.
                ScreenManager.FadeOut(new Action(state.RunPreloadForDownloadMainMenu));
            }

            /// <summary>
            /// SKINSHIP launch toward SceneId.SkinShipStoryList with GetCurrentStory(), ending with
            /// the slow fade and RunPreloadForDownloadOrBoot.
            /// </summary>
            internal void ShowEventStoryPanel09(object response)
            {
                EventStoryState state = new EventStoryState();
                state.Parent = this;
                DataReader reader = new DataReader(response);
                string storyKey = reader.GetValue<string>("九");
                List<RewardPresentEntry> entries = reader.GetObjectList<RewardPresentEntry>("shop_price", null);
                state.Preload = new ScreenData(reader.GetValue<object>("CheckFilePathError"));
                state.SceneParams = new Dictionary<string, object>();
                state.SceneParams.Add("battle_num", storyKey);
                state.SceneParams.Add("menu_com_title_story", StoryScene.StoryCategory.SKINSHIP);
                state.SceneParams.Add("jp.clinks.lib.notification.NotificationManager", SceneId.SkinShipStoryList);
                state.SceneParams.Add("0", entries);
                state.SceneParams.Add("gacha/gachaList", Owner.m_EventData[EventIndex].GetCurrentStory());
                state.SceneParams.Add("eventRaid/ranking", Owner.m_EventID);
                state.SceneParams["item/mini/item_thum_mini_"] = new Dictionary<string, object>
                {
                { "info_title", Owner.m_EventID },
                { "mst_card_id", Owner.m_EventType },
                { "dailyMission", Owner.m_IsBackEventPage }
                };
                ScreenManager.FadeOutSlow(new Action(state.RunPreloadForDownloadOrBoot));
            }

            /// <summary>
            /// TUTORIAL launch toward SceneId.TutorialStory with GetFirstStory(). It ends exactly
            /// as panel 01 does: fast fade and RunPreloadForSceneEightBoot.
            /// </summary>
            internal void ShowEventStoryPanel10(object response)
            {
                EventStoryState state = new EventStoryState();
                state.Parent = this;
                DataReader reader = new DataReader(response);
                string storyKey = reader.GetValue<string>("gachaResultList");
                List<RewardPresentEntry> entries = reader.GetObjectList<RewardPresentEntry>("battle_retire_title", null);
                state.Preload = new ScreenData(reader.GetValue<object>("story_menu_select_title"));
                state.SceneParams = new Dictionary<string, object>();
                state.SceneParams.Add("Load", storyKey);
                state.SceneParams.Add("unitedit_menu_title", StoryScene.StoryCategory.TUTORIAL);
                state.SceneParams.Add("battleselect_week", SceneId.TutorialStory);
                state.SceneParams.Add("selected_card", entries);
                state.SceneParams.Add("back_menu", Owner.m_EventData[EventIndex].GetFirstStory());
                state.SceneParams.Add("common_conf", Owner.m_EventID);
                state.SceneParams["OptionFriend"] = new Dictionary<string, object>
                {
                { "bronze", Owner.m_EventID },
                { "mst_correlation_txt_id", Owner.m_EventType },
                { "raid_boss_image", Owner.m_IsBackEventPage }
                };
                // Because panels 01 and 10 share this callback, changing what
                // RunPreloadForSceneEightBoot expects in SceneParams affects both the CARD and the
                // TUTORIAL launch.
                ScreenManager.FadeOutFast(new Action(state.RunPreloadForSceneEightBoot));
            }

            /// <summary>
            /// TUTORIAL launch toward SceneId.TutorialStoryList with GetCurrentStory(), ending with
            /// the fast fade and RunPreloadForLength.
            /// </summary>
            internal void ShowEventStoryPanel11(object response)
            {
                EventStoryState state = new EventStoryState();
                state.Parent = this;
                DataReader reader = new DataReader(response);
                string storyKey = reader.GetValue<string>("userID");
                List<RewardPresentEntry> entries = reader.GetObjectList<RewardPresentEntry>("com_icon_areadisplay_relation", null);
                state.Preload = new ScreenData(reader.GetValue<object>("result_reward_cammaformat"));
                state.SceneParams = new Dictionary<string, object>();
                state.SceneParams.Add("sort", storyKey);
                state.SceneParams.Add("stone", StoryScene.StoryCategory.TUTORIAL);
                state.SceneParams.Add("battlemenu_troopselect_bp_consumption", SceneId.TutorialStoryList);
                state.SceneParams.Add("PopupBattleContinue", entries);
                state.SceneParams.Add("friend_follower_limit", Owner.m_EventData[EventIndex].GetCurrentStory());
                state.SceneParams.Add("MainMenu", Owner.m_EventID);
                state.SceneParams["/webview/tos/shikin.html"] = new Dictionary<string, object>
                {
                { "shop_minor_popup_content1", Owner.m_EventID },
                { "NO Element", Owner.m_EventType },
                { "eventReward", Owner.m_IsBackEventPage }
                };
                // Same callback as panel 05 but a faster fade, so the two paths differ in fade
                // timing as well as in the values packed above.
                ScreenManager.FadeOutFast(new Action(state.RunPreloadForLength));
            }

            /// <summary>
            /// AWAKENING launch toward SceneId.AwakeningStoryDetail with GetFirstStory(), ending
            /// with the slow fade and RunPreloadForBattleMainMenu. It is the third AWAKENING panel,
            /// after 05 and 07.
            /// </summary>
            internal void ShowEventStoryPanel12(object response)
            {
                EventStoryState state = new EventStoryState();
                state.Parent = this;
                DataReader reader = new DataReader(response);
                string storyKey = reader.GetValue<string>("leftBtnUrl");
                List<RewardPresentEntry> entries = reader.GetObjectList<RewardPresentEntry>("element_id", null);
                state.Preload = new ScreenData(reader.GetValue<object>("userItemList"));
                state.SceneParams = new Dictionary<string, object>();
                state.SceneParams.Add("stoneCount", storyKey);
                state.SceneParams.Add("Api", StoryScene.StoryCategory.AWAKENING);
                state.SceneParams.Add("start_scenario_id", SceneId.AwakeningStoryDetail);
                state.SceneParams.Add("helpUserData", entries);
                state.SceneParams.Add("処理済みのデータがあるので削除を行います。", Owner.m_EventData[EventIndex].GetFirstStory());
                state.SceneParams.Add("dl_txt_type", Owner.m_EventID);
                state.SceneParams["PopupSkinShipReleaseStoryList"] = new Dictionary<string, object>
                {
                { "cardstand", Owner.m_EventID },
                { "user_level", Owner.m_EventType },
                { "user_id", Owner.m_IsBackEventPage }
                };
                // RunPreloadForBattleMainMenu appears only in this panel, so this is the sole path
                // into it from this file.
                ScreenManager.FadeOutSlow(new Action(state.RunPreloadForBattleMainMenu));
            }

            /// <summary>
            /// MAIN launch toward SceneId.MainStoryList with GetCurrentStory(), ending with the
            /// fast fade and RunPreloadForSceneEightDownload.
            /// </summary>
            internal void ShowEventStoryPanel13(object response)
            {
                EventStoryState state = new EventStoryState();
                state.Parent = this;
                DataReader reader = new DataReader(response);
                string storyKey = reader.GetValue<string>("enemyCardDataList");
                List<RewardPresentEntry> entries = reader.GetObjectList<RewardPresentEntry>("still_title", null);
                state.Preload = new ScreenData(reader.GetValue<object>("event/"));
                state.SceneParams = new Dictionary<string, object>();
                state.SceneParams.Add("userID", storyKey);
                state.SceneParams.Add("userCardParamData", StoryScene.StoryCategory.MAIN);
                state.SceneParams.Add("menu_coopmain", SceneId.MainStoryList);
                state.SceneParams.Add("ja-JP", entries);
                state.SceneParams.Add("runOnUiThread", Owner.m_EventData[EventIndex].GetCurrentStory());
                state.SceneParams.Add("common_alert", Owner.m_EventID);
                // The nested-map key here is also used by panel 03 as a response key. That does
                // not link the two, since one is a SceneParams key and the other a reader lookup.
                state.SceneParams["メインストーリーマスタは読み込まれていない"] = new Dictionary<string, object>
                {
                { "reward_type", Owner.m_EventID },
                { "type", Owner.m_EventType },
                { "0%", Owner.m_IsBackEventPage }
                };
                ScreenManager.FadeOutFast(new Action(state.RunPreloadForSceneEightDownload));
            }

            /// <summary>
            /// DEBUG launch toward SceneId.DebugStoryList using StoryData, ending with the slow
            /// fade and RunPreloadForTestMenu.
            /// </summary>
            internal void ShowEventStoryPanel14(object response)
            {
                EventStoryState state = new EventStoryState();
                state.Parent = this;
                DataReader reader = new DataReader(response);
                string storyKey = reader.GetValue<string>("バトル選択");
                List<RewardPresentEntry> entries = reader.GetObjectList<RewardPresentEntry>("id", null);
                // Any literal, however long, is only a lookup key for the reader here; the
                // returned object is wrapped in ScreenData like every other panel's preload.
                state.Preload = new ScreenData(reader.GetValue<object>("- レイドボスに敗北しました。\nボス出現画面より再挑戦することができます。\n※再挑戦時、フレンドのデッキを借りて戦うことも\n可能です。"));
                state.SceneParams = new Dictionary<string, object>();
                state.SceneParams.Add("0", storyKey);
                state.SceneParams.Add("getUnionPoint", StoryScene.StoryCategory.DEBUG);
                state.SceneParams.Add("yellow", SceneId.DebugStoryList);
                state.SceneParams.Add("chara", entries);
                state.SceneParams.Add("status_lvl2", Owner.m_EventData[EventIndex].StoryData);
                state.SceneParams.Add("battle_continue_title", Owner.m_EventID);
                state.SceneParams["white"] = new Dictionary<string, object>
                {
                { "userID", Owner.m_EventID },
                { "card/", Owner.m_EventType },
                { "personal_status_kind", Owner.m_IsBackEventPage }
                };
                ScreenManager.FadeOutSlow(new Action(state.RunPreloadForTestMenu));
            }

            /// <summary>
            /// CARD launch toward SceneId.CardStoryList using StoryData, ending with the plain
            /// FadeOut and RunPreloadForBootMenu. It is one of four CARD panels, with 01, 04 and
            /// 16.
            /// </summary>
            internal void ShowEventStoryPanel15(object response)
            {
                EventStoryState state = new EventStoryState();
                state.Parent = this;
                DataReader reader = new DataReader(response);
                string storyKey = reader.GetValue<string>("packageName");
                List<RewardPresentEntry> entries = reader.GetObjectList<RewardPresentEntry>("mst_union", null);
                state.Preload = new ScreenData(reader.GetValue<object>("mst_raid_boss_id"));
                state.SceneParams = new Dictionary<string, object>();
                state.SceneParams.Add("Log Register", storyKey);
                state.SceneParams.Add("common/getUserGameData", StoryScene.StoryCategory.CARD);
                state.SceneParams.Add("type", SceneId.CardStoryList);
                state.SceneParams.Add("developerPayload", entries);
                state.SceneParams.Add("rewardCount", Owner.m_EventData[EventIndex].StoryData);
                state.SceneParams.Add("last_login_time", Owner.m_EventID);
                // As in every panel, the nested map carries exactly three entries: event id, event
                // type and the back-page flag. Its keys are only required to be distinct from each
                // other, not from the outer dictionary's keys.
                state.SceneParams["unionGachaList"] = new Dictionary<string, object>
                {
                { "mst_event_raid_id", Owner.m_EventID },
                { "https://dev.game-server.example", Owner.m_EventType },
                { "_", Owner.m_IsBackEventPage }
                };
                ScreenManager.FadeOut(new Action(state.RunPreloadForBootMenu));
            }

            /// <summary>
            /// Records StoryCategory.CARD together with SceneId.SkinShipEvolutionResult, passes
            /// StoryData, and ends with the fast fade and RunPreloadForBootOrDownload.
            /// </summary>
            internal void ShowEventStoryPanel16(object response)
            {
                EventStoryState state = new EventStoryState();
                state.Parent = this;
                DataReader reader = new DataReader(response);
                string storyKey = reader.GetValue<string>("_");
                List<RewardPresentEntry> entries = reader.GetObjectList<RewardPresentEntry>(" fps)", null);
                state.Preload = new ScreenData(reader.GetValue<object>("DebugCommand"));
                state.SceneParams = new Dictionary<string, object>();
                state.SceneParams.Add("common/userRegist", storyKey);
                state.SceneParams.Add("N", StoryScene.StoryCategory.CARD);
                state.SceneParams.Add("face", SceneId.SkinShipEvolutionResult);
                state.SceneParams.Add("userLevel", entries);
                state.SceneParams.Add("eventRaid/receiveReward", Owner.m_EventData[EventIndex].StoryData);
                state.SceneParams.Add("name", Owner.m_EventID);
                state.SceneParams["battle_result_eventpoint_format"] = new Dictionary<string, object>
                {
                { "charaID", Owner.m_EventID },
                { "com_btn_tab_off_{0}", Owner.m_EventType },
                { "mst_chara_message_id", Owner.m_IsBackEventPage }
                };
                // RunPreloadForBootOrDownload is used only here. Like every panel, the method
                // returns right after starting the fade, and the remaining work happens in the
                // callback.
                ScreenManager.FadeOutFast(new Action(state.RunPreloadForBootOrDownload));
            }
        }
    }
