/*
 * Binds reward list rows to the owning menu's reward data, counts pending work down, and handles
 * dialog buttons by sending reward requests and opening screens from the replies. A holder nested
 * in the enumerator fills spawned row objects: each bind method looks up the row's reward
 * component and initialises it with the owner's event ID, one indexed data entry and the owner's
 * ReceiveReward callback. The bind methods differ only in category and mode. The handler class
 * builds a Hashtable from Profile.PresentValue and UserSession.UserId, passes it to Api, and calls
 * onComplete. Response handlers read the reply with DataReader, fill a RequestContext and pass its
 * CheckThenOpenAlbum to ScreenManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MenuCoopReward : BaseMenu
{
	private sealed partial class CoopRewardEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class LoadStateHolder
		{
			/// <summary>
			/// Must be set before any bind method runs, because every bind method reads its Owner's
			/// event ID, data lists and ReceiveReward through this reference.
			/// </summary>
			internal CoopRewardEnumerator Enumerator;
			/// <summary>
			/// Only the ReduceCursorByOne methods change this counter, lowering it by one per call;
			/// for example, 3 reaches 0 after three of them. The ReduceCursorByZero methods leave
			/// it unchanged, and nothing here stops it going below zero.
			/// </summary>
			internal int PendingCount;

			/// <summary>
			/// Fills a point-category row in UnionBattle mode. index must lie inside m_PointData.
			/// item must carry a MenuRewardListItem, or GetComponent yields null and the Init call
			/// throws.
			/// </summary>
			internal void BindPointItemUnion01(int index, GameObject item)
			{
				item.GetComponent<MenuRewardListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_PointData[index], MenuRewardListItem.RewardCategory.Point, Enumerator.Owner.ReceiveReward, MenuRewardListItem.EventRewardMode.UnionBattle);
			}

			/// <summary>
			/// Lowers the counter by exactly one per call.
			/// </summary>
			internal void ReduceCursorByOne01()
			{
				PendingCount--;
			}

			/// <summary>
			/// Fills a ranking row from m_RankingData with the UnionBattle ranking type, so index
			/// must lie inside m_RankingData rather than the point data.
			/// </summary>
			internal void BindRankingItemUnion01(int index, GameObject item)
			{
				item.GetComponent<MenuRewardRankingListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_RankingData[index], Enumerator.Owner.ReceiveReward, MenuRewardRankingListItem.RankingRewardType.UnionBattle);
			}

			/// <summary>
			/// Passes the same arguments as BindRankingItemUnion01, so either can be used for the
			/// same row with the same result.
			/// </summary>
			internal void BindRankingItemUnion02(int index, GameObject item)
			{
				item.GetComponent<MenuRewardRankingListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_RankingData[index], Enumerator.Owner.ReceiveReward, MenuRewardRankingListItem.RankingRewardType.UnionBattle);
			}

			/// <summary>
			/// Subtracting zero leaves PendingCount exactly as it was.
			/// </summary>
			internal void ReduceCursorByZero01()
			{
				PendingCount -= 0;
			}

			internal void BindRankingItemUnion03(int index, GameObject item)
			{
				item.GetComponent<MenuRewardRankingListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_RankingData[index], Enumerator.Owner.ReceiveReward, MenuRewardRankingListItem.RankingRewardType.UnionBattle);
			}

			/// <summary>
			/// Same as the UnionBattle ranking binds except the ranking type passed to Init is
			/// Coop.
			/// </summary>
			internal void BindRankingItemCoop01(int index, GameObject item)
			{
				item.GetComponent<MenuRewardRankingListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_RankingData[index], Enumerator.Owner.ReceiveReward, MenuRewardRankingListItem.RankingRewardType.Coop);
			}

			internal void ReduceCursorByOne02()
			{
				PendingCount--;
			}

			internal void ReduceCursorByOne03()
			{
				PendingCount--;
			}

			/// <summary>
			/// Uses RewardCategory.All in Coop mode but still indexes m_PointData, so the valid
			/// index range is that of the point data.
			/// </summary>
			internal void BindAllItemCoop01(int index, GameObject item)
			{
				item.GetComponent<MenuRewardListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_PointData[index], MenuRewardListItem.RewardCategory.All, Enumerator.Owner.ReceiveReward, MenuRewardListItem.EventRewardMode.Coop);
			}

			internal void ReduceCursorByOne04()
			{
				PendingCount--;
			}

			/// <summary>
			/// Point category with Coop mode; the Coop point binds all pass identical arguments.
			/// </summary>
			internal void BindPointItemCoop01(int index, GameObject item)
			{
				item.GetComponent<MenuRewardListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_PointData[index], MenuRewardListItem.RewardCategory.Point, Enumerator.Owner.ReceiveReward, MenuRewardListItem.EventRewardMode.Coop);
			}

			internal void ReduceCursorByOne05()
			{
				PendingCount--;
			}

			internal void BindRankingItemCoop07(int index, GameObject item)
			{
				item.GetComponent<MenuRewardRankingListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_RankingData[index], Enumerator.Owner.ReceiveReward, MenuRewardRankingListItem.RankingRewardType.Coop);
			}

			internal void ReduceCursorByZero02()
			{
				PendingCount -= 0;
			}

			internal void BindRankingItemUnion04(int index, GameObject item)
			{
				item.GetComponent<MenuRewardRankingListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_RankingData[index], Enumerator.Owner.ReceiveReward, MenuRewardRankingListItem.RankingRewardType.UnionBattle);
			}

			internal void BindRankingItemCoop02(int index, GameObject item)
			{
				item.GetComponent<MenuRewardRankingListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_RankingData[index], Enumerator.Owner.ReceiveReward, MenuRewardRankingListItem.RankingRewardType.Coop);
			}

			internal void BindPointItemCoop02(int index, GameObject item)
			{
				item.GetComponent<MenuRewardListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_PointData[index], MenuRewardListItem.RewardCategory.Point, Enumerator.Owner.ReceiveReward, MenuRewardListItem.EventRewardMode.Coop);
			}

			internal void BindPointItemCoop03(int index, GameObject item)
			{
				item.GetComponent<MenuRewardListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_PointData[index], MenuRewardListItem.RewardCategory.Point, Enumerator.Owner.ReceiveReward, MenuRewardListItem.EventRewardMode.Coop);
			}

			internal void ReduceCursorByOne06()
			{
				PendingCount--;
			}

			internal void BindPointItemUnion02(int index, GameObject item)
			{
				item.GetComponent<MenuRewardListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_PointData[index], MenuRewardListItem.RewardCategory.Point, Enumerator.Owner.ReceiveReward, MenuRewardListItem.EventRewardMode.UnionBattle);
			}

			internal void BindPointItemUnion03(int index, GameObject item)
			{
				item.GetComponent<MenuRewardListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_PointData[index], MenuRewardListItem.RewardCategory.Point, Enumerator.Owner.ReceiveReward, MenuRewardListItem.EventRewardMode.UnionBattle);
			}

			internal void ReduceCursorByOne07()
			{
				PendingCount--;
			}

			internal void BindRankingItemCoop03(int index, GameObject item)
			{
				item.GetComponent<MenuRewardRankingListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_RankingData[index], Enumerator.Owner.ReceiveReward, MenuRewardRankingListItem.RankingRewardType.Coop);
			}

			/// <summary>
			/// Category All with UnionBattle mode, again indexed into m_PointData.
			/// </summary>
			internal void BindAllItemUnion01(int index, GameObject item)
			{
				item.GetComponent<MenuRewardListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_PointData[index], MenuRewardListItem.RewardCategory.All, Enumerator.Owner.ReceiveReward, MenuRewardListItem.EventRewardMode.UnionBattle);
			}

			internal void ReduceCursorByOne08()
			{
				PendingCount--;
			}

			internal void BindRankingItemUnion05(int index, GameObject item)
			{
				item.GetComponent<MenuRewardRankingListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_RankingData[index], Enumerator.Owner.ReceiveReward, MenuRewardRankingListItem.RankingRewardType.UnionBattle);
			}

			internal void BindRankingItemUnion06(int index, GameObject item)
			{
				item.GetComponent<MenuRewardRankingListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_RankingData[index], Enumerator.Owner.ReceiveReward, MenuRewardRankingListItem.RankingRewardType.UnionBattle);
			}

			internal void ReduceCursorByOne09()
			{
				PendingCount--;
			}

			internal void BindAllItemUnion02(int index, GameObject item)
			{
				item.GetComponent<MenuRewardListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_PointData[index], MenuRewardListItem.RewardCategory.All, Enumerator.Owner.ReceiveReward, MenuRewardListItem.EventRewardMode.UnionBattle);
			}

			internal void BindRankingItemCoop04(int index, GameObject item)
			{
				item.GetComponent<MenuRewardRankingListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_RankingData[index], Enumerator.Owner.ReceiveReward, MenuRewardRankingListItem.RankingRewardType.Coop);
			}

			internal void BindAllItemUnion03(int index, GameObject item)
			{
				item.GetComponent<MenuRewardListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_PointData[index], MenuRewardListItem.RewardCategory.All, Enumerator.Owner.ReceiveReward, MenuRewardListItem.EventRewardMode.UnionBattle);
			}

			internal void ReduceCursorByOne10()
			{
				PendingCount--;
			}

			internal void BindRankingItemCoop05(int index, GameObject item)
			{
				item.GetComponent<MenuRewardRankingListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_RankingData[index], Enumerator.Owner.ReceiveReward, MenuRewardRankingListItem.RankingRewardType.Coop);
			}

			internal void ReduceCursorByOne11()
			{
				PendingCount--;
			}

			internal void ReduceCursorByOne12()
			{
				PendingCount--;
			}

			internal void ReduceCursorByZero03()
			{
				PendingCount -= 0;
			}

			internal void ReduceCursorByOne13()
			{
				PendingCount--;
			}

			/// <summary>
			/// Coop ranking type; same arguments as the other Coop ranking binds.
			/// </summary>
			internal void BindRankingItemCoop06(int index, GameObject item)
			{
				item.GetComponent<MenuRewardRankingListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_RankingData[index], Enumerator.Owner.ReceiveReward, MenuRewardRankingListItem.RankingRewardType.Coop);
			}

			internal void BindPointItemCoop04(int index, GameObject item)
			{
				item.GetComponent<MenuRewardListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_PointData[index], MenuRewardListItem.RewardCategory.Point, Enumerator.Owner.ReceiveReward, MenuRewardListItem.EventRewardMode.Coop);
			}

			internal void ReduceCursorByOne14()
			{
				PendingCount--;
			}

			internal void ReduceCursorByOne15()
			{
				PendingCount--;
			}

			internal void ReduceCursorByZero04()
			{
				PendingCount -= 0;
			}

			/// <summary>
			/// Point category in UnionBattle mode, identical to the other UnionBattle point binds.
			/// </summary>
			internal void BindPointItemUnion04(int index, GameObject item)
			{
				item.GetComponent<MenuRewardListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_PointData[index], MenuRewardListItem.RewardCategory.Point, Enumerator.Owner.ReceiveReward, MenuRewardListItem.EventRewardMode.UnionBattle);
			}

			internal void BindRankingItemUnion07(int index, GameObject item)
			{
				item.GetComponent<MenuRewardRankingListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_RankingData[index], Enumerator.Owner.ReceiveReward, MenuRewardRankingListItem.RankingRewardType.UnionBattle);
			}

			internal void ReduceCursorByZero05()
			{
				PendingCount -= 0;
			}

			internal void ReduceCursorByZero06()
			{
				PendingCount -= 0;
			}

			/// <summary>
			/// Category All in UnionBattle mode, indexed into m_PointData like every All bind.
			/// </summary>
			internal void BindAllItemUnion04(int index, GameObject item)
			{
				item.GetComponent<MenuRewardListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_PointData[index], MenuRewardListItem.RewardCategory.All, Enumerator.Owner.ReceiveReward, MenuRewardListItem.EventRewardMode.UnionBattle);
			}

			internal void ReduceCursorByZero07()
			{
				PendingCount -= 0;
			}

			internal void ReduceCursorByOne16()
			{
				PendingCount--;
			}

			internal void BindRankingItemUnion08(int index, GameObject item)
			{
				item.GetComponent<MenuRewardRankingListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_RankingData[index], Enumerator.Owner.ReceiveReward, MenuRewardRankingListItem.RankingRewardType.UnionBattle);
			}

			/// <summary>
			/// Coop point bind; a row with an index outside m_PointData throws before Init runs.
			/// </summary>
			internal void BindPointItemCoop05(int index, GameObject item)
			{
				item.GetComponent<MenuRewardListItem>().Init(Enumerator.Owner.m_EventID, Enumerator.Owner.m_PointData[index], MenuRewardListItem.RewardCategory.Point, Enumerator.Owner.ReceiveReward, MenuRewardListItem.EventRewardMode.Coop);
			}

			internal void ReduceCursorByOne17()
			{
				PendingCount--;
			}
		}
	}

	private sealed partial class CoopRewardHandlers
	{
		/// <summary>
		/// Its PresentValue is sent with each request and copied into the response parameters, so
		/// it must be set before any handler runs.
		/// </summary>
		internal RewardPresentEntry Profile;

		/// <summary>
		/// Response handlers read Owner.m_EventID, so it must be assigned before a reply arrives.
		/// </summary>
		internal MenuCoopReward Owner;

		/// <summary>
		/// Static, so one value is shared by all instances and all request methods. Whichever
		/// method runs first fills it, and every later request reuses that routine even when its
		/// own method names a different one.
		/// </summary>
		private static Func<IEnumerator> cachedRoutine;

		/// <summary>
		/// Sends only for button 0. onComplete runs for every index once the Api call returns, not
		/// when the reply arrives. For example, buttonIndex 1 sends nothing but still calls
		/// onComplete.
		/// </summary>
		internal void RequestCommonItemCount(int buttonIndex, Action onComplete)
		{
			if (buttonIndex == 0)
			{
				Hashtable parameters = new Hashtable();
				parameters["common_item_count_ko"] = Profile.PresentValue;
				parameters["chara"] = UserSession.UserId;
				Action<object> onResponse = ShowDateScreen;
				if (cachedRoutine == null)
				{
					cachedRoutine = EmptyRoutineE;
				}
				Api.SendRequestSilently("{0}/{1}", parameters, onResponse, cachedRoutine);
			}
			onComplete();
		}

		/// <summary>
		/// Returns null without yielding, so the result is a null IEnumerator, not an empty
		/// iteration.
		/// </summary>
		private static IEnumerator EmptyRoutine1()
		{
			return null;
		}

		/// <summary>
		/// Button 0 sends through SendRequestWithLoading, and the reply is routed to
		/// HandleSkinshipResponse.
		/// </summary>
		internal void RequestMstItemList(int buttonIndex, Action onComplete)
		{
			if (buttonIndex == 0)
			{
				Hashtable parameters = new Hashtable();
				parameters["maxCount"] = Profile.PresentValue;
				parameters["download/"] = UserSession.UserId;
				Action<object> onResponse = HandleSkinshipResponse;
				if (cachedRoutine == null)
				{
					cachedRoutine = EmptyRoutineI;
				}
				Api.SendRequestWithLoading("mst_item", parameters, onResponse, cachedRoutine);
			}
			onComplete();
		}

		/// <summary>
		/// Unlike most handlers here, this one acts on button 1, so button 0 only calls onComplete.
		/// </summary>
		internal void RequestFriendListSort(int buttonIndex, Action onComplete)
		{
			if (buttonIndex == 1)
			{
				Hashtable parameters = new Hashtable();
				parameters["color"] = Profile.PresentValue;
				parameters["card_nickname"] = UserSession.UserId;
				Action<object> onResponse = ShowVoiceDownloadScreen;
				if (cachedRoutine == null)
				{
					cachedRoutine = EmptyRoutine2;
				}
				Api.SendLowPriorityRequest("PopupFriendListSort", parameters, onResponse, cachedRoutine);
			}
			onComplete();
		}

		private static IEnumerator EmptyRoutine2()
		{
			return null;
		}

		/// <summary>
		/// Button 0 sends; the reply goes to ShowPresentListScreen.
		/// </summary>
		internal void RequestEditionData(int buttonIndex, Action onComplete)
		{
			if (buttonIndex == 0)
			{
				Hashtable parameters = new Hashtable();
				parameters["edition_type"] = Profile.PresentValue;
				parameters[" "] = UserSession.UserId;
				Action<object> onResponse = ShowPresentListScreen;
				if (cachedRoutine == null)
				{
					cachedRoutine = EmptyRoutineB;
				}
				Api.SendRequestWithLoading("userID", parameters, onResponse, cachedRoutine);
			}
			onComplete();
		}

		/// <summary>
		/// Button 0 sends; the reply goes to ShowVoiceDownloadScreen, the same callback as
		/// RequestFriendListSort.
		/// </summary>
		internal void RequestSkinshipPoint(int buttonIndex, Action onComplete)
		{
			if (buttonIndex == 0)
			{
				Hashtable parameters = new Hashtable();
				parameters["エラー"] = Profile.PresentValue;
				parameters["user_follow"] = UserSession.UserId;
				Action<object> onResponse = ShowVoiceDownloadScreen;
				if (cachedRoutine == null)
				{
					cachedRoutine = EmptyRoutine4;
				}
				Api.SendRequestWithLoading("skinshipPoint1", parameters, onResponse, cachedRoutine);
			}
			onComplete();
		}

		/// <summary>
		/// Fills a RequestContext from the reply and starts a transition to it. Actions is set to
		/// this so the context can call back into the handler. eventInfo pairs the owner's event ID
		/// with the Point category. Params carries a string and a RewardPresentEntry list read from
		/// the reply, eventInfo, SceneId.OptionItemList, the MAIN story category, the present value
		/// and the event ID. Dictionary.Add throws on a repeated key, so new keys must differ from
		/// these.
		/// </summary>
		internal void HandleSkinshipResponse(object response)
		{
			RequestContext context = new RequestContext();
			context.Actions = this;
			DataReader reader = new DataReader(response);
			context.Request = new ScreenData(reader.GetValue<object>("0000"));
			context.Params = new Dictionary<string, object>();
			Dictionary<string, object> eventInfo = new Dictionary<string, object>();
			eventInfo.Add("id", Owner.m_EventID);
			eventInfo.Add("userID", MenuRewardListItem.RewardCategory.Point);
			context.Params.Add("personal_bonus_ids", reader.GetValue<string>("point"));
			// The null argument is passed as GetObjectList's second parameter alongside the list
			// key.
			context.Params.Add("atkSeNo", reader.GetObjectList<RewardPresentEntry>("option_itemlist_cross", null));
			context.Params.Add("http://www-test.example/test/olwebdes/sb/faq/", eventInfo);
			context.Params.Add("Network error.", SceneId.OptionItemList);
			context.Params.Add("raid_spr", StoryScene.StoryCategory.MAIN);
			context.Params.Add("skinshipResult", Profile.PresentValue);
			context.Params.Add("movie/", Owner.m_EventID);
			// The transition receives the context's CheckThenOpenAlbum method as its callback, so
			// the context must be fully filled before this call.
			ScreenManager.StartTransition(context.CheckThenOpenAlbum);
		}

		/// <summary>
		/// Returns a null IEnumerator like the other empty routines.
		/// </summary>
		private static IEnumerator EmptyRoutine5()
		{
			return null;
		}

		private static IEnumerator EmptyRoutine3()
		{
			return null;
		}

		/// <summary>
		/// Button 1 sends through SendLowPriorityRequest; the reply goes to ShowPresentListScreen.
		/// </summary>
		internal void RequestPreboxFilter(int buttonIndex, Action onComplete)
		{
			if (buttonIndex == 1)
			{
				Hashtable parameters = new Hashtable();
				parameters["accessToken"] = Profile.PresentValue;
				parameters["[log] "] = UserSession.UserId;
				Action<object> onResponse = ShowPresentListScreen;
				if (cachedRoutine == null)
				{
					cachedRoutine = EmptyRoutine3;
				}
				Api.SendLowPriorityRequest("menu_prebox_btn_filter_stone", parameters, onResponse, cachedRoutine);
			}
			onComplete();
		}

		private static IEnumerator EmptyRoutine4()
		{
			return null;
		}

		/// <summary>
		/// Button 1 sends through SendDefaultRequest; the reply goes to ShowBackMenuScreen. Any
		/// other index only runs onComplete.
		/// </summary>
		internal void RequestUnionLeaderDeck(int buttonIndex, Action onComplete)
		{
			if (buttonIndex == 1)
			{
				Hashtable parameters = new Hashtable();
				parameters["union_leader_chara"] = Profile.PresentValue;
				parameters["deckDataList"] = UserSession.UserId;
				Action<object> onResponse = ShowBackMenuScreen;
				if (cachedRoutine == null)
				{
					cachedRoutine = EmptyRoutine2;
				}
				Api.SendDefaultRequest(" ", parameters, onResponse, cachedRoutine);
			}
			onComplete();
		}

		/// <summary>
		/// Same layout as HandleSkinshipResponse with different reply keys. It puts
		/// SceneId.FirstRewardList and the AWAY story category in the parameters and hands
		/// CheckThenOpenAlbum to ScreenManager.FadeOut instead of StartTransition.
		/// </summary>
		internal void HandleFirstRewardsResponse(object response)
		{
			RequestContext context = new RequestContext();
			context.Actions = this;
			DataReader reader = new DataReader(response);
			// The ScreenData is built from the reply value read by this key; the remaining
			// parameters are layered on top of it.
			context.Request = new ScreenData(reader.GetValue<object>("first_rewards"));
			context.Params = new Dictionary<string, object>();
			Dictionary<string, object> eventInfo = new Dictionary<string, object>();
			eventInfo.Add("MenuBattle", Owner.m_EventID);
			eventInfo.Add("battle_continue_title", MenuRewardListItem.RewardCategory.Point);
			context.Params.Add("last_login_time", reader.GetValue<string>("userID"));
			context.Params.Add("billing_and_store_upd_error_ttl", reader.GetObjectList<RewardPresentEntry>("questListType", null));
			// eventInfo holds the owner's event ID and the Point category, matching the pairing
			// used in HandleSkinshipResponse.
			context.Params.Add("lotsID", eventInfo);
			context.Params.Add("charaID", SceneId.FirstRewardList);
			context.Params.Add("MenuRanking", StoryScene.StoryCategory.AWAY);
			context.Params.Add("background", Profile.PresentValue);
			context.Params.Add("mstEventStoryID", Owner.m_EventID);
			ScreenManager.FadeOut(context.CheckThenOpenAlbum);
		}

		/// <summary>
		/// Returns null instead of yielding, like the other empty routines.
		/// </summary>
		private static IEnumerator EmptyRoutine6()
		{
			return null;
		}
	}
}
