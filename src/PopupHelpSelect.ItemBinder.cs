/*
 * Binds loaded help entries to their list items and shows or hides the owning popup. Each InitItem
 * method has the shape of a load-complete callback taking an id, a handle and a sprite. It fetches
 * the HelpSelectItem on ItemObject and initialises it with Slot.Index, the matching helpResults
 * entry, the sprite, a no-argument action and the popup's OnButtonPressed. It then records the id
 * in the popup's loadedHandles. The InitItem methods differ only in which no-argument action they
 * hand over.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class PopupHelpSelect : PopupBase
{
    private sealed partial class ItemLoader : IEnumerator, IDisposable, IEnumerator<object>
    {
        private sealed partial class ItemBinder
        {
            /// <summary>
            /// ItemObject must carry a HelpSelectItem, and Slot.Index must be a valid index into
            /// helpResults. The id is added to loadedHandles only after Init returns, so if Init
            /// throws, the id stays unrecorded.
            /// </summary>
            internal void InitItemFirst(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem item = ItemObject.GetComponent<HelpSelectItem>();
                item.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, new Action(HidePanel7), new Action<int>(Owner.Popup.OnButtonPressed));
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void InitItemSecond(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem item = ItemObject.GetComponent<HelpSelectItem>();
                item.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, new Action(HidePanel5), new Action<int>(Owner.Popup.OnButtonPressed));
                Owner.Popup.loadedHandles.Add(id);
            }

            /// <summary>
            /// Deactivating the popup's GameObject hides it together with all its children;
            /// HideOwnerSecond makes the identical call.
            /// </summary>
            internal void HideOwner()
            {
                Owner.Popup.gameObject.SetActive(false);
            }

            /// <summary>
            /// Reactivates the popup's GameObject; ShowOwnerSecond is equivalent.
            /// </summary>
            internal void ShowOwner()
            {
                Owner.Popup.gameObject.SetActive(true);
            }

            internal void HideOwnerSecond()
            {
                Owner.Popup.gameObject.SetActive(false);
            }

            internal void InitItemThird(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem item = ItemObject.GetComponent<HelpSelectItem>();
                // The item receives ShowOwner as its no-argument action, so invoking that action
                // reactivates the popup.
                item.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, new Action(ShowOwner), new Action<int>(Owner.Popup.OnButtonPressed));
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void InitItemFourth(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem item = ItemObject.GetComponent<HelpSelectItem>();
                // InitItemSixth does the same thing: both hand the item HideOwner, so its
                // no-argument action deactivates the popup.
                item.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, new Action(HideOwner), new Action<int>(Owner.Popup.OnButtonPressed));
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void InitItemFifth(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem item = ItemObject.GetComponent<HelpSelectItem>();
                item.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, new Action(ShowPanel10), new Action<int>(Owner.Popup.OnButtonPressed));
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void InitItemSixth(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem item = ItemObject.GetComponent<HelpSelectItem>();
                item.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, new Action(HideOwner), new Action<int>(Owner.Popup.OnButtonPressed));
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void ShowOwnerSecond()
            {
                Owner.Popup.gameObject.SetActive(true);
            }
        }
    }
}
