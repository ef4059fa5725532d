/*
 * Holds the friend list menu's sort and relation enums, the routine objects that wrap its loading
 * coroutines, and forwarding members that give several names to one field or method declared
 * elsewhere in the class. Each routine class keeps its arguments in fields and builds the real
 * coroutine from them only on its first MoveNext, so those fields must be filled before the
 * routine is stepped. Rows are bound to the profile and sprite at the same index, so the profile
 * lists and sprite arrays must stay aligned entry by entry.
 */
using UnityEngine;

public partial class FriendListMenu : BaseMenu
{
    /// <summary>
    /// No member here, or in the two enums below, is 0, so the default value of each enum matches
    /// no named member.
    /// </summary>
    private enum FriendSortKey
    {
        USER_LEVEL = 1,
        LAST_LOGIN = 2,
        /// <summary>
        /// MEMBER_LEVEL takes LAST_LOGIN's value, so both are 2 and compare equal, and a switch on
        /// this enum can hold a case label for only one of them.
        /// </summary>
        MEMBER_LEVEL = LAST_LOGIN
    }
    private enum FriendRelation
    {
        FOLLOW = 1,
        FOLLOWER = 2
    }
    private enum SortOrder
    {
        ASC = 1,
        DESC = 2
    }

    /// <summary>
    /// The list routines are the menu's coroutines packed as objects: on the first step each runs
    /// the coroutine that holds its logic, with the values stored in it.
    /// </summary>
    private abstract class RoutineBody : System.Collections.IEnumerator
    {
        /// <summary>
        /// This stays null until the first MoveNext, which calls Create, so the subclass fields are
        /// read at that moment and not when the object is built.
        /// </summary>
        private System.Collections.IEnumerator body;
        protected abstract System.Collections.IEnumerator Create();
        /// <summary>
        /// Before the first step this returns null instead of throwing.
        /// </summary>
        public object Current { get { return body == null ? null : body.Current; } }
        public bool MoveNext() { if (body == null) { body = Create(); } return body.MoveNext(); }
        /// <summary>
        /// A routine cannot be rewound; running it again needs a new object.
        /// </summary>
        public void Reset() { throw new System.NotSupportedException(); }
    }

    /// <summary>Loads the card sprites of the first BatchLimit entries: runs LoadFriendCardSprites.</summary>
    private sealed class AvatarLoadIterator : RoutineBody
    {
        internal System.Collections.Generic.List<UserProfile> FriendEntries;
        internal int BatchLimit;
        internal FriendListMenu Owner;
        /// <summary>
        /// If Owner is unset, the first MoveNext throws NullReferenceException when it calls
        /// LoadFriendCardSprites.
        /// </summary>
        protected override System.Collections.IEnumerator Create() { return Owner.LoadFriendCardSprites(FriendEntries, BatchLimit); }
    }

    /// <summary>Loads the follow icons from StartIndex on: runs ShowDudePictures.</summary>
    private sealed class FriendPortraitLoader : RoutineBody
    {
        internal int StartIndex;
        internal System.Collections.Generic.List<UserProfile> Friends;
        internal FriendListMenu Owner;
        /// <summary>
        /// StartIndex goes first and the list second, the order ShowDudePictures takes.
        /// </summary>
        protected override System.Collections.IEnumerator Create() { return Owner.ShowDudePictures(StartIndex, Friends); }
    }

    /// <summary>Loads the icons of the first StartIndex entries: runs UpdateFriendThumbnails.</summary>
    private sealed class CountedListRoutine : RoutineBody
    {
        internal System.Collections.Generic.List<UserProfile> Friends;
        internal int StartIndex;
        internal FriendListMenu Menu;
        /// <summary>
        /// Here the list goes first and StartIndex second, the reverse of FriendPortraitLoader.
        /// </summary>
        protected override System.Collections.IEnumerator Create() { return Menu.UpdateFriendThumbnails(Friends, StartIndex); }
    }

    // The list code reads the tab, caches, events and loaders under several names; each name
    // below is one of the members declared in the other parts.
    private int EKAKABELOCM { get { return SelectedTab; } }
    /// <summary>
    /// MANFIIFMFFN and PrimaryIcons both read followIconSprites, but only MANFIIFMFFN can replace
    /// it; the next two properties do the same for SpriteCache.
    /// </summary>
    private Sprite[] MANFIIFMFFN { get { return followIconSprites; } set { followIconSprites = value; } }
    private Sprite[] PrimaryIcons { get { return followIconSprites; } }
    private Sprite[] LBAPJGFPJAN { get { return SpriteCache; } set { SpriteCache = value; } }
    private Sprite[] SecondaryIcons { get { return SpriteCache; } }
    /// <summary>
    /// These four delegate properties map onto two fields: PANLBJGCPPO and PrimaryIconsLoaded share
    /// PendingCallbacks, and AGOILECMNLG and SecondaryIconsLoaded share DataChanged, so assigning
    /// through one name replaces the delegate seen through the other.
    /// </summary>
    private System.Action PANLBJGCPPO { get { return PendingCallbacks; } set { PendingCallbacks = value; } }
    private System.Action PrimaryIconsLoaded { get { return PendingCallbacks; } set { PendingCallbacks = value; } }
    private System.Action AGOILECMNLG { get { return DataChanged; } set { DataChanged = value; } }
    private System.Action SecondaryIconsLoaded { get { return DataChanged; } set { DataChanged = value; } }
    /// <summary>
    /// These four all call AddPendingCallback, and the next four all call AddSecondaryHandler, so
    /// the name used makes no difference within each group.
    /// </summary>
    private void JEFCDOKCMPG(System.Action handler) { AddPendingCallback(handler); }
    private void KFCEPJEBNJD(System.Action handler) { AddPendingCallback(handler); }
    private void NLKIGIHBEHA(System.Action handler) { AddPendingCallback(handler); }
    private void AKGAFABOECB(System.Action handler) { AddPendingCallback(handler); }
    private void PGMIOMNHDOB(System.Action handler) { AddSecondaryHandler(handler); }
    private void IOMFDDIMNDJ(System.Action handler) { AddSecondaryHandler(handler); }
    private void LAJBEOHGMDK(System.Action handler) { AddSecondaryHandler(handler); }
    private void FDIGCHPNMFA(System.Action handler) { AddSecondaryHandler(handler); }
    /// <summary>
    /// Each getter passes its two arguments unchanged to its creator. JMOBDJKMOMH and HNNEOPPCNBE
    /// take a start index, and CMJJDHBKAKJ and GIBGKGOOEPP take a limit, in each case before the
    /// list.
    /// </summary>
    private System.Collections.IEnumerator JMOBDJKMOMH(int start, System.Collections.Generic.List<UserProfile> friends) { return CreateIndexedRoutine(start, friends); }
    private System.Collections.IEnumerator CMJJDHBKAKJ(int limit, System.Collections.Generic.List<UserProfile> friends) { return CreateSpriteLoadIterator(limit, friends); }
    private System.Collections.IEnumerator HNNEOPPCNBE(int start, System.Collections.Generic.List<UserProfile> friends) { return CreatePagedRoutine(start, friends); }
    private System.Collections.IEnumerator GIBGKGOOEPP(int limit, System.Collections.Generic.List<UserProfile> friends) { return CreatePagedListRoutine(limit, friends); }
    private ItemListCreator GPHLNCPEIEA() { return GetSelectedList(); }
    /// <summary>
    /// Both names start the same fade to the given user's profile.
    /// </summary>
    private void CCPBEOMKGKM(uint userId) { FadeOutToFriendProfile(userId); }
    private void OnFriendSelected(uint userId) { FadeOutToFriendProfile(userId); }

    private sealed partial class FriendListPopulator
    {
        /// <summary>
        /// A read-only view of PageSize.
        /// </summary>
        private int AFPKLGIFIKI { get { return PageSize; } }

        private sealed partial class ItemBinder
        {
            /// <summary>A bound follow row; once the follow icons have loaded it sets its icon.</summary>
            internal sealed class ImmediateItemContext
            {
                internal FriendListPopulator Enumerator;
                internal ItemBinder Binder;
                internal FriendListItem Item;
                internal FriendListPopulator DLENDKLHAMB { get { return Enumerator; } set { Enumerator = value; } }
                internal ItemBinder ODFHPOBKFHP { get { return Binder; } set { Binder = value; } }
                internal FriendListItem GABFFPLHEBG { get { return Item; } set { Item = value; } }
                /// <summary>
                /// The lambda reads Enumerator.Menu.followIconSprites each time the item calls it,
                /// not when RefreshIcon runs, so it sees the array after loading has filled it. An
                /// index past the array's end throws IndexOutOfRangeException.
                /// </summary>
                internal void RefreshIcon() { Item.SetUpdateThumnailCallback(index => Enumerator.Menu.followIconSprites[index]); }
                /// <summary>
                /// Each of the eight methods below only calls RefreshIcon, so any of them can be
                /// registered as the load handler.
                /// </summary>
                internal void OPLBLGLMGKM() { RefreshIcon(); }
                internal void JHENIKBDBBI() { RefreshIcon(); }
                internal void EFGONMEDCOF() { RefreshIcon(); }
                internal void JOFHIBMICCH() { RefreshIcon(); }
                internal void JIINBAJPNEL() { RefreshIcon(); }
                internal void CLCIBBPMNKH() { RefreshIcon(); }
                internal void HIMGEOAEAAB() { RefreshIcon(); }
                internal void ICJEIAFLFHK() { RefreshIcon(); }
            }

            /// <summary>A bound follower row; once the follower icons have loaded it sets its icon.</summary>
            internal sealed class DeferredItemContext
            {
                internal FriendListPopulator Enumerator;
                internal ItemBinder Binder;
                internal FriendListItem Item;
                internal FriendListPopulator DLENDKLHAMB { get { return Enumerator; } set { Enumerator = value; } }
                internal ItemBinder ODFHPOBKFHP { get { return Binder; } set { Binder = value; } }
                internal FriendListItem GABFFPLHEBG { get { return Item; } set { Item = value; } }
                /// <summary>
                /// Works like the follow context but looks up SpriteCache at call time.
                /// </summary>
                internal void RefreshIcon() { Item.SetUpdateThumnailCallback(index => Enumerator.Menu.SpriteCache[index]); }
                /// <summary>
                /// As above, each of these eight methods only calls RefreshIcon.
                /// </summary>
                internal void DJFIAGFDDIE() { RefreshIcon(); }
                internal void EEPBDAGKALJ() { RefreshIcon(); }
                internal void IBOPLNJGMIH() { RefreshIcon(); }
                internal void IKCGHPLPPLD() { RefreshIcon(); }
                internal void LKFKBLMLCNE() { RefreshIcon(); }
                internal void LPLKGEPBHNH() { RefreshIcon(); }
                internal void MBFJLJMMMBM() { RefreshIcon(); }
                internal void OHBFKBKGFLN() { RefreshIcon(); }
            }
        }
    }

    /// <summary>Opens the profile page with the arguments it holds.</summary>
    private sealed class MenuLoader
    {
        internal System.Collections.Generic.Dictionary<string, object> SceneArguments;
        /// <summary>
        /// SceneArguments is passed as stored, so the profile page receives whatever the caller put
        /// in it beforehand.
        /// </summary>
        internal void OpenProfilePageMenu() { UnitySceneManager.LoadMenu(SceneId.ProfilePageMenu, SceneArguments, false); }
    }

    /// <summary>
    /// CountFormat is a compile-time alias and holds the same string as PathFormat.
    /// </summary>
    private const string CountFormat = PathFormat;
    /// <summary>
    /// Reads sortState and has no setter.
    /// </summary>
    private UserListData friendData { get { return sortState; } }
    private string FollowCountText { get { return followCountText; } set { followCountText = value; } }
    private string FollowerCountText { get { return followerCountText; } set { followerCountText = value; } }
    private System.Collections.Generic.List<UserProfile> followItemList { get { return FollowList; } set { FollowList = value; } }
    private System.Collections.Generic.List<UserProfile> followerItemList { get { return FollowerList; } set { FollowerList = value; } }
    /// <summary>
    /// This and RefreshTabs below only forward to SortFriendList and RefreshLabelsAndButtons.
    /// </summary>
    private System.Collections.Generic.List<UserProfile> CreateItemList(System.Collections.Generic.List<UserProfile> friends) { return SortFriendList(friends); }
    private void RefreshTabs() { RefreshLabelsAndButtons(); }

    private sealed partial class FriendListLoader
    {
        /// <summary>
        /// The row is activated before Init. FollowList and followIconSprites are read at the same
        /// index, so each must hold at least index + 1 entries in matching order.
        /// FadeOutToFriendProfile is passed to Init as the row's callback.
        /// </summary>
        private void BindFollowListItem(int index, GameObject row) { row.SetActive(true); row.GetComponent<FriendListItem>().Init(menu.FollowList[index], menu.followIconSprites[index], index, menu.FadeOutToFriendProfile); }
        /// <summary>
        /// Follower rows follow the same steps, using FollowerList and SpriteCache.
        /// </summary>
        private void BindFollowerListItem(int index, GameObject row) { row.SetActive(true); row.GetComponent<FriendListItem>().Init(menu.FollowerList[index], menu.SpriteCache[index], index, menu.FadeOutToFriendProfile); }
    }
}
