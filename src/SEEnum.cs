/// <summary>SE named by an enum member: the member's name is the cue played (SoundManager.PlaySE&lt;T&gt;).</summary>
public enum SEEnum { UI_FORWARD }
