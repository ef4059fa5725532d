/// <summary>
/// Holds one master-data row of seven columns: LoadRawValue passes the raw row to the DataReader
/// base, then copies each column through GetValue into a private field behind a read-only property,
/// and three extra members return EventId again.
/// </summary>
public class MasterRecord2 : DataReader {
  /// <summary>
  /// Backing fields are hidden from debugger variable views, so only the properties show there.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
  private uint unionId;
  [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
  private uint gachaResult;
  [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
  private uint eventId;
  [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
  private uint moveType;
  [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
  private string description;
  [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
  private int eventType;
  [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
  private string mode;

  public uint EventId {
    get {
      return this.eventId;
    }
    // Setters are private; within this class only LoadRawValue calls them.
    private set {
      this.eventId = value;
    }
  }
  public int EventType {
    get {
      return this.eventType;
    }
    private set {
      this.eventType = value;
    }
  }
  public string Mode {
    get {
      return this.mode;
    }
    private set {
      this.mode = value;
    }
  }

  public override void LoadRawValue(object IKBIJCEGAAI) {
    // Column and property names differ, so this is where the mapping lives: EventId reads
    // mst_chara_id, EventType reads mst_union_id and Mode reads supporter_union_desc.
    base.LoadRawValue(IKBIJCEGAAI);
    this.UnionId = this.GetValue<uint>("mst_event_supporter_unionmove_text_id");
    this.GachaResult = this.GetValue<uint>("unionmove_text_set_id");
    this.EventId = this.GetValue<uint>("mst_chara_id");
    this.MoveType = this.GetValue<uint>("unionmove_type");
    this.Description = this.GetValue<string>("unionmove_text");
    this.EventType = this.GetValue<int>("mst_union_id");
    this.Mode = this.GetValue<string>("supporter_union_desc");
  }

  public string Description {
    get {
      return this.description;
    }
    private set {
      this.description = value;
    }
  }
  // the character id (EventId) under the names the army select screen uses
  public uint JPKFIJJJLJE() { return EventId; }
  /// <summary>
  /// This method and the property below return the same value as the method above.
  /// </summary>
  public uint NDKGJFKBGOD() { return EventId; }
  public uint LLHMHEEPNAB { get { return EventId; } }

  /// <summary>
  /// Hands the raw object straight to the DataReader base constructor.
  /// </summary>
  public MasterRecord2(object IKBIJCEGAAI) : base(IKBIJCEGAAI) {
  }

  /// <summary>
  /// Fields keep their defaults, 0 or null, until LoadRawValue fills them.
  /// </summary>
  public MasterRecord2() {
  }
  public uint MoveType {
    get {
      return this.moveType;
    }
    private set {
      this.moveType = value;
    }
  }
  public uint UnionId {
    get {
      return this.unionId;
    }
    private set {
      this.unionId = value;
    }
  }
  public uint GachaResult {
    get {
      return this.gachaResult;
    }
    private set {
      this.gachaResult = value;
    }
  }
}
