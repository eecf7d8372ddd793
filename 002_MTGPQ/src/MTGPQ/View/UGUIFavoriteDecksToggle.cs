/*
 * Slides the favorite deck list between two vertical offsets and turns an arrow between 180 and 0
 * degrees when the toggle button is clicked. The toggle runs as a coroutine that holds the "Toggle
 * Favorite Decks" input lock during the animation and releases it one frame after the final snap.
 * A favorite deck being added or removed reopens the list if it is hidden. The whole object
 * follows the list view's tabs: it is active on decks and inactive on planeswalkers.
 */
using Lorrorio.Core;
using Lorrorio.Tween;
using MTGPQ.Events;
using Solmevio.UGUI;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class UGUIFavoriteDecksToggle : MonoBehaviour
    {
        [Header("Toggle Favorite Decks")]

        [SerializeField]
        private DeckAndPlaneswalkerListView m_pDeckAndPlaneswalkerListView;

        [SerializeField]
        private RectTransform m_pDeckListRectTransform;

        [SerializeField]
        private RectTransform m_pArrowRectTransform;

        [SerializeField]
        private Button m_pToggleDecksButton;

        [Header("Dispatchers")]

        [SerializeField]
        private DeckBuildingEventDispatcher m_pDeckBuildingEventDispatcher;

        [Header("Animation")]

        [SerializeField]
        private float HideDecksOffsetMinY = -140;

        [SerializeField]
        private float ShowDecksOffsetMinY = -485;

        /// <summary>
        /// Arrow rotation for the hidden state; ShowDecksQuaternion is no rotation.
        /// </summary>
        private readonly Quaternion HideDecksQuaternion = Quaternion.Euler(0, 0, 180);

        private readonly Quaternion ShowDecksQuaternion = Quaternion.Euler(0, 0, 0);

        /// <summary>
        /// Starts true to match the shown layout. It flips at the start of each toggle, before the
        /// animation runs.
        /// </summary>
        private bool m_bShowDecks = true;
        
        protected virtual void Awake()
        {
            if (m_pToggleDecksButton != null)
            {
                m_pToggleDecksButton.onClick.AddListener(ToggleFavoriteDecks);
            }

            m_pDeckBuildingEventDispatcher.OnAddingFavoriteDeck.AddListener(ShowFavoriteDeck);
            m_pDeckBuildingEventDispatcher.OnRemovingFavoriteDeck.AddListener(ShowFavoriteDeck);

            m_pDeckAndPlaneswalkerListView.OnShowPlaneswalkers.AddListener(Hide);
            m_pDeckAndPlaneswalkerListView.OnShowDecks.AddListener(Show);
        }
        
        /// <summary>
        /// Toggles only when the list is hidden, so an add or remove never closes it.
        /// </summary>
        private void ShowFavoriteDeck()
        {
            if (!m_bShowDecks)
                ToggleFavoriteDecks();
        }

        private void OnDestroy()
        {
            Destroy();
        }

        /// <summary>
        /// Virtual so that a subclass can extend the cleanup. It removes every listener that Awake
        /// added.
        /// </summary>
        protected virtual void Destroy()
        {
            if (m_pToggleDecksButton != null)
            {
                m_pToggleDecksButton.onClick.RemoveListener(ToggleFavoriteDecks);
            }

            m_pDeckBuildingEventDispatcher.OnAddingFavoriteDeck.RemoveListener(ShowFavoriteDeck);
            m_pDeckBuildingEventDispatcher.OnRemovingFavoriteDeck.RemoveListener(ShowFavoriteDeck);

            m_pDeckAndPlaneswalkerListView.OnShowPlaneswalkers.RemoveListener(Hide);
            m_pDeckAndPlaneswalkerListView.OnShowDecks.RemoveListener(Show);
        }

        private void Show()
        {
            gameObject.SetActive(true);
        }

        private void Hide()
        {
            gameObject.SetActive(false);
        }

        private void ToggleFavoriteDecks()
        {
            StartCoroutine(ToggleFavoriteDecksCoroutine());
        }

        private IEnumerator ToggleFavoriteDecksCoroutine()
        {
            if (!UGUIUtility.IsInputLocked("Toggle Favorite Decks"))
            {
                UGUIUtility.InputLock("Toggle Favorite Decks");
            }

            // The flag is flipped first, so the branches below animate toward the new state.
            m_bShowDecks = !m_bShowDecks;

            Vector2 vOffsetMax = m_pDeckListRectTransform.offsetMax;
            Quaternion pLocalRotation = m_pArrowRectTransform.localRotation;

            float fAnimationDuration = 0.25f;
            float fElapsedTime = 0.0f;

            // Example while showing, with the serialized defaults: at 0.125 seconds t is 0.5. That
            // gives y = Lerp(-140, -485, 0.5) = -312.5 and an arrow halfway between 180 and 0
            // degrees.
            while (fElapsedTime < fAnimationDuration)
            {
                if (m_bShowDecks)
                {
                    vOffsetMax.y = Mathf.Lerp(HideDecksOffsetMinY, ShowDecksOffsetMinY, fElapsedTime / fAnimationDuration);
                    pLocalRotation = Quaternion.Lerp(HideDecksQuaternion, ShowDecksQuaternion, fElapsedTime / fAnimationDuration);
                }
                else
                {
                    vOffsetMax.y = Mathf.Lerp(ShowDecksOffsetMinY, HideDecksOffsetMinY, fElapsedTime / fAnimationDuration);
                    pLocalRotation = Quaternion.Lerp(ShowDecksQuaternion, HideDecksQuaternion, fElapsedTime / fAnimationDuration);
                }

                m_pDeckListRectTransform.offsetMax = vOffsetMax;
                m_pArrowRectTransform.localRotation = pLocalRotation;

                yield return null;

                // Unscaled time keeps the animation running when Time.timeScale is 0. MoveTowards
                // caps elapsed time at 0.25, so the loop ends even after a long frame.
                fElapsedTime = Mathf.MoveTowards(fElapsedTime, fAnimationDuration, Time.unscaledDeltaTime);
            }

            // The last pass of the loop draws a value below t = 1, so the end state is set exactly
            // here.
            if (m_bShowDecks)
            {
                vOffsetMax.y = ShowDecksOffsetMinY;
                pLocalRotation = ShowDecksQuaternion;
            }
            else
            {
                vOffsetMax.y = HideDecksOffsetMinY;
                pLocalRotation = HideDecksQuaternion;
            }

            // Snap to Position for better or for worse.
            m_pDeckListRectTransform.offsetMax = vOffsetMax;
            m_pArrowRectTransform.localRotation = pLocalRotation;

            yield return null;

            UGUIUtility.InputUnlock("Toggle Favorite Decks");
        }
    }
}
