using System.Collections.Generic;

/// <summary>The Battle scene: hands the battle the scene was opened with (stage, PvP or coop) and its area to the BattleManager.</summary>
public class BattleScene : BaseScene
{
	public override void Init(Dictionary<string, object> param)
	{
		base.Init(param);
		uint areaId = ParamReader.GetValue<uint>(param, "areaID", 0u);
		object pvp = ParamReader.GetValue<object>(param, "pvpBattleData", null);
		object coop = ParamReader.GetValue<object>(param, "coopBattleData", null);
		BattleManager manager = SingletonMonoBehaviour<BattleManager>.Instance;
		if (pvp != null) manager.InitBattleData(new BattleStageData(pvp), areaId, BattleManager.BattleType.PvPBattle);
		else if (coop != null) manager.InitBattleData(new BattleStageData(coop), areaId, BattleManager.BattleType.CoopBattle);
		else manager.InitBattleData(new BattleStageData(ParamReader.GetValue<object>(param, "battleData", null)), areaId, BattleManager.BattleType.StageBattle);
	}
}
