/*
 * Reads a response payload: after the base loader takes the raw data, the message text comes from
 * the presentMsg key and the entry list from presentList, each element read as a ListEntry.
 */
using System.Collections.Generic;

public class ApiResponse : DataReader {
    public List<OwnedItem> Entries { get; private set; }

    public List<ListEntry> Items { get; private set; }

    public string Text { get; private set; }

    public ApiResponse() {
    }

    public ApiResponse(object data) : base(data) {
    }

    public override void LoadRawValue(object data) {
        base.LoadRawValue(data);
        this.Text = base.GetValue<string>("presentMsg");
        this.Items = base.GetObjectList<ListEntry>("presentList", null);
    }
}
