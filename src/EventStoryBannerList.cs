using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Paged list of event banners (MenuEventSelect, EventStoryVoiceMenu). Each item shows the event's
/// BannerImage and its new mark; a tap hands the event to onClick. onEnd runs once the first page
/// has loaded, onNew after each page turn (the new marks of the fresh page start blinking).
/// </summary>
public class EventStoryBannerList : PagingListBase<MenuEventSelectItem>
{
	List<EventInfo> m_List;
	Action<EventInfo> m_OnClick;
	Action m_OnNew;
	readonly List<ulong> m_Keys = new List<ulong>();

	public void Init(List<EventInfo> list, Action<EventInfo> onClick, Action onEnd, Action onNew)
	{
		m_List = list;
		m_OnClick = onClick;
		m_OnNew = onNew;
		StartCoroutine(InitRoutine(onEnd));
	}

	IEnumerator InitRoutine(Action onEnd)
	{
		yield return Initialize(m_List.Count);
		if (onEnd != null) onEnd();
	}

	public new List<MenuEventSelectItem> GetItemList()
	{
		return base.GetItemList();
	}

	protected override IEnumerator OnItemInit(int index, MenuEventSelectItem item, Action OnFinish)
	{
		if (index >= m_List.Count)
		{
			item.Hide();
			OnFinish();
			yield break;
		}
		EventInfo info = m_List[index];
		Sprite banner = null;
		yield return StartCoroutine(SpriteLoader.LoadBanner(info.BannerImage, (key, handle, sprite) =>
		{
			m_Keys.Add(key);
			banner = sprite;
		}));
		item.Init(index, banner, info.IsNewFlag);
		item.GetComponentInChildren<MenuButtonContents>(true).Init(num => m_OnClick(m_List[num]));
		OnFinish();
	}

	protected override void ShiftPageInternal(int shift)
	{
		base.ShiftPageInternal(shift);
		if (m_OnNew != null) m_OnNew();
	}

	void OnDestroy()
	{
		foreach (ulong key in m_Keys) SpriteLoader.ReleaseAsset(key);
	}
}
