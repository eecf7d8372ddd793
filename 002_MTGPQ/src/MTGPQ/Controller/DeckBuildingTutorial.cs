// The deck edit's tutorial (its popups are not written): it starts when the deck is first edited and is completed once the player
// opens the collection's panel, which the player's tutorials keep.
using UnityEngine;

namespace MTGPQ.Controller
{
    public class DeckBuildingTutorial : MonoBehaviour
    {
        public bool Started { get; private set; }

        public void DeckBuildingTutorialStart()
        {
            Started = true;
        }

        public void OnCollectionPanelClicked()
        {
            ApplicationContextProxy.UserProfile.Tutorials.CompletedDeckBuildingFTUE = true;
            ApplicationContextProxy.UserProfile.ModifiedTutorial = true;
        }
    }
}
