using Lorrorio.GST;
using Lorrorio.IAP;
using Lorrorio.Localization;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Service.Generic;
using System.Collections.Generic;
using UnityEngine;
using System;

public class ProcessProductTransactionState : PresentationStateImplementation {
	#region Fields

	[SerializeField]
	private PresentationHostComponent _genericServiceRequestPresentation;

	[SerializeField]
	private PresentationHostComponent _genericBackendServiceRequestPresentation;
	[SerializeField]
	private PresentationHostComponent _loadProfilePresentation;
	[SerializeField]
	private PresentationHostComponent _genericPopupPresentation;
	[SerializeField]
	private PresentationHostComponent _confirmationPopupPresentation;
	[SerializeField]
	private PresentationHostComponent _showcasePopupPresentation;

	#endregion

	#region Methods

	public override IEnumerator<FlowExecutionStatus> Resolve() {
		var status = new FlowExecutionStatus();
		while (true) {
			yield return status.SetReady();

			var productTransactionRepo = ApplicationContextProxy.ProductTransactionRepo;

			ProductTransaction productTransaction;
			while (productTransactionRepo.GetNextPendingProductTransaction(out productTransaction)) {
				var product = productTransaction.Product;
				int iProductTransactionQuantity = productTransaction.Quantity;

				// Load the product model if it does not already exist.
				if (product == null) {
					var getProduct = NetworkPurchaseService.GetProductById(productTransaction.ProductId);
					while (getProduct.MoveNext()) {
						yield return status.SetWaitFrame();
					}
					product = getProduct.Current.Payload;
				}

				if (product.IsIAP) {
					var profileRequestFactory = ServiceRequestFactory.CreateFactory(ProfileService.LoadProfile);
					var profileRun = RunSubPresentation.Create(_genericBackendServiceRequestPresentation)
							.AddParameter("RequestFactory", profileRequestFactory)
							.AddParameter("Text", Localization.GetString("Service_Profile_Retrieve"))
							.Run("GenericBackendServiceRequestState");
					yield return status.SetWait(profileRun);
					var profileServiceRequestStatus = profileRun.Current.GetData<ServiceRequestStatus>("ServiceRequestStatus");
					if (profileServiceRequestStatus.State == ServiceRequestStatusState.Error) {
						productTransaction.SetCompleted(profileServiceRequestStatus);
						yield return status.SetBreak();
						continue;
					}
				}

				if (!product.IsIAP && product.XpReward == 0 && (product.SoftCurrencyPrice > 0 || product.HardCurrencyPrice > 0 || product.EliteCurrencyPrice > 0)) {
					// Confirm normal currency purchases
					string productName = product.Name;
					if (!product.IsSpecialPack) {
						if (product.IsDeck) {
							productName = "General_Deck_Custom";
						}
						else if (product.PlaneswalkerIds != null && product.PlaneswalkerIds.Count > 0) {
							var planeswalker = ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>().GetPlaneswalker(product.PlaneswalkerIds[0]);
							if (planeswalker != null) {
								productName = planeswalker.GetComponent<PlaneswalkerData>().Name;
							}
						}
					}
					var confirmRun = RunSubPresentation.Create(_confirmationPopupPresentation)
						.AddParameter("Title", Localization.GetString("General_Confirmation_Title"))
						.AddParameter("Desc", string.Format(Localization.GetString("General_Confirmation_Text"), product.LocalizedName))
						.AddParameter("Cost", product.EliteCurrencyPrice > 0 ? product.EliteCurrencyPrice : product.HardCurrencyPrice > 0 ? product.HardCurrencyPrice : product.SoftCurrencyPrice)
						.AddParameter("Currency", product.EliteCurrencyPrice > 0 ? CurrencyType.Elite : product.HardCurrencyPrice > 0 ? CurrencyType.Hard : CurrencyType.Soft)
						.Run("ConfirmationPopupState");
					yield return status.SetWait(confirmRun);
					// Proceed or cancel
					string activeTarget = _confirmationPopupPresentation.Presentation.ActiveTargetName;
					if (activeTarget != MTGPQ.Events.ConfirmationPopupEvents.Confirm.ToString()) {
						productTransaction.SetCompleted(ServiceRequestStatus.UserCanceld);
						continue;
					}
				}

				MixpanelManager.Instance.TrackPrePurchase(productTransaction.Id, product);

				var requestFactory = ServiceRequestFactory.CreateFactory(() => NetworkPurchaseService.PurchaseProduct(product, productTransaction.Id, productTransaction.Quantity, productTransaction.PlaneswalkerId));
				var run = RunSubPresentation.Create(_genericBackendServiceRequestPresentation)
					.AddParameter("RequestFactory", requestFactory)
					.AddParameter("Text", product.XpReward > 0 ? Localization.GetString("Service_Purchase_PurchaseExperience") : Localization.GetString("Service_Purchase_PurchaseProduct"))
					.AddParameter("AllowCancelOnError", true)
					.Run("GenericBackendServiceRequestState");
				yield return status.SetWait(run);

				var serviceRequestStatus = run.Current.GetData<ServiceRequestStatus>("ServiceRequestStatus");
				var eState = serviceRequestStatus.State;

				string sReceipt1 = string.Empty;
				string sReceipt2 = string.Empty;

				if (eState == ServiceRequestStatusState.Error && serviceRequestStatus.Error.StatusCode == 409) {
                    productTransaction.SetCompleted(ServiceRequestStatus.Success);
					var profileRequestFactory = ServiceRequestFactory.CreateFactory(ProfileService.LoadProfile);
					var profileRun = RunSubPresentation.Create(_genericBackendServiceRequestPresentation)
							.AddParameter("RequestFactory", profileRequestFactory)
							.AddParameter("Text", Localization.GetString("Service_Profile_Retrieve"))
							.Run("GenericBackendServiceRequestState");
					yield return status.SetWait(profileRun);
					// 1. If profile loads sucessfully do nothing, go back to main menu
					// 2. If it fails and we lose route to profile service, user has to reopen app. So again do nothing.
					// 3. If it fails because he has a bad profile and we need to recover profile, we end up in state "CloudIntroducedPlayer"
				}
				else if (eState == ServiceRequestStatusState.Success) {
					var purchaseInfo = serviceRequestStatus.Payload as PurchaseInfo;
                    if (purchaseInfo != null || (Application.platform == RuntimePlatform.Android && product.IsIAP)) {
						
						if (Application.platform == RuntimePlatform.IPhonePlayer) {
							ApplicationContextProxy.ApplePurchases.Initialize();
							var applePurchaseInfo = purchaseInfo as ApplePurchaseInfo;
							if (applePurchaseInfo != null) {
								ApplicationContextProxy.ApplePurchases.AddPurchase(applePurchaseInfo.Sku, applePurchaseInfo.Receipt);
								ApplicationContextProxy.ApplePurchases.Save();

								sReceipt1 = applePurchaseInfo.Receipt;
								sReceipt2 = applePurchaseInfo.TransactionId;

								MixpanelManager.Instance.TrackPurchaseIAPAppleTransaction(product, applePurchaseInfo.Sku, applePurchaseInfo.Receipt, applePurchaseInfo.TransactionId);
							}
						} else if (Application.platform == RuntimePlatform.Android) {
							var googlePurchaseInfo = purchaseInfo as GooglePurchaseInfo;
							if (googlePurchaseInfo != null) {
								sReceipt1 = googlePurchaseInfo.OriginalJson;
								sReceipt2 = googlePurchaseInfo.Signature;

								MixpanelManager.Instance.TrackPurchaseIAPGoogleTransaction(product, googlePurchaseInfo.Sku, googlePurchaseInfo.OriginalJson, googlePurchaseInfo.Signature);
							}
						} else if (Application.platform == RuntimePlatform.WindowsEditor) {
							sReceipt1 = "Editor Receipt 1";
							sReceipt2 = "Editor Receipt 2";

							MixpanelManager.Instance.TrackPurchaseIAPEditorTransaction(product, purchaseInfo.Sku, "receipt", "123");
						}

						var requestValidationFactory = ServiceRequestFactory.CreateFactory(() => NetworkPurchaseService.ValidatePurchase(product, purchaseInfo, false, productTransaction.Id));
						var runValidate = RunSubPresentation.Create(_genericBackendServiceRequestPresentation)
								.AddParameter("RequestFactory", requestValidationFactory)
								.AddParameter("Text", Localization.GetString("Service_Purchase_Validation"))
								.AddParameter("AllowCancelOnError", true)
								.AddParameter("AllowRetry", false)
								.AddParameter("Title", "Purchase_Product_Canceled_Title")
								.AddParameter("TreatErrorAsSuccess", 409)
								.Run("GenericBackendServiceRequestState");
						yield return status.SetWait(runValidate);

						var serviceValidateRequestStatus = runValidate.Current.GetData<ServiceRequestStatus>("ServiceRequestStatus");

						MixpanelManager.Instance.TrackPurchaseIAP(product.Sku, product.HardCurrencyReward, serviceValidateRequestStatus.State == ServiceRequestStatusState.Success, product.RevenuePrice);

						if (product.IsSpecialPack) {
							MixpanelManager.Instance.TrackPurchaseCustomPack(product.Sku, serviceValidateRequestStatus.State == ServiceRequestStatusState.Success, product.SoftCurrencyReward, product.HardCurrencyReward, product.EliteCurrencyReward, product.RevenuePrice);
						}

						if (Application.platform == RuntimePlatform.IPhonePlayer) {
							ApplicationContextProxy.ApplePurchases.Save();
						}

						if (serviceValidateRequestStatus.State == ServiceRequestStatusState.Error && serviceValidateRequestStatus.Error.StatusCode == 409) {
							// It was already validated, so we reload the profile to get all the proper rewards.
		                    productTransaction.SetCompleted(ServiceRequestStatus.Success);
							var profileRequestFactory = ServiceRequestFactory.CreateFactory(ProfileService.LoadProfile);
							var profileRun = RunSubPresentation.Create(_genericBackendServiceRequestPresentation)
									.AddParameter("RequestFactory", profileRequestFactory)
									.AddParameter("Text", Localization.GetString("Service_Profile_Retrieve"))
									.Run("GenericBackendServiceRequestState");
							yield return status.SetWait(profileRun);
						}
						else {
							productTransaction.SetCompleted(serviceValidateRequestStatus);
							// Iap flow dealing with restore purchases
							if (serviceValidateRequestStatus.State == ServiceRequestStatusState.Success) {
								var pResult = serviceValidateRequestStatus.Payload as PurchaseResult;
								if (pResult.Result == ResultStatus.AlreadyOwned) {
									var restoreFeedback = RunSubPresentation.Create(ApplicationContextProxy.GenericPopupPresentation)
										.AddParameter("Layout", "ErrorRetry")
										.AddParameter("Title", Localization.GetString("Purchase_Restored_Title"))
										.AddParameter("Desc", Localization.GetString("Purchase_Restored_Text"))
										.AddParameter("Button0", Localization.GetString("General_OkButton"))
										.Run("GenericPopupState");
									yield return status.SetWait(restoreFeedback);
								}
							}
						}
					}
					else {
						// Normal flow
						productTransaction.SetCompleted(serviceRequestStatus);
						var currency = CurrencyType.Soft;
						var amount = product.EliteCurrencyPrice > 0 ? product.EliteCurrencyPrice : product.HardCurrencyPrice > 0 ? product.HardCurrencyPrice : product.SoftCurrencyPrice;
						currency = product.EliteCurrencyPrice > 0 ? CurrencyType.Elite : product.HardCurrencyPrice > 0 ? CurrencyType.Hard : CurrencyType.Soft;
						//hack, the XPReward of buying Experience is other than 0
						// but is actually the amount of exp automatically awarded
						// this is why the XP Reward should be 0 here
						if (product.XpReward >= 0)
						{
							amount *= iProductTransactionQuantity;
							Debug.Log("Changed amount of currency for EXP buy: " + amount);
						}

						MixpanelManager.Instance.TrackPurchaseCurrencyTransaction(product, currency, amount);
					}
				}
				else if (eState == ServiceRequestStatusState.UserCanceled) {
					productTransaction.SetCompleted(serviceRequestStatus);
					// If the status is User Cancelled it means it has only happened while getting the Price or purchasing an IAP. In both case we display an error message
					var canceledError = RunSubPresentation.Create(_genericPopupPresentation)
						.AddParameter("Layout", "InfoPopup")
						.AddParameter("Title", Localization.GetString("Purchase_Product_Canceled_Title").ToUpper())
#if UNITY_IOS
						.AddParameter("Desc", Localization.GetString("Transaction_Canceled_Use_Restore_Settings_Description"))
#elif UNITY_ANDROID
						.AddParameter("Desc", Localization.GetString("Transaction_Canceled_Use_Restore_Play_Store_Description"))
#else
						.AddParameter("Desc", Localization.GetString("Transaction_Canceled_Use_Restore_Description"))
#endif
						.Run("GenericPopupState");
					yield return status.SetWait(canceledError);

				}
				else {
					productTransaction.SetCompleted(serviceRequestStatus);
				}

				// Track the final state of the purchase
				MixpanelManager.Instance.TrackPurchaseState(productTransaction.Id, sReceipt1 , sReceipt2, product, eState.ToString());
			}

			// Update al notifications after buying:
			var mainMenu = GameObject.FindObjectOfType<UGUIMainMenuView>();
			if (mainMenu != null) {
				mainMenu.UpdateNotifications();
			}

			yield return status.SetBreak();
		}
	}

    public override IEnumerator<FlowExecutionStatus> CheckTransition() {
		var status = new FlowExecutionStatus();
		var relativeTarget = new RelativeTarget();
		while (true) {
			yield return status.SetReady();

			relativeTarget.SetPath(false, Presentation.StatesGuid, "..");
			yield return status.SetReturn(relativeTarget);

			yield return status.SetBreak();
		}
	}

	#endregion
}
