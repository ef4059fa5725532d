/*
 * Fills a help-selection popup with one row per friend profile read from the given data. Each
 * opener reads the profiles under its own key and stores the selection callback in onSelected. It
 * then clears helpItems, activates and opens the popup, and starts a coroutine that builds the
 * rows. The coroutines create one row per entry in helpResults and wait for each row's sprite
 * before moving to the next. Afterwards they refresh ButtonGroup, wait one frame and set whether
 * the list can scroll.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public partial class PopupHelpSelect : PopupBase
{
    public void OpenDefaultHelpSelect(object data, string helpTitle, Action<FriendProfile> onItemsLoaded, Action onClose)
    {
        DataReader reader = new DataReader(data);
        this.helpResults = new List<FriendProfile>();
        // The empty list assigned just above is replaced here by the profiles the reader returns
        // under the "-" key.
        this.helpResults = reader.GetObjectList<FriendProfile>("-", null);
        this.onSelected = onItemsLoaded;
        this.helpItems = new List<HelpSelectItem>();
        this.gameObject.SetActive(true);
        // Child references are reset here before any row exists, and the coroutine resets them
        // again once its rows are added.
        this.ButtonGroup.ResetChildReference();
        // While TutorialManager.IsNotEnded is true, the popup opens with a null close callback;
        // otherwise onClose is passed on.
        base.Open(helpTitle, ((!TutorialManager.IsNotEnded)) ? onClose : null);
        this.StartCoroutine(this.StartHelpRoutineC());
    }
    public void OpenPreboxHelpSelect(object data, string helpTitle, Action<FriendProfile> onItemsLoaded, Action onClose)
    {
        DataReader reader = new DataReader(data);
        this.helpResults = new List<FriendProfile>();
        // This opener reads profiles under "menu_prebox_name" and hands row building to
        // StartHelpRoutineD.
        this.helpResults = reader.GetObjectList<FriendProfile>("menu_prebox_name", null);
        this.onSelected = onItemsLoaded;
        this.helpItems = new List<HelpSelectItem>();
        this.gameObject.SetActive(true);
        this.ButtonGroup.ResetChildReference();
        base.Open(helpTitle, ((!TutorialManager.IsNotEnded)) ? onClose : null);
        this.StartCoroutine(this.StartHelpRoutineD());
    }
    public void OpenStatusHelpSelect(object data, string helpTitle, Action<FriendProfile> onItemsLoaded, Action onClose)
    {
        DataReader reader = new DataReader(data);
        this.helpResults = new List<FriendProfile>();
        // This opener reads profiles under "status" and builds rows with StartHelpRoutine, which
        // leaves scrolling disabled.
        this.helpResults = reader.GetObjectList<FriendProfile>("status", null);
        this.onSelected = onItemsLoaded;
        this.helpItems = new List<HelpSelectItem>();
        // Like the other two openers, this one activates the popup object before opening and
        // before its rows are built.
        this.gameObject.SetActive(true);
        this.ButtonGroup.ResetChildReference();
        base.Open(helpTitle, ((!TutorialManager.IsNotEnded)) ? onClose : null);
        this.StartCoroutine(this.StartHelpRoutine());
    }
    public IEnumerator StartHelpRoutineC()
    {
        for (int index = 0; index < this.helpResults.Count; index++)
        {
            HelpSelectItem item = MonoBehaviour.Instantiate<GameObject>(this.m_HelperPref).GetComponent<HelpSelectItem>();
            item.transform.SetParent(this.m_HelpParent);
            ArrayUtility.SetLocalPosition(item.transform, new Vector3(1807f, 1595f, 398f));
            ArrayUtility.SetLocalScale(item.transform, new Vector3(325f, 779f, 654f));
            // Rows are added in loop order, so helpItems lines up index for index with
            // helpResults.
            this.helpItems.Add(item);
            // Yielding on the queued load makes rows load one after another; the callback gives
            // the row its index, profile, sprite and OnButtonPressed.
            yield return base.StartCoroutine(SpriteLoader.LoadSpriteByIdQueued(this.helpResults[index].CardId, delegate(ulong id, ResourceHandle handle, Sprite sprite)
            {
                item.Init(index, this.helpResults[index], sprite, null, this.OnButtonPressed);
            }));
        }
        // This second reset lets the button group pick up the newly added rows.
        this.ButtonGroup.ResetChildReference();
        // The popup waits one frame before turning scrolling on.
        yield return null;
        this.m_ScrollSe.ScrollEnabled = true;
        yield break;
    }
    public IEnumerator StartHelpRoutine()
    {
        for (int index = 0; index < this.helpResults.Count; index++)
        {
            HelpSelectItem item = MonoBehaviour.Instantiate<GameObject>(this.m_HelperPref).GetComponent<HelpSelectItem>();
            item.transform.SetParent(this.m_HelpParent);
            ArrayUtility.SetLocalPosition(item.transform, new Vector3(432f, 239f, 1135f));
            ArrayUtility.SetLocalScale(item.transform, new Vector3(1727f, 668f, 675f));
            this.helpItems.Add(item);
            // Unlike StartHelpRoutineC, this routine gets the card id from ReadCardId() rather
            // than the CardId member.
            yield return base.StartCoroutine(SpriteLoader.LoadSpriteByIdQueued(this.helpResults[index].ReadCardId(), delegate(ulong id, ResourceHandle handle, Sprite sprite)
            {
                item.Init(index, this.helpResults[index], sprite, null, this.OnButtonPressed);
            }));
        }
        this.ButtonGroup.ResetChildReference();
        yield return null;
        this.m_ScrollSe.ScrollEnabled = false;
        yield break;
    }
}
