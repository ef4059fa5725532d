/*
 * Binds friend entries to list rows. Each method takes a list index and a row GameObject, checks
 * the index against Friends, sets the row's active state, and fetches its FriendListItem. It then
 * initializes that item with four values: the friend at that index, the same-index slot of one of
 * the menu's two per-friend collections, the index, and the menu's CCPBEOMKGKM handler. Methods
 * here that read MANFIIFMFFN build an ImmediateItemContext, and those that read LBAPJGFPJAN build
 * a DeferredItemContext; each context holds the Enumerator, this binder and the row's item. When
 * the slot read is null, a method of that context is handed to the menu, either added to a
 * delegate member or passed to a menu method. The methods differ in their lowest index (0 or 1),
 * in row visibility for each branch, in the init overload they call, and in how the callback is
 * registered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public partial class FriendListMenu : BaseMenu
{
	private sealed partial class FriendListPopulator : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class ItemBinder
		{
			/// <summary>
			/// Accepts only indices from 1, so index 0 takes the out-of-range branch: with
			/// Friends.Count = 4, indices 1 to 3 are bound, while 0 or 4 only show the row. Valid
			/// rows are shown and filled through InitFriendWithOfflineStatus from MANFIIFMFFN.
			/// </summary>
			internal void BindFromSecondShown(int index, GameObject row)
			{
				// Out-of-range rows are only activated; this method leaves their contents
				// unchanged.
				if (index < 1 || index >= this.Friends.Count)
				{
					row.SetActive(true);
				}
				else
				{
					// A fresh context per call gives each registered callback its own Enumerator,
					// binder and item references, so binding other rows later cannot overwrite the
					// fields this callback's instance holds.
					FriendListMenu.FriendListPopulator.ItemBinder.ImmediateItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.ImmediateItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					// Activating before the init call means that, in Unity, Awake and OnEnable of
					// an inactive row's components run before the item is filled.
					row.SetActive(true);
					// GetComponent yields null when the row has no FriendListItem, and the init
					// call on the next line would then throw, so rows must carry that component.
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					// The menu collection is indexed in step with Friends, so it must accept every
					// index below Friends.Count.
					context.GABFFPLHEBG.InitFriendWithOfflineStatus(this.Friends[index], this.Enumerator.Menu.MANFIIFMFFN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					// Only a null slot registers a callback; a non-null slot leaves the menu
					// untouched once the item is initialized.
					if (this.Enumerator.Menu.MANFIIFMFFN[index] == null)
					{
						this.Enumerator.Menu.JEFCDOKCMPG(new Action(context.OPLBLGLMGKM));
					}
				}
			}

			/// <summary>
			/// Indices from 0 are accepted. Out-of-range rows are shown, while a valid row is
			/// hidden and bound with BindFriendPending from LBAPJGFPJAN. With Friends.Count = 2,
			/// indices 0 and 1 are bound and index 2 just shows the row.
			/// </summary>
			internal void BindFirstHiddenPending(int index, GameObject row)
			{
				if (index < 0 || index >= this.Friends.Count)
				{
					row.SetActive(true);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					// Deactivating first means OnDisable of the row's components runs before
					// binding, and the row stays hidden when this method returns.
					row.SetActive(false);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.BindFriendPending(this.Friends[index], this.Enumerator.Menu.LBAPJGFPJAN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.LBAPJGFPJAN[index] == null)
					{
						// Because this is +=, binding the same index again while its slot is still
						// null adds a second delegate from a second context rather than replacing
						// the first.
						this.Enumerator.Menu.AGOILECMNLG += new Action(context.DJFIAGFDDIE);
					}
				}
			}

			/// <summary>
			/// Out-of-range rows are hidden; valid rows are shown and filled through Init from
			/// MANFIIFMFFN, and a null slot adds HIMGEOAEAAB to PANLBJGCPPO. With Friends empty,
			/// every index is out of range, so every row ends hidden.
			/// </summary>
			internal void BindFirstHiddenInitialized(int index, GameObject row)
			{
				if (index < 0 || index >= this.Friends.Count)
				{
					row.SetActive(false);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.ImmediateItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.ImmediateItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					row.SetActive(true);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.Init(this.Friends[index], this.Enumerator.Menu.MANFIIFMFFN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.MANFIIFMFFN[index] == null)
					{
						this.Enumerator.Menu.PANLBJGCPPO += new Action(context.HIMGEOAEAAB);
					}
				}
			}

			/// <summary>
			/// Follows BindFromSecondShown, with indices from 1 and rows shown in both branches,
			/// but binds with BindFriendPending and passes JHENIKBDBBI to JEFCDOKCMPG on a null
			/// slot.
			/// </summary>
			internal void BindFromSecondShownPolled(int index, GameObject row)
			{
				if (index < 1 || index >= this.Friends.Count)
				{
					row.SetActive(true);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.ImmediateItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.ImmediateItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					row.SetActive(true);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.BindFriendPending(this.Friends[index], this.Enumerator.Menu.MANFIIFMFFN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.MANFIIFMFFN[index] == null)
					{
						this.Enumerator.Menu.JEFCDOKCMPG(new Action(context.JHENIKBDBBI));
					}
				}
			}

			/// <summary>
			/// For Friends.Count = 3, index -1 or 3 hides the row, while 0 to 2 show it and bind it
			/// with BindFriendPending from LBAPJGFPJAN; a null slot adds IBOPLNJGMIH to
			/// AGOILECMNLG.
			/// </summary>
			internal void BindFirstHiddenLater(int index, GameObject row)
			{
				if (index < 0 || index >= this.Friends.Count)
				{
					row.SetActive(false);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					row.SetActive(true);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.BindFriendPending(this.Friends[index], this.Enumerator.Menu.LBAPJGFPJAN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.LBAPJGFPJAN[index] == null)
					{
						this.Enumerator.Menu.AGOILECMNLG += new Action(context.IBOPLNJGMIH);
					}
				}
			}

			/// <summary>
			/// Out-of-range rows are shown, while a valid row is hidden, then filled via
			/// InitFriendWithNameIcon from MANFIIFMFFN. On a null slot, EFGONMEDCOF is passed to
			/// KFCEPJEBNJD rather than subscribed with +=.
			/// </summary>
			internal void BindFirstShownByConfig(int index, GameObject row)
			{
				if (index < 0 || index >= this.Friends.Count)
				{
					row.SetActive(true);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.ImmediateItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.ImmediateItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					row.SetActive(false);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.InitFriendWithNameIcon(this.Friends[index], this.Enumerator.Menu.MANFIIFMFFN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.MANFIIFMFFN[index] == null)
					{
						this.Enumerator.Menu.KFCEPJEBNJD(new Action(context.EFGONMEDCOF));
					}
				}
			}

			/// <summary>
			/// Every row ends hidden whichever branch runs. Valid items are filled by
			/// InitFriendWithLevelBadge from MANFIIFMFFN, and on a null slot JOFHIBMICCH is passed
			/// to NLKIGIHBEHA; nothing here shows the row again.
			/// </summary>
			internal void BindFirstHiddenNotified(int index, GameObject row)
			{
				if (index < 0 || index >= this.Friends.Count)
				{
					row.SetActive(false);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.ImmediateItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.ImmediateItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					row.SetActive(false);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.InitFriendWithLevelBadge(this.Friends[index], this.Enumerator.Menu.MANFIIFMFFN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.MANFIIFMFFN[index] == null)
					{
						this.Enumerator.Menu.NLKIGIHBEHA(new Action(context.JOFHIBMICCH));
					}
				}
			}

			/// <summary>
			/// Index 0 falls into the out-of-range branch, so the first row is shown but not
			/// initialized here. Rows from index 1 are shown and get Init from LBAPJGFPJAN, and a
			/// null slot passes IBOPLNJGMIH to PGMIOMNHDOB.
			/// </summary>
			internal void BindFromSecondShownNotified(int index, GameObject row)
			{
				if (index < 1 || index >= this.Friends.Count)
				{
					row.SetActive(true);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					row.SetActive(true);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.Init(this.Friends[index], this.Enumerator.Menu.LBAPJGFPJAN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.LBAPJGFPJAN[index] == null)
					{
						this.Enumerator.Menu.PGMIOMNHDOB(new Action(context.IBOPLNJGMIH));
					}
				}
			}

			/// <summary>
			/// Hides every row, in range or not, and binds only valid items via
			/// InitFriendWithNameIcon from LBAPJGFPJAN. A null slot passes EEPBDAGKALJ to
			/// PGMIOMNHDOB.
			/// </summary>
			internal void BindAllHiddenAwaited(int index, GameObject row)
			{
				if (index < 0 || index >= this.Friends.Count)
				{
					row.SetActive(false);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					row.SetActive(false);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.InitFriendWithNameIcon(this.Friends[index], this.Enumerator.Menu.LBAPJGFPJAN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.LBAPJGFPJAN[index] == null)
					{
						this.Enumerator.Menu.PGMIOMNHDOB(new Action(context.EEPBDAGKALJ));
					}
				}
			}

			/// <summary>
			/// Out-of-range rows are shown, while valid rows are hidden before
			/// InitFriendWithNameIcon from LBAPJGFPJAN, and a null slot passes OHBFKBKGFLN to
			/// IOMFDDIMNDJ. The body matches BindAllShownAlternate step for step, so a change meant
			/// for both must be made in both.
			/// </summary>
			internal void BindAllShownCompleted(int index, GameObject row)
			{
				if (index < 0 || index >= this.Friends.Count)
				{
					row.SetActive(true);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					row.SetActive(false);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.InitFriendWithNameIcon(this.Friends[index], this.Enumerator.Menu.LBAPJGFPJAN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.LBAPJGFPJAN[index] == null)
					{
						this.Enumerator.Menu.IOMFDDIMNDJ(new Action(context.OHBFKBKGFLN));
					}
				}
			}

			/// <summary>
			/// Hides every row and binds valid ones through Init from LBAPJGFPJAN, passing
			/// OHBFKBKGFLN to PGMIOMNHDOB on a null slot. It differs from BindAllHiddenAwaited only
			/// in the init overload and the context method.
			/// </summary>
			internal void BindAllHiddenInitialized(int index, GameObject row)
			{
				if (index < 0 || index >= this.Friends.Count)
				{
					row.SetActive(false);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					row.SetActive(false);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.Init(this.Friends[index], this.Enumerator.Menu.LBAPJGFPJAN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.LBAPJGFPJAN[index] == null)
					{
						this.Enumerator.Menu.PGMIOMNHDOB(new Action(context.OHBFKBKGFLN));
					}
				}
			}

			/// <summary>
			/// Starts at index 1 and hides the row in both branches. Valid rows get
			/// InitFriendWithLevelBadge from MANFIIFMFFN, and a null slot adds ICJEIAFLFHK to
			/// PANLBJGCPPO with +=, so repeat binds of a still-null slot stack subscriptions.
			/// </summary>
			internal void BindFromSecondHiddenOnSet(int index, GameObject row)
			{
				if (index < 1 || index >= this.Friends.Count)
				{
					row.SetActive(false);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.ImmediateItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.ImmediateItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					row.SetActive(false);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.InitFriendWithLevelBadge(this.Friends[index], this.Enumerator.Menu.MANFIIFMFFN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.MANFIIFMFFN[index] == null)
					{
						this.Enumerator.Menu.PANLBJGCPPO += new Action(context.ICJEIAFLFHK);
					}
				}
			}

			/// <summary>
			/// Same steps as BindAllShownCompleted: indices from 0, out-of-range rows shown, valid
			/// rows hidden and filled by InitFriendWithNameIcon from LBAPJGFPJAN, and OHBFKBKGFLN
			/// passed to IOMFDDIMNDJ on a null slot.
			/// </summary>
			internal void BindAllShownAlternate(int index, GameObject row)
			{
				if (index < 0 || index >= this.Friends.Count)
				{
					row.SetActive(true);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					row.SetActive(false);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.InitFriendWithNameIcon(this.Friends[index], this.Enumerator.Menu.LBAPJGFPJAN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.LBAPJGFPJAN[index] == null)
					{
						this.Enumerator.Menu.IOMFDDIMNDJ(new Action(context.OHBFKBKGFLN));
					}
				}
			}

			/// <summary>
			/// With Friends.Count = 1, the only friend is at index 0, which this method treats as
			/// out of range, so no row is ever initialized by it. From index 1, rows are shown,
			/// bound with BindFriendPending from LBAPJGFPJAN, and a null slot passes IKCGHPLPPLD to
			/// LAJBEOHGMDK.
			/// </summary>
			internal void BindFromSecondShownQueued(int index, GameObject row)
			{
				if (index < 1 || index >= this.Friends.Count)
				{
					row.SetActive(true);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					row.SetActive(true);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.BindFriendPending(this.Friends[index], this.Enumerator.Menu.LBAPJGFPJAN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.LBAPJGFPJAN[index] == null)
					{
						this.Enumerator.Menu.LAJBEOHGMDK(new Action(context.IKCGHPLPPLD));
					}
				}
			}

			/// <summary>
			/// Indices from 0, with rows shown in both branches. Valid rows get BindFriendPending
			/// from LBAPJGFPJAN, and a null slot passes LKFKBLMLCNE to IOMFDDIMNDJ.
			/// </summary>
			internal void BindAllShownFromList(int index, GameObject row)
			{
				if (index < 0 || index >= this.Friends.Count)
				{
					row.SetActive(true);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					row.SetActive(true);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.BindFriendPending(this.Friends[index], this.Enumerator.Menu.LBAPJGFPJAN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.LBAPJGFPJAN[index] == null)
					{
						this.Enumerator.Menu.IOMFDDIMNDJ(new Action(context.LKFKBLMLCNE));
					}
				}
			}

			/// <summary>
			/// Index 0 and indices past the end show the row. A valid index from 1 hides it and
			/// fills it by InitFriendWithNameIcon from MANFIIFMFFN, and a null slot passes
			/// JIINBAJPNEL to NLKIGIHBEHA.
			/// </summary>
			internal void BindFromSecondHiddenViaSet(int index, GameObject row)
			{
				if (index < 1 || index >= this.Friends.Count)
				{
					row.SetActive(true);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.ImmediateItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.ImmediateItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					row.SetActive(false);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.InitFriendWithNameIcon(this.Friends[index], this.Enumerator.Menu.MANFIIFMFFN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.MANFIIFMFFN[index] == null)
					{
						this.Enumerator.Menu.NLKIGIHBEHA(new Action(context.JIINBAJPNEL));
					}
				}
			}

			/// <summary>
			/// Indices from 0, with rows always shown; valid rows get Init from LBAPJGFPJAN. A null
			/// slot adds OHBFKBKGFLN to AGOILECMNLG, the same delegate member
			/// BindFirstHiddenPending and BindFirstHiddenLater add to.
			/// </summary>
			internal void BindAllShownEventHooked(int index, GameObject row)
			{
				if (index < 0 || index >= this.Friends.Count)
				{
					row.SetActive(true);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					row.SetActive(true);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.Init(this.Friends[index], this.Enumerator.Menu.LBAPJGFPJAN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.LBAPJGFPJAN[index] == null)
					{
						this.Enumerator.Menu.AGOILECMNLG += new Action(context.OHBFKBKGFLN);
					}
				}
			}

			/// <summary>
			/// Out-of-range rows, index 0 included, are hidden. Valid rows are shown and filled by
			/// Init from LBAPJGFPJAN, with LPLKGEPBHNH passed to PGMIOMNHDOB on a null slot.
			/// </summary>
			internal void BindFromSecondHiddenInitialized(int index, GameObject row)
			{
				if (index < 1 || index >= this.Friends.Count)
				{
					row.SetActive(false);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					row.SetActive(true);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.Init(this.Friends[index], this.Enumerator.Menu.LBAPJGFPJAN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.LBAPJGFPJAN[index] == null)
					{
						this.Enumerator.Menu.PGMIOMNHDOB(new Action(context.LPLKGEPBHNH));
					}
				}
			}

			/// <summary>
			/// Indices from 1, with rows shown in both branches, bound by InitFriendWithLevelBadge
			/// from LBAPJGFPJAN. A null slot passes IKCGHPLPPLD to FDIGCHPNMFA, the context method
			/// BindFromSecondShownQueued hands to LAJBEOHGMDK.
			/// </summary>
			internal void BindFromSecondShownTimed(int index, GameObject row)
			{
				if (index < 1 || index >= this.Friends.Count)
				{
					row.SetActive(true);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					row.SetActive(true);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.InitFriendWithLevelBadge(this.Friends[index], this.Enumerator.Menu.LBAPJGFPJAN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.LBAPJGFPJAN[index] == null)
					{
						this.Enumerator.Menu.FDIGCHPNMFA(new Action(context.IKCGHPLPPLD));
					}
				}
			}

			/// <summary>
			/// Indices from 1, and every row is hidden. Valid rows get InitFriendWithLevelBadge
			/// from LBAPJGFPJAN, and a null slot passes MBFJLJMMMBM to PGMIOMNHDOB, which four
			/// other binders here also use.
			/// </summary>
			internal void BindFromSecondHiddenDeferred(int index, GameObject row)
			{
				if (index < 1 || index >= this.Friends.Count)
				{
					row.SetActive(false);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.DeferredItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					row.SetActive(false);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.InitFriendWithLevelBadge(this.Friends[index], this.Enumerator.Menu.LBAPJGFPJAN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.LBAPJGFPJAN[index] == null)
					{
						this.Enumerator.Menu.PGMIOMNHDOB(new Action(context.MBFJLJMMMBM));
					}
				}
			}

			/// <summary>
			/// Indices from 1, and every row is hidden. Valid rows get InitFriendWithOfflineStatus
			/// from MANFIIFMFFN, the overload BindFromSecondShown uses, and a null slot passes
			/// CLCIBBPMNKH to AKGAFABOECB.
			/// </summary>
			internal void BindFromSecondHiddenOrdered(int index, GameObject row)
			{
				if (index < 1 || index >= this.Friends.Count)
				{
					row.SetActive(false);
				}
				else
				{
					FriendListMenu.FriendListPopulator.ItemBinder.ImmediateItemContext context = new FriendListMenu.FriendListPopulator.ItemBinder.ImmediateItemContext();
					context.DLENDKLHAMB = this.Enumerator;
					context.ODFHPOBKFHP = this;
					row.SetActive(false);
					context.GABFFPLHEBG = row.GetComponent<FriendListItem>();
					context.GABFFPLHEBG.InitFriendWithOfflineStatus(this.Friends[index], this.Enumerator.Menu.MANFIIFMFFN[index], index, new Action<uint>(this.Enumerator.Menu.CCPBEOMKGKM));
					if (this.Enumerator.Menu.MANFIIFMFFN[index] == null)
					{
						this.Enumerator.Menu.AKGAFABOECB(new Action(context.CLCIBBPMNKH));
					}
				}
			}
		}
	}
}
