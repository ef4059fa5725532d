/*
 * Shows a co-op event's reward screen with two lists, ranking rewards and point rewards, switched
 * by a two-way toggle. Init either requests the user's rewards for the event and hands the
 * response to a staged enumerator, or, when "cardStatus" is passed, only restarts resource loading
 * for the lists already held. The enumerator fills the shared m_RankingData, m_PointData and
 * period titles, starts one resource loader per list, waits half a second, then builds both lists
 * and fades the screen in. After that, each toggle change moves one list into view and pushes the
 * other off-screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuCoopReward : BaseMenu
{
	[SerializeField]
	private Text m_Period;

	[SerializeField]
	private ItemListCreator m_RankingList;

	[SerializeField]
	private RectTransform m_RankingListItem;

	[SerializeField]
	private ItemListCreator m_PointList;

	[SerializeField]
	private RectTransform m_PointListItem;

	/// <summary>
	/// Switched on only when the selected list exists and is empty; while that list is still null
	/// it keeps its current state.
	/// </summary>
	[SerializeField]
	private GameObject m_NotRewardText;

	[SerializeField]
	private ToggleGroupContents m_Toggle;

	/// <summary>
	/// Both data lists stay null until the reward response is parsed, so RankingShow and PointShow
	/// only move the lists before then.
	/// </summary>
	private List<AchievementRankReward> m_RankingData;

	private List<AchievementReward> m_PointData;

	private uint m_EventID;

	private string m_RankingTitme;

	private string m_PointTitme;

	private const string RECEIVE_TITLE_CONF = "common_conf";

	private const string TITLE = "coop_title";

	private const string TITLE_RECIEVE = "common_recieve_popup_title";

	private const string COMMON_YES = "common_yes";

	private const string COMMON_NO = "common_no";

	/// <summary>
	/// With arguments A and B this gives "[A]", a line break, then "B"; the point format below
	/// keeps both parts on one line.
	/// </summary>
	private const string RANKING_CARD_NAME_FORMAT = "[{0}]\n{1}";

	private const string POINT_CARD_NAME_FORMAT = "[{0}]{1}";

	private List<ulong> m_uKeyList = new List<ulong>();

	private Dictionary<uint, string> m_RankCardNameList = new Dictionary<uint, string>();

	private Dictionary<uint, string> m_PointCardNameList = new Dictionary<uint, string>();

	private Dictionary<uint, Sprite> m_CardSpriteList = new Dictionary<uint, Sprite>();

	private static System.Action PendingAction;

	private static System.Action<System.Action> PendingContinuation;

	/// <summary>
	/// Undoes the shared UI state this menu sets, including the home button that Init shows.
	/// </summary>
	private void OnDestroy()
	{
		CommonUI.HideSp();
		CommonUI.ShowFooter();
		CommonUI.HideHome();
	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		// This branch sends no request and subscribes no toggle handler; it reloads resources for
		// whatever lists this instance already holds, with no completion callbacks.
		if (hash.ContainsKey("cardStatus"))
		{
			StartCoroutine(LoadResourceEvent(m_PointData, null));
			StartCoroutine(LoadResourceRanking(m_RankingData, null));
			ScreenManager.FadeIn(delegate
			{
				ScreenManager.screenMoving = false;
			});
		}
		else
		{
			// A missing "id" gives event 0, and a missing "achive_type" opens the Ranking tab.
			m_EventID = ParamReader.GetParam<uint>(hash, "id", 0u);
			MenuRewardListItem.RewardCategory opentype = ParamReader.GetParam(hash, "achive_type", MenuRewardListItem.RewardCategory.Ranking);
			System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
			hashtable["mstEventRaidID"] = m_EventID;
			// The response is handed to a coroutine so that resource loading can wait across
			// frames before the lists are built.
			Api.Request("eventRaid/userReward", hashtable, delegate(object response)
			{
				StartCoroutine(APISuccess(response, opentype));
			}, null);
			m_Toggle.ToggleStateChanged += onValueChanged;
			m_Toggle.ResetChildReference(0u);
		}
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutD);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Battle, TextLocalizer.GetText(TITLE, string.Empty));
		CommonUI.ShowHome();
	}

	/// <summary>
	/// Only builds the state machine; nothing runs until Unity's coroutine runner calls MoveNext.
	/// </summary>
	private IEnumerator APISuccess(object result, MenuRewardListItem.RewardCategory opentype)
	{
		CoopRewardEnumerator enumerator = new CoopRewardEnumerator();
		enumerator.Response = result;
		enumerator.Category = opentype;
		enumerator.Owner = this;
		return enumerator;
	}

	private void onValueChanged(bool bIsOn, bool bValue, int index)
	{
		// Only the toggle that turned on triggers a redraw; index 0 shows ranking and any other
		// index shows points.
		if (bIsOn)
		{
			if (index == 0)
			{
				RankingShow();
			}
			else
			{
				PointShow();
			}
		}
	}

	private void RankingShow()
	{
		// 1334 on x places the hidden list off-screen instead of deactivating it, so both lists
		// keep their built items.
		m_RankingList.gameObject.transform.localPosition = Vector3.zero;
		m_PointList.gameObject.transform.localPosition = new Vector3(1334f, 0f, 0f);
		if (m_RankingData != null)
		{
			m_NotRewardText.SetActive(m_RankingData.Count <= 0);
			m_Period.text = m_RankingTitme;
		}
	}

	public void PointShow()
	{
		m_RankingList.gameObject.transform.localPosition = new Vector3(1334f, 0f, 0f);
		m_PointList.gameObject.transform.localPosition = Vector3.zero;
		if (m_PointData != null)
		{
			m_NotRewardText.SetActive(m_PointData.Count <= 0);
			m_Period.text = m_PointTitme;
		}
	}

	/// <summary>
	/// Looks for the first present of the EventStory category; if there is one, a yes/no choice is
	/// offered and that present is passed on through handlers.Profile, otherwise a plain message is
	/// shown and its callback just runs the supplied end action.
	/// </summary>
	private void ReceiveReward(object _result, params RewardPresentEntry[] _data)
	{
		CoopRewardHandlers handlers = new CoopRewardHandlers();
		handlers.Owner = this;
		DataReader reader = new DataReader(_result);
		bool hasEventStory = false;
		string _message = reader.GetValue<string>("rewardMessage");
		handlers.Profile = null;
		for (int i = 0; i < _data.Length; i++)
		{
			if (_data[i].PresentType == (int)BuildConfig.ItemCategory.EventStory)
			{
				hasEventStory = true;
				handlers.Profile = _data[i];
				break;
			}
		}
		if (hasEventStory)
		{
			// Button labels are ordered No then Yes, so the handler receives the choice in that
			// order.
			PopupManager.ShowMultiSelect(TextLocalizer.GetText(RECEIVE_TITLE_CONF, string.Empty), _message, handlers.RequestSelectEventThenInvoke, new string[2]
			{
				TextLocalizer.GetText(COMMON_NO, string.Empty),
				TextLocalizer.GetText(COMMON_YES, string.Empty)
			});
		}
		else
		{
			PopupManager.ShowMessage(TextLocalizer.GetText(TITLE_RECIEVE, string.Empty), _message, delegate(System.Action end)
			{
				end();
			}, null);
		}
	}

	protected override void OnBack()
	{
		base.OnBack();
		// Marks the screen as moving before the fade-out; the closure then opens the co-op main
		// menu with the same event id.
		ScreenManager.screenMoving = true;
		BackFadeClosure closure = new BackFadeClosure();
		closure.MenuParams = new Dictionary<string, object>();
		closure.MenuParams["id"] = m_EventID;
		ScreenManager.FadeOut(closure.OpenMenuCoopMain);
	}

	private IEnumerator LoadResourceEvent(List<AchievementReward> _list, System.Action _endCall)
	{
		// Returns a hand-written iterator that loads every point reward item; when started from
		// Init's cardStatus path, _endCall is null.
		EventResourceIterator iterator = new EventResourceIterator();
		iterator.Items = _list;
		iterator.OnComplete = _endCall;
		iterator.Owner = this;
		return iterator;
	}

	private IEnumerator LoadResourceRanking(List<AchievementRankReward> _list, System.Action _endCall)
	{
		RankingResourceIterator iterator = new RankingResourceIterator();
		iterator.Groups = _list;
		iterator.OnComplete = _endCall;
		iterator.Owner = this;
		return iterator;
	}

	/// <summary>Loads every ranking reward item, one ranking entry at a time.</summary>
	private sealed class RankingResourceIterator : IEnumerator
	{
		internal List<AchievementRankReward> Groups;

		internal System.Action OnComplete;

		internal MenuCoopReward Owner;

		private IEnumerator body;

		public bool MoveNext()
		{
			// The body is created on the first MoveNext, so Current is null until then.
			if (body == null) body = Run();
			return body.MoveNext();
		}

		public object Current => body?.Current;

		public void Reset() { throw new System.NotSupportedException(); }

		private IEnumerator Run()
		{
			if (Groups == null) yield break;
			for (int i = 0; i < Groups.Count; i++)
			{
				// A fresh counter for each group; each item's load callback decrements it. For
				// example, groups of 2, 0 and 4 items wait for 2 callbacks, then none, then 4.
				int remaining = Groups[i].Items.Count;
				for (int j = 0; j < Groups[i].Items.Count; j++)
				{
					Owner.StartCoroutine(Owner.SetLoadItemData(Groups[i].Items[j], MenuRewardListItem.RewardCategory.Ranking, () => remaining--));
				}
				// Loads within one group run in parallel, but groups are handled one after
				// another.
				yield return new WaitUntil(() => remaining <= 0);
			}
			// Runs only after every group has finished; a null Groups list ends the iterator
			// before this line, so OnComplete is not called.
			if (OnComplete != null) OnComplete();
		}
	}

	private sealed partial class CoopRewardEnumerator : IEnumerator, System.IDisposable, IEnumerator<object>
	{
		internal object Response;

		internal DataReader Reader;

		internal DataReader EffectResources;

		internal MenuRewardListItem.RewardCategory Category;

		internal MenuCoopReward Owner;

		internal object Current;

		internal bool IsDisposed;

		internal int State;

		private LoadStateHolder Closure;

		private static System.Action CachedCloseAction;
		private static void ClearScreenFlag() { ScreenManager.screenMoving = false; }

		public bool MoveNext()
		{
			// State is set to -1 before the work runs, so an exception or a nested call cannot run
			// the same stage again.
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				Closure = new LoadStateHolder();
				Closure.Enumerator = this;
				Reader = new DataReader(Response);
				// The ranking list comes from the nested "ranking" object, while the point list
				// and both period titles are read from the top level.
				EffectResources = new DataReader(Reader.GetValue<object>("ranking"));
				Owner.m_RankingData = EffectResources.GetObjectList<AchievementRankReward>("rankingList", null);
				Owner.m_PointData = Reader.GetObjectList<AchievementReward>("userRewardList", null);
				Owner.m_PointTitme = Reader.GetValue<string>("point_receive_time");
				Owner.m_RankingTitme = Reader.GetValue<string>("ranking_receive_time");
				// Set to 2 for the two loaders started next; each is given a different callback on
				// the holder.
				Closure.PendingCount = 2;
				Owner.StartCoroutine(Owner.LoadResourceEvent(Owner.m_PointData, Closure.ReduceCursorByOne05));
				Owner.StartCoroutine(Owner.LoadResourceRanking(Owner.m_RankingData, Closure.ReduceCursorByOne04));
				// Stage 1 runs after this half-second wait.
				Current = new WaitForSeconds(0.5f);
				// If Dispose ran during this stage, State stays -1 and the next MoveNext returns
				// false without building the lists.
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1:
				Owner.m_RankingList.Init(Owner.m_RankingData.Count, Owner.m_RankingListItem, Closure.BindRankingItemCoop07, null, true);
				Owner.m_PointList.Init(Owner.m_PointData.Count, Owner.m_PointListItem, Closure.BindPointItemCoop02, null, true);
				// Scrolls the point list to the first reward that is not yet received or not yet
				// achieved; if there is none, the position is left unchanged.
				for (int j = 0; j < Owner.m_PointData.Count; j++)
				{
					if (Owner.m_PointData[j].ReceiveType == BuildConfig.AchievementStatus.NotReceiveYet || Owner.m_PointData[j].ReceiveType == BuildConfig.AchievementStatus.NotAchieved)
					{
						Owner.m_PointList.MoveItem(j);
						break;
					}
				}
				// Turns on exactly the toggle that matches the requested category, which fires
				// onValueChanged to show that list.
				Owner.m_Toggle.Toggles[0].IsOn = MenuRewardListItem.RewardCategory.Ranking == Category;
				Owner.m_Toggle.Toggles[1].IsOn = MenuRewardListItem.RewardCategory.Point == Category;
				// The delegate is built once and reused across every instance of this enumerator.
				if (CachedCloseAction == null)
				{
					CachedCloseAction = new System.Action(ClearScreenFlag);
				}
				ScreenManager.FadeIn(CachedCloseAction);
				State = -1;
				break;
			}
			return false;
		}

		public void Reset()
		{
			throw new System.NotSupportedException();
		}

		object IEnumerator.Current
		{
			get
			{
				return Current;
			}
		}

		public void Dispose()
		{
			// Ends the sequence: any later MoveNext falls through to return false.
			IsDisposed = true;
			State = -1;
		}

		object IEnumerator<object>.Current
		{
			get
			{
				return Current;
			}
		}
	}
}
