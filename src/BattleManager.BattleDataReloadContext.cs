/*
 * Parses stage JSON into battle stage data, using a PvP-specific subtype in PvP battles, and
 * replaces the manager's battle data only when at least one wave is present.
 */
using UnityEngine;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
    private sealed partial class BattleDataReloadContext
    {
        internal BattleManager Owner;
        internal System.Action OnReloaded;

        internal void ReloadPvpWhenFifthNotNullFifthCountAboveZero(object Json)
        {
            BattleStageData stageBattle = null;
            // ItemListView2 is assigned as BattleStageData, so PvP data takes the same path below.
            if (this.Owner.m_BattleType == BattleManager.BattleType.PvPBattle)
            {
                stageBattle = new ItemListView2(Json);
            }
            else
            {
                stageBattle = new BattleStageData(Json);
            }

            // Null or empty waves leave the current battle data unchanged.
            if (stageBattle != null && stageBattle.Waves != null && stageBattle.Waves.Count > 0)
            {
                // reset BattleManager.battleData for refreshing battle data
                SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(stageBattle);
            }

            // Runs whether or not data was replaced; a null OnReloaded throws here.
            this.OnReloaded.Invoke();
        }
    }
}
