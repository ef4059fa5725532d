/*
 * Maps one raw shop banner entry onto typed properties; id and image name are always read, while
 * missing start or end keys leave that time at DateTime.MinValue.
 */
using System;

public class ShopBannerRecord : DataReader
{
    public uint BannerId { get; private set; }

    public string ImageFileName { get; private set; }

    public DateTime StartTime { get; private set; }

    public DateTime EndTime { get; private set; }

    public ShopBannerRecord(object rawData) :
        base(rawData)
    {
    }

    public ShopBannerRecord()
    {
    }

    public override void LoadRawValue(object rawValue)
    {
        base.LoadRawValue(rawValue);
        BannerId = this.GetValue<uint>("mst_shop_banner_id");
        ImageFileName = this.GetValue<string>("image_file_name");
        // Checking the key first means an absent start_time yields default(DateTime) rather than a
        // GetValue read.
        if (HasDataKey("start_time"))
        {
            StartTime = this.GetValue<DateTime>("start_time");
        }
        else
        {
            StartTime = default(DateTime);
        }
        if (HasDataKey("end_time"))
        {
            EndTime = this.GetValue<DateTime>("end_time");
            // Returning here keeps the parsed EndTime from being overwritten by the default below.
            return;
        }
        EndTime = default(DateTime);
    }
}
