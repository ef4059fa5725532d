/// <summary>
/// Reads two integer values from a raw data object: LoadRawValue hands the data to the base reader
/// first, then fetches the "missionType" and "receivableCount" keys through GetValue&lt;int&gt; and
/// stores them in properties that only this class can set.
/// </summary>
public class ScreenDataRecord : DataReader {
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int missionType;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int receivableCount;
    public int MissionType {
        get {
            return this.missionType;
        }
        private set {
            this.missionType = value;
        }
    }
    public int ReceivableCount {
        get {
            return this.receivableCount;
        }
        private set {
            this.receivableCount = value;
        }
    }
    public override void LoadRawValue(object data) {
        // The base load runs before both lookups, which read their keys through the inherited
        // GetValue.
        base.LoadRawValue(data);
        this.MissionType = this.GetValue<int>("missionType");
        this.ReceivableCount = this.GetValue<int>("receivableCount");
    }
    public ScreenDataRecord() {
    }
    public ScreenDataRecord(object data) : base(data) {
    }
}
