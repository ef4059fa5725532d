/// <summary>
/// Holds one still-image record read through DataReader: LoadRawValue runs the base loader, copies
/// each named column into a property, and then cuts the file name at its first dot.
/// </summary>
public class StillData : DataReader {
    public StillData() {
    }

    public StillData(object IKBIJCEGAAI) : 
            base(IKBIJCEGAAI) {
    }

    public uint MstStillId { get; private set; }

    public StillData.StillKind StillType { get; private set; }

    public string FileName { get; private set; }

    public string Title { get; private set; }

    public uint UnionId { get; private set; }

    public string ScriptName { get; private set; }

    public string VoiceId { get; private set; }

    public uint MainStoryId { get; private set; }

    public override void LoadRawValue(object IKBIJCEGAAI) {
        base.LoadRawValue(IKBIJCEGAAI);
        this.MstStillId = this.GetValue<uint>("mst_still_id");
        this.FileName = this.GetValue<string>("still_file_name");
        this.Title = this.GetValue<string>("still_title");
        this.UnionId = this.GetValue<uint>("mst_union_id");
        this.ScriptName = this.GetValue<string>("script_name");
        this.StillType = this.GetValue<StillData.StillKind>("still_type");
        this.VoiceId = this.GetValue<string>("story_voice_id");
        this.MainStoryId = this.GetValue<uint>("mst_main_story_id");
        // The cut keeps only the text before the first dot, so "scene.png" becomes "scene" and
        // "a.b.png" becomes "a"; names without a dot stay unchanged.
        if (this.FileName.Contains(".")) {
            this.FileName = this.FileName.Substring(0, this.FileName.IndexOf("."));
        }
    }

    /// <summary>
    /// The still_type column read in LoadRawValue is converted to these values, numbered 1 to 3.
    /// </summary>
    public enum StillKind : int {
        Story = 1,
        Awakeing = 2,
        Other = 3
    }
}
