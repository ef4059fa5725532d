public partial class FriendListMenu : BaseMenu
{
    /// <summary>
    /// Members start at 1, so default value 0 matches none.
    /// </summary>
    private enum FriendSortKey
    {
        USER_LEVEL = 1,
        LAST_LOGIN = 2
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
}
