/// <summary>
/// Holds one unsigned flag read from the "receive_flg" entry of a response record through the base
/// reader's GetValue, and exposes it through a property plus many getter and setter methods. Every
/// getter returns ReceiveFlag as it stands and every setter overwrites that same property, whatever
/// its name suggests. So whichever ran last, LoadRawValue or any setter, decides what all the
/// getters report.
/// </summary>
public class ApiResponseFields : DataReader
{
    public uint ReceiveFlag { get; set; }  // 受取フラグ

    public ApiResponseFields()
    {
    }

    public ApiResponseFields(object data) : base(data)
    {
    }

    public override void LoadRawValue(object data)
    {
        base.LoadRawValue(data);
        // Read after the base load runs; each new load replaces any value a setter stored before
        // it.
        ReceiveFlag = this.GetValue<uint>("receive_flg");
    }

    public uint GetStoredValue()
    {
        return ReceiveFlag;
    }

    public uint GetStoredValueCopy()
    {
        return ReceiveFlag;
    }

    public uint GetStoredValueRaw()
    {
        return ReceiveFlag;
    }

    public uint GetStoredValueBuffer()
    {
        return ReceiveFlag;
    }

    public uint GetStoredValueStaged()
    {
        return ReceiveFlag;
    }

    public uint GetStoredValueAlt()
    {
        return ReceiveFlag;
    }

    public uint GetStoredValueNext()
    {
        return ReceiveFlag;
    }

    public uint GetStoredValueLast()
    {
        return ReceiveFlag;
    }

    public uint GetStoredValueFinal()
    {
        return ReceiveFlag;
    }

    /// <summary>
    /// Writes the shared ReceiveFlag like every setter below, so after SetEventIdValue(3),
    /// GetStoredValueFinal() and the other getters all return 3.
    /// </summary>
    public void SetEventIdValue(uint value)
    {
        ReceiveFlag = value;
    }

    public void SetVoiceDownloadValue(uint value)
    {
        ReceiveFlag = value;
    }

    public void SetSumPointValue(uint value)
    {
        ReceiveFlag = value;
    }

    public void SetNewsDateFormatValue(uint value)
    {
        ReceiveFlag = value;
    }

    public void SetUnitSkillNameValue(uint value)
    {
        ReceiveFlag = value;
    }

    public void SetDevCdnUrlValue(uint value)
    {
        ReceiveFlag = value;
    }

    public void SetNewsPopupValue(uint value)
    {
        ReceiveFlag = value;
    }

    public void SetReceiveFlagValue(uint value)
    {
        ReceiveFlag = value;
    }

    public void SetReceiveFlagAlt(uint value)
    {
        ReceiveFlag = value;
    }

    public void SetReceiveFlagBuffer(uint value)
    {
        ReceiveFlag = value;
    }
}
