/*
 * Drives the starter pack screen. It fetches the starter pack product, fills and shows the bundle
 * view, and runs the product transaction when the purchase button is pressed. A successful
 * purchase reports analytics, marks the profile, raises vault events and closes the state; a
 * failed one is only reported.
 */
using System.Collections;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.View;
using UnityEngine;

public class StarterPackController : MonoBehaviour
{
	[SerializeField] private GenericStateEventDispatcher _genericEventDispatcher;
	[SerializeField] private UpgradeVaultEventDispatcher _upgradeVaultEventDispatcher;

	[SerializeField] private UGUIStarterPackView _starterView;
	[SerializeField] private LoadingIndicator _loadingView;

	private bool _starterPackBought;
	private Product _product;

	public void InitializeView(string productId)
	{
		StartCoroutine(LoadProduct(productId));
	}

	private IEnumerator LoadProduct(string productId)
	{
		var request = ApplicationContextProxy.ServiceLocator.Get<IPurchaseService>().GetStarterPackProduct();
		yield return StartCoroutine(request);

		// Current holds the last value the request yielded, which is taken as the loaded product.
		_product = request.Current.Payload;
		_starterView.InitBundleView();
		var bundleView = _starterView.GetStarterPackBundle();
		bundleView.SetProductBundle(_product);
		bundleView.SetButtonFunction(OnBundleSelected);
	}

	private void OnBundleSelected(Product bundle)
	{
		StartCoroutine(ExecuteTransaction(bundle));
	}

	private IEnumerator ExecuteTransaction(Product bundle)
	{
		var productTransactionRepo = ApplicationContextProxy.ProductTransactionRepo;
		var productTransactionId   = productTransactionRepo.CreateProductTransaction(bundle.Id, 1, string.Empty);
		// Polls once per frame until the repository reports the single-quantity transaction
		// finished.
		while (!productTransactionRepo.IsProductTransactionCompleted(productTransactionId))
		{
			yield return null;
		}

		var success = productTransactionRepo.IsProductTransactionSuccessful(productTransactionId);
		if (success)
		{
			// The box-product event is raised only when the bundle contains boosters.
			if (bundle.GetBoosterQuantity() > 0)
			{
				_upgradeVaultEventDispatcher.OnPurchaseBoxProductEvent.Invoke(bundle.Id);
			}
			MixpanelManager.Instance.TrackPurchaseCustomPack(bundle.Id, true, bundle.SoftCurrencyReward, bundle.HardCurrencyReward, bundle.RevenuePrice);
			ApplicationContextProxy.UserProfile.SetPurchasedStarterPack(true);
			_upgradeVaultEventDispatcher.TriggerEvent(UpgradeVaultEvents.OnStarterPackBought);
			// Closing comes last, after the profile flag and the bought event, and only on
			// success, so a failed purchase leaves the screen open.
			OnCloseStarterPack();
		}
		else
		{
			MixpanelManager.Instance.TrackPurchaseCustomPack(bundle.Id, false, bundle.SoftCurrencyReward, bundle.HardCurrencyReward, bundle.RevenuePrice);
		}
	}

	public void OnCloseStarterPack()
	{
		_genericEventDispatcher.TriggerEvent(GenericStateEvents.Close);
	}

	private void OnDestroy()
	{
	}
}
