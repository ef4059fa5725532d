/*
 * Drives the event story list screen. Init sets up the common header and requests story/eventList.
 * APISuccess wraps the reply in MenuData2 and then runs ChangeSortIndex, which filters and sorts
 * through SortUpdate, and PageUpdate hands the result to the banner list. The sort direction lives
 * in Isupper, which also flips the sort icon. The filter mask is held in the static
 * s_SwitchStatus, so it persists between visits to the screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

// イベント一覧
public class MenuEventSelect : BaseMenu
{
	/// <summary>
	/// Start writes these into m_Texts by index, so m_Texts needs at least three entries.
	/// </summary>
	private static readonly string[] TXT_KEYS = { "common_filter", "common_symbol_slash", "eventstory_non_text" };

	private const string TXT_KEY_TITLE = "eventstory_title";
	private const string TXT_KEY_POPUP_TITLE = "common_filter";

	[Header("--イベント一覧")] [SerializeField] EventStoryBannerList m_EventItemList;
	[SerializeField][Header("--そーとアイコン")] RectTransform m_SortIcon;
	[SerializeField][Header("--表示するものがない時のテキスト")] GameObject m_NoneText;
	[SerializeField] MenuButtonGroup m_ButtonGroup;
	[SerializeField] Text[] m_Texts;

	static readonly float NEW_BIGTIME = 0.2f;
	static readonly float NEW_SMALLTIME = 0.15f;
	static readonly float NEW_WAITTIME = 0.2f;
	static readonly float NEW_ADDSIZE = 0.3f;

	static readonly int MAX_SHOW_CNT = 6;
	static readonly int MAX_NEW_MOVE_CNT = 4;

	MenuData2 m_Data;
	List<EventInfo> m_ShowDataList = new List<EventInfo>();
	List<MenuEventSelectItem> m_BannerItemList = new List<MenuEventSelectItem>();

	// Filter
	private static bool[] s_SwitchStatus;
	List<NoticeInfo> m_NowFilterList;

	// Sort
	bool m_IsUpper;
	/// <summary>
	/// The setter gives the sort icon a y scale of 1 for ascending and -1 for descending, so the
	/// icon follows the direction.
	/// </summary>
	bool Isupper
	{
		get { return m_IsUpper; }
		set
		{
			m_IsUpper = value;
			int rot = m_IsUpper ? 1 : -1;
			ArrayUtility.SetScale(m_SortIcon, 1, rot, 1);
		}
	}
	int m_NowPageIndex = 0;

	Dictionary<string, Sprite> m_BannerDic = new Dictionary<string, Sprite>();
	// 取得したバナー画像を開放するためのキー
	List<ulong> m_uKeyList = new List<ulong>();

	// ================================
	//
	//
	// 処理
	//
	//
	// ================================
	Coroutine m_MoveNewCoro;
	Coroutine m_MoveEasingCoro;
	bool m_IsInitEnd = false;

	// 初期化
	private void Start()
	{
		for (int i = 0, LENGTH = TXT_KEYS.Length; i < LENGTH; ++i)
		{
			m_Texts[i].text = TextLocalizer.GetText(TXT_KEYS[i], string.Empty);
		}
	}
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);

		// Meta::Common
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Story, TextLocalizer.GetText(TXT_KEY_TITLE, string.Empty));
		CommonUI.ShowHome();

		m_NowFilterList = new List<NoticeInfo>();

		Isupper = true;
		// Reset before the request so the first PageUpdate fades the screen in instead of touching
		// the ScreenManager counter.
		m_IsInitEnd = false;

		Api.Request("story/eventList", null, (result) =>
		{
			APISuccess(result);
		}, null);
	}

	private void APISuccess(object result)
	{
		m_Data = new MenuData2(result);
		m_ShowDataList = m_Data.MenuEntries;
		m_NowFilterList = m_Data.FilterEntries;
		// Pushes the stored mask into the popup before ChangeSortIndex reads it back, so a filter
		// from an earlier visit is reapplied; on the first visit s_SwitchStatus is still null.
		PopupSelectPeriod.SelectionMask = s_SwitchStatus;
		ChangeSortIndex();
	}


	// バナーを更新
	void PageUpdate()
	{
		// On later loads AddCount here is paired with SubCount in the list's completion callback.
		if (m_IsInitEnd)
		{
			ScreenManager.Instance.AddCount();
		}

		// The completion callback refreshes m_BannerItemList and starts the NEW animations;
		// MoveNew is also passed as a further callback.
		m_EventItemList.Init(m_ShowDataList, OnClickBunner,
		() =>
		{
			if (!m_IsInitEnd)
			{
				ScreenManager.FadeIn();
				m_IsInitEnd = true;
			}
			else
			{
				ScreenManager.Instance.SubCount();
			}

			m_BannerItemList = m_EventItemList.GetItemList();
			MoveNew();
		},
			MoveNew
		);

		m_NoneText.SetActive(m_ShowDataList.Count <= 0);
	}


	// 表示順更新
	void SortUpdate()
	{
		m_NowPageIndex = 0;
		List<EventInfo> _showDataList = new List<EventInfo>();
		_showDataList = PopupSelectPeriod.Filtering(m_Data);

		_showDataList.Sort(Compare);

		m_ShowDataList = _showDataList;
		PageUpdate();
	}

	/// <summary>
	/// Ascending by StartTime when Isupper, descending otherwise; starts 10 and 20 give 10,20 or
	/// 20,10. Equal times return 0, and List.Sort is unstable, so their order may vary.
	/// </summary>
	int Compare(EventInfo a, EventInfo b)
	{
		int ReturnValue = 0;
		if (a.StartTime == b.StartTime)
		{
			ReturnValue = 0;
		}
		else if (a.StartTime > b.StartTime)
		{
			if (Isupper)
			{
				ReturnValue = 1;
			}
			if (!Isupper)
			{
				ReturnValue = -1;
			}
		}
		else
		{
			if (Isupper)
			{
				ReturnValue = -1;
			}
			if (!Isupper)
			{
				ReturnValue = 1;
			}
		}

		return ReturnValue;
	}

	void MoveNew()
	{
		for (int i = 0; i < m_BannerItemList.Count; ++i)
		{
			m_BannerItemList[i].MoveNew();
		}
	}

	// ================================
	//
	//
	// ボタン
	//
	//
	// ================================
	// -------------------------------
	// 遷移系
	// -------------------------------

	// 詳細画面へ
	public void OnClickBunner(EventInfo _data)
	{
		// シーン遷移
		Dictionary<string, object> hash = new Dictionary<string, object>();
		hash["mst_event_id"] = _data.EventId;
		hash["event_type"] = _data.EventType;
		ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(SceneId.MenuEventStorySelect, hash, false));
	}

	// -------------------------------
	// 処理実行系
	// -------------------------------
	// Sort
	public void OnClickSort()
	{
		SoundManager.PlaySE(8u);
		Isupper = !Isupper;
		SortUpdate();
	}

	// Filter
	public void OnClickFilter()
	{
		SoundManager.PlaySE(2u);
		// ChangeSortIndex is the popup callback, so confirming reapplies the filter and the sort.
		PopupManager.ShowPopupSelectPeriod(TextLocalizer.GetText(TXT_KEY_POPUP_TITLE, string.Empty), m_Data.FilterEntries, ChangeSortIndex, s_SwitchStatus);
	}

	public void ChangeSortIndex()
	{
		// Keeps the popup's mask in the static field so it survives leaving the screen.
		s_SwitchStatus = PopupSelectPeriod.SelectionMask;
		m_NowFilterList = PopupSelectPeriod.Filtering(m_Data.FilterEntries);
		SortUpdate();
	}

	// 戻る
	protected override void OnBack()
	{
		base.OnBack();
		ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(SceneId.StoryMenuSelect, null, true));
	}

	public override void OnExit()
	{
		base.OnExit();
		for (int i = 0; i < m_uKeyList.Count; i++)
		{
			SpriteLoader.ReleaseAsset(m_uKeyList[i]);
		}
	}
}
