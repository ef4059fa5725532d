using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuEventStory : BaseMenu
{
	private sealed partial class BannerLoadEnumerator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		internal MenuEventStory Owner;
		/// <summary>
		/// Resume point: 0 starts the run, 1 and 2 resume after a key image request, 3 resumes
		/// after a banner request, and any other value, including -1, makes MoveNext return false.
		/// </summary>
		internal int State;
		internal bool IsDisposed;
		internal object CurrentValue;
		internal EventStoryRecord CurrentEvent;
		internal BuildConfig.BattleType DisplayType;
		internal Action End;
		/// <summary>
		/// Keeps the index of the event being scanned across yields and is the target of each
		/// banner load callback.
		/// </summary>
		private BannerCallbackContext bannerContext;

		/// <summary>Banner load callback of one event: caches the sprite under its list image, as MenuEventStory.EventStoryStart does.</summary>
		private sealed class BannerCallbackContext
		{
			internal BannerLoadEnumerator Loader;
			internal int EventIndex;

			internal void NoteBannerImage(ulong key, ResourceHandle handle, Sprite sprite)
			{
				// The sprite is keyed by the event's ListImage, so MoveNext skips later events
				// whose image is already in the dictionary.
				this.Loader.Owner.m_BannerImageDic.Add(this.Loader.Owner.m_EventData[this.EventIndex].ListImage, sprite);
				this.Loader.Owner.m_uKey.Add(key);
			}
		}

		object System.Collections.IEnumerator.Current { get { return this.CurrentValue; } }

		public void Dispose()
		{
			// Setting State to -1 makes any later MoveNext return false, and IsDisposed stops a
			// pending yield from storing a resume point.
			this.IsDisposed = true;
			this.State = -1;
		}

		[DebuggerHidden]
		public BannerLoadEnumerator()
		{
		}

		internal void BindStoryButtons2()
		{
			this.Owner.m_ButtonGroup.onClickEvent += new System.Action<int>(this.Owner.OnClickStory);
			this.Owner.m_ButtonGroup.ResetChildReference();
		}

		public bool MoveNext()
		{
			uint num = (uint)this.State;
			// State is cleared before any work, so it only holds a resume point when a step
			// yields.
			this.State = -1;
			switch (num)
			{
			case 0u:
				// Indexing at 0 requires m_EventData to hold at least one event.
				this.CurrentEvent = this.Owner.m_EventData[0];
				this.Owner.m_DescText.text = this.CurrentEvent.EventDescription;
				this.Owner.m_PeriodText.text = this.CurrentEvent.EventTime;
				// Coop loads the key image through LoadEventImage and UnionBattle through
				// LoadUnionImage; any other type goes straight to the banner loop.
				this.DisplayType = (BuildConfig.BattleType)((int)this.Owner.m_EventType);
				if (this.DisplayType == BuildConfig.BattleType.Coop)
				{
					this.CurrentValue = this.Owner.StartCoroutine(SpriteLoader.LoadEventImage(this.CurrentEvent.BackgroundImage, new System.Action<ulong, ResourceHandle, Sprite>(this.OnKeyImageLoaded9)));
					if (!this.IsDisposed)
					{
						this.State = 1;
					}
					return true;
				}
				if (this.DisplayType == BuildConfig.BattleType.UnionBattle)
				{
					this.CurrentValue = this.Owner.StartCoroutine(SpriteLoader.LoadUnionImage(this.CurrentEvent.BackgroundImage, new System.Action<ulong, ResourceHandle, Sprite>(this.OnKeyImageLoaded8)));
					if (!this.IsDisposed)
					{
						this.State = 2;
					}
					return true;
				}
				break;
			case 1u:
			case 2u:
				break;
			case 3u:
				// Resuming after a banner request moves past that event and keeps the same
				// context.
				this.bannerContext.EventIndex++;
				break;
			default:
				return false;
			}
			if (num != 3u)
			{
				this.bannerContext = new MenuEventStory.BannerLoadEnumerator.BannerCallbackContext();
				this.bannerContext.Loader = this;
				this.bannerContext.EventIndex = 0;
			}
			// Example for a type other than Coop or UnionBattle, with three events where only the
			// second's image is cached: the first call yields for index 0, the second skips index
			// 1 and yields for index 2, and the third builds the list and returns false.
			while (this.bannerContext.EventIndex < this.Owner.m_EventData.Count)
			{
				if (!this.Owner.m_BannerImageDic.ContainsKey(this.Owner.m_EventData[this.bannerContext.EventIndex].ListImage))
				{
					this.CurrentValue = this.Owner.StartCoroutine(SpriteLoader.LoadBannerImage(this.Owner.m_EventData[this.bannerContext.EventIndex].ListImage, new System.Action<ulong, ResourceHandle, Sprite>(this.bannerContext.NoteBannerImage)));
					if (!this.IsDisposed)
					{
						this.State = 3;
					}
					return true;
				}
				this.bannerContext.EventIndex++;
			}
			// Once every banner has been requested, the list gets one item per event and End is
			// invoked.
			this.Owner.m_List.Init(this.Owner.m_EventData.Count, this.Owner.m_ListItem, new System.Action<int, GameObject>(this.Owner.OnUpdateItem), new System.Action(this.BindStoryButtons2), true);
			if (this.End != null)
			{
				this.End();
			}
			this.State = -1;
			return false;
		}

		internal void OnKeyImageLoaded8(ulong key, ResourceHandle handle, Sprite sprite)
		{
			// Key image keys go into m_uKey along with the banner keys.
			this.Owner.m_uKey.Add(key);
			this.Owner.m_KeyImage.sprite = sprite;
			this.Owner.m_KeyImage.SetNativeSize();
		}

		internal void OnKeyImageLoaded9(ulong key, ResourceHandle handle, Sprite sprite)
		{
			this.Owner.m_uKey.Add(key);
			this.Owner.m_KeyImage.sprite = sprite;
			this.Owner.m_KeyImage.SetNativeSize();
		}

		[DebuggerHidden]
		public void Reset()
		{
			// A fresh enumerator is needed to run the sequence again.
			throw new NotSupportedException();
		}

		[DebuggerHidden]
		object System.Collections.Generic.IEnumerator<object>.Current
		{
			get
			{
				return this.CurrentValue;
			}
		}
	}
}
