/*
 * Reads a card list and an optional list of breakaway card IDs from raw data handed to DataReader,
 * then exposes them through properties, same-valued getters and two lookups by id. LoadRawValue
 * must run before either lookup, since both walk Cards.
 */
using System.Collections.Generic;


public class CardCollection : DataReader
{
    private List<CardData4> cards;

    private List<uint> breakawayCardIds;

    /// <summary>
    /// Set only when a card list was read, so otherwise it keeps its previous value, which is 0 on
    /// a fresh instance.
    /// </summary>
    private int cardCount;

    public CardCollection()
    {
    }

    public CardCollection(object data) : base(data)
    {
    }

    public List<CardData4> Cards
    {
        get
        {
            return this.cards;
        }
        private set
        {
            this.cards = value;
        }
    }

    public List<uint> BreakawayCardIds
    {
        get
        {
            return this.breakawayCardIds;
        }
        private set
        {
            this.breakawayCardIds = value;
        }
    }

    public int CardCount
    {
        get
        {
            return this.cardCount;
        }
        private set
        {
            this.cardCount = value;
        }
    }

    public override void LoadRawValue(object data)
    {
        base.LoadRawValue(data);
        this.Cards = this.GetObjectList<CardData4>("userCardList", null);
        // When the key is absent, BreakawayCardIds is left as it was, so it may stay null or keep
        // ids from an earlier load.
        if (this.HasDataKey("breakawayCardIDs"))
        {
            this.BreakawayCardIds = new List<uint>();
            List<object> val = this.GetValue<List<object>>("breakawayCardIDs");
            if (val != null)
            {
                for (int i = 0; i < val.Count; i++)
                {
                    if (val[i] != null)
                    {
                        // Null entries are skipped and the rest are parsed from their text form,
                        // so [5, null, "9"] becomes [5, 9]; text that is not an unsigned integer
                        // makes uint.Parse throw.
                        this.BreakawayCardIds.Add(uint.Parse(val[i].ToString()));
                    }
                }
            }
        }
        if (this.Cards != null)
        {
            this.CardCount = this.Cards.Count;
        }
    }

    /// <summary>
    /// This and the next three getters all return the same field as CardCount.
    /// </summary>
    public int GetCardCountValue()
    {
        return this.cardCount;
    }

    public int GetCardCountSize()
    {
        return this.cardCount;
    }

    public int GetCardCount()
    {
        return this.cardCount;
    }

    public int GetCardCountTotal()
    {
        return this.cardCount;
    }

    public List<uint> GetCardIdsOptional()
    {
        return this.breakawayCardIds;
    }

    public List<CardData4> GetCardsList()
    {
        return this.cards;
    }

    /// <summary>
    /// Linear scan that returns the first card whose APIBBMNFNDC equals cardId, so later duplicates
    /// are never reached; returns default(CardData4) if nothing matches.
    /// </summary>
    public CardData4 FindCardById(uint cardId)
    {
        for (int i = 0; i < this.Cards.Count; i++)
        {
            if (this.Cards[i].APIBBMNFNDC == cardId)
            {
                return this.Cards[i];
            }
        }
        return default(CardData4);
    }

    /// <summary>
    /// Same search as FindCardById; only the loop bound comes from GetCardsList, which returns the
    /// same list as Cards.
    /// </summary>
    public CardData4 FindCardByIdChecked(uint cardId)
    {
        for (int i = 0; i < this.GetCardsList().Count; i++)
        {
            if (this.Cards[i].APIBBMNFNDC == cardId)
            {
                return this.Cards[i];
            }
        }
        return default(CardData4);
    }
}
