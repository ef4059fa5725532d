/*
 * Builds quest rows from a JSON array and stores each one in the shared table, keyed by its id as
 * text.
 */
using System.Collections.Generic;
using MiniJSON;

/// <summary>Quest master row (mst_quest): the quest and its title.</summary>
public class QuestMaster : MasterTable<QuestMaster>
{
    public uint QuestId { get; private set; }
    public string title { get; private set; }

    public QuestMaster() { }

    public QuestMaster(object row)
    {
        Set(row);
        QuestId = Get<uint>("mst_quest_id");
        title = Get<string>("title");
    }

    protected override string GetResourcePath(string name) { return "quest/" + name; }

    protected override bool LoadFromJson(string json)
    {
        foreach (object row in Json.Deserialize(json) as List<object>)
        {
            QuestMaster quest = new QuestMaster(row);
            // Quest id 12 is stored under the key "12", so lookups must use the decimal string of
            // the id.
            data.Add(quest.QuestId.ToString(), quest);
        }
        return true;
    }
}
