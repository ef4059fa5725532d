/*
 * Steps a coroutine through loading the friend list. The first step clears one menu field,
 * allocates a sprite array with one slot per friend, stops one menu coroutine and yields another
 * freshly started one. When resumed, it starts a further coroutine, initialises the list returned
 * by GPHLNCPEIEA with one item per friend and an ItemBinder callback, then ends. Whether
 * Menu.EKAKABELOCM equals 1 selects the fields, coroutines and callback used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class FriendListMenu : BaseMenu
{
	private sealed partial class FriendListPopulator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal List<UserProfile> Friends;

		internal FriendListMenu Menu;

		internal object CurrentValue;

		internal bool DisposeRequested;

		/// <summary>
		/// 0 is the start, 1 and 2 are the resume points picked by the branch, and -1 means
		/// finished.
		/// </summary>
		internal int State;

		private FriendListMenu.FriendListPopulator.ItemBinder binder;

		public FriendListPopulator()
		{
		}

		object IEnumerator<object>.Current
		{
			get
			{
				return this.CurrentValue;
			}
		}

		object IEnumerator.Current
		{
			get
			{
				return this.CurrentValue;
			}
		}

		public bool MoveNext()
		{
			int state = this.State;
			// Clearing the state first means the sequence ends unless a case sets a new resume
			// point.
			this.State = -1;
			switch (state)
			{
			case 0:
				this.binder = new FriendListMenu.FriendListPopulator.ItemBinder();
				this.binder.Enumerator = this;
				this.binder.Friends = this.Friends;
				if (this.Menu.EKAKABELOCM == 1)
				{
					this.Menu.PANLBJGCPPO = null;
					this.Menu.MANFIIFMFFN = new Sprite[this.binder.Friends.Count];
					this.Menu.StopCoroutine(this.Menu.JMOBDJKMOMH(this.AFPKLGIFIKI, this.binder.Friends));
					// Yielding the started Coroutine makes Unity wait for it to complete before
					// calling MoveNext again.
					this.CurrentValue = this.Menu.StartCoroutine(this.Menu.CMJJDHBKAKJ(this.AFPKLGIFIKI, this.binder.Friends));
					// After Dispose, the state stays -1, so the next MoveNext returns false and
					// skips the list setup.
					if (!this.DisposeRequested)
					{
						this.State = 1;
					}
					return true;
				}
				this.Menu.AGOILECMNLG = null;
				this.Menu.LBAPJGFPJAN = new Sprite[this.binder.Friends.Count];
				this.Menu.StopCoroutine(this.Menu.HNNEOPPCNBE(this.AFPKLGIFIKI, this.binder.Friends));
				this.CurrentValue = this.Menu.StartCoroutine(this.Menu.GIBGKGOOEPP(this.AFPKLGIFIKI, this.binder.Friends));
				if (!this.DisposeRequested)
				{
					this.State = 2;
				}
				return true;
			case 1:
				this.Menu.StartCoroutine(this.Menu.JMOBDJKMOMH(this.AFPKLGIFIKI, this.binder.Friends));
				// With 12 friends, the list gets 12 items, each set up by
				// HideFriendItemInitOnLoad.
				this.Menu.GPHLNCPEIEA().Init(this.binder.Friends.Count, this.Menu.m_FriendListRectItem, new Action<int, GameObject>(this.binder.HideFriendItemInitOnLoad), null, true);
				break;
			case 2:
				this.Menu.StartCoroutine(this.Menu.HNNEOPPCNBE(this.AFPKLGIFIKI, this.binder.Friends));
				this.Menu.GPHLNCPEIEA().Init(this.binder.Friends.Count, this.Menu.m_FriendListRectItem, new Action<int, GameObject>(this.binder.ShowFriendItemInitOnLoad), null, true);
				break;
			default:
				return false;
			}
			this.State = -1;
			return false;
		}

		public void Dispose()
		{
			this.DisposeRequested = true;
			this.State = -1;
		}

		public void Reset()
		{
			// Reset is unsupported, so running the sequence again needs a new instance.
			throw new NotSupportedException();
		}

		private sealed partial class ItemBinder
		{
			/// <summary>
			/// Holds the friend list and the enumerator for the per-item callbacks passed to the
			/// list.
			/// </summary>
			internal List<UserProfile> Friends;

			internal FriendListMenu.FriendListPopulator Enumerator;
		}
	}
}
