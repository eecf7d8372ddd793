/*
 * Holds three settable boolean flags; the constructor sets each to false, which is also the C#
 * default for bool.
 */
using UnityEngine;

public class DeckBuildingStateParameters
{
    public DeckBuildingStateParameters()
    {
        this.HidePlaneswalkerTab = false;
        this.OpenAtDecks = false;
        this.ValidateSegments = false;
    }

    public bool HidePlaneswalkerTab { get; set; }
    public bool OpenAtDecks { get; set; }
    public bool ValidateSegments { get; set; }
}
