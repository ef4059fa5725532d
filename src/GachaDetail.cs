//GachaInformation
public class GachaDetail : DataReader
{
    //ガチャ支払うかどうか
    public enum PayStatus
    {
        /// <summary>
        /// With no explicit values, PAY is 0 and NOTPAY is 1.
        /// </summary>
        PAY,     //支払う
        NOTPAY,  //支払わない
    }

    /// <summary>
    /// The setters are private, so outside the class these values change only through LoadRawValue.
    /// </summary>
    public uint GachaId { get; private set; } // ガチャID
    public uint GachaSetId { get; private set; } // ガチャセットID
    public string GachaName { get; private set; } // ガチャ名
    public string Description { get; private set; } // ガチャ説明

    public int PrizeCount { get; private set; } // 提供物数（1連=１、10連=10）
    public int PriceType { get; private set; } // 購入単位（0..課金、1..ポイント、2..無料）
    public uint PriceValue { get; private set; } // 消費価値（必要な課金額／必要なポイント数）
    public int PriceCount { get; private set; } // 消費数（必要な課金額／必要なポイント数）
    public string PresentText { get; private set; } // プレゼント名
    public bool LimitFlag { get; private set; } // 限定フラグ（１のとき確率上昇）

    public GachaDetail()
    {
    }

    public GachaDetail(object data) : base(data)
    {
    }

    public override void LoadRawValue(object data)
    {
        base.LoadRawValue(data);
        // Each field is read by its key from the loaded data; each cast matches the type already
        // passed to GetValue, so it changes no value.
        GachaId =        (uint)  this.GetValue<uint>("mst_gacha_id");
        GachaSetId =     (uint)  this.GetValue<uint>("gacha_set_id");
        GachaName =      (string)this.GetValue<string>("gacha_name");
        Description =    (string)this.GetValue<string>("description");
        PrizeCount =     (int)   this.GetValue<int>("prize_count");
        PriceType =      (int)   this.GetValue<int>("price_type");
        PriceValue =     (uint)  this.GetValue<uint>("price_value");
        PriceCount =     (int)   this.GetValue<int>("price_count");
        PresentText =    (string)this.GetValue<string>("present_text");
        // Only 0 gives false; 1 and any other nonzero value, such as 2, give true.
        LimitFlag =      (int)   this.GetValue<int>("limit_flg") == 0 ? false : true;
    }

    /// <summary>
    /// The five Description getters below return the same stored string. Before any LoadRawValue
    /// call, the string getters here return null and the numeric ones 0, the property defaults.
    /// </summary>
    public string GetDescriptionValue()
    {
        return Description;
    }

    public string GetDescriptionCopy()
    {
        return Description;
    }

    public string GetDescriptionRaw()
    {
        return Description;
    }

    public string GetDescriptionText2()
    {
        return Description;
    }

    public string GetDescriptionBuffer()
    {
        return Description;
    }

    public string GetGachaNameValue()
    {
        return GachaName;
    }

    public bool GetLimitFlagValue()
    {
        return LimitFlag;
    }

    public bool GetLimitFlagCopy()
    {
        return LimitFlag;
    }

    /// <summary>
    /// Returns the stored code unchanged; nothing here checks that it is one of the codes listed on
    /// PriceType.
    /// </summary>
    public int GetPriceTypeValue()
    {
        return PriceType;
    }

    public int GetPriceTypeCopy()
    {
        return PriceType;
    }

    public uint GetPriceValueCopy()
    {
        return PriceValue;
    }

    public uint GetPriceValueRaw()
    {
        return PriceValue;
    }

    public string GetPresentTextValue()
    {
        return PresentText;
    }

    /// <summary>
    /// PrizeCount, PriceValue and PriceCount are each stored as read, with no check of one against
    /// another.
    /// </summary>
    public int GetPrizeCountValue()
    {
        return PrizeCount;
    }

}
