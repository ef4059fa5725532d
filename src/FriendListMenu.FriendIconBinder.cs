/*
 * Loads follower icons and fills the follow and follower lists of the friend menu through two
 * hand-written enumerators. FriendIconBinder hands its work to the menu's LoadSpriteCacheIcons,
 * building that enumerator on first use from StartIndex, Entries and Owner. Each
 * IconCallbackHolder remembers one slot index, so a load callback can write its sprite into the
 * menu's sprite cache and record the user id. FriendListLoader does its whole job in one MoveNext:
 * it sets both count texts, builds and initialises whichever lists have entries, enables the
 * scroll components, refreshes the tabs and then raises CompletedCallback. The state they share is
 * the menu's sprite cache, its id list and its friend data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Image = UnityEngine.UI.Image;

public partial class FriendListMenu : BaseMenu {
    // The icon slots and load ids the binder's callbacks write are the follower icon cache.
    private Sprite[] iconSprites { get { return SpriteCache; } }
    private List<ulong> loadedIconUserIds { get { return subscribedIds; } }

    /// <summary>Loads the follower icons from StartIndex on: runs LoadSpriteCacheIcons.</summary>
    private sealed partial class FriendIconBinder : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Slot index in the sprite cache where loading starts; it is passed unchanged to
        /// LoadSpriteCacheIcons.
        /// </summary>
        internal int StartIndex;
        /// <summary>
        /// Profiles whose icons are loaded; they are read only when Body is first built.
        /// </summary>
        internal List<UserProfile> Entries;
        /// <summary>
        /// Menu that owns the cache and the id list; it must be set before the first MoveNext or
        /// Current, because building Body dereferences it and throws NullReferenceException when it
        /// is null.
        /// </summary>
        internal FriendListMenu Owner;
        /// <summary>
        /// Holds the delegated enumerator once it is created; it stays null until then.
        /// </summary>
        private IEnumerator body;

        /// <summary>
        /// Built on first access from the field values at that moment, so later changes to
        /// StartIndex, Entries or Owner do not reach a load already under way.
        /// </summary>
        private IEnumerator Body { get { return body ?? (body = Owner.LoadSpriteCacheIcons(StartIndex, Entries)); } }
        /// <summary>
        /// Each step is a step of LoadSpriteCacheIcons, and this returns false once that body has
        /// ended.
        /// </summary>
        public bool MoveNext() { return Body.MoveNext(); }
        /// <summary>
        /// Reading Current before any MoveNext also builds Body, so whichever member is touched
        /// first creates the body.
        /// </summary>
        public object Current { get { return Body.Current; } }
        /// <summary>
        /// There is no rewinding: to run the load again, create a new binder.
        /// </summary>
        public void Reset() { throw new NotSupportedException(); }
        /// <summary>
        /// Disposing does nothing, so a body left half-run is not disposed through this binder.
        /// </summary>
        public void Dispose() { }

        private sealed partial class IconCallbackHolder
        {
            /// <summary>
            /// Binder whose Owner supplies the sprite cache and the id list; it must be set before
            /// any callback on this holder runs.
            /// </summary>
            internal FriendIconBinder parentBinder;
            /// <summary>
            /// Sprite cache slot this holder writes; it is fixed per holder, so each loaded icon
            /// lands in its own slot.
            /// </summary>
            internal int index;
        }

        /// <summary>
        /// Short path the callbacks use to reach Owner.
        /// </summary>
        private FriendListMenu menu { get { return Owner; } }

        private sealed partial class IconCallbackHolder
        {
            /// <summary>
            /// Every OnIconLoaded callback does this same work. Example: with index 3 and a
            /// non-null sprite, cache slot 3 takes the sprite and userId is appended to the id
            /// list. With a null sprite, slot 3 keeps whatever it held, but userId is still
            /// appended. The handle argument is not read.
            /// </summary>
            internal void OnIconLoaded01(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    // An index past the end of the cache throws here, before the user id is
                    // recorded.
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                // The id is appended without a duplicate check, so a user whose icon loads twice
                // appears twice in the list.
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded02(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded03(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded04(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded05(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded06(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded07(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded08(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded09(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded10(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded11(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded12(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded13(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded14(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded15(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded16(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded17(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded18(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded19(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded20(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded21(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded22(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded23(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded24(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded25(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded26(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded27(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded28(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            internal void OnIconLoaded29(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
            /// <summary>
            /// This has the same body as OnIconLoaded01; a change to how icons are stored has to be
            /// made in each of these callbacks.
            /// </summary>
            internal void OnIconLoaded30(ulong userId, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    this.parentBinder.menu.iconSprites[this.index] = sprite;
                }
                this.parentBinder.menu.loadedIconUserIds.Add(userId);
            }
        }
    }
    private sealed partial class FriendListLoader : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Raised once at the end of the first MoveNext, after the tabs are refreshed; it may be
        /// null, in which case nothing is raised.
        /// </summary>
        internal Action CompletedCallback;
        /// <summary>
        /// Menu whose friend data, lists and texts the loader fills.
        /// </summary>
        internal FriendListMenu menu;
        /// <summary>
        /// Value returned by both Current getters; MoveNext does not assign it.
        /// </summary>
        internal object current;
        internal bool isPrepared;
        /// <summary>
        /// A value of 0 runs the load; any other value makes MoveNext return false without doing
        /// any work.
        /// </summary>
        internal int state;

        public bool MoveNext()
        {
            int currentState = this.state;
            // State is set to -1 before the work begins, so a second or nested call falls through
            // the switch and the load runs at most once per loader.
            this.state = -1;
            switch (currentState)
            {
                case 0:
                    // Formats the follow count and UserSession.MaxFollowCount through CountFormat
                    // for the follow tab text.
                    this.menu.FollowCountText = string.Format(CountFormat, this.menu.friendData.followApplied.Count, UserSession.MaxFollowCount);
                    {
                        // With no follow entries, the list is neither rebuilt nor initialised, and
                        // followItemList keeps its earlier value.
                        if (this.menu.friendData.followApplied.Count != 0)
                        {
                            this.menu.followItemList = this.menu.CreateItemList(this.menu.friendData.followApplied); ///itemList
                            // Init takes its count from the newly built list, so the scroll list
                            // and followItemList agree on length; BindFollowListItem fills each
                            // row GameObject by its index.
                            this.menu.m_FollowList.Init(this.menu.followItemList.Count, this.menu.m_FriendListRectItem, new Action<int, GameObject>(this.BindFollowListItem), null, true);
                        }
                    }
                    // The follower side repeats the same steps with followIn and the follower cap.
                    this.menu.FollowerCountText = string.Format(CountFormat, this.menu.friendData.followIn.Count, UserSession.MaxFollowerCount);
                    {
                        // An empty followIn likewise leaves followerItemList and m_FollowerList
                        // untouched.
                        if (this.menu.friendData.followIn.Count != 0)
                        {
                            this.menu.followerItemList = this.menu.CreateItemList(this.menu.friendData.followIn); ///itemList
                            this.menu.m_FollowerList.Init(this.menu.followerItemList.Count, this.menu.m_FriendListRectItem, new Action<int, GameObject>(this.BindFollowerListItem), null, true);
                        }
                    }
                    // The scroll components are enabled only after both lists have been set up.
                    this.menu.m_FollowListScrollSe.enabled = true;
                    this.menu.m_FollowerListScrollSe.enabled = true;
                    {
                        // The tabs are refreshed before the callback, so the callback sees the
                        // tabs already refreshed.
                        this.menu.RefreshTabs();
                    }
                    if (CompletedCallback != null)
                        CompletedCallback();
                    break;
            }
            // Always false: the whole load finishes within one call, so a coroutine driving this
            // loader ends after its first step.
            return false;
        }

        public void Dispose() {}

        [DebuggerHidden]
        public void Reset()
        {
            // There is no rewinding; a fresh loader with state 0 is needed to load again.
            throw new NotSupportedException();
        }

        /// <summary>
        /// The generic and non-generic Current both return the same field.
        /// </summary>
        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.current;
            }
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return this.current;
            }
        }
    }
}
