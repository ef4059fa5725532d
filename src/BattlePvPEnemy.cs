/// <summary>
/// PvPの相手キャラ: a fighter of the opposing player, with the BattlePlayer API.
/// </summary>
public class BattlePvPEnemy : BattlePlayer
{
}
