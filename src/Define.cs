/// <summary>
/// Shared labels. SoundLabel: SE named by an enum member, the member's name is the cue played (SoundManager.PlaySE&lt;T&gt;).
/// </summary>
public static class Define
{
	public enum SoundLabel { SE_MENU_PRESSED, SE_MENU_CANCEL, SE_MENU_SELECT, SE_MENU_ENTER, SE_MENU_BACK }
}
