/*
 * Lays out a purchasable bundle as a row of item views joined by plus separators, and wires the
 * purchase button to pass that bundle to a caller-supplied action. SetProductBundle places items
 * in this order: planeswalkers, one booster stack, unique cards, soft currency, then hard
 * currency. A counter of items placed so far decides whether a separator goes before the next one.
 */
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
	public class UGUIStarterPackBundleView : MonoBehaviour
	{
		private Product _productBundle;

		[SerializeField] private Text _nameLabel;
		[SerializeField] private Text _priceLabel;
		[SerializeField] private Button _purchaseButton;
		[SerializeField] private RectTransform _listRoot;
		[SerializeField] private RectTransform _cardListRoot;
		[SerializeField] private GameObject _planeswalkerPrefab;
		[SerializeField] private GameObject _uniqueCardPrefab;
		[SerializeField] private GameObject _currencyPrefab;
		[SerializeField] private GameObject _boosterPrefab;
		[SerializeField] private GameObject _plusPrefab;

		public Product ProductBundle
		{
			get { return _productBundle; }
		}

		/// <summary>
		/// Valid only after SetProductBundle has stored a bundle.
		/// </summary>
		public string BundleId
		{
			get { return _productBundle.Id; }
		}

		/// <summary>
		/// Clears runtime listeners before SetButtonFunction adds its own.
		/// </summary>
		private void Awake()
		{
			_purchaseButton.onClick.RemoveAllListeners();
		}

		public void SetProductBundle(Product bundle)
		{
			_productBundle       = bundle;
			var superposedPlanes = 0;
			_priceLabel.text = _productBundle.FormattedPrice;
			_nameLabel.text  = _productBundle.Name;

			for (var i = 0; i < bundle.PlaneswalkerIds.Count; i++)
			{
				// Two planeswalkers and soft currency give: planeswalker, plus, planeswalker,
				// plus, currency.
				AddItemSeparator(superposedPlanes);
				var item = Instantiate(_planeswalkerPrefab);
				item.transform.SetParent(_listRoot, false);
				var itemView = item.GetComponent<UGUIStarterPackPlaneswalkerView>();
				// The coroutine runs on the item's own view rather than on this bundle view.
				itemView.StartCoroutine(itemView.Initialize(bundle, i));

				superposedPlanes++;
			}

			if (bundle.HaveRewardType(RewardType.ClaimableReward) || bundle.HaveRewardType(RewardType.BoxProduct))
			{
				AddItemSeparator(superposedPlanes);
				var item     = Instantiate(_boosterPrefab);
				item.transform.SetParent(_listRoot, false);
				var itemView = item.GetComponent<UGUIStarterPackBoosterView>();
				itemView.Initialize(bundle);

				superposedPlanes++;
			}

			// Each unique card view goes under the separate card list root with no separator of
			// its own; the whole group gets one separator below, if the bundle has a unique-card
			// reward.
			for (var i = 0; i < bundle.GetUniqueCards().Count; i++)
			{
				var item = Instantiate(_uniqueCardPrefab);
				item.transform.SetParent(_cardListRoot, false);
				var itemView = item.GetComponent<UGUIStarterPackCardView>();
				itemView.StartCoroutine(itemView.Initialize(bundle, i));
				
			}

			if (bundle.HaveRewardType(RewardType.UniqueCard))
			{
				AddItemSeparator(superposedPlanes);
				// Moves the card list to the end of its parent's child order, so it follows what
				// was placed before it.
				_cardListRoot.SetAsLastSibling();
				superposedPlanes++;
			}

			if (bundle.HaveRewardType(RewardType.CurrencySoft))
			{
				AddItemSeparator(superposedPlanes);
				var item     = Instantiate(_currencyPrefab);
				item.transform.SetParent(_listRoot, false);
				var itemView = item.GetComponent<UGUIStarterPackCurrencyView>();
				itemView.Initialize(bundle, true);

				superposedPlanes++;
			}

			if (bundle.HaveRewardType(RewardType.CurrencyHard))
			{
				AddItemSeparator(superposedPlanes);
				var item     = Instantiate(_currencyPrefab);
				item.transform.SetParent(_listRoot, false);
				var itemView = item.GetComponent<UGUIStarterPackCurrencyView>();
				itemView.Initialize(bundle, false);

				superposedPlanes++;
			}
		}

		private void AddItemSeparator(int count)
		{
			if (count > 0)
			{
				var separator = Instantiate(_plusPrefab);
				separator.transform.SetParent(_listRoot, false);
			}
		}

		public void SetButtonFunction(UnityEngine.Events.UnityAction<Product> action)
		{
			_purchaseButton.onClick.RemoveAllListeners();
			// The lambda reads _productBundle at click time, so it passes whichever bundle was set
			// most recently.
			_purchaseButton.onClick.AddListener(() => { action.Invoke(_productBundle); });
		}
	}
}
