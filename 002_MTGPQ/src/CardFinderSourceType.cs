// Where the card finder looks for a card: the vault's boosters, the events, the promotions, the story mode
// (the order of the game configuration "card_finder_priority" is a list of these values)
public enum CardFinderSourceType
{
    Booster,
    Event,
    Promo,
    Story,
}
