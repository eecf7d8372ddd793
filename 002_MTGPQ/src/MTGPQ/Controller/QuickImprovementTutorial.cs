// The deck building screen's first tutorial (its popups are not written): it starts on the deck's quick improvement and is completed
// once the improved deck is saved, which the player's tutorials keep.
using UnityEngine;

namespace MTGPQ.Controller
{
    public class QuickImprovementTutorial : MonoBehaviour
    {
        public DeckBuildingController DeckController { get; set; }

        public bool Started { get; private set; }
        public bool QuickImprovementClicked { get; private set; }

        public void QuickImprovementTutorialStart()
        {
            Started = true;
        }

        public void OnQuickImprovementClicked()
        {
            QuickImprovementClicked = true;
        }

        public void OnQuickImprovementDone()
        {
            ApplicationContextProxy.UserProfile.Tutorials.CompletedMenuTutorialFTUE = true;
            ApplicationContextProxy.UserProfile.ModifiedTutorial = true;
        }
    }
}
