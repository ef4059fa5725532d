/*
 * Coroutine that fills the event story menu: it shows the first record's description and period,
 * loads a key image chosen by battle type, and loads a banner sprite for each record not yet
 * cached. It then builds the list and hooks the button group before calling the optional callback.
 * Every loaded resource key is added to m_uKey.
 */
using BattleType = BuildConfig.BattleType;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuEventStory : BaseMenu
{
	private IEnumerator EventStoryStart(Action callback = null)
	{
		// The list must hold at least one record, since index 0 is read unguarded.
		EventStoryRecord eventData = this.m_EventData[0];
		this.m_DescText.text = eventData.GetEventDescriptionText();
		this.m_PeriodText.text = eventData.EventTime;
		BattleType eventType = (BattleType)this.m_EventType;
		// Any other battle type leaves the key image unchanged.
		if (eventType == BattleType.EventStory)
		{
			yield return base.StartCoroutine(SpriteLoader.LoadStorySprite(eventData.PeekBackgroundImage(), delegate(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.m_uKey.Add(key);
				this.m_KeyImage.sprite = sprite;
				this.m_KeyImage.SetNativeSize();
			}));
		}
		else if (eventType == BattleType.EventRaid)
		{
			yield return base.StartCoroutine(SpriteLoader.LoadEventSprite(eventData.FetchBackgroundImage(), delegate(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.m_uKey.Add(key);
				this.m_KeyImage.sprite = sprite;
				this.m_KeyImage.SetNativeSize();
			}));
		}
		for (int i = 0; i < this.m_EventData.Count; i++)
		{
			// Banners already in the dictionary are not loaded again.
			if (this.m_BannerImageDic.ContainsKey(this.m_EventData[i].ListImage))
			{
				continue;
			}
			yield return base.StartCoroutine(SpriteLoader.LoadBannerSprite(this.m_EventData[i].GetListImage(), delegate(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.m_BannerImageDic.Add(this.m_EventData[i].CurrentListImage(), sprite);
				this.m_uKey.Add(key);
			}));
		}
		// Each load above is awaited one after another, so the list is built only once all of them
		// have finished.
		this.m_List.Init(this.m_EventData.Count, this.m_ListItem, new Action<int, GameObject>(this.OnUpdateItem), delegate()
		{
			this.m_ButtonGroup.onClickEvent += this.OnClickStory;
			this.m_ButtonGroup.ResetChildReference();
		}, false);
		if (callback != null)
		{
			callback();
		}
		yield break;
	}
}
