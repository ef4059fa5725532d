/*
 * Runs the popup's help-row creation as an enumerator and fills in each row once its sprite is
 * available. ItemLoader starts the popup's SpawnHelpItems sequence on its first MoveNext and
 * passes each yielded value through as Current, so a coroutine runner can step it like any other
 * IEnumerator. An ItemBinder holds the popup (through Owner), the row index (through Slot) and the
 * row's GameObject. Each BindHelpItem method takes an id, a handle and a sprite, initialises that
 * row's HelpSelectItem with the matching help result and a callback, then records the id on the
 * popup. Every ShowPanel and HidePanel callback toggles the popup's own GameObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class PopupHelpSelect : PopupBase
{
    private sealed partial class ItemLoader : IEnumerator, IDisposable, IEnumerator<object>
    {
    	/// <summary>
    	/// Popup whose SpawnHelpItems sequence is stepped and whose fields the binders read. It
    	/// must be set before the first MoveNext, because that call dereferences it to create the
    	/// inner sequence.
    	/// </summary>
    	internal PopupHelpSelect Popup;
    	/// <summary>
    	/// Row position read by binders that use this loader as their Slot. It is used twice: as
    	/// the index passed to Init and as the key into helpResults. With Index 3, for example, the
    	/// row gets 3 and helpResults[3].
    	/// </summary>
    	internal int Index;
    	/// <summary>
    	/// Inner sequence, null until the first MoveNext and reused on every later step. Because it
    	/// can still be null, Dispose uses a null-conditional call.
    	/// </summary>
    	private IEnumerator<object> spawn;
    	/// <summary>
    	/// Last value taken from spawn. It stays null until a MoveNext succeeds, and it keeps its
    	/// final value after the sequence ends.
    	/// </summary>
    	private object current;
    	/// <summary>
    	/// The non-generic and generic Current both read the same field, so either view of the
    	/// enumerator returns identical values.
    	/// </summary>
    	object IEnumerator.Current => current;
    	object IEnumerator<object>.Current => current;
    	/// <summary>
    	/// Restarting is refused. Running the spawn sequence again needs a new loader, because
    	/// spawn would otherwise stay at its finished position.
    	/// </summary>
    	public void Reset() => throw new NotSupportedException();
    	/// <summary>
    	/// Disposing before any MoveNext does nothing. After that it forwards to the inner
    	/// sequence's Dispose, so stopping the loader early also disposes the sequence it wraps.
    	/// </summary>
    	public void Dispose() => spawn?.Dispose();
    	/// <summary>
    	/// Builds the rows through SpawnHelpItems and yields what it yields.
    	/// </summary>
    	public bool MoveNext()
    	{
    		// The ?? operator creates the sequence only on the first call. Later calls keep
    		// stepping that same sequence instead of starting a new one each time.
    		spawn = spawn ?? Popup.SpawnHelpItems();
    		// When the inner sequence is exhausted, this loader reports the end as well and leaves
    		// current unchanged.
    		if (!spawn.MoveNext())
    		{
    			return false;
    		}
    		// The copied value is what both Current properties return until the next successful
    		// step.
    		current = spawn.Current;
    		return true;
    	}
        private sealed partial class ItemBinder
        {
        	/// <summary>
        	/// Supplies the popup. Every method below reaches helpResults, OnButtonPressed,
        	/// loadedHandles and gameObject through Owner.Popup, so Owner and its Popup must be set
        	/// before any of them runs.
        	/// </summary>
        	internal ItemLoader Owner;
        	/// <summary>
        	/// Supplies the row index. It is a separate field from Owner, so the index always comes
        	/// from Slot.Index while the popup always comes from Owner.Popup, even if the two refer
        	/// to different loaders.
        	/// </summary>
        	internal ItemLoader Slot;
        	/// <summary>
        	/// Row object whose HelpSelectItem component the bind methods look up and initialise.
        	/// </summary>
        	internal GameObject ItemObject;
            /// <summary>
            /// Every BindHelpItem method runs the same three steps and differs only in the fourth
            /// Init argument. This one passes HidePanel8, so the row is given a callback that
            /// deactivates the popup. The id is recorded only after Init returns. If ItemObject has
            /// no HelpSelectItem (GetComponent returns null) or Slot.Index is outside helpResults,
            /// the call throws and loadedHandles stays unchanged.
            /// </summary>
            internal void BindHelpItem01(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                // Example: with Slot.Index 2, Init receives 2, helpResults[2], the loaded sprite,
                // HidePanel8 and the popup's OnButtonPressed handler.
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HidePanel8, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            /// <summary>
            /// Passes HidePanel6. All HidePanel methods share one body, so this row's callback
            /// behaves exactly like the one in BindHelpItem01.
            /// </summary>
            internal void BindHelpItem02(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HidePanel6, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            /// <summary>
            /// Every ShowPanel method here does the same thing: it activates the
            /// popup's whole GameObject. Which one an item gets does not change the effect.
            /// </summary>
            internal void ShowPanel1()
            {
                Owner.Popup.gameObject.SetActive(value: true);
            }

            /// <summary>
            /// Passes HidePanel4, which is also a deactivating callback. The row data still comes
            /// from helpResults at Slot.Index.
            /// </summary>
            internal void BindHelpItem03(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HidePanel4, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            /// <summary>
            /// Every HidePanel method here deactivates the popup's GameObject. In
            /// Unity this also stops coroutines on that object's components, so a hide that runs
            /// while a load is still pending can halt it.
            /// </summary>
            internal void HidePanel1()
            {
                Owner.Popup.gameObject.SetActive(value: false);
            }

            internal void ShowPanel2()
            {
                Owner.Popup.gameObject.SetActive(value: true);
            }

            /// <summary>
            /// Passes HideOwner instead of one of this binder's ShowPanel or HidePanel methods. The
            /// other Init arguments and the id recording match the other bind methods.
            /// </summary>
            internal void BindHelpItem04(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HideOwner, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void BindHelpItem05(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HidePanel8, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void BindHelpItem06(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HidePanel7, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void BindHelpItem07(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HideOwner, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void ShowPanel3()
            {
                Owner.Popup.gameObject.SetActive(value: true);
            }

            /// <summary>
            /// Passes ShowPanel9, so this row's callback activates the popup instead of hiding it.
            /// If the popup is already active, calling it leaves the popup active.
            /// </summary>
            internal void BindHelpItem08(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, ShowPanel9, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void BindHelpItem09(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HidePanel1, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            /// <summary>
            /// Passes ShowPanel8, another activating callback. Any ShowPanel method would have the
            /// same effect here.
            /// </summary>
            internal void BindHelpItem10(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, ShowPanel8, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void HidePanel2()
            {
                Owner.Popup.gameObject.SetActive(value: false);
            }

            /// <summary>
            /// Passes HidePanel6, the same callback used by BindHelpItem02 and BindHelpItem21.
            /// </summary>
            internal void BindHelpItem11(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HidePanel6, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void BindHelpItem12(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HideOwner, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            /// <summary>
            /// Passes HidePanel9. Like every HidePanel method, it deactivates the popup's
            /// GameObject.
            /// </summary>
            internal void BindHelpItem13(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HidePanel9, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void BindHelpItem14(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HidePanel8, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void HidePanel3()
            {
                Owner.Popup.gameObject.SetActive(value: false);
            }

            internal void ShowPanel4()
            {
                Owner.Popup.gameObject.SetActive(value: true);
            }

            /// <summary>
            /// Passes ShowPanel5, so this row is given an activating callback.
            /// </summary>
            internal void BindHelpItem15(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, ShowPanel5, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void ShowPanel10()
            {
                Owner.Popup.gameObject.SetActive(value: true);
            }

            /// <summary>
            /// Passes HideOwnerSecond as the row callback. The rest of the binding is unchanged.
            /// </summary>
            internal void BindHelpItem16(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HideOwnerSecond, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void ShowPanel5()
            {
                Owner.Popup.gameObject.SetActive(value: true);
            }

            internal void ShowPanel6()
            {
                Owner.Popup.gameObject.SetActive(value: true);
            }

            /// <summary>
            /// Callback handed out by BindHelpItem03, BindHelpItem20 and BindHelpItem34.
            /// </summary>
            internal void HidePanel4()
            {
                Owner.Popup.gameObject.SetActive(value: false);
            }

            internal void BindHelpItem17(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HideOwner, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            /// <summary>
            /// Passes ShowPanel1, so this row's callback activates the popup.
            /// </summary>
            internal void BindHelpItem18(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, ShowPanel1, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void BindHelpItem19(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HidePanel8, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void BindHelpItem20(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HidePanel4, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void BindHelpItem21(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HidePanel6, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void BindHelpItem22(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HidePanel8, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void BindHelpItem23(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HideOwner, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            /// <summary>
            /// Passes ShowOwner as the row callback. Index, help result, sprite and click handler
            /// are chosen exactly as in the other bind methods.
            /// </summary>
            internal void BindHelpItem24(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, ShowOwner, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            /// <summary>
            /// Passes ShowPanel4, the same callback used by BindHelpItem27 and BindHelpItem28.
            /// </summary>
            internal void BindHelpItem25(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, ShowPanel4, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void HidePanel5()
            {
                Owner.Popup.gameObject.SetActive(value: false);
            }

            internal void BindHelpItem26(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HideOwner, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            /// <summary>
            /// Callback handed out by BindHelpItem02, BindHelpItem11 and BindHelpItem21.
            /// </summary>
            internal void HidePanel6()
            {
                Owner.Popup.gameObject.SetActive(value: false);
            }

            internal void BindHelpItem27(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, ShowPanel4, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            /// <summary>
            /// Passes ShowPanel4 as well. Rows bound through methods 25, 27 and 28 therefore share
            /// one activating callback.
            /// </summary>
            internal void BindHelpItem28(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, ShowPanel4, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void BindHelpItem29(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HideOwner, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void BindHelpItem30(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, ShowOwner, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            /// <summary>
            /// Passes ShowPanel1, the same activating callback as BindHelpItem18.
            /// </summary>
            internal void BindHelpItem31(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, ShowPanel1, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            internal void BindHelpItem32(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HideOwnerSecond, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            /// <summary>
            /// Callback handed out only by BindHelpItem06.
            /// </summary>
            internal void HidePanel7()
            {
                Owner.Popup.gameObject.SetActive(value: false);
            }

            /// <summary>
            /// Passes HidePanel5, the same callback used by BindHelpItem35.
            /// </summary>
            internal void BindHelpItem33(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HidePanel5, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            /// <summary>
            /// Five bind methods pass this callback: 01, 05, 14, 19 and 22. Since its body matches
            /// every other HidePanel method, those rows behave the same as rows given a different
            /// HidePanel.
            /// </summary>
            internal void HidePanel8()
            {
                Owner.Popup.gameObject.SetActive(value: false);
            }

            internal void ShowPanel7()
            {
                Owner.Popup.gameObject.SetActive(value: true);
            }

            internal void ShowPanel8()
            {
                Owner.Popup.gameObject.SetActive(value: true);
            }

            /// <summary>
            /// Calling this on a popup that is already inactive has no further effect.
            /// SetActive(false) leaves an inactive object inactive.
            /// </summary>
            internal void HidePanel9()
            {
                Owner.Popup.gameObject.SetActive(value: false);
            }

            internal void ShowPanel9()
            {
                Owner.Popup.gameObject.SetActive(value: true);
            }

            /// <summary>
            /// Passes HidePanel4. If the sprite is bound to the wrong row, the fault lies in
            /// Slot.Index or ItemObject, not in this method.
            /// </summary>
            internal void BindHelpItem34(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HidePanel4, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }

            /// <summary>
            /// Passes HidePanel5. As in every bind method, the id reaches loadedHandles only after
            /// Init completes without throwing.
            /// </summary>
            internal void BindHelpItem35(ulong id, ResourceHandle handle, Sprite sprite)
            {
                HelpSelectItem component = ItemObject.GetComponent<HelpSelectItem>();
                component.Init(Slot.Index, Owner.Popup.helpResults[Slot.Index], sprite, HidePanel5, Owner.Popup.OnButtonPressed);
                Owner.Popup.loadedHandles.Add(id);
            }
        }
    }
}
