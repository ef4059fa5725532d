public partial class ProfilePageMenu : BaseMenu
{
    private enum FlowType
    {
        /// <summary>
        /// Values start at 1, so an unset zero matches no member.
        /// </summary>
        USERNAME = 1,
        USERNICKNAME,
    }


    private enum TextAlignment
    {
        Left,
        Center,
        Right,
    }

    private enum PageMode
    {
        Friend = 1,
        User,
    }

    private enum FollowState
    {
        Follow = 1,
        FollowRelease,
    }
}
