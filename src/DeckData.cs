/*
 * Reads one deck from raw data: its name, total power, listed master card IDs and the user cards
 * stored with it. Unlike CardCollection, the data constructor calls LoadRawValue itself, so a deck
 * built from data is filled at once, while the parameterless constructor leaves every field unset.
 * The getters below are aliases that return the stored fields directly.
 */
using System.Collections.Generic;


public class DeckData : DataReader
{
    private string deckName;

    private uint totalPower;

    private List<uint> cardIds;

    private List<CardData4> userCards;

    public DeckData()
    {
    }

    public DeckData(object data) : base(data)
    {
        this.LoadRawValue(data);
    }

    public string DeckName
    {
        get
        {
            return this.deckName;
        }
        private set
        {
            this.deckName = value;
        }
    }

    public uint TotalPower
    {
        get
        {
            return this.totalPower;
        }
        private set
        {
            this.totalPower = value;
        }
    }

    public List<uint> CardIds
    {
        get
        {
            return this.cardIds;
        }
        private set
        {
            this.cardIds = value;
        }
    }

    public List<CardData4> UserCards
    {
        get
        {
            return this.userCards;
        }
        private set
        {
            this.userCards = value;
        }
    }

    public override void LoadRawValue(object data)
    {
        base.LoadRawValue(data);
        this.DeckName = this.GetValue<string>("deckName");
        this.TotalPower = this.GetValue<uint>("totalPower");
        // Unlike the other fields, CardIds is replaced with a fresh list on every load, so it is
        // empty rather than null when val comes back null.
        List<object> val = this.GetValue<List<object>>("mstCardIDs");
        this.CardIds = new List<uint>();
        if (val != null)
        {
            for (int i = 0; i < val.Count; i++)
            {
                if (val[i] != null)
                {
                    // Parsing goes through the entry's text form, which accepts both boxed numbers
                    // and numeric strings; anything else makes uint.Parse throw partway through
                    // the load.
                    this.CardIds.Add(uint.Parse(val[i].ToString()));
                }
                else
                {
                    // Null entries become 0 instead of being dropped, so each id keeps its slot:
                    // ["4", null, 8] gives [4, 0, 8].
                    this.CardIds.Add(0U);
                }
            }
        }
        this.UserCards = this.GetObjectList<CardData4>("userCardList", null);
    }

    /// <summary>
    /// These five members are aliases of CardIds and UserCards and add no logic of their own.
    /// </summary>
    public List<uint> JKNMLLOOFCI { get { return CardIds; } }
    public List<CardData4> MFMKHNGIGBL { get { return UserCards; } }
    public List<uint> PNEGPCHANIA() { return CardIds; }
    public List<uint> HMPHPPIMDGD() { return CardIds; }
    public List<uint> JOOIDIHIKIP() { return CardIds; }

    public List<uint> GetCardIds()
    {
        return this.cardIds;
    }

    public string GetTextValue()
    {
        return this.deckName;
    }

    public List<uint> GetCardIdsList()
    {
        return this.cardIds;
    }

    /// <summary>
    /// Despite the name, this returns the stored list itself, so a caller's edits change the deck's
    /// CardIds; the same holds for the Snapshot, Buffer and Store getters.
    /// </summary>
    public List<uint> GetCardIdsCopy()
    {
        return this.cardIds;
    }

    public uint GetTotalPowerAmount()
    {
        return this.totalPower;
    }

    public string GetTextLabel()
    {
        return this.deckName;
    }

    public uint GetPowerTotal()
    {
        return this.totalPower;
    }

    public List<CardData4> GetUserCards()
    {
        return this.userCards;
    }

    /// <summary>
    /// Returns the same list object as UserCards, not a separate list.
    /// </summary>
    public List<CardData4> GetUserCardsCopy()
    {
        return this.userCards;
    }

    public List<uint> GetCardIdsForLoad()
    {
        return this.cardIds;
    }

    public uint GetPowerValue()
    {
        return this.totalPower;
    }

    public List<uint> GetCardIdsSource()
    {
        return this.cardIds;
    }

    public uint GetPowerSource()
    {
        return this.totalPower;
    }

    public uint GetPowerCount()
    {
        return this.totalPower;
    }

    public string GetLabelText2()
    {
        return this.deckName;
    }

    public string GetLabelContent()
    {
        return this.deckName;
    }

    public List<CardData4> GetUserCardsSnapshot()
    {
        return this.userCards;
    }

    public string GetTextContent()
    {
        return this.deckName;
    }

    public List<uint> GetCardIdsSnapshot()
    {
        return this.cardIds;
    }

    public List<uint> GetCardIdsBuffer()
    {
        return this.cardIds;
    }

    public List<uint> GetCardIdsPending()
    {
        return this.cardIds;
    }

    public uint GetPowerLevelValue()
    {
        return this.totalPower;
    }

    public string GetPathText()
    {
        return this.deckName;
    }

    public List<uint> GetCardIdsStore()
    {
        return this.cardIds;
    }

    public List<CardData4> GetUserCardsStore()
    {
        return this.userCards;
    }

    /// <summary>
    /// Like every power getter here, this returns the value read from totalPower during the last
    /// load.
    /// </summary>
    public uint GetPowerReserve()
    {
        return this.totalPower;
    }
}
