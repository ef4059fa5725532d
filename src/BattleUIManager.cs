// バトルUIの基準倍率 (the scale the battle UI base returns to)
public static class BattleUIManager
{
	public const float BaseScaleRatio = 1f;
}
