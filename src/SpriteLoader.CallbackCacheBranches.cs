/*
 * Starts one sprite load per enumerator step and exposes the started coroutine as the enumerator's
 * current value. Each Advance/MoveNext method accepts work only when State is 0. It sets State to
 * -1, fills a new ClosureCapture with this owner and OnLoaded, and picks LoadCardSprite,
 * LoadItemSprite or LoadCategorySprite by Category. It runs that loader on CoroutineHost and
 * stores the result in CurrentHandle. The Dispose-style methods set State to -1 so later steps
 * stop early, and every Current accessor returns CurrentHandle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static partial class SpriteLoader
{
	private sealed partial class CallbackCache : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Starting from State 0 with Category 2, it starts LoadCardSprite, stores the handle, sets
		/// State to 1 and returns true; a second call sees 1, drops to -1 and returns false, so
		/// each instance starts at most one load.
		/// </summary>
		public bool MoveNext40()
		{
			// State is read and set to -1 before any work, so a call made while a load is being
			// started, or after any non-zero state, takes the early exit.
			int previousState = State;
			State = -1;
			if (previousState != 0)
			{
				return false;
			}
			// A fresh ClosureCapture is made on each accepted step, so the relay passed to the
			// loader reaches this instance's OnLoaded as it is when this line runs.
			closure = new ClosureCapture();
			closure.Owner = this;
			closure.Callback = OnLoaded;
			// Value 2 takes the card loader keyed by Index; the cast compares the raw enum value,
			// not a named member.
			if ((int)Category == 2)
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCardSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback44)));
				// IsDisposed is checked only after StartCoroutine returns, so a disposal during
				// that call leaves State at -1 and later steps exit early.
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			}
			// Values 0 and 1 and two further enum values share the item loader, also keyed by
			// Index.
			if ((int)Category == 0 || (int)Category == 1 || Category == (BuildConfig.ItemCategory)(-73) || Category == BuildConfig.ItemCategory.CardExp)
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadItemSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback37)));
				if (!IsDisposed)
				{
					State = 4;
				}
				return true;
			}
			// Any other category goes to LoadCategorySprite, which receives the category number
			// itself instead of Index.
			CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCategorySprite((int)Category, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback33)));
			if (!IsDisposed)
			{
				State = 2;
			}
			return true;
		}

		/// <summary>
		/// All ReadCurrent helpers return CurrentHandle, the object StartCoroutine returned in the
		/// last accepted step, or its initial value if no step has started a load.
		/// </summary>
		private object ReadCurrentOne()
		{
			return CurrentHandle;
		}

		private object ReadCurrentTwo()
		{
			return CurrentHandle;
		}

		/// <summary>
		/// Branches the same way as MoveNext40 but returns false whether or not a load was started.
		/// The card branch writes State back to 0 when not disposed, so the next call starts
		/// another load.
		/// </summary>
		public bool AdvanceBranchB()
		{
			int previousState = State;
			State = -1;
			if (previousState != 0)
			{
				return false;
			}
			closure = new ClosureCapture();
			closure.Owner = this;
			closure.Callback = OnLoaded;
			if ((int)Category == 2)
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCardSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback59)));
				if (!IsDisposed)
				{
					State = 0;
				}
				return false;
			}
			if ((int)Category == 0 || (int)Category == 1 || Category == (BuildConfig.ItemCategory)118 || Category == (BuildConfig.ItemCategory)14)
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadItemSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback27)));
				if (!IsDisposed)
				{
					State = 6;
				}
				return false;
			}
			CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCategorySprite((int)Category, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback51)));
			if (!IsDisposed)
			{
				State = 7;
			}
			return false;
		}

		private object ReadCurrentThree()
		{
			return CurrentHandle;
		}

		private object ReadCurrentFour()
		{
			return CurrentHandle;
		}

		/// <summary>
		/// Returns true both on the early exit and after starting a load. The category branch
		/// resets State to 0 and so accepts a further call.
		/// </summary>
		public bool AdvanceBranchC()
		{
			int previousState = State;
			State = -1;
			if (previousState != 0)
			{
				// The early exit reports true here, so a caller cannot tell a skipped step from a
				// started one by the result.
				return true;
			}
			closure = new ClosureCapture();
			closure.Owner = this;
			closure.Callback = OnLoaded;
			if (Category == BuildConfig.ItemCategory.Card)
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCardSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback41)));
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			}
			if (Category == BuildConfig.ItemCategory.Billing || Category == BuildConfig.ItemCategory.Item || Category == (BuildConfig.ItemCategory)(-72) || Category == (BuildConfig.ItemCategory)(-118))
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadItemSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.Emit)));
				if (!IsDisposed)
				{
					State = 8;
				}
				return true;
			}
			CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCategorySprite((int)Category, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.Raise)));
			if (!IsDisposed)
			{
				State = 0;
			}
			return true;
		}

		/// <summary>
		/// The non-generic Current is what a coroutine runner reads after a step, so it yields the
		/// handle of the loader just started.
		/// </summary>
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentHandle;
			}
		}

		private object ReadCurrentFive()
		{
			return CurrentHandle;
		}

		/// <summary>
		/// Throws on every call, so an instance cannot be rewound; a new instance is needed to load
		/// again.
		/// </summary>
		public void Reset36()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrentSix()
		{
			return CurrentHandle;
		}

		/// <summary>
		/// After this, State is -1 and every Advance method takes its early exit; a step already
		/// inside StartCoroutine keeps State at -1 via its IsDisposed check.
		/// </summary>
		public void Dispose36()
		{
			IsDisposed = true;
			State = -1;
		}

		/// <summary>
		/// Returns true when State was not 0 and false after starting a load, the reverse of
		/// MoveNext40. The card branch resets State to 0.
		/// </summary>
		public bool AdvanceBranchD()
		{
			int previousState = State;
			State = -1;
			if (previousState != 0)
			{
				return true;
			}
			closure = new ClosureCapture();
			closure.Owner = this;
			closure.Callback = OnLoaded;
			if ((int)Category == 2)
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCardSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.Hand)));
				if (!IsDisposed)
				{
					State = 0;
				}
				return false;
			}
			if ((int)Category == 0 || (int)Category == 1 || Category == BuildConfig.ItemCategory.Billing || Category == (BuildConfig.ItemCategory)(-77))
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadItemSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.Transmit)));
				if (!IsDisposed)
				{
					State = 1;
				}
				return false;
			}
			CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCategorySprite((int)Category, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback16)));
			if (!IsDisposed)
			{
				State = 5;
			}
			return false;
		}

		/// <summary>
		/// Same return pattern as AdvanceBranchD, but no branch resets State to 0, so at most one
		/// load starts per instance.
		/// </summary>
		public bool AdvanceBranchE()
		{
			int previousState = State;
			State = -1;
			if (previousState != 0)
			{
				return true;
			}
			closure = new ClosureCapture();
			closure.Owner = this;
			closure.Callback = OnLoaded;
			if ((int)Category == 2)
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCardSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback59)));
				if (!IsDisposed)
				{
					State = 1;
				}
				return false;
			}
			if ((int)Category == 0 || (int)Category == 1 || Category == (BuildConfig.ItemCategory)(-90) || Category == (BuildConfig.ItemCategory)(-48))
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadItemSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.Transmit)));
				if (!IsDisposed)
				{
					State = 7;
				}
				return false;
			}
			CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCategorySprite((int)Category, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback54)));
			if (!IsDisposed)
			{
				State = 3;
			}
			return false;
		}

		/// <summary>
		/// Like Reset36, always throws NotSupportedException.
		/// </summary>
		public void RejectReset2()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrentSeven()
		{
			return CurrentHandle;
		}

		private object ReadCurrentEight()
		{
			return CurrentHandle;
		}

		/// <summary>
		/// Returns false on the early exit and true after a load, like MoveNext40. The card branch
		/// writes State back to 0 and stays re-runnable.
		/// </summary>
		public bool AdvanceBranchF()
		{
			int previousState = State;
			State = -1;
			if (previousState != 0)
			{
				return false;
			}
			closure = new ClosureCapture();
			closure.Owner = this;
			closure.Callback = OnLoaded;
			if (Category == BuildConfig.ItemCategory.Card)
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCardSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback18)));
				if (!IsDisposed)
				{
					State = 0;
				}
				return true;
			}
			if (Category == BuildConfig.ItemCategory.Billing || Category == BuildConfig.ItemCategory.Item || Category == (BuildConfig.ItemCategory)(-59) || Category == (BuildConfig.ItemCategory)(-103))
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadItemSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.Deliver)));
				if (!IsDisposed)
				{
					State = 6;
				}
				return true;
			}
			CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCategorySprite((int)Category, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback46)));
			if (!IsDisposed)
			{
				State = 8;
			}
			return true;
		}

		public void RejectReset3()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same effect as Dispose36: marks the instance disposed and moves State to -1.
		/// </summary>
		public void StopLoading2()
		{
			IsDisposed = true;
			State = -1;
		}

		private object ReadCurrentNine()
		{
			return CurrentHandle;
		}

		public void StopLoading3()
		{
			IsDisposed = true;
			State = -1;
		}

		private object ReadCurrentTen()
		{
			return CurrentHandle;
		}

		/// <summary>
		/// Returns true when nothing was started and false after a load; only the card branch
		/// returns State to 0.
		/// </summary>
		public bool AdvanceBranchG()
		{
			int previousState = State;
			State = -1;
			if (previousState != 0)
			{
				return true;
			}
			closure = new ClosureCapture();
			closure.Owner = this;
			closure.Callback = OnLoaded;
			if (Category == BuildConfig.ItemCategory.Card)
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCardSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback65)));
				if (!IsDisposed)
				{
					State = 0;
				}
				return false;
			}
			if (Category == BuildConfig.ItemCategory.Billing || Category == BuildConfig.ItemCategory.Item || Category == (BuildConfig.ItemCategory)(-1) || Category == (BuildConfig.ItemCategory)81)
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadItemSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback37)));
				if (!IsDisposed)
				{
					State = 4;
				}
				return false;
			}
			CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCategorySprite((int)Category, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback33)));
			if (!IsDisposed)
			{
				State = 5;
			}
			return false;
		}

		/// <summary>
		/// Returns true in all cases. The card and item branches both move to State 1, so they
		/// differ only in the loader and relay used.
		/// </summary>
		public bool AdvanceBranchH()
		{
			int previousState = State;
			State = -1;
			if (previousState != 0)
			{
				return true;
			}
			closure = new ClosureCapture();
			closure.Owner = this;
			closure.Callback = OnLoaded;
			if (Category == BuildConfig.ItemCategory.Card)
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCardSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback34)));
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			}
			if (Category == BuildConfig.ItemCategory.Billing || Category == BuildConfig.ItemCategory.Item || Category == (BuildConfig.ItemCategory)37 || Category == (BuildConfig.ItemCategory)(-52))
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadItemSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.Dispatch)));
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			}
			CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCategorySprite((int)Category, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback64)));
			if (!IsDisposed)
			{
				State = 7;
			}
			return true;
		}

		private object ReadCurrentEleven()
		{
			return CurrentHandle;
		}

		private object ReadCurrentTwelve()
		{
			return CurrentHandle;
		}

		/// <summary>
		/// Returns false when State was not 0 and true after starting a load. The card branch sets
		/// State to 0, letting the next call start another card load.
		/// </summary>
		public bool AdvanceBranchI()
		{
			int previousState = State;
			State = -1;
			if (previousState != 0)
			{
				return false;
			}
			closure = new ClosureCapture();
			closure.Owner = this;
			closure.Callback = OnLoaded;
			if ((int)Category == 2)
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCardSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback44)));
				if (!IsDisposed)
				{
					State = 0;
				}
				return true;
			}
			if ((int)Category == 0 || (int)Category == 1 || Category == (BuildConfig.ItemCategory)80 || Category == (BuildConfig.ItemCategory)(-66))
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadItemSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback61)));
				if (!IsDisposed)
				{
					State = 2;
				}
				return true;
			}
			CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCategorySprite((int)Category, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback19)));
			if (!IsDisposed)
			{
				State = 1;
			}
			return true;
		}

		/// <summary>
		/// Same shape as AdvanceBranchI: false on the early exit, true after starting a load, and
		/// State 0 again only after the card branch.
		/// </summary>
		public bool AdvanceBranchJ()
		{
			int previousState = State;
			State = -1;
			if (previousState != 0)
			{
				return false;
			}
			closure = new ClosureCapture();
			closure.Owner = this;
			closure.Callback = OnLoaded;
			if ((int)Category == 2)
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCardSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback03)));
				if (!IsDisposed)
				{
					State = 0;
				}
				return true;
			}
			if ((int)Category == 0 || (int)Category == 1 || Category == (BuildConfig.ItemCategory)59 || Category == (BuildConfig.ItemCategory)(-10))
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadItemSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.Dispatch)));
				if (!IsDisposed)
				{
					State = 5;
				}
				return true;
			}
			CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCategorySprite((int)Category, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback19)));
			if (!IsDisposed)
			{
				State = 2;
			}
			return true;
		}

		/// <summary>
		/// Clears the disposed flag but leaves State at -1, so steps still take the early exit
		/// until State is set to 0 elsewhere.
		/// </summary>
		public void ClearDisposed()
		{
			IsDisposed = false;
			State = -1;
		}

		/// <summary>
		/// The generic Current also returns CurrentHandle, so both interfaces see the same handle.
		/// </summary>
		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentHandle;
			}
		}

		/// <summary>
		/// Returns true in every case, and no branch writes State back to 0, so a single load is
		/// started per instance.
		/// </summary>
		public bool AdvanceBranchK()
		{
			int previousState = State;
			State = -1;
			if (previousState != 0)
			{
				return true;
			}
			closure = new ClosureCapture();
			closure.Owner = this;
			closure.Callback = OnLoaded;
			if ((int)Category == 2)
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCardSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback67)));
				if (!IsDisposed)
				{
					State = 0;
				}
				return true;
			}
			if ((int)Category == 0 || (int)Category == 1 || Category == BuildConfig.ItemCategory.MainStory || Category == (BuildConfig.ItemCategory)(-70))
			{
				CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadItemSprite(Index, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback25)));
				if (!IsDisposed)
				{
					State = 5;
				}
				return true;
			}
			CurrentHandle = SpriteLoader.CoroutineHost.StartCoroutine(SpriteLoader.LoadCategorySprite((int)Category, new Action<ulong, ResourceHandle, UnityEngine.Sprite>(closure.RelaySpriteCallback08)));
			if (!IsDisposed)
			{
				State = 7;
			}
			return true;
		}

		private object ReadCurrentThirteen()
		{
			return CurrentHandle;
		}

		/// <summary>
		/// RejectReset4 to RejectReset6 all throw NotSupportedException, as Reset36 does.
		/// </summary>
		public void RejectReset4()
		{
			throw new NotSupportedException();
		}

		public void RejectReset5()
		{
			throw new NotSupportedException();
		}

		public void RejectReset6()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrentFourteen()
		{
			return CurrentHandle;
		}

		/// <summary>
		/// Another disposal entry point with the same two assignments as Dispose36 and
		/// StopLoading2.
		/// </summary>
		public void StopLoading4()
		{
			IsDisposed = true;
			State = -1;
		}

		private object ReadCurrentFifteen()
		{
			return CurrentHandle;
		}

		/// <summary>
		/// Like the other ReadCurrent helpers, returns whatever handle the last accepted step
		/// stored.
		/// </summary>
		private object ReadCurrentSixteen()
		{
			return CurrentHandle;
		}
	}
}
