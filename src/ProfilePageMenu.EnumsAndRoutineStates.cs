using System.Collections;
using System.Collections.Generic;

public partial class ProfilePageMenu : BaseMenu
{
    private enum FlowType
    {
        /// <summary>
        /// Values start at 1, so an unset zero matches no member.
        /// </summary>
        USERNAME = 1,
        USERNICKNAME,
        NICKNAME = USERNICKNAME,
        PASSWORD,
        YELL,
        PARAMETER,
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

    /// <summary>
    /// The routine states are the menu's coroutines packed as objects: each runs, on its first
    /// step, the coroutine that holds its logic, with the values stored in it.
    /// </summary>
    private class IdleRoutineState : IEnumerator
    {
        private IEnumerator run;
        protected virtual IEnumerator Create() { return IdleRoutine(); }
        public object Current { get { return run == null ? null : run.Current; } }
        public bool MoveNext() { if (run == null) { run = Create(); } return run.MoveNext(); }
        public void Reset() { throw new System.NotSupportedException(); }
    }

    private sealed class DelayRoutineState : IdleRoutineState { }

    private sealed class CloseRoutineState : IdleRoutineState { }

    private sealed class CardListRoutineState : IdleRoutineState
    {
        public List<uint> UnitIds;
        public uint GroupId;
        public ProfilePageMenu Menu;
        protected override IEnumerator Create() { return Menu._LoadIconsRoutine(UnitIds, GroupId); }
    }

    private sealed class CardReleaseRoutineState : IdleRoutineState
    {
        public List<uint> UnitIds;
        public ProfilePageMenu Menu;
        public List<uint> AGDHCCMKOEK { get { return UnitIds; } set { UnitIds = value; } }
        public ProfilePageMenu AHMEGPJLBHK { get { return Menu; } set { Menu = value; } }
        protected override IEnumerator Create() { return Menu.RequestAvatarTable(UnitIds); }
    }

    private sealed class ApiResultState : IdleRoutineState
    {
        public Dictionary<string, object> args;
        public ProfilePageMenu owner;
        protected override IEnumerator Create() { return owner.LoadDataRoutine(args); }
    }

    /// <summary>
    /// Keeps the flow type and the menu for an edit request; its callbacks start the response
    /// routine, as RequestUserNameChange's callback does.
    /// </summary>
    private sealed class ApiRequestState
    {
        public FlowType IAHKJNHIAOE;
        public ProfilePageMenu AHMEGPJLBHK;
        public void LKIJKDKMABN(object response) { AHMEGPJLBHK.StartCoroutine(AHMEGPJLBHK.CreateUserRoutine(response, IAHKJNHIAOE)); }
        public void OHNENHHMBKI(object response) { LKIJKDKMABN(response); }
        public void NJGONCDAEFM(object response) { LKIJKDKMABN(response); }
    }
}
