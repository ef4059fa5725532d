/// <summary>
///     スキンシップ初キャラ変身終了後、レスポンス
/// </summary>
public class EvolutionDetailData : DataReader
{
    public EvolutionDetailData()
    {
    }

    public string EvolutionScript { get; private set; }

    public override void LoadRawValue(object rawValue)
    {
        base.LoadRawValue(rawValue);
        // Every value is read from the nested "evolutionDetail" object rather than from the top
        // level, after base.LoadRawValue has taken in the raw value.
        DataReader evolutionDetail = new DataReader(GetValue<object>("evolutionDetail"));
        EvolutionScript = evolutionDetail.GetValue<string>("evolution_script");
        // Each load builds a new CardData4 around the nested "userCardData" value.
        UserCardData = new CardData4(evolutionDetail.GetValue<object>("userCardData"));
    }

    public EvolutionDetailData(object rawValue) : base(rawValue)
    {
    }

    /// <summary>ユーザーカードデータ
    /// </summary>
    public CardData4 UserCardData { get; private set; }
}
