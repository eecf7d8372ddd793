/*
 * Shows the card pool of a booster category and forwards card detail requests to a fullscreen
 * viewer. Show makes the panel visible and rebuilds a single category view for the given category.
 * It takes the first product's first booster product, orders its card weights, looks each card up
 * in the card database and hands the resulting list to the paging view. Start wires the back
 * button and the detail event, and OnDestroy unwires both.
 */
using Lorrorio.Core.Extensions;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class UGUIBoosterInformationView : MonoBehaviour
    {
        [SerializeField]
        private DeckBuildingEventDispatcher _eventDispatcher;
        [SerializeField]
        private GameObject _categoryPrefab;
        [SerializeField]
        private Transform _root;
        [SerializeField]
        private Transform _categoryRoot;
        [SerializeField]
        private UGUICardPagingView _cardPagingView;
        [SerializeField]
        private UGUIFullscreenInventoryView _fullscreenView;
        [SerializeField]
        private Button _backButton;

        /// <summary>
        /// Replaced on every Show; OnShowDetails reads it, so detail requests always refer to the
        /// most recently shown booster.
        /// </summary>
        private List<CollectionCard> _shownCards = new List<CollectionCard>();

        private void Start()
        {
            _eventDispatcher.OnShowDetailEvent.AddListener(OnShowDetails);
            _backButton.onClick.AddListener(Hide);
            _cardPagingView.HideInformation();
            // Hiding at startup keeps the panel closed until Show is called.
            Hide();
        }

        private void OnDestroy()
        {
            // Removes the same two listeners added in Start, so the dispatcher and button stop
            // calling into this destroyed view.
            _backButton.onClick.RemoveListener(Hide);
            _eventDispatcher.OnShowDetailEvent.RemoveListener(OnShowDetails);
        }

        public void Hide()
        {
            _root.gameObject.SetActive(false);
        }

        public void Show(ProductCategory category)
        {
            _root.gameObject.SetActive(true);
            _shownCards = new List<CollectionCard>();
            // Clearing the old children first leaves exactly one category view under
            // _categoryRoot.
            _categoryRoot.DestroyAllChildrenImmediate();
            var categoryObject = Instantiate(_categoryPrefab);
            categoryObject.transform.SetParent(_categoryRoot, false);
            (categoryObject.transform as RectTransform).sizeDelta = Vector3.one;
            var categoryView = categoryObject.GetComponent<UGUIBoosterCategoryView>();
            categoryView.LoadContent(category);
            categoryView.HideInfo();

            var product = category.GetProducts().FirstOrDefault();
            var booster = product.GetBoosterProducts().FirstOrDefault();
            // Ascending order: weights 5, 1, 3 list their cards as 1, 3, 5, so the lowest-weight
            // cards come first.
            var weights = booster.GetCardWeights().OrderBy(w => w.Weight).ToList();
            var database = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>();
            for (int i = 0; i < weights.Count; i++)
            {
                var entity = database.GetCard(weights[i].CardId);
                var cardInfo = new CardInfo();
                var collectionCard = new CollectionCard(entity, cardInfo);
                _shownCards.Add(collectionCard);
            }
            _cardPagingView.Show(_shownCards, true);
        }

        private void OnShowDetails(CollectionCard card)
        {
            // FocusedIndex is the position of the first shown card with the same entity Id; for
            // shown IDs [A, B, C] and card B it is 1, and -1 if no match.
            ApplicationContextProxy.ApplicationEventDispatcher.ParameterObject = new CardFullscreenParameters { CardIDs = _shownCards.Select(c => c.Entity.Id).ToList(), FocusedIndex = _shownCards.FindIndex(c => c.Entity.Id == card.Entity.Id) };
            // The parameter object is set before the event fires so the fullscreen handler can
            // read it.
            ApplicationContextProxy.ApplicationEventDispatcher.TriggerEvent(ApplicationEvents.ShowCardFullscreen);
        }
    }
}
