/*
 * Builds union master records from JSON rows and hands them out as lists ordered by sort value.
 * LoadFromJsonList parses a JSON array and builds one UnionData per row through the object
 * constructor. It then adds each record to GINDJFDGICB, keyed by its id as text. Both list methods
 * copy the values of OENLOOLKOLA.GINDJFDGICB into a new list and order it by SortOrder.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UnionData : MasterTable<UnionData>
{
    public string Description { get; private set; }

    public Color MainColor { get; private set; }

    public Color SubColor { get; private set; }

    public int SortOrder { get; private set; }

    public uint LeaderCharaId { get; private set; }

    // Other names the union battle screen copies read the name by.
    public string ReadName() => Name;
    public string ReadNameCode() => Name;
    public string ReadNameFull() => Name;
    public string ReadNameKey() => Name;
    public string ReadNameLabel() => Name;
    public string ReadNameTag() => Name;
    public string ReadNameValue() => Name;
    public string Name { get; private set; }

    public uint Id { get; private set; }

    public UnionData()
    {
    }

    public UnionData(object source)
    {
        FAJPLCNAFAE(source);

        //後続で使用するデータ
        this.Id = OHKLMINIGFA<uint>("mst_union_id");
        this.Name = OHKLMINIGFA<string>("union_name");
        this.Description = OHKLMINIGFA<string>("union_description");
        this.SortOrder = OHKLMINIGFA<int>("sort");
        this.LeaderCharaId = OHKLMINIGFA<uint>("union_leader_chara");
        // A color property is set only when its parse succeeds; otherwise MainColor or SubColor
        // keeps the default Color value, not white.
        Color pColorType = UnityEngine.Color.white;
        var mainParsed = ColorUtility.TryParseHtmlString(OHKLMINIGFA<string>("main_color"), out pColorType);
        if (mainParsed)
        {
            this.MainColor = pColorType;
        }

        var subParsed = ColorUtility.TryParseHtmlString(OHKLMINIGFA<string>("sub_color"), out pColorType);
        if (subParsed)
        {
            this.SubColor = pColorType;
        }
    }

    /// <summary>
    /// ユニオン一覧を取得（sort昇順）
    /// </summary>
    public static List<UnionData> GetUnionsSortedQuinary()
    {
        var unions = new List<UnionData>(OENLOOLKOLA.GINDJFDGICB.Values);
		// Ascending by SortOrder: for sort values 3 and 1 the comparison gives 2, so the union
		// with 1 comes first; List.Sort is unstable, so equal sort values can come out in any
		// order.
		unions.Sort((left, right) => left.SortOrder - right.SortOrder);
        return unions;
    }

    /// <summary>
    /// ユニオン一覧を取得（sort昇順）
    /// </summary>
    public static List<UnionData> GetUnionsSortedSeptenary()
    {
        var unions = new List<UnionData>(OENLOOLKOLA.GINDJFDGICB.Values);
		// Same ordering as GetUnionsSortedQuinary.
		unions.Sort((left, right) => left.SortOrder - right.SortOrder);
        return unions;
    }

    /// <summary>
    /// DBからデータを取得（一括取得）
    /// </summary>
    protected override bool LoadFromJsonList(string json)
    {
        //DBから取得したデータをパース
        var rows = MiniJSON.Json.Deserialize(json) as List<object>;

        for (int index = 0; index < rows.Count; index++)
        {
            object row = rows[index];
            var union = new UnionData(row);
            // The key is the id's decimal text, so id 12 is stored under "12".
            GINDJFDGICB.Add(union.Id.ToString(), union);
        }
        // True is returned for any parsed array, including an empty one that adds nothing.
        return true;
    }
}
