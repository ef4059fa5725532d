/// <summary>
/// Builds a card's status from raw response data. LoadRawValue first runs the base loader, then
/// reads the user card id, card id, current HP and maximum HP through GetValue. It then resolves
/// two master records in a fixed order: the card record by CardId, then the character record by
/// that card record's CharaId. Card is a read-only alias that returns the same object as
/// CardMasterData.
/// </summary>
public class CardStatusResponse : DataReader
{
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint userCardId;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint cardId;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int hp;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int maxHp;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private CardMaster cardMasterData;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private CharaMaster unitMasterData;
    public CardMaster CardMasterData
    {
        get
        {
            return cardMasterData;
        }
        set
        {
            cardMasterData = value;
        }
    }
    public override void LoadRawValue(object data)
    {
        base.LoadRawValue(data);
        // The user card id is optional: when the key is absent, UserCardId keeps whatever value it
        // already had, which is 0 on a freshly built object.
        if (HasDataKey("user_card_id"))
        {
            UserCardId = this.GetValue<uint>("user_card_id");
        }
        CardId = this.GetValue<uint>("mst_card_id");
        Hp = this.GetValue<int>("hp");
        MaxHp = this.GetValue<int>("max_hp");
        // Master tables are keyed by the decimal string of the id, so CardId 1203 looks up "1203".
        CardMasterData = MasterTable<CardMaster>.Lookup(CardId.ToString());
        // This lookup has to follow the card lookup, because its key comes from the CharaId of the
        // card record just loaded.
        UnitMasterData = MasterTable<CharaMaster>.Lookup(CardMasterData.CharaId.ToString());
    }
    public uint CardId
    {
        get
        {
            return cardId;
        }
        set
        {
            cardId = value;
        }
    }
    public int Hp
    {
        get
        {
            return hp;
        }
        set
        {
            hp = value;
        }
    }
    public CharaMaster UnitMasterData
    {
        get
        {
            return unitMasterData;
        }
        set
        {
            unitMasterData = value;
        }
    }
    /// <summary>
    /// This is the same object as CardMasterData, exposed without a setter.
    /// </summary>
    public CardMaster Card { get { return CardMasterData; } }

    public CardStatusResponse()
    {
    }
    public uint UserCardId
    {
        get
        {
            return userCardId;
        }
        set
        {
            userCardId = value;
        }
    }
    public int MaxHp
    {
        get
        {
            return maxHp;
        }
        set
        {
            maxHp = value;
        }
    }
    public CardStatusResponse(object data) : base(data)
    {
    }
}
