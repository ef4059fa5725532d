/*
 * Builds two-entry parameter tables for a set of server requests and sends each one through one of
 * several Api entry points. Each request binds a success callback on this nested context and the
 * owner's BreakAwayReleaseRequestFailed as its failure factory. In every request method, the first
 * entry holds UserSession.UserId and the second holds a value read from DataSource, so DataSource
 * and Owner must be set before any request is issued. The shown ForwardResponse methods pass the
 * raw reply, uninspected, to Owner.BreakAwayReleaseRequestSuccess. SceneLoadContext sends one
 * shared parameter dictionary into fixed scene loads, and OnceEnumerator yields a single null and
 * then ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public partial class CardSelectBase : CharaSelectBase
{
    private sealed partial class ApiRequestContext
    {
        /// <summary>
        /// Sent through Api.Request with the trailing flag false. A reply goes to ForwardResponse25
        /// and a failure goes to the owner's BreakAwayReleaseRequestFailed. Both delegates are
        /// bound when this method runs, so Owner must be non-null now, not just when the reply
        /// arrives; otherwise the call fails before Api is reached.
        /// </summary>
        internal void RequestCount()
        {
            // A fresh table is made on each call, so requests issued one after another never share
            // parameters. The indexer adds or replaces, and with two distinct literal keys the
            // table ends with exactly two entries.
            Hashtable hashtable = new Hashtable();
            // Hashtable accepts a null value, so an unset UserId is stored as null here instead of
            // throwing.
            hashtable["new"] = UserSession.UserId;
            // This read needs a non-null DataSource. If it is null, a NullReferenceException is
            // thrown before Api sees anything, and the half-built table is dropped.
            hashtable["mst_personal_id"] = this.DataSource.APIBBMNFNDC;
            // The table is a local, so nothing in this class touches it after Api receives it.
            Api.Request("count",hashtable, new Action<object>(this.ForwardResponse25), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        /// <summary>
        /// Uses SendPriorityRequest with the flag true, and the reply comes back through
        /// ForwardResponse02. ODBNHEMDKKG() is called once, at build time, so the request carries
        /// the value it returns at that moment.
        /// </summary>
        internal void RequestCardStandData()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["player_id"] = UserSession.UserId;
            hashtable["mst_event_id"] = this.DataSource.ODBNHEMDKKG();
            Api.SendPriorityRequest("cardstand",hashtable, new Action<object>(this.ForwardResponse02), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), true);
        }

        /// <summary>
        /// Shared success path of RequestAchieve and RequestOptionCredit. The reply is forwarded
        /// unchanged, so changing success handling for either means changing the owner's method.
        /// </summary>
        internal void ForwardResponse01(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// Sent through SendRequestTypeOne with the flag true. ForwardResponse08 also serves
        /// RequestBillingData, RequestNickname and RequestTroopBp, so all four replies reach the
        /// owner the same way.
        /// </summary>
        internal void RequestFirstRewards()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["rewardMessage"] = UserSession.UserId;
            hashtable["/"] = this.DataSource.APIBBMNFNDC;
            Api.SendRequestTypeOne("first_rewards",hashtable, new Action<object>(this.ForwardResponse08), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), true);
        }

        /// <summary>
        /// Same shape as RequestFirstRewards, but it uses the flag false, a different endpoint,
        /// different keys and the method accessor ODBNHEMDKKG() in place of APIBBMNFNDC. The reply
        /// goes to ForwardResponse23.
        /// </summary>
        internal void RequestReadInfo()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["shop/receiptCheck"] = UserSession.UserId;
            hashtable["target_states"] = this.DataSource.ODBNHEMDKKG();
            Api.SendRequestTypeOne("common/readInfo",hashtable, new Action<object>(this.ForwardResponse23), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        /// <summary>
        /// Success path of RequestCardStandData.
        /// </summary>
        internal void ForwardResponse02(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// Success path of RequestHeroWeek.
        /// </summary>
        internal void ForwardResponse03(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// Shared by RequestOrderReward and RequestPersonalCdn, which use two different Api entry
        /// points.
        /// </summary>
        internal void ForwardResponse04(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// Shared by RequestGachaSetId (Api.Request, flag true) and RequestCharaIcon
        /// (SendRequestTypeOne, flag false).
        /// </summary>
        internal void ForwardResponse05(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// Sent through SendRequestWithOption with the flag true. The reply goes to
        /// ForwardSuccessFirst, the same callback that RequestUnionSelect binds.
        /// </summary>
        internal void RequestMstDlText()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["mst_dl_txt"] = UserSession.UserId;
            hashtable["type"] = this.DataSource.ODBNHEMDKKG();
            Api.SendRequestWithOption("id",hashtable, new Action<object>(this.ForwardSuccessFirst), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), true);
        }

        /// <summary>
        /// Sent through SendPriorityRequest to "common_yameru". RequestPersonalCdn names the same
        /// endpoint, but it uses SendRequestWithOption, the flag false and other keys, so the two
        /// calls cannot stand in for each other.
        /// </summary>
        internal void RequestCommonYameru()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["-"] = UserSession.UserId;
            hashtable["info_image_path"] = this.DataSource.ODBNHEMDKKG();
            Api.SendPriorityRequest("common_yameru",hashtable, new Action<object>(this.ForwardResponse06), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), true);
        }

        /// <summary>
        /// Success path of RequestCommonYameru only.
        /// </summary>
        internal void ForwardResponse06(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        internal void ForwardResponse07(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        internal void ForwardResponse08(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// Sent through SendRequestWithOption with the flag false. It shares ForwardResponse27 with
        /// RequestDownloadCdn, which sends with the flag true.
        /// </summary>
        internal void RequestDownloadFlag()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["enemyUserID"] = UserSession.UserId;
            hashtable["0"] = this.DataSource.ODBNHEMDKKG();
            Api.SendRequestWithOption("downloadFlg",hashtable, new Action<object>(this.ForwardResponse27), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        internal void ForwardResponse09(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// Sent through Api.Request with the flag true, and the reply goes to ForwardResponse05.
        /// The second value comes from the APIBBMNFNDC member rather than the method call.
        /// </summary>
        internal void RequestGachaSetId()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["evilution"] = UserSession.UserId;
            hashtable["count"] = this.DataSource.APIBBMNFNDC;
            Api.Request("gacha_set_id",hashtable, new Action<object>(this.ForwardResponse05), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), true);
        }

        internal void ForwardResponse10(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        internal void ForwardResponse11(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// The brace-and-slash key is stored as literal text, and no formatting is applied to it.
        /// The request goes through Api.Request with the flag true, and the reply comes back
        /// through ForwardResponse21.
        /// </summary>
        internal void RequestCharaFace()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["{0} / {1}"] = UserSession.UserId;
            hashtable["admin/debuglist"] = this.DataSource.APIBBMNFNDC;
            Api.Request("chara_face",hashtable, new Action<object>(this.ForwardResponse21), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), true);
        }

        /// <summary>
        /// Sent through SendRequestTypeOne with the flag true, and the reply goes to
        /// ForwardResponse18.
        /// </summary>
        internal void RequestReceiveFlag()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["type"] = UserSession.UserId;
            hashtable["00"] = this.DataSource.ODBNHEMDKKG();
            Api.SendRequestTypeOne("receive_flg",hashtable, new Action<object>(this.ForwardResponse18), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), true);
        }

        /// <summary>
        /// Posts the user id and APIBBMNFNDC under "userID" and "mstCardID" through Api.Request
        /// with the flag true. Success goes to ForwardSuccessFourth, and a failure reaches the same
        /// BreakAwayReleaseRequestFailed as every other request here.
        /// </summary>
        internal void RequestBreakawayRelease()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["userID"] = UserSession.UserId;
            hashtable["mstCardID"] = this.DataSource.APIBBMNFNDC;
            Api.Request("skinship/releaseBreakaway",hashtable, new Action<object>(this.ForwardSuccessFourth), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), true);
        }

        /// <summary>
        /// Sent through SendRequestTypeOne with the flag false, ending in ForwardResponse05, like
        /// RequestGachaSetId.
        /// </summary>
        internal void RequestCharaIcon()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["friend_follow_faild_title"] = UserSession.UserId;
            hashtable["]"] = this.DataSource.APIBBMNFNDC;
            Api.SendRequestTypeOne("charaIcon",hashtable, new Action<object>(this.ForwardResponse05), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        /// <summary>
        /// Sent through SendRequestWithOption with the flag false, and the reply goes to
        /// ForwardResponse35.
        /// </summary>
        internal void RequestMstArea()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["mst_skill"] = UserSession.UserId;
            hashtable["chapter_background_image"] = this.DataSource.ODBNHEMDKKG();
            Api.SendRequestWithOption("mst_area",hashtable, new Action<object>(this.ForwardResponse35), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        /// <summary>
        /// Sent through SendLoadingRequest with the flag false, and the reply goes to
        /// ForwardResponse04.
        /// </summary>
        internal void RequestOrderReward()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["orderId"] = UserSession.UserId;
            hashtable["MenuCoopAllReward"] = this.DataSource.APIBBMNFNDC;
            Api.SendLoadingRequest("userID",hashtable, new Action<object>(this.ForwardResponse04), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        /// <summary>
        /// Its second key is a literal string used exactly as written. The request goes through
        /// SendRequestWithOption with the flag false, and the reply ends in ForwardResponse04.
        /// </summary>
        internal void RequestPersonalCdn()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["mst_personal_id"] = UserSession.UserId;
            hashtable["https://devstable-cdn.example"] = this.DataSource.ODBNHEMDKKG();
            Api.SendRequestWithOption("common_yameru",hashtable, new Action<object>(this.ForwardResponse04), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        internal void ForwardResponse12(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// The endpoint text contains a "{0}" placeholder, but it is passed as-is with no
        /// string.Format. Success goes to ForwardSuccessFifth, which RequestEventStoryFlag also
        /// binds.
        /// </summary>
        internal void RequestSkinshipSimple()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["view_start_datetime"] = UserSession.UserId;
            hashtable["skinshipPoint1"] = this.DataSource.ODBNHEMDKKG();
            Api.SendLoadingRequest("com_btn_s_simple_{0}",hashtable, new Action<object>(this.ForwardSuccessFifth), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        internal void ForwardResponse13(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        internal void ForwardResponse14(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// Sent through Api.Request to the endpoint "/" with the flag false, and the reply goes to
        /// ForwardResponse01.
        /// </summary>
        internal void RequestAchieve()
        {
            Hashtable hashtable = new Hashtable();
            hashtable[".bytes"] = UserSession.UserId;
            hashtable["achieveType"] = this.DataSource.APIBBMNFNDC;
            Api.Request("/",hashtable, new Action<object>(this.ForwardResponse01), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        internal void ForwardResponse15(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        internal void ForwardResponse16(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// Sent through SendLoadingRequest with the flag true. ForwardResponse13 also receives
        /// RequestQuestList's reply, which travels through SendRequestWithOption with the flag
        /// false.
        /// </summary>
        internal void RequestLoginOk()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["last_login_time"] = UserSession.UserId;
            hashtable["Play"] = this.DataSource.APIBBMNFNDC;
            Api.SendLoadingRequest("OK",hashtable, new Action<object>(this.ForwardResponse13), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), true);
        }

        /// <summary>
        /// The first key is a single newline character. The request goes through Api.Request with
        /// the flag false, and the reply comes back through ForwardResponse28.
        /// </summary>
        internal void RequestVoiceDownload()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["\n"] = UserSession.UserId;
            hashtable["voiceDownloadData"] = this.DataSource.ODBNHEMDKKG();
            Api.Request("type",hashtable, new Action<object>(this.ForwardResponse28), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        internal void ForwardResponse17(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// Same callback as RequestDownloadFlag, but sent with the flag true and a literal string
        /// as the second key.
        /// </summary>
        internal void RequestDownloadCdn()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["ON"] = UserSession.UserId;
            hashtable["https://devchfixed-cdn.example"] = this.DataSource.ODBNHEMDKKG();
            Api.SendRequestWithOption("download/",hashtable, new Action<object>(this.ForwardResponse27), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), true);
        }

        internal void ForwardResponse18(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        internal void ForwardResponse19(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        internal void ForwardResponse20(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        internal void ForwardResponse21(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// Sent through SendRequestWithOption with the flag false. It shares ForwardResponse30 with
        /// RequestUnionBattle.
        /// </summary>
        internal void RequestBaseSkillRed()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["https://dev-cdn2.example"] = UserSession.UserId;
            hashtable["mstEventStoryID"] = this.DataSource.APIBBMNFNDC;
            Api.SendRequestWithOption("cad_base_skill_red",hashtable, new Action<object>(this.ForwardResponse30), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        /// <summary>
        /// Sent through SendLoadingRequest with the flag true, and the reply reaches
        /// ForwardResponse30.
        /// </summary>
        internal void RequestUnionBattle()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["select_unionbattle_latterhalf_popup_text"] = UserSession.UserId;
            hashtable["battlemenu_troopselect_area"] = this.DataSource.APIBBMNFNDC;
            Api.SendLoadingRequest("一",hashtable, new Action<object>(this.ForwardResponse30), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), true);
        }

        internal void ForwardResponse22(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// Sent through SendRequestTypeOne with the flag true, and the reply goes to
        /// ForwardResponse31.
        /// </summary>
        internal void RequestSkinshipTitle()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["speed"] = UserSession.UserId;
            hashtable["event_type"] = this.DataSource.ODBNHEMDKKG();
            Api.SendRequestTypeOne("menu_com_title_skinship",hashtable, new Action<object>(this.ForwardResponse31), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), true);
        }

        internal void ForwardResponse23(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// Sent through SendPriorityRequest with the flag false, and the reply goes to
        /// ForwardResponse15.
        /// </summary>
        internal void RequestRaidBossType()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["eventstory_error_story_non"] = UserSession.UserId;
            hashtable["ー"] = this.DataSource.APIBBMNFNDC;
            Api.SendPriorityRequest("raid_boss_type",hashtable, new Action<object>(this.ForwardResponse15), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        internal void ForwardResponse24(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// Uses the key ",", which RequestGold also uses. Each call builds its own table, so the
        /// two never collide.
        /// </summary>
        internal void RequestBillingData()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["limit_time_color"] = UserSession.UserId;
            hashtable[","] = this.DataSource.APIBBMNFNDC;
            Api.SendLoadingRequest("TempBillingData_UserID",hashtable, new Action<object>(this.ForwardResponse08), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        internal void RequestNickname()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["ef_020000001_01"] = UserSession.UserId;
            hashtable["user_level"] = this.DataSource.APIBBMNFNDC;
            Api.SendRequestTypeOne("user_nickname",hashtable, new Action<object>(this.ForwardResponse08), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        /// <summary>
        /// Reuses the "userID" key from RequestBreakawayRelease, but fills its second entry from
        /// ODBNHEMDKKG() instead of APIBBMNFNDC.
        /// </summary>
        internal void RequestTroopBp()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["userID"] = UserSession.UserId;
            hashtable["date_color"] = this.DataSource.ODBNHEMDKKG();
            Api.SendRequestWithOption("battlemenu_troopselect_bp_consumption",hashtable, new Action<object>(this.ForwardResponse08), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        /// <summary>
        /// Sent through SendLoadingRequest with the flag true, and the reply goes to
        /// ForwardResponse26.
        /// </summary>
        internal void RequestArmyBase()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["gch_base_army_{0}"] = UserSession.UserId;
            hashtable["{0}{1}"] = this.DataSource.APIBBMNFNDC;
            Api.SendLoadingRequest("num",hashtable, new Action<object>(this.ForwardResponse26), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), true);
        }

        /// <summary>
        /// Sent through SendLoadingRequest with the flag true, with success through
        /// ForwardSuccessFirst, as in RequestMstDlText.
        /// </summary>
        internal void RequestUnionSelect()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["00"] = UserSession.UserId;
            hashtable["0.00"] = this.DataSource.ODBNHEMDKKG();
            Api.SendLoadingRequest("unionSelectIndex",hashtable, new Action<object>(this.ForwardSuccessFirst), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), true);
        }

        internal void ForwardResponse25(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        internal void ForwardResponse26(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        internal void ForwardResponse27(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        internal void ForwardResponse28(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// Sent through SendRequestWithOption with the flag true, and the reply goes to
        /// ForwardResponse20.
        /// </summary>
        internal void RequestRibbon()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["cad_ribbon_{0}"] = UserSession.UserId;
            hashtable["/data/data"] = this.DataSource.ODBNHEMDKKG();
            Api.SendRequestWithOption("SENDER_ID_PLACEHOLDER",hashtable, new Action<object>(this.ForwardResponse20), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), true);
        }

        /// <summary>
        /// The long bracket-character key is used as one literal string. The request goes through
        /// SendRequestTypeOne with the flag true, and success goes to ForwardSuccessFifth.
        /// </summary>
        internal void RequestEventStoryFlag()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["open_event_story_flg"] = UserSession.UserId;
            hashtable["(（[｛〔〈《「『【〘〖〝‘“｟«"] = this.DataSource.APIBBMNFNDC;
            Api.SendRequestTypeOne("Start",hashtable, new Action<object>(this.ForwardSuccessFifth), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), true);
        }

        internal void ForwardResponse29(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// Sent through SendLoadingRequest with the flag true, and success goes to
        /// ForwardSuccessSixth.
        /// </summary>
        internal void RequestMaxBp()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["appAccessToken"] = UserSession.UserId;
            hashtable["back_data"] = this.DataSource.APIBBMNFNDC;
            Api.SendLoadingRequest("user_max_bp",hashtable, new Action<object>(this.ForwardSuccessSixth), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), true);
        }

        /// <summary>
        /// Sent through SendRequestTypeOne with the flag false, and success goes to
        /// ForwardSuccessSecond.
        /// </summary>
        internal void RequestGold()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["banner_image"] = UserSession.UserId;
            hashtable[","] = this.DataSource.ODBNHEMDKKG();
            Api.SendRequestTypeOne("gold",hashtable, new Action<object>(this.ForwardSuccessSecond), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        /// <summary>
        /// Sent through SendRequestWithOption with the flag false, ending in ForwardResponse13 like
        /// RequestLoginOk.
        /// </summary>
        internal void RequestQuestList()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["#b4b4b4ff"] = UserSession.UserId;
            hashtable["questList"] = this.DataSource.APIBBMNFNDC;
            Api.SendRequestWithOption("ef_story_unlock_01",hashtable, new Action<object>(this.ForwardResponse13), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        internal void ForwardResponse31(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        internal void ForwardResponse32(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// Sent through SendLoadingRequest with the flag false, and the reply goes to
        /// ForwardResponse33.
        /// </summary>
        internal void RequestSkillEffect()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["gacha_consume_confirm_popup_not_billing_item"] = UserSession.UserId;
            hashtable["loginbonus_reward_from_chara"] = this.DataSource.APIBBMNFNDC;
            Api.SendLoadingRequest("skill_effect_type",hashtable, new Action<object>(this.ForwardResponse33), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        /// <summary>
        /// Sent through Api.Request with the flag false, and the reply goes to ForwardResponse03.
        /// </summary>
        internal void RequestHeroWeek()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["battleselect_week"] = UserSession.UserId;
            hashtable["battlemenu_ereainfo_reward"] = this.DataSource.ODBNHEMDKKG();
            Api.Request("<主人公>",hashtable, new Action<object>(this.ForwardResponse03), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        internal void ForwardResponse33(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        internal void ForwardResponse30(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        /// <summary>
        /// Sent through SendRequestTypeOne with the flag false, ending in ForwardResponse01 like
        /// RequestAchieve.
        /// </summary>
        internal void RequestOptionCredit()
        {
            Hashtable hashtable = new Hashtable();
            hashtable["presentCount"] = UserSession.UserId;
            hashtable["mst_chara_id"] = this.DataSource.APIBBMNFNDC;
            Api.SendRequestTypeOne("OptionCredit",hashtable, new Action<object>(this.ForwardResponse01), new Func<IEnumerator>(this.Owner.BreakAwayReleaseRequestFailed), false);
        }

        internal void ForwardResponse34(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }

        internal void ForwardResponse35(object response)
        {
            this.Owner.BreakAwayReleaseRequestSuccess(response);
        }
    }

    /// <summary>
    /// Holds one parameter dictionary and exposes fixed scene loads. Each Load method differs only
    /// in the AppState target and the boolean passed to UnitySceneManager.LoadScene.
    /// </summary>
    private sealed class SceneLoadContext
    {
        /// <summary>
        /// Must be assigned before any Load method runs. Every method passes this same reference,
        /// so edits made to the dictionary before a load are visible to it.
        /// </summary>
        internal Dictionary<string, object> sceneParameters;

        /// <summary>
        /// LoadDownloadSceneAlt, LoadDownloadSceneAlt2 and LoadDownloadSceneAlt3 make this exact
        /// call, so editing one leaves the others unchanged.
        /// </summary>
        internal void LoadDownloadScene()
        {
            UnitySceneManager.LoadScene(AppState.Download, this.sceneParameters, false);
        }

        /// <summary>
        /// Same call as LoadBootSceneRetainAlt. It differs from LoadBootScene only in passing true.
        /// </summary>
        internal void LoadBootSceneRetain()
        {
            UnitySceneManager.LoadScene(AppState.Boot, this.sceneParameters, true);
        }

        /// <summary>
        /// Same call as LoadMainMenuSceneAlt. LoadMainMenuSceneRetain passes true instead.
        /// </summary>
        internal void LoadMainMenuScene()
        {
            UnitySceneManager.LoadScene(AppState.MainMenu, this.sceneParameters, false);
        }

        internal void LoadBootScene()
        {
            UnitySceneManager.LoadScene(AppState.Boot, this.sceneParameters, false);
        }

        internal void LoadBootSceneRetainAlt()
        {
            UnitySceneManager.LoadScene(AppState.Boot, this.sceneParameters, true);
        }

        /// <summary>
        /// LoadStorySceneRetainAlt and LoadStorySceneRetainAlt2 make this same call with true.
        /// </summary>
        internal void LoadStorySceneRetain()
        {
            UnitySceneManager.LoadScene(AppState.Story, this.sceneParameters, true);
        }

        /// <summary>
        /// LoadLengthScene is the same call with false.
        /// </summary>
        internal void LoadLengthSceneRetain()
        {
            UnitySceneManager.LoadScene(AppState.Length, this.sceneParameters, true);
        }

        internal void LoadStorySceneRetainAlt()
        {
            UnitySceneManager.LoadScene(AppState.Story, this.sceneParameters, true);
        }

        internal void LoadLengthScene()
        {
            UnitySceneManager.LoadScene(AppState.Length, this.sceneParameters, false);
        }

        internal void LoadMainMenuSceneRetain()
        {
            UnitySceneManager.LoadScene(AppState.MainMenu, this.sceneParameters, true);
        }

        internal void LoadDownloadSceneAlt()
        {
            UnitySceneManager.LoadScene(AppState.Download, this.sceneParameters, false);
        }

        /// <summary>
        /// The only Battle transition here, and it passes true.
        /// </summary>
        internal void LoadBattleSceneRetain()
        {
            UnitySceneManager.LoadScene(AppState.Battle, this.sceneParameters, true);
        }

        internal void LoadDownloadSceneAlt2()
        {
            UnitySceneManager.LoadScene(AppState.Download, this.sceneParameters, false);
        }

        internal void LoadDownloadSceneAlt3()
        {
            UnitySceneManager.LoadScene(AppState.Download, this.sceneParameters, false);
        }

        internal void LoadStorySceneRetainAlt2()
        {
            UnitySceneManager.LoadScene(AppState.Story, this.sceneParameters, true);
        }

        internal void LoadMainMenuSceneAlt()
        {
            UnitySceneManager.LoadScene(AppState.MainMenu, this.sceneParameters, false);
        }
    }

    private sealed partial class OnceEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Leaves State at its default of 0, so the first MoveNext takes the yielding branch.
        /// </summary>
        [DebuggerHidden]
        public OnceEnumerator()
        {
        }

        /// <summary>
        /// Trace from a fresh instance: the first call sees State 0, sets CurrentValue to null,
        /// moves State to 1 and returns true. The second call sees State 1 and returns false, and
        /// later calls find State -1 and return false.
        /// </summary>
        public bool MoveNext()
        {
            int state = this.State;
            // State is cleared before the switch, so any value other than 0 or 1 falls through and
            // ends the enumeration.
            this.State = -1;
            switch (state)
            {
                case 0:
                this.CurrentValue = null;
                // If Finish ran before the first step, this call still returns true once, but
                // State stays -1, so the next call returns false.
                if (!this.IsDisposed)
                {
                    this.State = 1;
                }

                return true;
                case 1:
                // State was already set to -1 above. This repeats it, and the enumerator stays
                // finished.
                this.State = -1;
                break;
            }

            return false;
        }

        [DebuggerHidden]
        public void Reset()
        {
            // The enumerator cannot be rewound, so a new instance is needed to yield again.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads null both before and after the single step, because CurrentValue is only ever set
        /// to null in the code shown.
        /// </summary>
        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return this.CurrentValue;
            }
        }

        private object GetCurrentValue()
        {
            return this.CurrentValue;
        }

        /// <summary>
        /// After this, MoveNext returns false whatever state it was in, since State is forced to
        /// -1.
        /// </summary>
        public void Finish()
        {
            this.IsDisposed = true;
            this.State = -1;
        }

        private object GetCurrentItem()
        {
            return this.CurrentValue;
        }

        /// <summary>
        /// Throws NotSupportedException on every call, like Reset and Restart.
        /// </summary>
        public void Dispose18()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentObject()
        {
            return this.CurrentValue;
        }

        public void Restart()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Backs every current-value getter in this class.
        /// </summary>
        internal object CurrentValue;

        /// <summary>
        /// Set only by Finish, and checked in MoveNext to keep State from advancing to 1.
        /// </summary>
        internal bool IsDisposed;

        /// <summary>
        /// 0 means not yet stepped, 1 means one value yielded, and -1 means finished.
        /// </summary>
        internal int State;
    }
}
