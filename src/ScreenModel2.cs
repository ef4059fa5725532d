/*
 * Loads a screen model from a raw data object: LoadRawValue passes the value to the DataReader
 * base, then copies a message, a number from a nested daily mission object and a list of
 * MasterRecord entries into properties whose private setters are used only there.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScreenModel2 : DataReader
{
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.String message;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.UInt32 points;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.Collections.Generic.List<global::MasterRecord> items;

    public System.String Message
    {
        get
        {
            return message;
        }

        private set
        {
            message = value;
        }

    } 

    public System.Collections.Generic.List<global::MasterRecord> Items
    {
        get
        {
            return items;
        }

        private set
        {
            items = value;
        }

    } 

    public ScreenModel2()
    {
    }

    public override void LoadRawValue(System.Object rawValue)
    {
        base.LoadRawValue(rawValue);
        Message = this.GetValue<System.String>("message");
        // The nested "dailyMission" value gets its own DataReader, and Points stores its
        // "mst_daily_mission_id" field.
        Points = new global::DataReader(this.GetValue<System.Object>("dailyMission")).GetValue<System.UInt32>("mst_daily_mission_id");
        // Each load replaces the list instead of appending to it.
        Items = this.GetObjectList<global::MasterRecord>("dailyMissionDetailList", null);
    }
    /// <summary>
    /// The body adds nothing and does not call LoadRawValue itself.
    /// </summary>
    public ScreenModel2(System.Object rawValue) : base(rawValue)
    {
    }

    public System.UInt32 Points
    {
        get
        {
            return points;
        }

        private set
        {
            points = value;
        }

    } 
}
