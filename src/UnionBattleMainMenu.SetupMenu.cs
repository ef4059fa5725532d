/*
 * Coroutine that sets up the union battle menu from its scene arguments. When all three event keys
 * are present, it either starts event script playback, or, for the forever and thanks statuses,
 * posts a status update and waits for the result. After a forever-event update it moves to the
 * union select menu. Otherwise setup ends with either a fade-in, when "cardStatus" is given, or a
 * request to "eventSupporter/top" whose response feeds a success coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public partial class UnionBattleMainMenu : BaseMenu
{
    private IEnumerator SetupMenu(Dictionary<string, object> args)
    {
        m_BackMenu = ParamReader.DNEIPADMFPB(args, "back_menu", SceneId.MainMenu);
        TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.ProgressStepInfo.UnionBattle);
        m_ImgBlink.Pause();
        // All three keys must be present, and the casts below throw if a stored value has a
        // different type.
        if (args.ContainsKey("event_script_list") && args.ContainsKey("event_status") && args.ContainsKey("edition_type"))
        {
            List<string> scriptList = new List<string>();

            scriptList = (List<string>)args["event_script_list"];

            EventDataSet.EventStatus eventStatus = (EventDataSet.EventStatus)args["event_status"];

            ProfileData.TimingPhase timingPhase = (ProfileData.TimingPhase)args["edition_type"];

            uint eventId = ParamReader.DNEIPADMFPB(args, "id", 0u);

            // A non-empty script list takes priority: playback starts and setup ends here,
            // skipping the fade-in and the top-data request.
            if (scriptList.Count > 0)
            {
                EventADVPlaying(scriptList, eventStatus, eventId, timingPhase);
                yield break;
            }
            else
            {
                switch (eventStatus)
                {
                    case EventDataSet.EventStatus.STATUS_FOREVER_EVENT:
                        {
                            bool resultReceived = false;

                            // The wait below ends only once this callback reports true, because a
                            // false result leaves the flag unchanged.
                            EventStatusUpdateAPI(eventId, 20, delegate (bool result)
                            {
                                resultReceived = result;
                            });

                            yield return new WaitUntil(() => resultReceived);

                            Dictionary<string, object> sceneArgs = new Dictionary<string, object>();
                            sceneArgs["mst_event_id"] = eventId;
                            sceneArgs["event_type"] = 3;

                            ScreenManager.FNOHEOJKIOF = true;

                            // If the screen has already finished fading out, the menu loads at
                            // once; otherwise it loads from the fade-out callback.
                            if (ScreenManager.LDPFKFPJAJP == ScreenManager.ScreenState.FinishFadeOut)
                            {
                                UnitySceneManager.LoadMenu(SceneId.MenuUnionSelect, sceneArgs, true);
                            }
                            else
                            {
                                ScreenManager.FadeOut(delegate
                                {
                                    UnitySceneManager.LoadMenu(SceneId.MenuUnionSelect, sceneArgs, true);
                                });
                            }
                        }
                        yield break;

                    case EventDataSet.EventStatus.STATUS_THANKS_EVENT:
                        {
                            bool statusUpdated = false;

                            EventStatusUpdateAPI(eventId, 40, delegate (bool result)
                            {
                                statusUpdated = result;
                            });

                            yield return new WaitUntil(() => statusUpdated);
                        }
                        // After the thanks update, setup carries on below. Any other status skips
                        // both updates and goes straight there.
                        break;
                }
            }
        }

        if (args.ContainsKey("cardStatus"))
        {
            ScreenManager.FadeIn(delegate
            {
                ScreenManager.AGAOHOGBGHB(true);
            });
        }
        else
        {
            Hashtable requestParams = new Hashtable();
            requestParams["userID"] = UserSession.UserId;
            requestParams["mstEventSupporterID"] = ParamReader.DNEIPADMFPB(args, "id", 0u);

            // Success starts GetUnionBattleTopDataSuccess as a separate coroutine, so this
            // coroutine ends without waiting for it.
            Api.Request("eventSupporter/top", requestParams, delegate (object response)
            {
                StartCoroutine(GetUnionBattleTopDataSuccess(response));
            }, GetUnionBattleTopDataFaild);
        }
    }
}
