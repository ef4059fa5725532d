using System;

// バッジ数 (listeners redraw their badge counts when told the counts changed)
public static class BadgeManager
{
	public static event Action BadgeCountUpdated;

	public static void UpdateBadgeCount()
	{
		if (BadgeCountUpdated != null)
		{
			BadgeCountUpdated();
		}
	}
}
