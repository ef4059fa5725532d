/*
 * Shows a three-tab union battle reward list: ranking rewards plus former-half and latter-half
 * point rewards. ApiReq asks the server for the lists of eventId, and APISuccess parses them,
 * starts the reward resource loads, then after a short wait builds one ItemListCreator per tab and
 * picks the starting tab. Tab changes bring the chosen list into view, push the others aside and
 * update the period label. SetLoadItemData fills each reward's image and text, caching card names
 * and sprites by card ID so repeated cards skip the load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuUnionBattleRewardList : MenuEventRewardListBase
{
	/// <summary>
	/// Values index m_ItemListCreators, m_Toggle.Toggles and TIME_TXT_KEY alike; Length equals the
	/// three tabs that onValueChanged expects.
	/// </summary>
	private enum PointListSection
	{
		Ranking,
		PointFormerHalf,
		PointLatterHalf,
		Length
	}

	private enum PointHalf
	{
		FormerHalf,
		LatterHalf
	}

	[Header("アイテムリスト")]
	[SerializeField]
	private ItemListCreator[] m_ItemListCreators;

	[SerializeField]
	[Header("ランキングリストアイテム")]
	private RectTransform m_rctRewardRankingItem;

	[SerializeField]
	[Header("ポイント報酬リストアイテム")]
	private RectTransform m_rctRewardItem;

	[SerializeField]
	[Header("タブ切り替えボタン")]
	private ToggleGroupContents m_Toggle;

	/// <summary>
	/// Card caches keyed by PresentValue, written together in SetLoadItemData; ranking names put
	/// the nickname on its own line, point names keep it inline.
	/// </summary>
	private Dictionary<uint, string> m_RankCardNameList = new Dictionary<uint, string>();

	private Dictionary<uint, string> m_PointCardNameList = new Dictionary<uint, string>();

	private Dictionary<uint, Sprite> m_CardSpriteList = new Dictionary<uint, Sprite>();

	private List<AchievementRankReward> m_RankingData;

	private List<AchievementReward> m_PointDataFormerHalf;

	private List<AchievementReward> m_PointDataLatterHalf;

	/// <summary>
	/// One period text per tab in PointListSection order; it stays null until APISuccess reads it,
	/// which onValueChanged checks.
	/// </summary>
	private string[] m_Time;

	private const string TITLE = "rewardlist_title";

	private static readonly string[] TIME_TXT_KEY = new string[3] { "receive_time_ranking", "receive_time_1", "receive_time_2" };

	private const string RECEIVE_TITLE_CONF = "common_conf";

	private const string TITLE_RECIEVE = "common_recieve_popup_title";

	private const string COMMON_YES = "common_yes";

	private const string COMMON_NO = "common_no";

	private const string RANKING_CARD_NAME_FORMAT = "[{0}]\n{1}";

	private const string POINT_CARD_NAME_FORMAT = "[{0}]{1}";

	private const string BUTTON_COLOR_GRAY = "#b4b4b4ff";

	/// <summary>
	/// Restarts loading for all three lists with empty callbacks, so the lists must already have
	/// been set by APISuccess.
	/// </summary>
	protected override void BackCardStatus()
	{
		base.StartCoroutine(LoadResourcePointItem(m_PointDataFormerHalf, delegate
		{
		}));
		base.StartCoroutine(LoadResourcePointItem(m_PointDataLatterHalf, delegate
		{
		}));
		base.StartCoroutine(LoadResourceRankingItem(m_RankingData, delegate
		{
		}));
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		CommonUI.ShowFooter();
		CommonUI.HideHome();
	}

	protected override void CommonUIInit()
	{
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Battle, TextLocalizer.GetText(TITLE, string.Empty));
		CommonUI.ShowHome();
	}

	protected override void ApiReq()
	{
		Hashtable paramInfo = new Hashtable();
		paramInfo["mstEventSupporterID"] = eventId;
		Api.Request("eventSupporter/userRewardList", paramInfo, delegate(object result)
		{
			base.StartCoroutine(APISuccess(result));
		}, null);
	}

	private IEnumerator APISuccess(object result)
	{
		DataReader reader = new DataReader(result);
		m_RankingData = reader.GetObjectList<AchievementRankReward>("rankingAchieveRewardList");
		m_PointDataFormerHalf = reader.GetObjectList<AchievementReward>("achieveRewardList1");
		m_PointDataLatterHalf = reader.GetObjectList<AchievementReward>("achieveRewardList2");
		StartCoroutine(LoadResourcePointItem(m_PointDataFormerHalf, delegate
		{
		}));
		StartCoroutine(LoadResourcePointItem(m_PointDataLatterHalf, delegate
		{
		}));
		StartCoroutine(LoadResourceRankingItem(m_RankingData, delegate
		{
		}));
		// The wait comes before the lists are built; the three load coroutines above run on their
		// own and are not awaited.
		yield return new WaitForSeconds(0.5f);
		m_Time = new string[3];
		for (int i = 0; i < m_Time.Length; i++)
		{
			m_Time[i] = reader.GetValue<string>(TIME_TXT_KEY[i]);
		}
		m_ItemListCreators[0].Init(m_RankingData.Count, m_rctRewardRankingItem, delegate(int index, GameObject go)
		{
			go.GetComponent<MenuRewardRankingListItem>().Init(eventId, m_RankingData[index], ReceiveCall, MenuRewardRankingListItem.RankingRewardType.UnionBattle);
		});
		InitPointList(m_PointDataFormerHalf, PointListSection.PointFormerHalf);
		InitPointList(m_PointDataLatterHalf, PointListSection.PointLatterHalf);
		// The handler is registered before the initial toggle states are set below.
		m_Toggle.ToggleStateChanged += onValueChanged;
		m_Toggle.ResetChildReference();
		m_Toggle.Toggles[0].IsOn = false;
		// The former-half tab starts on only when the latter half is empty; for example, with four
		// latter-half entries the latter-half tab starts on instead.
		m_Toggle.Toggles[1].IsOn = m_PointDataLatterHalf.Count == 0;
		m_Toggle.Toggles[2].IsOn = !(m_PointDataLatterHalf.Count == 0);
		ScreenManager.FadeIn(delegate
		{
			ScreenManager.FNOHEOJKIOF = false;
		});
	}

	private void InitPointList(List<AchievementReward> list, PointListSection e)
	{
		// An empty half gets no list: its tab is deactivated and its label grayed with the same
		// color as BUTTON_COLOR_GRAY.
		if (list.Count == 0)
		{
			ToggleContents toggleContents = m_Toggle.Toggles[(int)e];
			toggleContents.SetActive(false);
			ColorUtility.TryParseHtmlString("#b4b4b4ff", out var color);
			toggleContents.LabelText.color = color;
			return;
		}
		ItemListCreator itemListCreator = m_ItemListCreators[(int)e];
		itemListCreator.Init(list.Count, m_rctRewardItem, delegate(int index, GameObject go)
		{
			go.GetComponent<MenuRewardListItem>().Init(eventId, list[index], MenuRewardListItem.RewardCategory.Point, ReceiveCall, MenuRewardListItem.EventRewardMode.UnionBattle);
		}, null);
		// Moves to the first entry not yet received or not achieved; if every entry is received,
		// no move is made.
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].ReceiveType == BuildConfig.AchievementStatus.NotReceiveYet || list[i].ReceiveType == BuildConfig.AchievementStatus.NotAchieved)
			{
				itemListCreator.MoveItem(i);
				break;
			}
		}
	}

	private void onValueChanged(bool bIsOn, bool bValue, int index)
	{
		// Only a toggle turning on is handled, and an index of 3 or more is ignored, which also
		// keeps m_Time in range.
		if (!bIsOn)
		{
			return;
		}
		int tabCount = 3;
		if (index >= tabCount)
		{
			return;
		}
		for (int i = 0; i < tabCount; i++)
		{
			if (i == index)
			{
				m_ItemListCreators[i].transform.localPosition = Vector3.zero;
				continue;
			}
			// Lists of the other tabs are shifted 1334 units to the right, and StopMovement is
			// called on each of them.
			m_ItemListCreators[i].transform.localPosition = new Vector3(1334f, 0f, 0f);
			m_ItemListCreators[i].StopMovement();
		}
		if (m_Time != null)
		{
			ChangePeriodLbl(m_Time[index]);
		}
	}

	protected void ReceiveCall(object _result, params RewardPresentEntry[] _data)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add("id", eventId);
		// The category sent is always Point, including when ranking items call back here.
		dictionary.Add("achive_type", MenuRewardListItem.RewardCategory.Point);
		ReceiveReward(_result, SceneId.UnionBattleRewardList, dictionary, _data);
	}

	protected override void OnBack()
	{
		base.OnBack();
		// Set to true before the fade-out; APISuccess sets it back to false once the fade-in ends.
		ScreenManager.FNOHEOJKIOF = true;
		Dictionary<string, object> dic = new Dictionary<string, object>();
		dic["id"] = eventId;
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(SceneId.UnionBattleMainMenu, dic, true);
		});
	}

	protected override IEnumerator SetLoadItemData(RewardPresentEntry _data, RewardListType _type, Action endCall = null)
	{
		BuildConfig.ItemCategory type = (BuildConfig.ItemCategory)_data.PresentType;
		// Only cards are served from the cache; every other item type is loaded on each call.
		if (type == BuildConfig.ItemCategory.Card && m_CardSpriteList.ContainsKey(_data.PresentValue))
		{
			_data.Image = m_CardSpriteList[_data.PresentValue];
			// The lookup for either name is covered because both name caches and the sprite cache
			// are written together.
			_data.Text = ((_type == RewardListType.POINT_REWARD) ? m_PointCardNameList[_data.PresentValue] : m_RankCardNameList[_data.PresentValue]);
			endCall?.Invoke();
		}
		else
		{
			yield return UserSession.LoadItemsByCount(type, _data.PresentValue, delegate(string name, ulong key, Sprite sprite)
			{
				if (type == BuildConfig.ItemCategory.Card)
				{
					CardMaster card = MasterTable<CardMaster>.Lookup(_data.PresentValue.ToString());
					string rankName;
					string pointName;
					if (string.IsNullOrEmpty(card.Nickname))
					{
						rankName = (pointName = card.CardName);
					}
					else
					{
						// For example, nickname "A" and card name "B" give "[A]\nB" for ranking
						// and "[A]B" for point rewards; without a nickname both use the card name
						// alone.
						rankName = string.Format("[{0}]\n{1}", card.Nickname, card.CardName);
						pointName = string.Format("[{0}]{1}", card.Nickname, card.CardName);
					}
					m_RankCardNameList[_data.PresentValue] = rankName;
					m_PointCardNameList[_data.PresentValue] = pointName;
					m_CardSpriteList[_data.PresentValue] = sprite;
					name = ((_type == RewardListType.POINT_REWARD) ? m_PointCardNameList[_data.PresentValue] : m_RankCardNameList[_data.PresentValue]);
				}
				_data.Image = sprite;
				_data.Text = name;
				// The key of each loaded resource is kept in resourceKeyList.
				resourceKeyList.Add(key);
			});
			// For the loaded path, endCall runs only after the loading coroutine has finished.
			endCall?.Invoke();
		}
	}
}
