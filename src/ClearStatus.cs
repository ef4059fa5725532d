/// <summary>
/// Orders clear progress as not cleared, cleared, then reward received, numbered from 1.
/// </summary>
public enum ClearStatus
{
	NoClear = 1,
	Cleared,
	RewardReceived
}
