/*
 * Settable container that groups starting currencies, a list of booster definitions and a list of
 * decks, with no behavior.
 */
using MTGPQ.Data;
using System.Collections.Generic;

public class BoosterOpeningParameters
{
    public BoosterOpeningParameters()
    {
    }

    public CurrencyInfo InitialCurrencies { get; set; }
    public List<BoosterOpeningDefinition> Boosters { get; set; }
    public List<DeckInfo> DeckSnaphot { get; set; }
}
