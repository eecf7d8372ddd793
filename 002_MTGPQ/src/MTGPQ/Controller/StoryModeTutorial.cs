/*
 * Creates a tutorial popup from a serialized prefab, gives it localized title and text keys, and
 * asks it to show an approval popup. When the popup reports completion, two flags are set on the
 * user profile. If the view still exists when this component is destroyed, it is approved.
 */
using UnityEngine;
using MTGPQ.Service;
using MTGPQ.Controller;
using MTGPQ.View;

namespace MTGPQ.Controller
{
    public class StoryModeTutorial : MonoBehaviour
    {
        [SerializeField]
        private GameObject _tutorialPopupBFZ;

        private UGUITutorialPopupGenericView _tutorialBFZView;

        private void OnDestroy()
        {
            // The field is set only after ShowStoryModeTutorial finds the view component somewhere
            // in the created popup.
            if (_tutorialBFZView != null)
            {
                _tutorialBFZView.OnApprovalClicked();
            }
        }

        public void StoryModeTutorialStart()
        {
        }

        private void ShowStoryModeTutorial()
        {
            if (_tutorialPopupBFZ != null)
            {
                GameObject tutorialPopup = Instantiate(_tutorialPopupBFZ, Vector3.zero, Quaternion.identity) as GameObject;
                // The view is searched for in the popup's children, so the prefab does not need it
                // on its root object.
                _tutorialBFZView = tutorialPopup.GetComponentInChildren<UGUITutorialPopupGenericView>();
                if (_tutorialBFZView != null)
                {
                    _tutorialBFZView.SetTitle("Tuto_BFZ_Intro_Title", null);
                    _tutorialBFZView.SetText("Tuto_BFZ_Intro_Text", null);
                    _tutorialBFZView.HasApprovalPopup = true;

                    _tutorialBFZView.Completed.AddListener(OnBFZTutorialCompleted);
                }
            }
        }

        private void OnBFZTutorialCompleted()
        {
            // Both the tutorial completion flag and ModifiedTutorial are set, which marks the
            // profile's tutorial data as changed.
            ApplicationContextProxy.UserProfile.Tutorials.CompletedBFZStoryModeTutorial = true;
            ApplicationContextProxy.UserProfile.ModifiedTutorial = true;
        }
    }
}
