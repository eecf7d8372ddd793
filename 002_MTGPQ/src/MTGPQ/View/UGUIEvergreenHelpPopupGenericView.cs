/*
 * Shows a pooled help popup beside an evergreen keyword icon and dismisses it on the next touch or
 * left mouse press. InitializePopup fills in the title and description from the icon's
 * localization prefix, places the popup by offsets, picks the corner by the icon's side and plays
 * an intro tween. DismissPopup returns the object to the icons pool.
 */
using Lorrorio.Localization;
using Lorrorio.Tween;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View {

    public class UGUIEvergreenHelpPopupGenericView : MonoBehaviour {

        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private Text _descriptionText;
        [SerializeField]
        private Transform _popupContainer;
        [SerializeField]
        private GameObject _leftCorner;
        [SerializeField]
        private GameObject _rightCorner;
        [SerializeField]
        private TweenGroup _tweenOnInitialize;

        /// <summary>
        /// The icon that this popup was opened for. InitializePopup sets it and DismissPopup clears
        /// it.
        /// </summary>
        private UGUIEvergreenIconView _iconView;

        public void InitializePopup(UGUIEvergreenIconView iconView, Vector3 positionOffset, Vector3 rightPositionOffset, bool overrideCanvasLayer = false) {
            if (iconView != null) {
                _iconView = iconView;
                // The container is hidden while its text and position change. It is then shown
                // again at zero scale so the intro tween can grow it from nothing.
                _popupContainer.gameObject.SetActive(false);

                string locPrefix = (_iconView.IsUsingVariant ? _iconView.LocalizationAlternateKeyPrefix : _iconView.LocalizationPrefix);

                if (null != _titleText) {
                    _titleText.text = Localization.GetString(locPrefix + ("_Title")).ToUpper();
                }
                if (null != _descriptionText) {
                    _descriptionText.text = Localization.GetString(locPrefix + ("_Text"));
                }

                _popupContainer.position = _iconView.transform.position + positionOffset;

                // Icons on the right get the extra right offset on top of the base offset and show
                // the right-hand corner. Left-side icons show the left corner instead.
                if(iconView.isLeftSide == false) {
                    _popupContainer.position += rightPositionOffset;
                    _rightCorner.SetActive(true);
                    _leftCorner.SetActive(false);
                }
                else {
                    _rightCorner.SetActive(false);
                    _leftCorner.SetActive(true);
                }

                _popupContainer.localScale = Vector3.zero;
                _popupContainer.gameObject.SetActive(true);

                // If the container has a Canvas, overrideSorting is turned on so it sorts
                // independently of its parent canvas.
                if(overrideCanvasLayer == true) {
                    var canvas = _popupContainer.GetComponent<Canvas>();
                    if(canvas != null) {
                        canvas.overrideSorting = true;
                    }
                }

                if (_tweenOnInitialize) {
                    _tweenOnInitialize.PlayGroup();
                }
            }
        }

        public void DismissPopup() {
            PoolManager.Pools[Constants.kIconsPoolName].Despawn(transform);
            _popupContainer.localScale = Vector3.zero;
            if (_iconView != null) {
                _iconView = null;
            }
        }

        /// <summary>
        /// Runs every frame while the popup is active. Any touch, or holding the left mouse button,
        /// despawns it.
        /// </summary>
        private void Update() {
            if (Input.touchCount > 0 || Input.GetMouseButton(0)) {
                DismissPopup();
            }
        }
    }
}
