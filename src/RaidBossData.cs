/// <summary>
/// Holds one raid boss record read from a raw data object. LoadRawValue runs the base load first,
/// then copies each of four snake_case keys only when that key is present. Getter properties and
/// methods expose the two image IDs and an evolved flag under other names, all derived from the
/// same stored values.
/// </summary>
public class RaidBossData : DataReader
{
    public uint MstRaidBossId { get; set; }

    public uint EvolutionRaidBossImage { get; set; }

    public uint RaidBossImage { get; set; }

    public int RaidBossType { get; set; }

    // The names the raid cut-ins read: the boss image, the evolved image, and whether the boss evolved
    public uint captureEffectID { get { return RaidBossImage; } }
    public uint timeOverEffectID { get { return EvolutionRaidBossImage; } }
    /// <summary>
    /// Yields 1 only when RaidBossType equals 1 (Evo); a type of 0 or 2, or any other number, gives
    /// 0.
    /// </summary>
    public int time_over { get { return RaidBossType == (int)BossKind.Evo ? 1 : 0; } }

    // The names the decompiled raid loaders (BattleManager.BattleLoadEnumerator.cs, .EnumsAndCallbacks.cs) read the same three values under,
    // matched by position onto the readable loader BattleManager._FinishBattle.
    public int LDIMPGGLPEE { get { return time_over; } }
    public uint AHLGDBJONCH { get { return captureEffectID; } }
    public uint BOPAKPPIMAC { get { return timeOverEffectID; } }
    /// <summary>
    /// The first three methods return the boss image, the next two return the evolved image, and
    /// the last three return the evolved flag; none stores state.
    /// </summary>
    public uint MOIHOADPAHB() { return captureEffectID; }
    public uint GDNHMEOPCDB() { return captureEffectID; }
    public uint CJNGOGPKBLM() { return captureEffectID; }
    public uint HGHGBDEGFBG() { return timeOverEffectID; }
    public uint KGGGMCILJOJ() { return timeOverEffectID; }
    public int BCDJLKLIJLC() { return time_over; }
    public int LCONMIBCENL() { return time_over; }
    public int EBFDHFCLNDG() { return time_over; }

    public RaidBossData()
    {
    }

    public override void LoadRawValue(object data)
    {
        base.LoadRawValue(data);
        // A missing key leaves its property unchanged: 0 on a fresh object, or whatever an earlier
        // load or setter left.
        if (this.HasDataKey("mst_raid_boss_id"))
        {
            this.MstRaidBossId = this.GetValue<uint>("mst_raid_boss_id");
        }
        if (this.HasDataKey("evolution_raid_boss_image"))
        {
            this.EvolutionRaidBossImage = this.GetValue<uint>("evolution_raid_boss_image");
        }
        if (this.HasDataKey("raid_boss_image"))
        {
            this.RaidBossImage = this.GetValue<uint>("raid_boss_image");
        }
        if (this.HasDataKey("raid_boss_type"))
        {
            this.RaidBossType = this.GetValue<int>("raid_boss_type");
        }
    }

    public RaidBossData(object data) : base(data)
    {
    }

    /// <summary>
    /// Only Evo is tested in this class, so Normal and etc both make time_over 0.
    /// </summary>
    public enum BossKind : int
    {
        Normal = 0,
        Evo     = 1,
        etc     = 2,
    }
}
