// バトルの効果音 (cue names; SoundManager.PlaySE plays an entry by its name)
public enum SEID
{
	SE_CHARASKILL0,
	SE_CHARASKILL1,
}
