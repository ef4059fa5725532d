// 助っ人へのフォロー申請 (follows the helper of the last co-op battle; IsFinished once the server answers)
public static class CoopHelpRequest
{
	private const int FOLLOW_MODE = 1;

	public static uint TargetPlayerId;
	public static bool IsFinished { get; private set; }

	public static void Send()
	{
		IsFinished = false;
		UserSession.RequestFollowUser(TargetPlayerId, string.Empty, FOLLOW_MODE, result => IsFinished = true);
	}
}
