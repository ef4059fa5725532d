/// <summary>User level master row (mst_user_level), loaded with the other masters; rows keyed by their first column (the level).</summary>
public class UserLevelMaster : MasterTable<UserLevelMaster>
{
    public UserLevelMaster() { }
    public UserLevelMaster(object row) { Set(row); }
}
