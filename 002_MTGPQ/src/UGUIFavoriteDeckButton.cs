/*
 * Sends the main menu a deck-building event when GoToDeckBuilding is called, with parameters that
 * hide the planeswalker tab.
 */
using UnityEngine;
using MTGPQ.Events;

public class UGUIFavoriteDeckButton : MonoBehaviour
{
    [SerializeField] private MainMenuEventDispatcher m_pMainMenuEventDispatcher = null;

    public void GoToDeckBuilding()
    {
        DeckBuildingStateParameters parameters = new DeckBuildingStateParameters();
        parameters.HidePlaneswalkerTab = true;
        // Assigned before TriggerEvent, so the parameters are in place when the event fires.
        m_pMainMenuEventDispatcher.Parameter = parameters;
        m_pMainMenuEventDispatcher.TriggerEvent(MainMenuEvents.DeckBuilding);
    }
}
