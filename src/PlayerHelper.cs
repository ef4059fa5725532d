using System.Collections.Generic;

// 助っ人の一覧 (helpers known in this session, by player id)
public static class PlayerHelper
{
	private static readonly Dictionary<uint, PlayerModel> s_Players = new Dictionary<uint, PlayerModel>();

	public static PlayerModel FindPlayer(uint playerId)
	{
		PlayerModel model;
		return s_Players.TryGetValue(playerId, out model) ? model : null;
	}
}
