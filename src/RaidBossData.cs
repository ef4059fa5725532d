public class RaidBossData : DataReader
{
    public uint MstRaidBossId { get; set; }

    public uint EvolutionRaidBossImage { get; set; }

    public uint RaidBossImage { get; set; }

    public int RaidBossType { get; set; }

    public RaidBossData()
    {
    }

    public override void LoadRawValue(object data)
    {
        base.LoadRawValue(data);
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

    public enum BossKind : int
    {
        Normal = 0,
        Evo     = 1,
        etc     = 2,
    }
}
