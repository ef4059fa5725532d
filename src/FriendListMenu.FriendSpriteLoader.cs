/*
 * Runs the friend list menu's loading sequence as a resumable iterator. Each MoveNext builds
 * Owner.sortState from Source, then yields a routine for the follow list, then one for the
 * follower list, and finally an action routine that calls ShowFadeInAndReturn. State holds the
 * next step, and Dispose stops any further steps. Along the way the code fills Owner's sortState,
 * subscribedIds, followIconSprites and SpriteCache. DelayOneFrameIterator yields null once and
 * then ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class FriendListMenu : BaseMenu
{
    private sealed partial class FriendSpriteLoader : IEnumerator, IDisposable, IEnumerator<object>
    {
        public FriendSpriteLoader()
        {
        }

        public bool MoveNext()
        {
            // State is copied and set to -1 first, so any path that returns without assigning a
            // new state leaves the iterator finished.
            int state = State;
            State = -1;

            switch (state)
            {
                case 0:
                    // A null Source ends the sequence before anything is yielded.
                    if (Source == null)
                    {
                        return false;
                    }

                    Owner.sortState = new UserListData(Source);

                    if (Owner.sortState == null)
                    {
                        return false;
                    }

                    Owner.subscribedIds = new List<ulong>();

                    if (Owner.sortState.FollowList != null)
                    {
                        Owner.followIconSprites = new Sprite[Owner.sortState.FollowList.Count];

                        // Returning true hands this routine to the caller to run before resuming.
                        // State becomes 1 only if not disposed, so a disposed iterator stops here.
                        Current = Owner.CreateSpriteLoadIterator(PageSize, Owner.SortFriendList(Owner.sortState.FollowList));
                        if (!IsDisposed)
                        {
                            State = 1;
                        }
                        return true;
                    }
                    // With no follow list, the follow steps are skipped and the follower step runs
                    // immediately.
                    return LoadFollowerThumbnails();

                case 1:
                    // Started as a separate coroutine and not waited on, so it can still be
                    // running while the follower step proceeds.
                    Owner.StartCoroutine(Owner.CreateIndexedRoutine(PageSize, Owner.SortFriendList(Owner.sortState.FollowList)));
                    return LoadFollowerThumbnails();

                case 2:
                    Owner.StartCoroutine(Owner.CreatePagedRoutine(PageSize, Owner.SortFriendList2(Owner.sortState.FollowerList)));
                    return WaitForListLoaded();

                default:
                    return false;
            }
        }

        /// <summary>
        /// Shared by states 0 and 1. A null follower list skips to the final fade-in step.
        /// </summary>
        private bool LoadFollowerThumbnails()
        {
            if (Owner.sortState.FollowerList == null)
            {
                return WaitForListLoaded();
            }

            Owner.SpriteCache = new Sprite[Owner.sortState.FollowerList.Count];

            Current = Owner.CreatePagedListRoutine(PageSize, Owner.SortFriendList2(Owner.sortState.FollowerList));
            if (!IsDisposed)
            {
                State = 2;
            }
            return true;
        }

        private bool WaitForListLoaded()
        {
            // State 3 has no case in MoveNext, so the call after this routine returns false and
            // the sequence ends.
            Current = Owner.CreateActionRoutine(new Action(ShowFadeInAndReturn));
            if (!IsDisposed)
            {
                State = 3;
            }
            return true;
        }

        public void Dispose()
        {
            IsDisposed = true;
            State = -1;
        }

        public void Reset()
        {
            // A finished or disposed loader cannot be restarted, so a new instance is needed.
            throw new NotSupportedException();
        }

        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        #region invoke quest
        private static void RunSkinshipTutorial()
        {
            TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipAwaking, null);
        }
        #endregion
    }

    private sealed class DelayOneFrameIterator : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal object Current;
        internal bool IsDisposed;
        internal int State;

        public bool MoveNext()
        {
            int state = State;
            State = -1;

            switch (state)
            {
                // A null yield makes Unity wait one frame. The next call hits case 1 and returns
                // false.
                case 0:
                    Current = null;
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;

                case 1:
                    State = -1;
                    break;
            }

            return false;
        }

        public void Dispose()
        {
            IsDisposed = true;
            State = -1;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        object IEnumerator<object>.Current
        {
            get
            {
                return Current;
            }
        }
    }
}
