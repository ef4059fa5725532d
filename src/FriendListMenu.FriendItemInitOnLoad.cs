/*
 * Binds pooled list objects to friend data by index: out-of-range slots are deactivated, and valid
 * ones are activated and initialised with the friend, the icon at that index and the menu's
 * selection callback. The two methods differ only in which icon list, load event and context type
 * they use.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class FriendListMenu : BaseMenu
{
	private sealed partial class FriendListPopulator : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class ItemBinder
		{
			internal void HideFriendItemInitOnLoad(int index, GameObject itemObject)
			{
				// With 5 friends, index 5 or -1 just hides the object; a valid index must also be
				// in range for PrimaryIcons.
				if (index < 0 || index >= Friends.Count)
				{
					itemObject.SetActive(false);
				}
				else
				{
					// Each call gets its own context holding this item, so a later RefreshIcon
					// targets the right object.
					FriendListMenu.FriendListPopulator.ItemBinder.ImmediateItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.ImmediateItemContext();
					context.Enumerator = Enumerator;
					context.Binder = this;
					itemObject.SetActive(true);
					context.Item = itemObject.GetComponent<FriendListItem>();
					context.Item.Init(Friends[index], Enumerator.Menu.PrimaryIcons[index], index, Enumerator.Menu.OnFriendSelected);
					// A null icon means it isn't loaded yet, so the context subscribes to
					// PrimaryIconsLoaded.
					if (Enumerator.Menu.PrimaryIcons[index] == null)
					{
						Enumerator.Menu.PrimaryIconsLoaded += context.RefreshIcon;
					}
				}
			}

			internal void ShowFriendItemInitOnLoad(int index, GameObject itemObject)
			{
				if (index < 0 || index >= Friends.Count)
				{
					itemObject.SetActive(false);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext();
					context.Enumerator = Enumerator;
					context.Binder = this;
					itemObject.SetActive(true);
					context.Item = itemObject.GetComponent<FriendListItem>();
					// Same path as above, but using SecondaryIcons and SecondaryIconsLoaded.
					context.Item.Init(Friends[index], Enumerator.Menu.SecondaryIcons[index], index, Enumerator.Menu.OnFriendSelected);
					if (Enumerator.Menu.SecondaryIcons[index] == null)
					{
						Enumerator.Menu.SecondaryIconsLoaded += context.RefreshIcon;
					}
				}
			}
		}
	}
}
