/*
 * Shows a popup that lists friend profiles and lets the user pick one, reporting the chosen index
 * to the caller's callback and then closing. Open builds one list item per friend and, once the
 * list is built, wires the button group and opens the popup. Scrolling stays off from Open until
 * OpenEnd turns it on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class PopupRaidHelpSelect : PopupBase
{
	private Action<int> onSelected;

	private static readonly string TitleKey = "common_help_select";

	[SerializeField]
	private ItemListCreator m_List;

	[SerializeField]
	private RectTransform m_ListItem;

	[SerializeField]
	private UtilScrollRectSe m_ScrollRectSe;

	public void Open(List<FriendProfile> friends, Dictionary<uint, Sprite> sprites, Action<int> callback)
	{
		m_ScrollRectSe.ScrollEnabled = false;
		onSelected = callback;
		m_List.Init(friends.Count, m_ListItem, delegate(int index, GameObject item)
		{
			Sprite sprite = null;
			// Looks up the sprite by the first JKNMLLOOFCI entry of the friend's deck; if there is
			// no match, the item gets null.
			if (sprites.ContainsKey(friends[index].Deck.JKNMLLOOFCI[0]))
			{
				sprite = sprites[friends[index].Deck.JKNMLLOOFCI[0]];
			}
			item.GetComponent<MenuCoopRaidHelpItem>().Init(friends[index], sprite, index, delegate(int selectedIndex)
			{
				OnSelect(selectedIndex);
				Close();
			}, delegate
			{
				Close();
			});
		}, delegate
		{
			// This runs after the list has been built, so the button group is hooked up and the
			// popup is shown only once all items exist.
			ButtonGroup.onClickEvent += delegate(int selectedIndex)
			{
				OnSelect(selectedIndex);
				Close();
			};
			ButtonGroup.ResetChildReference();
			base.gameObject.SetActive(true);
			Open(TextLocalizer.GetText(TitleKey), OnEnter);
		}, true);
	}

	private void OnSelect(int selectedIndex)
	{
		// Turns scrolling off again before the caller's callback runs.
		m_ScrollRectSe.ScrollEnabled = false;
		SoundManager.PlaySE(2u);
		if (onSelected != null)
		{
			onSelected(selectedIndex);
		}
	}

	public void OnEnter()
	{
		m_ScrollRectSe.ScrollEnabled = false;
		SoundManager.PlaySE(2u);
		Close();
	}

	public override void OpenEnd()
	{
		base.OpenEnd();
		// Turns scrolling on only after the opening has finished.
		m_ScrollRectSe.ScrollEnabled = true;
	}
}
