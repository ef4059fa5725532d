using System.Collections.Generic;

// バトル結果 (the result reply with the battle type, whether it was the first result reply, and the opened event quests)
public class BattleResultData : RaidQuestResponse
{
	public BattleManager.BattleType BattleType { get; private set; }
	public bool IsFirstResult { get; private set; }
	public List<uint> OpenEventQuestList { get; private set; }

	public BattleResultData(BattleManager.BattleType battleType, object rawValue, bool isFirstResult, List<uint> openEventQuestList) : base(rawValue)
	{
		BattleType = battleType;
		IsFirstResult = isFirstResult;
		OpenEventQuestList = openEventQuestList;
	}
}
