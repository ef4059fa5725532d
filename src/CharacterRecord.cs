/// <summary>
/// Holds a character's message, voice file name and two integers, face and form, read by key from
/// raw data and exposed through public getters with private setters.
/// </summary>
public class CharacterRecord : DataReader
{
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string message;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string voiceFileName;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int face;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int form;

    public string VoiceFileName
    {
        get
        {
            return this.voiceFileName;
        }

        private set
        {
            this.voiceFileName = value;
        }
    }

    /// <summary>
    /// Hands the raw data straight to the base constructor and sets no field here itself.
    /// </summary>
    public CharacterRecord(object data) : base(data)
    {
    }

    public string Message
    {
        get
        {
            return this.message;
        }

        private set
        {
            this.message = value;
        }
    }

    public int Form
    {
        get
        {
            return this.form;
        }

        private set
        {
            this.form = value;
        }
    }

    /// <summary>
    /// Runs the base load first, then reads charaMessage and charaVoiceFileName as strings and face
    /// and form as ints; calling it again overwrites all four.
    /// </summary>
    public override void LoadRawValue(object data)
    {
        base.LoadRawValue(data);
        this.Message = this.GetValue<string>("charaMessage");
        this.VoiceFileName = this.GetValue<string>("charaVoiceFileName");
        this.Face = this.GetValue<int>("face");
        this.Form = this.GetValue<int>("form");
    }

    /// <summary>
    /// Sets none of the four fields, so they keep their defaults: null strings and zero integers.
    /// </summary>
    public CharacterRecord()
    {
    }

    public int Face
    {
        get
        {
            return this.face;
        }

        private set
        {
            this.face = value;
        }
    }
}
