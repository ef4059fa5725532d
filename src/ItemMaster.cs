/*
 * Describes one item row read from a downloaded JSON array and fills the shared item table keyed
 * by each row's id text; the many short properties are other names for the same values.
 */
using System;
using System.Collections.Generic;
using MiniJSON;

/// <summary>Item master row (mst_item): name, description, category and the period the item is valid in. Its icon is loaded by its id.</summary>
public class ItemMaster : MasterTable<ItemMaster>
{
    public uint ItemId { get; private set; }
    public string Name { get; private set; }
    public string Description { get; private set; }
    public int Category { get; private set; }
    public DateTime StartTime { get; private set; }
    public DateTime EndTime { get; private set; }

    public uint CJKEEJBEGDD { get { return ItemId; } }
    public uint IconId { get { return ItemId; } }
    public string ItemName { get { return Name; } }
    public string JOCFCIJEIBO { get { return Name; } }
    public string ENLIHCGOKAJ { get { return Description; } }
    public int HEAMJPIFNMJ { get { return Category; } }
    public DateTime KBMICEHEGDK { get { return StartTime; } }
    public DateTime JGNAENPLNCK { get { return EndTime; } }

    public ItemMaster() { }

    public ItemMaster(object row)
    {
        // Set must come first, because Get reads from the row that Set stored, and that row is
        // shared per thread.
        Set(row);
        ItemId = Get<uint>("mst_item_id");
        Name = Get<string>("item_name");
        Description = Get<string>("item_desc");
        Category = Get<int>("item_category");
        StartTime = Get<DateTime>("start_time");
        EndTime = Get<DateTime>("end_time");
    }

    /// <summary>
    /// The file is read from the download directory, then item/, then the name, then .json.
    /// </summary>
    protected override string GetResourcePath(string name) { return "item/" + name; }

    protected override bool LoadFromJson(string json)
    {
        // JSON that is not an array gives null here and throws, and a repeated item id makes Add
        // throw.
        foreach (object row in Json.Deserialize(json) as List<object>)
        {
            ItemMaster item = new ItemMaster(row);
            data.Add(item.ItemId.ToString(), item);
        }
        return true;
    }
}
