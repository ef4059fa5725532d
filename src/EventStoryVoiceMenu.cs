/*
 * Lists story events whose voice data can be deleted, fetched by the "story/eventList" request,
 * filtered by a period mask kept across visits and sorted by start time. The load callback builds
 * m_MenuData, which the filter popup reads later, so filtering needs the list to have loaded
 * first. Sorting and filtering rebuild the banner list: ScreenManager.FNOHEOJKIOF is set and
 * AddCount called before Init, and the completion callback reverses both. Deletion, for one event
 * or every listed event, runs VoiceDataManager.RunDeleteVoices with "event/<id>" paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EventStoryVoiceMenu : BaseMenu
{
	private static readonly string SERVER_FILE_NAME = "voice_non_text";

	[SerializeField]
	[Header("--イベント一覧")]
	private EventStoryBannerList m_EventItemList;

	[SerializeField]
	[Header("--ソート順ボタンアイコン")]
	private RectTransform m_SortOrderIcon;

	[SerializeField]
	[Header("--表示物がない時の表示物")]
	private GameObject m_EmptyObj;

	private MenuData2 m_MenuData;

	/// <summary>
	/// Static, so the chosen period mask survives leaving and re-entering the menu; it is handed to
	/// the popup before each filtering.
	/// </summary>
	private static bool[] s_SelectedPeriods;

	/// <summary>
	/// The sort direction lives in m_SortOrderIcon through APBFKBMGOOL: a positive value read back
	/// means ascending, and setting writes 1 or -1.
	/// </summary>
	private bool IsAscending
	{
		get
		{
			return APBFKBMGOOL.NHCLAGMNGPL(m_SortOrderIcon) > 0f;
		}
		set
		{
			APBFKBMGOOL.HDKHBBNNLCF(m_SortOrderIcon, value ? 1 : -1);
		}
	}

	private List<EventInfo> EventList { get; set; }

	public override void Init(Dictionary<string, object> args)
	{
		base.Init(args);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Story, TextLocalizer.GetText(HelpTextKind.Menu, "eventstory_title", string.Empty));
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
		CommonUI.ShowHome();
		Hashtable hashtable = new Hashtable();
		hashtable["userID"] = UserSession.UserId;
		Api.Request("story/eventList", hashtable, OnEventListLoaded, null);
	}

	protected override void OnBack()
	{
		base.OnBack();
		ScreenManager.FadeOut(LoadVoiceManageMenu);
	}

	public void OnClickSort()
	{
		SoundManager.PlaySE(8u, false);
		// Flip before sorting, because CompareByStartTime reads IsAscending on every comparison.
		IsAscending = !IsAscending;
		EventList.Sort(CompareByStartTime);
		ScreenManager.FNOHEOJKIOF = true;
		ScreenManager.IKJCHIACAJL.AddCount();
		m_EventItemList.Init(EventList, OnDeleteEvent, (Action)delegate
		{
			ScreenManager.FNOHEOJKIOF = false;
			ScreenManager.IKJCHIACAJL.SubCount();
		}, null);
	}

	public void OnClickFilter()
	{
		SoundManager.PlaySE(2u, false);
		PopupManager.ShowPopupSelectPeriod(TextLocalizer.GetText(HelpTextKind.Menu, "common_filter", string.Empty), m_MenuData.FilterEntries, (Action)delegate
		{
			EventList = PopupSelectPeriod.Filtering(m_MenuData);
			s_SelectedPeriods = PopupSelectPeriod.SelectionMask;
			ScreenManager.FNOHEOJKIOF = true;
			ScreenManager.IKJCHIACAJL.AddCount();
			EventList.Sort(CompareByStartTime);
			m_EventItemList.Init(EventList, OnDeleteEvent, UnlockScreen, null);
			m_EmptyObj.SetActive(EventList.Count == 0);
		}, s_SelectedPeriods);
	}

	public void OnAllDelete()
	{
		SoundManager.PlaySE(2u, false);
		// Built from the current filtered list only, so events hidden by the filter are not
		// deleted.
		string[] array = new string[EventList.Count];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = "event/" + EventList[i].EventId.ToString();
		}
		StartCoroutine(VoiceDataManager.RunDeleteVoices(TextLocalizer.GetText("voice_all_event", string.Empty), TextLocalizer.GetText(SERVER_FILE_NAME, string.Empty), null, array));
	}

	private void OnEventListLoaded(object response)
	{
		m_MenuData = new MenuData2(response);
		// Restore the saved mask before Filtering, so the previous selection applies to the fresh
		// response.
		PopupSelectPeriod.SelectionMask = s_SelectedPeriods;
		EventList = PopupSelectPeriod.Filtering(m_MenuData);
		m_EmptyObj.SetActive(EventList.Count == 0);
		EventList.Sort(CompareByStartTime);
		// FadeInScreen runs when the list finishes initializing, revealing the screen on first
		// load.
		m_EventItemList.Init(EventList, OnDeleteEvent, FadeInScreen, null);
	}

	private void OnDeleteEvent(EventInfo item)
	{
		DeleteEventVoice(item);
	}

	private void DeleteEventVoice(EventInfo source)
	{
		string eventId = source.EventId.ToString();
		string message = string.Format(TextLocalizer.GetText(HelpTextKind.Menu, "voice_event", string.Empty), source.EventName);
		StartCoroutine(VoiceDataManager.RunDeleteVoices(message, TextLocalizer.GetText(SERVER_FILE_NAME, string.Empty), null, new string[] { "event/" + eventId }));
	}

	/// <summary>
	/// Example: with start times 10 and 20 and IsAscending true, (10, 20) returns -1, so 10 comes
	/// first; with false it returns 1, so 20 comes first. Equal times return 0.
	/// </summary>
	private int CompareByStartTime(EventInfo lhs, EventInfo rhs)
	{
		int result = 0;
		if (lhs.StartTime == rhs.StartTime)
		{
			result = 0;
		}
		else if (lhs.StartTime > rhs.StartTime)
		{
			if (IsAscending)
			{
				result = 1;
			}
			if (!IsAscending)
			{
				result = -1;
			}
		}
		else
		{
			if (IsAscending)
			{
				result = -1;
			}
			if (!IsAscending)
			{
				result = 1;
			}
		}
		return result;
	}

	private static void LoadVoiceManageMenu()
	{
		UnitySceneManager.LoadMenu(SceneId.VoiceManageMenu, null, false);
	}

	private static void FadeInScreen()
	{
		ScreenManager.FadeIn(null);
	}

	/// <summary>
	/// Reverses the flag and count raised before the filter's Init call.
	/// </summary>
	private static void UnlockScreen()
	{
		ScreenManager.FNOHEOJKIOF = false;
		ScreenManager.IKJCHIACAJL.SubCount();
	}
}
