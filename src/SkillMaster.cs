/*
 * Holds one row of skill master data: an id, a text, condition and effect types with two values
 * each, a rate and an icon id. ImportSkillsOverrideTrue turns a JSON array of rows into objects.
 * It builds each one with the data constructor and stores it in the shared Rows collection, keyed
 * by its id as text. The data constructor loads the row first and then reads each column by name,
 * so those two steps must stay in that order.
 */
using System.Collections.Generic;

public class SkillMaster : MasterTable<SkillMaster>
{
    // Fields
    private uint skillId;
    private string info;
    private int conditionType;
    private int effectType;
    private int rate;
    private int condition1;
    private int condition2;
    private int effect1;
    private int effect2;
    private uint iconId;

    // Methods
    public uint SkillId
    {
        get
        {
            return this.skillId;
        }
        set
        {
            this.skillId = value;
        }
    }

    public string Info
    {
        get
        {
            return this.info;
        }
        set
        {
            this.info = value;
        }
    }

    public int ConditionType
    {
        get
        {
            return this.conditionType;
        }
        set
        {
            this.conditionType = value;
        }
    }

    public int EffectType
    {
        get
        {
            return this.effectType;
        }
        set
        {
            this.effectType = value;
        }
    }

    public int Rate
    {
        get
        {
            return this.rate;
        }
        set
        {
            this.rate = value;
        }
    }

    public int Condition1
    {
        get
        {
            return this.condition1;
        }
        set
        {
            this.condition1 = value;
        }
    }

    public int Condition2
    {
        get
        {
            return this.condition2;
        }
        set
        {
            this.condition2 = value;
        }
    }

    public int Effect1
    {
        get
        {
            return this.effect1;
        }
        set
        {
            this.effect1 = value;
        }
    }

    public int Effect2
    {
        get
        {
            return this.effect2;
        }
        set
        {
            this.effect2 = value;
        }
    }

    public uint IconId
    {
        get
        {
            return this.iconId;
        }
        set
        {
            this.iconId = value;
        }
    }

    /// <summary>
    /// Leaves every number at zero and Info at an empty string rather than null, so code reading an
    /// unloaded instance sees empty text instead of null.
    /// </summary>
    public SkillMaster()
    {
        this.SkillId = 0;
        this.Info = string.Empty;
        this.ConditionType = 0;
        this.EffectType = 0;
        this.Rate = 0;
        this.Condition1 = 0;
        this.Condition2 = 0;
        this.Effect1 = 0;
        this.Effect2 = 0;
        this.IconId = 0;
    }

    /// <summary>
    /// GetField is given only a column name and not the row, so each read below depends on the
    /// LoadRow call made before it.
    /// </summary>
    public SkillMaster(object data)
    {
        this.LoadRow(data);
        this.SkillId = MasterTable<SkillMaster>.GetField<uint>("mst_skill_id");
        this.Info = MasterTable<SkillMaster>.GetField<string>("skill_info");
        this.ConditionType = MasterTable<SkillMaster>.GetField<int>("skill_condition_type");
        this.EffectType = MasterTable<SkillMaster>.GetField<int>("skill_effect_type");
        this.Rate = MasterTable<SkillMaster>.GetField<int>("skill_rate");
        this.Condition1 = MasterTable<SkillMaster>.GetField<int>("skill_condition1");
        this.Condition2 = MasterTable<SkillMaster>.GetField<int>("skill_condition2");
        this.Effect1 = MasterTable<SkillMaster>.GetField<int>("skill_effect1");
        this.Effect2 = MasterTable<SkillMaster>.GetField<int>("skill_effect2");
        this.IconId = MasterTable<SkillMaster>.GetField<uint>("skill_icon_id");
    }

    /// <summary>
    /// Prefixes the given key with a folder-like segment; for example the key "abc" becomes
    /// "card/abc".
    /// </summary>
    protected override string CardKey(string key)
    {
        return "card/" + key;
    }

    /// <summary>
    /// Each element of the parsed array becomes one SkillMaster through the data constructor; the
    /// method returns true once the loop has run over every element.
    /// </summary>
    protected override bool ImportSkillsOverrideTrue(string json)
    {
        List<object> rows = MiniJSON.Json.Deserialize(json) as List<object>;
        for (int i = 0; i < rows.Count; i++)
        {
            object row = rows[i];
            SkillMaster skill = new SkillMaster(row);
            // The key is the decimal text of the id, so a skill whose SkillId is 42 is stored
            // under "42".
            Rows.Add(skill.SkillId.ToString(), skill);
        }
        return true;
    }
}
