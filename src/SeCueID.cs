// カットインの効果音 (cue names; SoundManager.PlaySE plays an entry by its name)
public enum SeCueID
{
	BATTLE_CUTIN_OPEN,
	BATTLE_CUTIN_CARD,
}
