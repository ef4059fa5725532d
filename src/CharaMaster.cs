/*
 * Builds character master rows from a JSON array. LoadFromJson makes one CharaMaster per row, and
 * each one reads id, name, union, eye position and stand path from that row. Each CharaMaster is
 * then stored under its id. The other members expose those six values under further names.
 */
using System.Collections.Generic;
using MiniJSON;

/// <summary>Character master row (mst_chara): the character, its name, its army (union, whose crest it shows), eye position and stand image.</summary>
public class CharaMaster : MasterTable<CharaMaster>
{
    public uint CharaId { get; private set; }
    public string Name { get; private set; }
    public uint UnionId { get; private set; }
    public int EyePosX { get; private set; }
    public int EyePosY { get; private set; }
    public string StandPath { get; private set; }

    /// <summary>
    /// Each member from here to GetStandPath only returns one of the six stored values, so every
    /// name for the same value always agrees.
    /// </summary>
    public uint ILFALCEBGMA { get { return CharaId; } }
    public uint mst_chara_id { get { return CharaId; } }
    public uint fileNumber { get { return CharaId; } }
    public uint NPKBLCHFMFF() { return CharaId; }
    public string BFPKIFBLPGK { get { return Name; } }
    public string DPJNKALPDFG() { return Name; }
    public uint UnionID { get { return UnionId; } }
    public uint JLHDKGIMEGA { get { return UnionId; } }
    public uint SymbolId { get { return UnionId; } }
    public uint GetCrestId() { return UnionId; }
    public int NDDNEODJGAN { get { return EyePosX; } }
    public int KOEHJLDOEDA { get { return EyePosY; } }
    public string GetStandPath() { return StandPath; }

    public CharaMaster() { }

    public CharaMaster(object row)
    {
        Set(row);
        CharaId = Get<uint>("mst_chara_id");
        Name = Get<string>("chara_name");
        UnionId = Get<uint>("mst_union_id");
        EyePosX = Get<int>("eye_pos_x");
        EyePosY = Get<int>("eye_pos_y");
        StandPath = Get<string>("stand_path");
    }

    /// <summary>
    /// A name such as "x" resolves to "card/x".
    /// </summary>
    protected override string GetResourcePath(string name) { return "card/" + name; }

    protected override bool LoadFromJson(string json)
    {
        foreach (object row in Json.Deserialize(json) as List<object>)
        {
            CharaMaster chara = new CharaMaster(row);
            // Rows are keyed by the id's decimal text, so id 12 is stored under "12".
            data.Add(chara.CharaId.ToString(), chara);
        }
        return true;
    }
}
