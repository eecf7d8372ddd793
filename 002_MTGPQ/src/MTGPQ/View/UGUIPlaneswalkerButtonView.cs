/*
 * Keeps a heal button label in step with the profile's remaining potion count and shows or hides
 * the heal button. Clicking the selection button hides the selection view.
 */
using Lorrorio.Tween;
using Lorrorio.UI;
using MTGPQ.Events;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class UGUIPlaneswalkerButtonView : MonoBehaviour
    {
        [SerializeField]
        private MainMenuEventDispatcher     _mainMenuEventDispatcher    = null;
        
        [SerializeField]
        private GameObject                  _healButton;

        [SerializeField]
        private GameObject                  _selectionView              = null;

        [SerializeField]
        private Text                        _healButtonText;

        private int                         _currentPotionCount         = 0;

        /// <summary>
        /// Polls every frame and rewrites the label only when the count differs from the cached
        /// one. The cache starts at 0, so a count of 0 is not written until UpdatePotionCount is
        /// called directly.
        /// </summary>
        private void Update()
        {
            if(_currentPotionCount != ApplicationContextProxy.UserProfile.PotionsRemaining)
            {
                UpdatePotionCount();
            }
        }

        public void SetHealButtonActive(bool isActive)
        {
            _healButton.SetActive(isActive);
        }

        public void UpdatePotionCount()
        {
            _currentPotionCount = ApplicationContextProxy.UserProfile.PotionsRemaining;

            if(_healButtonText != null)
            {
                // For 3 potions the label reads "x3".
                _healButtonText.text = string.Format("x{0}", ApplicationContextProxy.UserProfile.PotionsRemaining);
            }
        }

        public void OnHealClick()
        {
            Debug.LogErrorFormat("This does nothing right now... FIX ME!!!! [SAM]");
        }

        public void OnSelectionClick()
        {
            _selectionView.gameObject.SetActive(false);
        }
    }
}
