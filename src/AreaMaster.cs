/*
 * Reads the area master from a JSON array of rows; each row becomes an AreaMaster with its area
 * id, boss name and wave count, and is added to data under the area id as a string, so id 12 is
 * stored under "12".
 */
using System.Collections.Generic;
using MiniJSON;

/// <summary>Area master row (mst_area): the area's boss name and its number of waves.</summary>
public class AreaMaster : MasterTable<AreaMaster>
{
    public uint AreaId { get; private set; }
    public string boss_name { get; private set; }
    public int wave_no { get; private set; }

    public AreaMaster() { }

    public AreaMaster(object row)
    {
        Set(row);
        AreaId = Get<uint>("mst_area_id");
        boss_name = Get<string>("boss_name");
        wave_no = Get<int>("wave_no");
    }

    /// <summary>
    /// Resource names for this table are resolved under the quest folder by prefixing "quest/".
    /// </summary>
    protected override string GetResourcePath(string name) { return "quest/" + name; }

    protected override bool LoadFromJson(string json)
    {
        foreach (object row in Json.Deserialize(json) as List<object>)
        {
            AreaMaster area = new AreaMaster(row);
            data.Add(area.AreaId.ToString(), area);
        }
        return true;
    }
}
