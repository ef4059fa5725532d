// 対戦のバトルデータ (the PvP battle reply: the same stage data, read as the PvP kind)
public class ItemListView2 : BattleStageData
{
	public ItemListView2(object rawData) : base(rawData)
	{
	}
}
