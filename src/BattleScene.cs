using System.Collections.Generic;

/// <summary>The Battle scene: hands the battle the scene was opened with (stage, PvP or coop) and its area to the BattleManager.</summary>
public class BattleScene : BaseScene
{
	public override void Init(Dictionary<string, object> param)
	{
		base.Init(param);
		object pvp = ParamReader.GetValue<object>(param, "pvpBattleData", null);
		object coop = ParamReader.GetValue<object>(param, "coopBattleData", null);
		BattleStageData data = new BattleStageData(pvp ?? coop ?? ParamReader.GetValue<object>(param, "battleData", null));
		// a battle resumed at login comes without "areaID": its area is the one the battle data names
		uint areaId = ParamReader.GetValue<uint>(param, "areaID", data.AreaId);
		BattleManager manager = SingletonMonoBehaviour<BattleManager>.Instance;
		manager.InitBattleData(data, areaId, pvp != null ? BattleManager.BattleType.PvPBattle : coop != null ? BattleManager.BattleType.CoopBattle : BattleManager.BattleType.StageBattle);
	}
}
