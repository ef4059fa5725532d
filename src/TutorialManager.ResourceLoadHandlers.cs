/*
 * Holds three nested helpers of TutorialManager whose methods are handed out as callbacks for
 * tutorial steps, screen changes and loaded data. ProgressActions plays a sound effect, resets or
 * updates the credit object and records BattleStageSelect through SetFirstProgress with a
 * follow-up delegate, or shows a popup or highlight for an entry of its ItemArgs array.
 * NavigationHandlers either forwards to its stored Callback or records BattleTypeSelectDesc and
 * then loads another app state with a one-entry parameter dictionary. ResourceLoadHandlers wraps
 * loaded data as SkinshipResultData, resolves its CardMaster with a per-handler fallback key,
 * builds a CardData4 from the master's stats, passes both to Callback and then refreshes common UI
 * through Manager. The instance methods depend on their fields being assigned before they run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// チュートリアル全体の流れ、進行を操作するクラス
/// </summary>
public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{

    #region 各シーン更新メソッド


    private sealed partial class ProgressActions
    {
        /// <summary>
        /// Arguments the item popup methods read by position. Index 0 feeds ShowItemMiddleFirst,
        /// ShowItemMessageFive, ShowItemMessageSeven and ShowItemMessageThree, and index 1 feeds
        /// ShowItemMiddleSecond and ShowItemSmall. The array must therefore hold at least two
        /// entries before either of those two runs, or indexing throws IndexOutOfRangeException.
        /// Entries are passed on as object without any check.
        /// </summary>
        internal object[] ItemArgs;
        /// <summary>
        /// Target of the instance methods below. The static Run and Stop wrappers go through
        /// TutorialManager's static members, so only the instance methods need this set.
        /// </summary>
        internal TutorialManager Manager;

        /// <summary>
        /// Static wrapper that lets the static TutorialProcessRun be passed where a parameterless
        /// delegate is expected. RunTutorialProcessA is the follow-up that PlaySeAndShowStepNeg96
        /// hands to SetFirstProgress.
        /// </summary>
        private static void RunTutorialProcessA() { TutorialManager.TutorialProcessRun(); }
        /// <summary>
        /// Clears progress state when run as a callback. The A to F variants of this wrapper all
        /// make the same single call.
        /// </summary>
        private static void StopTutorialFlowA() { TutorialManager.ClearProgressState(); }

        /// <summary>
        /// Plays the sound first, resets the credit object, then records BattleStageSelect as the
        /// step. The final argument true is passed to SetFirstProgress along with the callback it
        /// should run.
        /// </summary>
        internal void PlaySeAndShowStep15() { SoundManager.PlaySE(1, true); Manager.ResetObjectState(Manager.creditObject); Manager.SetFirstProgress(TutorialProgress.BattleStageSelect, RunProcessCallbackG, true); }
        /// <summary>
        /// Same sequence as PlaySeAndShowStep15, with sound 6, false as the last SetFirstProgress
        /// argument and RunBoardCallbackTen as the follow-up. The sound starts first, then the
        /// credit object is reset, and the step is recorded last.
        /// </summary>
        internal void PlaySeAndShowStep52() { SoundManager.PlaySE(6, true); Manager.ResetObjectState(Manager.creditObject); Manager.SetFirstProgress(TutorialProgress.BattleStageSelect, RunBoardCallbackTen, false); }
        /// <summary>
        /// Calls UpdateObjectState on the credit object instead of resetting it, then records
        /// BattleStageSelect with RunProcessCallbackE and false.
        /// </summary>
        internal void PlaySeAndShowStep89() { SoundManager.PlaySE(7, true); Manager.UpdateObjectState(Manager.creditObject); Manager.SetFirstProgress(TutorialProgress.BattleStageSelect, RunProcessCallbackE, false); }
        /// <summary>
        /// Highlights ItemArgs[0] at Middle size with null as the second argument.
        /// ShowItemMiddleSecond is the popup-effect counterpart that reads ItemArgs[1].
        /// </summary>
        internal void ShowItemMiddleFirst() { Manager.HighlightTarget(ItemArgs[0], null, PopupSize.Middle); }
        /// <summary>
        /// Shows a popup effect rather than a highlight for the first item argument, at size Tier5.
        /// </summary>
        internal void ShowItemMessageFive() { Manager.ShowPopupEffect(ItemArgs[0], null, PopupSize.Tier5); }
        /// <summary>
        /// Highlight at Tier7. This method and ShowItemMessageThree differ only in the size they
        /// pass.
        /// </summary>
        internal void ShowItemMessageSeven() { Manager.HighlightTarget(ItemArgs[0], null, PopupSize.Tier7); }
        /// <summary>
        /// Reads index 1, so ItemArgs.Length must be at least 2 when this runs.
        /// </summary>
        internal void ShowItemMiddleSecond() { Manager.ShowPopupEffect(ItemArgs[1], null, PopupSize.Middle); }

        private static void RunTutorialProcessB() { TutorialManager.TutorialProcessRun(); }
        private static void StopTutorialFlowB() { TutorialManager.ClearProgressState(); }
        /// <summary>
        /// RunTutorialProcessC, D and E behave the same as A and B: each calls TutorialProcessRun
        /// with no arguments and returns nothing.
        /// </summary>
        private static void RunTutorialProcessC() { TutorialManager.TutorialProcessRun(); }

        /// <summary>
        /// Records BattleStageSelect and passes RunTutorialProcessB, so the tutorial process is run again
        /// once SetFirstProgress invokes its callback.
        /// </summary>
        internal void PlaySeAndShowStepNeg135() { SoundManager.PlaySE(2, true); Manager.ResetObjectState(Manager.creditObject); Manager.SetFirstProgress(TutorialProgress.BattleStageSelect, RunTutorialProcessB, false); }
        /// <summary>
        /// Calls UpdateObjectState rather than ResetObjectState before recording BattleStageSelect.
        /// </summary>
        internal void PlaySeAndShowStep34() { SoundManager.PlaySE(2, true); Manager.UpdateObjectState(Manager.creditObject); Manager.SetFirstProgress(TutorialProgress.BattleStageSelect, RunBoardCallbackFifteen, true); }
        /// <summary>
        /// Highlights the first item argument at size Tier3, the smallest tier used among the item
        /// methods here.
        /// </summary>
        internal void ShowItemMessageThree() { Manager.HighlightTarget(ItemArgs[0], null, PopupSize.Tier3); }

        /// <summary>
        /// Identical to the other StopTutorialFlow wrappers. StopTutorialFlowC is the one that
        /// PlaySeAndShowStepNeg4 passes as a follow-up.
        /// </summary>
        private static void StopTutorialFlowC() { TutorialManager.ClearProgressState(); }
        private static void StopTutorialFlowD() { TutorialManager.ClearProgressState(); }
        private static void StopTutorialFlowE() { TutorialManager.ClearProgressState(); }

        /// <summary>
        /// Passes false to PlaySE where the earlier steps pass true. It hands StopTutorialFlowC to
        /// SetFirstProgress, so the follow-up for this step clears progress state instead of
        /// running the tutorial process again.
        /// </summary>
        internal void PlaySeAndShowStepNeg4() { SoundManager.PlaySE(4, false); Manager.ResetObjectState(Manager.creditObject); Manager.SetFirstProgress(TutorialProgress.BattleStageSelect, StopTutorialFlowC, true); }
        /// <summary>
        /// Plays sound 2 with false, updates rather than resets the credit object, and hands
        /// RunProcessCallbackH to SetFirstProgress with true.
        /// </summary>
        internal void PlaySeAndShowStep403001() { SoundManager.PlaySE(2, false); Manager.UpdateObjectState(Manager.creditObject); Manager.SetFirstProgress(TutorialProgress.BattleStageSelect, RunProcessCallbackH, true); }
        /// <summary>
        /// Popup effect at Small size for ItemArgs[1]. Like ShowItemMiddleSecond, it throws
        /// IndexOutOfRangeException when ItemArgs has fewer than two entries.
        /// </summary>
        internal void ShowItemSmall() { Manager.ShowPopupEffect(ItemArgs[1], null, PopupSize.Small); }

        /// <summary>
        /// Another TutorialProcessRun wrapper, with the same effect as RunTutorialProcessA.
        /// </summary>
        private static void RunTutorialProcessD() { TutorialManager.TutorialProcessRun(); }

        /// <summary>
        /// Records BattleStageSelect with RunTutorialProcessA as the follow-up, so the tutorial process runs
        /// again after this step.
        /// </summary>
        internal void PlaySeAndShowStepNeg96() { SoundManager.PlaySE(0, false); Manager.UpdateObjectState(Manager.creditObject); Manager.SetFirstProgress(TutorialProgress.BattleStageSelect, RunTutorialProcessA, true); }

        /// <summary>
        /// Another ClearProgressState wrapper, with the same effect as StopTutorialFlowA.
        /// </summary>
        private static void StopTutorialFlowF() { TutorialManager.ClearProgressState(); }

        /// <summary>
        /// Sound 6 with false, a reset of the credit object, then BattleStageSelect recorded with
        /// RunBoardCallbackThirteen and false as the last argument.
        /// </summary>
        internal void PlaySeAndShowStepNeg137() { SoundManager.PlaySE(6, false); Manager.ResetObjectState(Manager.creditObject); Manager.SetFirstProgress(TutorialProgress.BattleStageSelect, RunBoardCallbackThirteen, false); }

        private static void RunTutorialProcessE() { TutorialManager.TutorialProcessRun(); }
    }




    /// <summary>
    /// Pairs a stored Action with a Manager. The RunCallback methods only forward to Callback. The
    /// GoTo methods ignore Callback, record BattleTypeSelectDesc through Manager and then switch
    /// app state with UnitySceneManager.LoadScene.
    /// </summary>
    private sealed class NavigationHandlers
    {
        /// <summary>
        /// Called with Invoke(), so it must be assigned before any RunCallback method runs, because
        /// invoking a null delegate this way throws NullReferenceException.
        /// </summary>
        internal Action Callback;
        /// <summary>
        /// Used only by the GoTo methods, which call SetFirstProgress on it before loading a scene.
        /// </summary>
        internal TutorialManager Manager;

        /// <summary>
        /// RunCallbackOne through RunCallbackTen all forward to the same Callback, so whichever one
        /// is wired up, the effect is identical.
        /// </summary>
        internal void RunCallbackOne() { Callback.Invoke(); }

        internal void RunCallbackTwo() { Callback.Invoke(); }

        /// <summary>
        /// Records the progress step first and starts the Title load only afterwards, so the step
        /// is already set when the scene change begins. The null argument means SetFirstProgress
        /// receives no follow-up callback.
        /// </summary>
        internal void GoToTitleAfterBillingError()
        {
            Manager.SetFirstProgress(TutorialProgress.BattleTypeSelectDesc, null, true);

            // A new dictionary is built on each call and carries exactly one entry to the next
            // scene: a string key mapped to a SceneId value.
            var nextSceneParams = new Dictionary<string, object>();
            nextSceneParams["billing_receipt_error_message"] = SceneId.BillingReceiptError;
            // The third argument is true here and in GoToMainMenuBattleSelect,
            // GoToTitleBattleComeback and GoToMainMenuUnionReward, and false in
            // GoToTestMainMenuAfterRewards and GoToStoryItem.
            UnitySceneManager.LoadScene(
                 AppState.Title
                ,nextSceneParams
                ,true
            );
        }

        internal void RunCallbackThree() { Callback.Invoke(); }

        internal void RunCallbackFour() { Callback.Invoke(); }

        /// <summary>
        /// Records BattleTypeSelectDesc with true as the last argument, then opens MainMenu with
        /// the MenuBattleSelect id stored under the open_menu key.
        /// </summary>
        internal void GoToMainMenuBattleSelect()
        {
            Manager.SetFirstProgress(TutorialProgress.BattleTypeSelectDesc, null, true);

            var nextSceneParams = new Dictionary<string, object>();
            nextSceneParams["open_menu"] = SceneId.MenuBattleSelect;
            UnitySceneManager.LoadScene(
                 AppState.MainMenu
                ,nextSceneParams
                ,false
            );
        }

        /// <summary>
        /// Unlike the two methods above, this passes false as SetFirstProgress's last argument. The
        /// load targets the test main-menu state and passes the event reward title id as the only
        /// parameter.
        /// </summary>
        internal void GoToTestMainMenuAfterRewards()
        {
            Manager.SetFirstProgress(TutorialProgress.BattleTypeSelectDesc, null, false);

            var nextSceneParams = new Dictionary<string, object>();
            nextSceneParams["battle_result_eventreward_title"] = SceneId.EventRewardTitle;
            UnitySceneManager.LoadScene(
                 AppState.TestIphone5MainMenu
                ,nextSceneParams
                ,false
            );
        }

        internal void RunCallbackFive() { Callback.Invoke(); }

        /// <summary>
        /// Same shape as GoToTitleAfterBillingError, but records the step with false and passes the
        /// BattleComeback id.
        /// </summary>
        internal void GoToTitleBattleComeback()
        {
            Manager.SetFirstProgress(TutorialProgress.BattleTypeSelectDesc, null, false);

            var nextSceneParams = new Dictionary<string, object>();
            nextSceneParams["eventRaid/battleComeback"] = SceneId.BattleComeback;
            UnitySceneManager.LoadScene(
                 AppState.Title
                ,nextSceneParams
                ,true
            );
        }

        /// <summary>
        /// Records the step with false, then loads MainMenu with true as the third LoadScene
        /// argument and the UnionBattleRewardList id as the only parameter.
        /// </summary>
        internal void GoToMainMenuUnionReward()
        {
            Manager.SetFirstProgress(TutorialProgress.BattleTypeSelectDesc, null, false);

            var nextSceneParams = new Dictionary<string, object>();
            nextSceneParams["https://dev-cdn.example"] = SceneId.UnionBattleRewardList;
            UnitySceneManager.LoadScene(
                 AppState.MainMenu
                ,nextSceneParams
                ,true
            );
        }

        internal void RunCallbackSix() { Callback.Invoke(); }

        /// <summary>
        /// Loads the Story state with the item resource scene id and records BattleTypeSelectDesc first.
        /// </summary>
        internal void GoToStoryItem()
        {
            // Recorded before the Story load, in the same order as in the other GoTo methods.
            Manager.SetFirstProgress(TutorialProgress.BattleTypeSelectDesc, null, false);

            var nextSceneParams = new Dictionary<string, object>();
            nextSceneParams["item_resource_id"] = SceneId.ItemResource;
            UnitySceneManager.LoadScene(
                 AppState.Story
                ,nextSceneParams
                ,false
            );
        }

        internal void RunCallbackSeven() { Callback.Invoke(); }

        internal void RunCallbackEight() { Callback.Invoke(); }

        internal void RunCallbackNine() { Callback.Invoke(); }

        internal void RunCallbackTen() { Callback.Invoke(); }
    }

    #endregion



    #region 個別（主にif文肥大化）メソッド


    private sealed partial class ResourceLoadHandlers
    {
        /// <summary>
        /// Each Bind handler follows the same steps. It wraps the raw object in SkinshipResultData
        /// and looks up the card's CardMaster by its master id as a string. When that returns null,
        /// it looks up a fixed key instead. It then builds a CardData4 from a 0 or 1 flag plus the
        /// master's Hp, Attack, Defense and Speed, hands response and cardData to Callback, and
        /// finally refreshes common UI. Only four things differ between handlers: the fallback key,
        /// the flag, the id accessor and the refresh call.
        /// </summary>
        internal void BindAccountCode(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            // Keys the table by the id's string form: a MasterId of 42, for example, is looked up
            // as "42".
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.MasterId.ToString());
            // A null result triggers one retry with this handler's fixed key. That entry must
            // exist, because master is read below with no further null check.
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("000000000");
            }

            // The first argument is 1 in some handlers and 0 in others. The remaining four come
            // from master in the order hp, attack, defense, speed.
            CardData4 cardData = new CardData4
            (
                     1
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            // Callback runs before the refresh, so RefreshCommonUiStones runs after whatever
            // Callback has done with the new card data.
            Callback(response, cardData);
            Manager.RefreshCommonUiStones();
        }
        
        /// <summary>
        /// Flag 1, with RefreshCommonUiStats afterwards instead of the stones refresh used by
        /// BindAccountCode.
        /// </summary>
        internal void BindCharacterSprite(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.MasterId.ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("chara_{0}_{1}_00_{2}");
            }

            CardData4 cardData = new CardData4
            (
                     1
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.RefreshCommonUiStats();
        }

        /// <summary>
        /// Builds its card with flag 0 and then refreshes stones.
        /// </summary>
        internal void BindDotLabel(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.MasterId.ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup(".");
            }

            CardData4 cardData = new CardData4
            (
                     0
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.RefreshCommonUiStones();
        }
        /// <summary>
        /// Reads the id through GetMasterId() rather than the MasterId property, though the lookup
        /// key is still that value's ToString() form. Uses flag 1, then ApplyCommonUI.
        /// </summary>
        internal void BindPvpMenuTitle(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.GetMasterId().ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("pvpmenu_title");
            }

            CardData4 cardData = new CardData4
            (
                     1
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.ApplyCommonUI();
        }
        /// <summary>
        /// Uses MasterId, flag 1 and ApplyCommonUI.
        /// </summary>
        internal void BindServerUrl(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.MasterId.ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("https://dev-game.example");
            }

            CardData4 cardData = new CardData4
            (
                     1
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.ApplyCommonUI();
        }
        /// <summary>
        /// Uses flag 0, then RefreshCommonUiStats after the callback.
        /// </summary>
        internal void BindEffectName(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.MasterId.ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("effect");
            }

            CardData4 cardData = new CardData4
            (
                     0
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.RefreshCommonUiStats();
        }
        /// <summary>
        /// Same flag and refresh as BindEffectName; only the fallback key differs.
        /// </summary>
        internal void BindReleaseObject(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.MasterId.ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("release object");
            }

            CardData4 cardData = new CardData4
            (
                     0
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.RefreshCommonUiStats();
        }
        /// <summary>
        /// BindUserId, BindUserIdRecord and BindUserIdFallback share the same fallback key but
        /// differ in the first CardData4 argument, and the refresh they call.
        /// </summary>
        internal void BindUserId(object data) {
            // All three handlers that fall back to userID read the id via GetMasterId().
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.GetMasterId().ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("userID");
            }

            CardData4 cardData = new CardData4
            (
                     0
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.RefreshCommonUiStats();
        }
        /// <summary>
        /// Uses flag 1 with RefreshCommonUiStones, whereas BindUserId and BindUserIdFallback use
        /// flag 0 and RefreshCommonUiStats.
        /// </summary>
        internal void BindUserIdRecord(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.GetMasterId().ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("userID");
            }

            CardData4 cardData = new CardData4
            (
                     1
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.RefreshCommonUiStones();
        }
        /// <summary>
        /// Uses MasterId, flag 1, then RefreshCommonUiStones.
        /// </summary>
        internal void BindBattleTypeLabel(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.MasterId.ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("1011001");
            }

            CardData4 cardData = new CardData4
            (
                     1
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.RefreshCommonUiStones();
        }
        /// <summary>
        /// Uses GetMasterId, flag 1 and ApplyCommonUI.
        /// </summary>
        internal void BindBillingErrorTitle(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.GetMasterId().ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("billing_error_title");
            }

            CardData4 cardData = new CardData4
            (
                     1
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.ApplyCommonUI();
        }
        /// <summary>
        /// Uses MasterId, flag 0 and ApplyCommonUI.
        /// </summary>
        internal void BindPassHash(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.MasterId.ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("passHash");
            }

            CardData4 cardData = new CardData4
            (
                     0
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.ApplyCommonUI();
        }
        /// <summary>
        /// Uses MasterId, flag 0 and RefreshCommonUiStones. The fallback is passed to Lookup as the
        /// literal table key, exactly as written.
        /// </summary>
        internal void BindYenFormat(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.MasterId.ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("{0:#,#}<size=24>円</size>");
            }

            CardData4 cardData = new CardData4
            (
                     0
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.RefreshCommonUiStones();
        }
        /// <summary>
        /// Uses MasterId, flag 1 and ApplyCommonUI.
        /// </summary>
        internal void BindWevbiewClose(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.MasterId.ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("wevbiew_close");
            }

            CardData4 cardData = new CardData4
            (
                     1
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.ApplyCommonUI();
        }
        /// <summary>
        /// Uses MasterId and flag 1, then RefreshCommonUiStats.
        /// </summary>
        internal void BindMenuEventAnnounce(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.MasterId.ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("MenuEventAnnounce");
            }

            // Reads the stats as properties (Hp, Attack, Defense, Speed).
            CardData4 cardData = new CardData4
            (
                     1
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.RefreshCommonUiStats();
        }
        /// <summary>
        /// Uses the same id accessor, fallback key, flag and refresh as BindUserId, so the two
        /// produce the same calls for the same data.
        /// </summary>
        internal void BindUserIdFallback(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.GetMasterId().ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("userID");
            }

            CardData4 cardData = new CardData4
            (
                     0
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.RefreshCommonUiStats();
        }
        /// <summary>
        /// Uses GetMasterId, flag 1 and RefreshCommonUiStones.
        /// </summary>
        internal void BindCommonSymbolCross(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.GetMasterId().ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("common_symbol_cross");
            }

            CardData4 cardData = new CardData4
            (
                     1
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.RefreshCommonUiStones();
        }
        /// <summary>
        /// Uses GetMasterId, flag 1 and ApplyCommonUI.
        /// </summary>
        internal void BindStillStoryText(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.GetMasterId().ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("stillstory_non_text");
            }

            CardData4 cardData = new CardData4
            (
                     1
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.ApplyCommonUI();
        }
        /// <summary>
        /// Uses GetMasterId, flag 0 and RefreshCommonUiStones.
        /// </summary>
        internal void BindLinesBackground(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.GetMasterId().ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("Lines/Background");
            }

            CardData4 cardData = new CardData4
            (
                     0
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.RefreshCommonUiStones();
        }
        /// <summary>
        /// Uses GetMasterId, flag 0 and RefreshCommonUiStats.
        /// </summary>
        internal void BindBannerDataList(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.GetMasterId().ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("bannerDataList");
            }

            CardData4 cardData = new CardData4
            (
                     0
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.RefreshCommonUiStats();
        }
        /// <summary>
        /// Uses MasterId, flag 0 and RefreshCommonUiStats.
        /// </summary>
        internal void BindAwbExtension(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.MasterId.ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup(".awb");
            }

            CardData4 cardData = new CardData4
            (
                     0
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.RefreshCommonUiStats();
        }
        /// <summary>
        /// Uses MasterId, flag 1 and ApplyCommonUI.
        /// </summary>
        internal void BindRaidBossData(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.MasterId.ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("raidBossData");
            }

            CardData4 cardData = new CardData4
            (
                     1
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.ApplyCommonUI();
        }
        /// <summary>
        /// Uses GetMasterId, flag 0 and RefreshCommonUiStats.
        /// </summary>
        internal void BindStorageKey(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.GetMasterId().ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("storage");
            }

            CardData4 cardData = new CardData4
            (
                     0
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
            Manager.RefreshCommonUiStats();
        }
        /// <summary>
        /// Uses GetMasterId and flag 0, with the stones refresh.
        /// </summary>
        internal void BindPersonalValueList(object data) {
            SkinshipResultData response = new SkinshipResultData(data);
            CardMaster master = MasterTable<CardMaster>.Lookup(response.UserCardData.GetMasterId().ToString());
            if (master == null) {
                master = MasterTable<CardMaster>.Lookup("personal_value_list");
            }

            CardData4 cardData = new CardData4
            (
                     0
                    ,master.Hp
                    ,master.Attack
                    ,master.Defense
                    ,master.Speed
            );

            Callback(response, cardData);
                        
            // As in every handler here, the refresh runs only after Callback has returned.
            Manager.RefreshCommonUiStones();
        }
    }

    #endregion
}
