/*
 * Holds the outcome of a level-up as read from keyed raw data: experience, level, maximum BP and
 * follow limits before and after, the user's level cap, and a reward list with a count.
 * LoadRawValue first passes the raw object to the base reader, then copies each key into a private
 * field through a private setter. As a result, the values change only when data is loaded again.
 * The public properties and the numbered Get methods all read those same fields, while
 * ReanimateItemFlag and ReanimateItemCost are looked up in the data on every access instead of
 * being stored.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Diagnostics;

public class LevelUpResult : DataReader
{
	/// <summary>
	/// The backing fields are hidden from the debugger view, so inspect them through their
	/// properties; LoadRawValue is the only code here that assigns them.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint
    exp;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint
    beforeExp;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint
    beforeLevel;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint
    afterLevel;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint
    beforeMaxBp;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint
    afterMaxBp;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint
    beforeMaxFollow;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint
    afterMaxFollow;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint
    userMaxLevel;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<RewardPresentEntry>
    levelUpRewards;
	
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint
    levelUpRewardCount;

    /// <summary>
    /// Each numbered Get method returns the same field as its matching property. For example,
    /// GetBeforeMaxBp1 through GetBeforeMaxBp5 all give the value of BeforeMaxBp, so they stay in
    /// step with it without extra code.
    /// </summary>
    [SpecialName]
    public uint GetBeforeMaxBp1()
    {
        return beforeMaxBp;
    }

    /// <summary>
    /// The setter is private, so outside code can only change this value by loading new data.
    /// </summary>
    public uint BeforeExp
    {
        get
        {
            return beforeExp;
        }
        private set
        {
            beforeExp = value;
        }
    }

    [SpecialName]
    public uint GetBeforeMaxBp2()
    {
        return beforeMaxBp;
    }

    public uint Exp
    {
        get
        {
            return exp;
        }
        private set
        {
            exp = value;
        }
    }

    [SpecialName]
    public uint GetUserMaxLevel1()
    {
        return userMaxLevel;
    }

    [SpecialName]
    public uint GetAfterLevel1()
    {
        return afterLevel;
    }

    [SpecialName]
    public uint GetAfterLevel2()
    {
        return afterLevel;
    }

    [SpecialName]
    public uint GetBeforeExp1()
    {
        return beforeExp;
    }

    public uint UserMaxLevel
    {
        get
        {
            return userMaxLevel;
        }
        private set
        {
            userMaxLevel = value;
        }
    }

    [SpecialName]
    public uint GetAfterMaxFollow1()
    {
        return afterMaxFollow;
    }

    [SpecialName]
    public uint GetAfterLevel3()
    {
        return afterLevel;
    }

    public uint BeforeLevel
    {
        get
        {
            return beforeLevel;
        }
        private set
        {
            beforeLevel = value;
        }
    }

    [SpecialName]
    public uint GetExp1()
    {
        return exp;
    }

    public uint LevelUpRewardCount
    {
        get
        {
            return levelUpRewardCount;
        }
        private set
        {
            levelUpRewardCount = value;
        }
    }

    [SpecialName]
    public uint GetBeforeLevel1()
    {
        return beforeLevel;
    }

    [SpecialName]
    public uint GetUserMaxLevel2()
    {
        return userMaxLevel;
    }

    [SpecialName]
    public uint GetBeforeExp2()
    {
        return beforeExp;
    }

    [SpecialName]
    public uint GetExp2()
    {
        return exp;
    }

    [SpecialName]
    public uint GetBeforeExp3()
    {
        return beforeExp;
    }

    [SpecialName]
    public uint GetBeforeExp4()
    {
        return beforeExp;
    }

    [SpecialName]
    public uint GetBeforeMaxBp3()
    {
        return beforeMaxBp;
    }

    [SpecialName]
    public uint GetExp3()
    {
        return exp;
    }

    [SpecialName]
    public uint GetAfterMaxFollow2()
    {
        return afterMaxFollow;
    }

    [SpecialName]
    public uint GetBeforeMaxBp4()
    {
        return beforeMaxBp;
    }

    [SpecialName]
    public uint GetExp4()
    {
        return exp;
    }

    [SpecialName]
    public uint GetBeforeMaxBp5()
    {
        return beforeMaxBp;
    }

    [SpecialName]
    public uint GetBeforeExp5()
    {
        return beforeExp;
    }

    [SpecialName]
    public uint GetAfterMaxBp1()
    {
        return afterMaxBp;
    }

    [SpecialName]
    public List<RewardPresentEntry> GetLevelUpRewards()
    {
        return levelUpRewards;
    }

    public uint AfterMaxBp
    {
        get
        {
            return afterMaxBp;
        }
        private set
        {
            afterMaxBp = value;
        }
    }

    [SpecialName]
    public uint GetExp5()
    {
        return exp;
    }

    [SpecialName]
    public uint GetBeforeExp6()
    {
        return beforeExp;
    }

    public uint BeforeMaxFollow
    {
        get
        {
            return beforeMaxFollow;
        }
        private set
        {
            beforeMaxFollow = value;
        }
    }

    [SpecialName]
    public uint GetAfterMaxBp2()
    {
        return afterMaxBp;
    }

    [SpecialName]
    public uint GetBeforeLevel2()
    {
        return beforeLevel;
    }

    public uint AfterMaxFollow
    {
        get
        {
            return afterMaxFollow;
        }
        private set
        {
            afterMaxFollow = value;
        }
    }

    public List<RewardPresentEntry> LevelUpRewards
    {
        get
        {
            return levelUpRewards;
        }
        private set
        {
            levelUpRewards = value;
        }
    }

    public uint BeforeMaxBp
    {
        get
        {
            return beforeMaxBp;
        }
        private set
        {
            beforeMaxBp = value;
        }
    }

    [SpecialName]
    public uint GetBeforeLevel3()
    {
        return beforeLevel;
    }

    public uint AfterLevel
    {
        get
        {
            return afterLevel;
        }
        private set
        {
            afterLevel = value;
        }
    }

    [SpecialName]
    public uint GetBeforeLevel4()
    {
        return beforeLevel;
    }

    [SpecialName]
    public uint GetBeforeLevel5()
    {
        return beforeLevel;
    }

    /// <summary>
    /// Level and PreviousLevel are aliases for AfterLevel and BeforeLevel, so they show whatever
    /// the last LoadRawValue call stored.
    /// </summary>
    public uint Level { get { return AfterLevel; } }
    public uint PreviousLevel { get { return BeforeLevel; } }
    /// <summary>
    /// Unlike the other values, these two are read from the reader's data each time they are
    /// accessed rather than from a stored copy.
    /// </summary>
    public uint ReanimateItemFlag { get { return GetValue<uint>("reanimateItemFlag"); } }
    public uint ReanimateItemCost { get { return GetValue<uint>("reanimateItemCost"); } }

    public override void LoadRawValue(object data)
    {
        // The base load runs first because the GetValue, GetObjectList and HasDataKey calls below
        // read through the base reader, which must already hold the new data.
        base.LoadRawValue(data);
        Exp = GetValue<uint>("exp");
        BeforeExp = GetValue<uint>("beforeExp");
        BeforeLevel = GetValue<uint>("beforeLevel");
        AfterLevel = GetValue<uint>("afterLevel");
        BeforeMaxBp = GetValue<uint>("beforeMaxBp");
        AfterMaxBp = GetValue<uint>("afterMaxBp");
        BeforeMaxFollow = GetValue<uint>("beforeMaxFollow");
        AfterMaxFollow = GetValue<uint>("afterMaxFollow");
        UserMaxLevel = GetValue<uint>("userMaxLevel");
        // Rewards come from the key "levelUpReward" in the singular form, with null as the second
        // argument. The list is stored as returned, and both LevelUpRewards and GetLevelUpRewards
        // hand back that same list object.
        LevelUpRewards = GetObjectList<RewardPresentEntry>("levelUpReward", null);
        // The count is optional in the data; when its key is absent it is set to 0 rather than
        // kept from an earlier load. It is read from a separate key, so nothing here makes it
        // equal the reward list's length.
        if (HasDataKey("levelUpRewardCount"))
        {
            LevelUpRewardCount = GetValue<uint>("levelUpRewardCount");
        }
        else
        {
            LevelUpRewardCount = 0u;
        }
    }

    [SpecialName]
    public uint GetBeforeLevel6()
    {
        return beforeLevel;
    }

    /// <summary>
    /// Nothing is assigned here, so the fields keep their defaults of 0 and a null reward list
    /// unless a load fills them.
    /// </summary>
    public LevelUpResult()
    {
    }

    /// <summary>
    /// The raw object goes only to the base constructor, and this class assigns no field of its own
    /// here.
    /// </summary>
    public LevelUpResult(object data) : base(data)
    {
    }
}
