// Stand-in for the game's servers: the player's garage state, part of the Player: cards by count,
// money by item number, the race item slots, the gacha's lucky points and draws, the scouts and the
// day's clan car rents.
using tellalix.protocol;

public partial class Player
{
    /// <summary>
    /// Race item slots open (852): the first two are free, more are bought with gems.
    /// </summary>
    public int ItemSlots = 2;

    /// <summary>
    /// The gacha's lucky points by tab.
    /// </summary>
    public System.Collections.Generic.Dictionary<short, int> Lucky = new System.Collections.Generic.Dictionary<short, int>();
    public int Draws;

    /// <summary>
    /// Scouts run, which the stand-in's scout brings the crew in turn by.
    /// </summary>
    public int Scouts;

    /// <summary>
    /// The clan cars rented on the day RentDay.
    /// </summary>
    public int Rents;
    public System.DateTime RentDay;

    public int RentsToday()
    {
        return RentDay == Today ? Rents : 0;
    }

    /// <summary>
    /// Counts a rent, when the day's rents are not used up.
    /// </summary>
    public bool Rent()
    {
        if (RentsToday() >= GameTables.RentsPerDay)
        {
            return false;
        }
        Rents = RentsToday() + 1;
        RentDay = Today;
        return true;
    }

    public int GetMoney(ItemId kind)
    {
        return Money.GetPropTable((short)kind);
    }

    /// <summary>
    /// Takes the amount when the player has it; false, and nothing taken, when not.
    /// </summary>
    public bool Pay(ItemId kind, int amount)
    {
        if (amount < 0 || GetMoney(kind) < amount)
        {
            return false;
        }
        Money.SetPropTable((short)kind, GetMoney(kind) - amount);
        return true;
    }

    public void Earn(ItemId kind, int amount)
    {
        Money.SetPropTable((short)kind, GetMoney(kind) + amount);
    }

    public int CardCount(short cardNo)
    {
        player_card_info card;
        return Cards.GetCardTable(cardNo, out card) ? card.GetPropTable((short)PLAYER_CARD_INFO.CARD_CNT) : 0;
    }

    /// <summary>
    /// Adds (or, with a negative count, takes) cards; a card whose count reaches 0 leaves the table.
    /// </summary>
    public void AddCards(short cardNo, int count)
    {
        int left = CardCount(cardNo) + count;
        if (left <= 0)
        {
            Cards.GetCardTable().Remove(cardNo);
            return;
        }
        Cards.SetCardTable(cardNo, GameServer.Props(new player_card_info(),
            (int)PLAYER_CARD_INFO.CARD_NO, cardNo, (int)PLAYER_CARD_INFO.CARD_CNT, left));
    }

    /// <summary>
    /// Whether the player holds every card of the table at its count (651).
    /// </summary>
    public bool HasCards(player_card_table_info cards)
    {
        foreach (System.Collections.Generic.KeyValuePair<short, player_card_info> card in cards.GetCardTable())
        {
            int count = card.Value.GetPropTable((short)PLAYER_CARD_INFO.CARD_CNT);
            if (count <= 0 || CardCount(card.Key) < count)
            {
                return false;
            }
        }
        return true;
    }

    public player_car_info Car(short carNo)
    {
        player_car_info car;
        return Cars.GetCarTable(carNo, out car) ? car : null;
    }
}
