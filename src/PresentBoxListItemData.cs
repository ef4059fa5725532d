/*
 * Holds the display data for one present-box list entry. Set copies count, message, ids and reward
 * type from a ListEntry, builds the date text from a localized format chosen by list mode, then
 * yields on an item lookup whose callback fills in the name and sprite. UnloadSprite later
 * releases that sprite by the id the callback stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PresentBoxListItemData
{
	private const string TEXT_DATE_FORMAT = "menu_prebox_date_recieved";

	private const string TEXT_LIMIT_FORMAT = "option_itemlist_date_limit";

	public ulong m_ulSpriteId;

	public Sprite sprIcon
	{
		get;
		private set;
	}

	public string txtName
	{
		get;
		private set;
	}

	public string txtCount
	{
		get;
		private set;
	}

	public string txtMassage
	{
		get;
		private set;
	}

	public string txtDate
	{
		get;
		private set;
	}

	public BuildConfig.ItemCategory ePresentType
	{
		get;
		private set;
	}

	public Action<uint> btnAction
	{
		get;
		private set;
	}

	public uint presetnId
	{
		get;
		private set;
	}

	public uint presentTypeValue
	{
		get;
		private set;
	}

	public IEnumerator Set(ListEntry data, Action<uint> btn, MonoBehaviour mono, UnityUIAtlas atlas, PresentBoxList.ListMode eListMode)
	{
		btnAction = btn;
		txtCount = data.RewardCount.ToString();
		txtMassage = data.Message;
		// Only history and look modes pick a format key; any other mode leaves it empty.
		string formatKey = string.Empty;
		if (eListMode != PresentBoxList.ListMode.eHistory)
		{
			if (eListMode == PresentBoxList.ListMode.eLook)
			{
				formatKey = TEXT_LIMIT_FORMAT;
			}
		}
		else
		{
			formatKey = TEXT_DATE_FORMAT;
		}
		txtDate = string.Format(TextLocalizer.GetText(formatKey, string.Empty), data.DateColor, data.Date);
		presetnId = data.Id;
		presentTypeValue = data.RewardTypeValue;
		ePresentType = (BuildConfig.ItemCategory)data.RewardType;
		// Name, sprite and sprite id are assigned only inside this callback, so they stay unset
		// until the lookup invokes it.
		yield return UserSession.LoadItemsByCount(ePresentType, data.RewardTypeValue, delegate(string name, ulong spriteId, Sprite sprite)
		{
			txtName = name;
			m_ulSpriteId = spriteId;
			sprIcon = sprite;
		});
	}

	/// <summary>
	/// Uses the sprite id stored by the load callback in Set.
	/// </summary>
	public void UnloadSprite()
	{
		SpriteLoader.ReleaseAsset(m_ulSpriteId);
	}
}
