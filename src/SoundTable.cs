// 効果音の一覧 (SE cues by screen; SoundManager.PlaySE plays an entry by its cue name)
public static class SoundTable
{
	public enum GameSystem
	{
		thr_sys_status_poup,
	}

	public enum Menu
	{
		thr_menu_fleetlist_next,
	}
}
