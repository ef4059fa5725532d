/*
 * Reads a raw payload through the base DataReader and exposes three values pulled from it: a
 * UserDataResponse, a list of BattleOpponentResponse entries and a uint id. They are filled only
 * by LoadRawValue, since every setter is private.
 */
using System.Collections.Generic;
public class ScreenDataHandler : DataReader
{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private UserDataResponse userData;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.Collections.Generic.List<BattleOpponentResponse> enemyEntries;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint pvpId;
    public ScreenDataHandler()
    {
    }
    public ScreenDataHandler(object rawData) : base(rawData)
    {
    }
    public UserDataResponse UserData
    {
        get
        {
            return this.userData;
        }
        private set
        {
            this.userData = value;
        }
    }
    public System.Collections.Generic.List<BattleOpponentResponse> EnemyEntries
    {
        get
        {
            return this.enemyEntries;
        }
        private set
        {
            this.enemyEntries = value;
        }
    }
    public uint PvpId
    {
        get
        {
            return this.pvpId;
        }
        private set
        {
            this.pvpId = value;
        }
    }
    public override void LoadRawValue(object rawData)
    {
        base.LoadRawValue(rawData);
        // Without "battleUserData" the method returns early, so all three properties keep their
        // previous values: null, null and 0 on a fresh instance.
        if (!this.HasDataKey("battleUserData"))
        {
            return;
        }
        this.UserData = new UserDataResponse(this.GetValue<object>("battleUserData"));
        // These two keys are read only when "battleUserData" exists; their own presence is not
        // checked here.
        this.EnemyEntries = this.GetObjectList<BattleOpponentResponse>("enemyUserDataList", null);
        this.PvpId = this.GetValue<uint>("mstPvpID");
    }
}
