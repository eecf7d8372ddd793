using MTGPQ.Events;
using UnityEngine;

/// <summary>
/// Cette classe permet de gérer la vue de l'Anchor Menu (qui defini le style de transition principal)
/// </summary>
public class UGUIAnchorMenuView : MonoBehaviour, IMainMenuView
{
    #region SerializeField

    [SerializeField]
    private MainMenuEventDispatcher _eventDispatcher = null;

    #endregion SerializeField

    #region Methods

    /// <summary>
    /// Méthode permettant d'aller à un sous-menu avec le nom de celui-ci
    /// </summary>
    public void GoToSubMenu(string subMenuName)
    {
        // The sub-menu name is passed straight through as the event name sent to the dispatcher.
        _eventDispatcher.TriggerEvent(subMenuName);
    }

    /// <summary>
    /// Commence le jeu
    /// </summary>
    public void StartGame()
    {
        _eventDispatcher.TriggerEvent(MainMenuEvents.StartGame);
    }

    #endregion Methods
}
