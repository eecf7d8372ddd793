/*
 * Handles in-app and in-game purchases and turns backend replies into purchase results.
 * PurchaseProduct buys through the platform store plugin when a product has a SKU, and through the
 * backend's StoreBuy call otherwise. ValidatePurchase then checks the receipt with the backend, in
 * a separate branch for the store host, iOS, Android and the editor. FinishSuccessPurchase applies
 * the returned profile and inventory and adds up currency rewards. Each coroutine keeps yielding
 * one status object while it is active; promise and plugin callbacks replace that object, so
 * callers must keep stepping until a non-active status appears. On Android, pending purchases are
 * saved to a JSON file so an interrupted purchase can be validated on a later call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;
using Magic.Backend;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.GST;
using Lorrorio.IAP;
using Lorrorio.Unity.BuildTools;
using MTGPQ.Model;
using MTGPQ.Data;
using MTGPQ.Utilities;
using MTGPQ.Service.Generic;

namespace MTGPQ.Service
{
	/// <summary>
	/// The FakeReceipt and FakeData parameters are read only by the editor branch of
	/// ValidatePurchase, and only when local testing is enabled for this type.
	/// </summary>
	[LocalTestSupported]
	[LocalTestParamString("FakeReceipt", "The fake receipt to simulate purchases in Editor")]
	[LocalTestParamString("FakeData", "Data to purchase in Google. When empty, uses Apple instead.")]
	public class NetworkPurchaseService : BasePurchaseService, IPurchaseService
	{
		#region Helpers
        /// <summary>
        /// Holds a JSON list of GooglePurchaseInfo that ValidatePurchase reads, appends to and
        /// prunes; the file persists across app sessions.
        /// </summary>
        private static string GetAndroidTransactionPath()
        {
            return Path.Combine (Application.persistentDataPath, "googletransaction.bytes");
        }
		#endregion

		#region Public Methods
		/// <summary>
		/// Attempt to purchase a product using either the IAB or the Store. This method attempts to make that distinction
		/// based upon the SKU of the product.
		/// </summary>
		/// <returns>The product.</returns>
		/// <param name="product">Product.</param>
		/// <param name="transactionId">Transaction identifier.</param>
		/// <param name="quantity">Quantity.</param>
		/// <param name="planeswalkerId">Planeswalker identifier.</param>
		public static IEnumerator<IServiceRequestStatus> PurchaseProduct( Product product, string transactionId, int quantity = 1, string planeswalkerId = "" )
		{
			// The lambdas below capture this local and replace it when they run, which is how the
			// polling loops see the result.
			ServiceRequestStatus status = ServiceRequestStatus.Active;
			// This is a static flag shared with the store callback; it is cleared so that a value
			// left by an earlier purchase cannot end the wait below early.
			ReturnedFromPurchase = false;

			// Determine the path to take for the purchase based upon the product. When the product has a SKU,
			// the purchase is through the Store (using the IAB plugin). In all other cases, an alternative
			// purchase system is used.
			if ( !string.IsNullOrEmpty( product.Sku ))
			{
				// If the given SKU is restricted and can't be purchased
				bool bIsRestricted = false;
				{
					// If the restriction data or its Iap list is missing, the SKU is treated as
					// unrestricted.
					PlayerRestrictionData restrictionData = ApplicationContextProxy.UserProfile.GetRestrictionData();
					if ( null != restrictionData && null != restrictionData.Iap && restrictionData.Iap.Contains( product.Sku ))
					{
						bIsRestricted = true;
					}
				}
				
				if ( bIsRestricted )
				{
					// The error carries a localization key, not display text.
					status = ServiceRequestStatus.CreateError( "Purchase_Restricted_Text" );
					yield return status;
					yield break;
				}
				
				// Attempt to initialize HGST/IAP services.
				PurchaseService.Instance.Initialize( resultStatus => 
				{
    				if (resultStatus == ResultStatus.Success)
    					status = ServiceRequestStatus.Success;
    				else
    					status = ServiceRequestStatus.CreateError( "Service_Purchase_PurchaseProductError" ); 
				});
				
				// This waits for the Initialize callback; either branch of that callback leaves
				// the status non-active.
				while ( status.IsActive )
				{
					yield return status;
				}
				
				if ( status.State == ServiceRequestStatusState.Error ) 
				{
					yield return status;
					yield break;
				}
				
				// Purchase IAP product
				status = ServiceRequestStatus.Active;

				// When the build uses a store host id, the platform store purchase is skipped
				// entirely and success is reported with a PurchaseInfo that holds only the SKU;
				// ValidatePurchase later gets the receipt from that host.
				bool bSkipStorePurchase = false;
				// If it's google but the app comes from RenrenorStore
				if ( BuildInfo.UseStoreHostId )
				{
					bSkipStorePurchase = true;
				}


				if( bSkipStorePurchase )
				{
					status = ServiceRequestStatus.CreateSuccess( new PurchaseInfo()
					{
						Sku = product.Sku
					} );
					ReturnedFromPurchase = true;
				}
				else
				{
					// This stays empty unless a plan product is bought while a VIP plan of a
					// different type is active; in that case it holds the current plan's SKU and
					// is passed as the last argument to Purchase.
					string newSku = string.Empty;
					if( product.IsPlanProduct() && ApplicationContextProxy.UserProfile.Vip.IsActive() )
					{
						VipPlan newPlan = product.GetVipPlanReward();
						VipPlan currentPlan = ApplicationContextProxy.UserProfile.Vip.GetVipPlan();
						if( newPlan.GetVipType() != currentPlan.GetVipType() )
						{
							newSku = currentPlan.GetProductEntity().GetComponent<ProductIAPCostData>().Sku;
						}
					}

					PurchaseService
						.Instance
						.Purchase(
							product.Sku, 
							( resultStatus, info ) => {
								// AlreadyOwned is mapped to success with the returned info, just
								// like Success. Any other result becomes the generic purchase
								// error.
								switch ( resultStatus )				
								{
									case ResultStatus.Success:			status = ServiceRequestStatus.CreateSuccess( info );		break;
									case ResultStatus.UserCancelled:	status = ServiceRequestStatus.CreateUserCanceled();			break;
									case ResultStatus.AlreadyOwned: 	status = ServiceRequestStatus.CreateSuccess( info );		break;
									default:							status = ServiceRequestStatus.CreateError( "Service_Purchase_PurchaseProductError" ); break;
								}
								ReturnedFromPurchase = true;
							},
							string.Empty,
							newSku );
				}

				// The loop ends once the callback has replaced the status or has set the shared
				// flag. The skip path has already done both before reaching here.
				while ( status.IsActive && !ReturnedFromPurchase )
				{
					yield return status;
				}

				if(status.IsActive)
				{
					yield return status;
				}

				// Both cancel and error stop the coroutine here, without a success status.
				if ( status.State == ServiceRequestStatusState.Error || status.State == ServiceRequestStatusState.UserCanceled )
				{
					yield return status;
					yield break;
				}

				// If the purchase is successful, we always want to yield the return after the transaction to give clients a chance
				// to display their own view of the user to buy a product according to their own particular needs.
				if ( ReturnedFromPurchase && status.IsActive )
				{
					yield return status;
					yield break;
				}

				// On success the status carries the PurchaseInfo from the plugin callback, or the
				// SKU-only one from the skip path.
				yield return status;
			}
			else
			{
				// Purchase product from store
				status = ServiceRequestStatus.Active;
				
				// Products without a SKU are bought through the backend, using the caller's
				// transaction id, quantity and planeswalker id.
				Backend.ServerPromise<MagicContext> promise = ApplicationContextProxy.Backend.StoreBuy(product.Id, transactionId, quantity, planeswalkerId, product.IsSpecialPack );
	            promise.AddFulfilled((payload) =>
	            {
					// The profile and inventory are updated before the status turns successful, so
					// a caller that sees success already has the new inventory.
					PurchaseResult res = FinishSuccessPurchase( payload, product );
	                status = ServiceRequestStatus.CreateSuccess( res );
					TrackSuccessPurchase(product);
	            });
	            promise.AddFailed((reason) =>
	            {
					Debug.LogWarning(reason);
	                status = ServiceRequestStatus.CreateError( reason );
					
					// A 409 with the message "Already processed" means the backend had already
					// handled this transaction. Retries are turned off and the purchase is tracked
					// as a success, but the status returned is still the error.
					if(reason.StatusCode == 409 && reason.StatusMessage == "Already processed")
					{
						GenericServiceRequestModel.AllowRetry = false;
						TrackSuccessPurchase(product);
						MixpanelManager.Instance.TrackPurchaseState(transactionId, string.Empty, string.Empty, product, "Success", null);
					}
					else
					{
						MixpanelManager.Instance.TrackPurchaseState(transactionId, string.Empty, string.Empty, product, "Error", string.Format("Message:{0};Status:{1};Code:{2}", reason.ClientErrorMessage, reason.StatusMessage, reason.StatusCode));
					}

	            });
	            // This polls until one of the promise callbacks has replaced the Active status.
	            while (status.IsActive) 
	            {
	                yield return status;
	            }
	            yield return status;
			}

        	// Every path that does not break early ends here, so a finished status is yielded more
        	// than once.
        	yield return status;
        }

		/// <summary>
		/// This sends the product's prices and basic currency reward to analytics; deck products
		/// are tagged "Deck_Slot" and all others get null.
		/// </summary>
		private static void TrackSuccessPurchase(Product product)
		{
			MixpanelManager.Instance.TrackPurchaseProduct(product.MixpanelTracker, 
				product.SoftCurrencyPrice,
				product.HardCurrencyPrice,
				product.EliteCurrencyPrice,
				product.BasicCurrencyReward,
				product.IsDeck ? "Deck_Slot" : null,
				product.IsSale );
		}

		/// <summary>
		/// Adds currency rewards to any product that has them.
		/// This function also reads the payload for bonus rewards, calculating
		/// their value to add correctly.
		/// </summary>
		/// <returns>The success purchase.</returns>
		/// <param name="payload">Payload.</param>
		/// <param name="product">Product.</param>
		public static PurchaseResult FinishSuccessPurchase( MagicContext payload, Product product )
		{
			// The order is fixed: set the profile, convert the server inventory, push it into the
			// profile, then return the same converted items in the result.
			ProfileService.SetProfile(payload.Profile);
			InfoItems items = NetworkSerializationUtilities.ConvertServerItemsToInfoItems(payload.Inventory);
			ProfileService.UpdateInventory(items);
            PurchaseResult result = new PurchaseResult ();
			result.Items = items;
			
			// Parse items for rewards
			if(product != null)
			{
				AddCurrencyRewardsFromProduct(result, product);
			}
			
			// Even though we add the product currency rewards first, we also want to make sure we add the
			// bonus rewards from the achievements payload.
			// Note: When the inventory is pulled from the backend, there is a strong chance the inventory already contains
			// the currency from achievement rewards is already present in the inventory. For that reason, we never update
			// the inventory with any currency from those rewards. We only want to parse it here from the log.
			AddCurrencyRewardsFromPayload(result, payload);

			// The raw payload is kept so callers can read more than the summed currencies.
			result.Payload = payload;
			return result;
		}

		/// <summary>
		/// This adds the four currency amounts the product grants to the result's running totals.
		/// </summary>
		private static void AddCurrencyRewardsFromProduct( PurchaseResult pResult, Product pProduct )
		{
			pResult.AddEliteCurrency(pProduct.EliteCurrencyReward);	
			pResult.AddHardCurrency(pProduct.HardCurrencyReward);
			pResult.AddSoftCurrency(pProduct.SoftCurrencyReward);
			pResult.AddBasicCurrency(pProduct.BasicCurrencyReward);
		}
		
		/// <summary>
		/// Bonus currency entries are grouped by RewardId concatenated with RewardType. The set is
		/// shared across all ObjectiveRewardLog lists, so a key is counted only once in the whole
		/// payload, at its first occurrence.
		/// </summary>
		private static void AddCurrencyRewardsFromPayload( PurchaseResult pResult, MagicContext pMagicContext )
		{
			HashSet<string> bonusRewardsDone = new HashSet<string>();
			foreach( ObjectiveRewardLog logs in pMagicContext.ObjectiveRewardLogList )
			{
				List<RewardLog> rewardLogList = logs.RewardLogList;
				for( int i = 0; i < rewardLogList.Count; i++ )
				{
					RewardLog rewardLog = rewardLogList[i];
					if( rewardLog.IsBonus && GameUtility.IsCurrencyReward(rewardLog.RewardType) )
					{
						string bonusRewardId = rewardLog.RewardId;
						string bonusCurrencyKey = bonusRewardId + rewardLog.RewardType;
						// A key seen earlier is skipped; its amount was already summed by the
						// first occurrence.
						if(!bonusRewardsDone.Add(bonusCurrencyKey))
						{
							continue;
						}
						
						// Search for bonus entries in other ObjectiveRewards
						int valueAdded = rewardLog.Amount;
						// The search looks only at later entries in the same list and does not
						// check IsBonus. For example, entries [bonus soft A 10, bonus soft A 5,
						// non-bonus soft A 3] sum to 18 at the first entry; the second is skipped
						// as a duplicate and the third is not a bonus.
						for( int j = i+1; j < rewardLogList.Count; j++ )
						{
							RewardLog extraLog = rewardLogList[j];
							if( extraLog.RewardType == rewardLog.RewardType && extraLog.RewardId == bonusRewardId )
							{
								valueAdded += extraLog.Amount;
							}
						}

						// Add currency to purchase result
						if( valueAdded > 0 )
						{
							switch( rewardLog.RewardType )
							{
								case RewardType.CurrencySoft:
									pResult.AddSoftCurrency(valueAdded);
									break;
								case RewardType.CurrencyHard:
									pResult.AddHardCurrency(valueAdded);
									break;
								case RewardType.CurrencyElite:
									pResult.AddEliteCurrency(valueAdded);
									break;
								case RewardType.CurrencyBasic:
									pResult.AddBasicCurrency(valueAdded);
									break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// This method contains all the various validation tasks to verify if a particular purchase
		/// that was made can in fact be charged / consumed. This includes doing a post to Magic's 
		/// Backend service for validation of the transaction by checking the receipt.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> ValidatePurchase( Product product, PurchaseInfo purchaseInfo, bool bManualRestore = false, string sTransactionId = null )
		{
			// The status starts Active and promise callbacks replace it. sReceipt1 and sReceipt2
			// are kept only for the error tracking at the end.
			ServiceRequestStatus status = ServiceRequestStatus.Active;
			Backend.ServerPromise<MagicContext> promise = null;
			string sReceipt1 = string.Empty;
			string sReceipt2 = string.Empty;
			
			// Store-host builds fetch a receipt from the host's HTTP API instead of a platform
			// store. Plan products use the subscription route with a duration, which defaults to 1
			// when the product has no VIP plan.
			if( BuildInfo.UseStoreHostId )
			{
				string sReceipt = string.Empty;
				string sRoute = "/api/oktstore/consumable";

				// Prepare Form
				WWWForm form = new WWWForm();
				form.AddField("product_id", purchaseInfo.Sku);
				form.AddField("owner_id", ApplicationContextProxy.UserProfile.ProfileId);

				//Oktstore subscription
				if( product.IsPlanProduct() )
				{
					VipPlan plan = product.GetVipPlanReward();
					int duration = 1;
					if( plan != null )
					{
						duration = plan.GetDuration();
					}
					Debug.Log("RenrenorStore Subscription IAP : Validate with backend.");
					form.AddField("duration", duration);
					form.AddField("auto_renew", "1");
					sRoute = "/api/oktstore/subscription";
				}
				
				// Send Form
				string sRenrenorStoreServer = BuildInfo.StoreHostId;
				UnityWebRequest www = UnityWebRequest.Post( sRenrenorStoreServer + sRoute, form );
				www.SetRequestHeader("encoding", "raw");
				
				// The request is sent and then busy-waited on isDone, which blocks the calling
				// thread until the request completes.
				www.Send();
				do { } while (!www.isDone);
				
				// On a network error no backend promise is created, and the wait loop below is
				// skipped because the status is already an error.
				if(www.isError)
				{
					status = ServiceRequestStatus.CreateError( www.error );
				}
				else
				{
					// The data field of the JSON response is the receipt; the backend call depends
					// on bManualRestore, and the labels in sReceipt2 are only for tracking.
					RenrenorStoreResponse response = JsonUtility.FromJson<RenrenorStoreResponse>(www.downloadHandler.text);
					sReceipt = response.data;
					sReceipt1 = sReceipt;
				
					if( bManualRestore )
					{
						sReceipt2 = "Manual Restore";
						promise = ApplicationContextProxy.Backend.StoreRestoreSolmevio(sReceipt);
					}
					else
					{
						sReceipt2 = "Normal Purchase";
						promise = ApplicationContextProxy.Backend.StoreSolmevio(sReceipt);
					}
					
					promise.AddFulfilled((payload) =>
					{
						PurchaseResult res = FinishSuccessPurchase( payload, product );
						res.Result = ResultStatus.Success;
						AppsFlyerManager.Instance.TrackRevenue(product.RevenuePrice);
						status = ServiceRequestStatus.CreateSuccess( res );
					});

					promise.AddFailed((reason) =>
					{
						status = ServiceRequestStatus.CreateError(Localization.GetString("Transaction_Canceled_Use_Restore_Settings_Description"));
					});

				}
				// This wait only runs when a promise was created, because the error path already
				// left the status non-active.
				while (status.IsActive) 
				{
					yield return status;
				}

			}
			// IOS VALIDATION
			else if( Application.platform == RuntimePlatform.IPhonePlayer )
			{
				// Make sure AppleService is initialized.
				ApplicationContextProxy.ApplePurchases.Initialize();
				// The cast assumes the caller passes Apple info on iPhone; the receipt and
				// transaction id are kept for tracking.
				ApplePurchaseInfo applePurchaseInfo = purchaseInfo as ApplePurchaseInfo;
				sReceipt1 = applePurchaseInfo.Receipt;
				sReceipt2 = applePurchaseInfo.TransactionId;
				
				if( bManualRestore )
				{
					promise = ApplicationContextProxy.Backend.StoreRestoreApple( applePurchaseInfo.Receipt );
				}
				else
				{
					promise = ApplicationContextProxy.Backend.StoreApple( applePurchaseInfo.Receipt );
				}
	            
				promise.AddFulfilled((payload) =>
				{
					PurchaseResult res = FinishSuccessPurchase( payload, product );
					res.Result = ResultStatus.Success;
					AppsFlyerManager.Instance.TrackRevenue(product.RevenuePrice);
					// The purchase is consumed and saved only after the backend accepts the
					// receipt.
					ApplicationContextProxy.ApplePurchases.ConsumePurchase(applePurchaseInfo.Sku, applePurchaseInfo.Receipt);
					ApplicationContextProxy.ApplePurchases.Save();
					status = ServiceRequestStatus.CreateSuccess( res );
				});

				promise.AddFailed((reason) =>
				{
                    // A 409 also consumes and saves the purchase, so it is not offered again, yet
                    // the status still becomes an error.
                    if (reason.StatusCode == 409) 
					{
                        ApplicationContextProxy.ApplePurchases.ConsumePurchase(applePurchaseInfo.Sku, applePurchaseInfo.Receipt);
                        ApplicationContextProxy.ApplePurchases.Save();
                    }

					status = ServiceRequestStatus.CreateError(Localization.GetString("Transaction_Canceled_Use_Restore_Settings_Description"));
				});

				while (status.IsActive) 
				{
					yield return status;
				}
			}
			// ANDROID VALIDATION
			else if( Application.platform == RuntimePlatform.Android )
			{
				// Get stored transactions from disk.
                List<GooglePurchaseInfo> storedTransaction = new List<GooglePurchaseInfo>();
                // A file that cannot be parsed is logged and replaced by an empty list in memory;
                // the next write overwrites it.
                if (File.Exists(GetAndroidTransactionPath()))
                {
                    var serializedStored = File.ReadAllText(GetAndroidTransactionPath());
                    try
                    {
                        storedTransaction = JsonConvert.DeserializeObject<List<GooglePurchaseInfo>>(serializedStored);
                    }
                    catch (Exception e)
                    { 
                        Debug.Log(serializedStored);
                        Debug.LogError(e);
                        storedTransaction = new List<GooglePurchaseInfo>();
                    }
                }

				
				bool bRestoringPurchase = false;
				
				// Get the stored transation that may be incomplete to create a purchase validation
				GooglePurchaseInfo googlePurchaseInfo = null;
				// Without a given purchaseInfo, the most recently stored transaction is retried
				// and bRestoringPurchase is set, so a successful result is reported as
				// AlreadyOwned.
				if( purchaseInfo != null )
				{
					googlePurchaseInfo = purchaseInfo as GooglePurchaseInfo;
				}
				else if( storedTransaction.Count > 0 )
				{
					Debug.Log("NULL purchase info. Initializing with last incompleteTransaction");
					googlePurchaseInfo = storedTransaction[storedTransaction.Count - 1];
					bRestoringPurchase = true;
					bool bInventoryRetrieved = false;
					Debug.Log("querying inventory");
					// query inventory
					PurchaseService.Instance.QueryInventory(new string[]{googlePurchaseInfo.Sku}, (queryResult, products, purchases) => {
						Debug.Log("inventory queried with success: " + queryResult);
						bInventoryRetrieved = true;
					});
					while (!bInventoryRetrieved) 
					{
						yield return status;
					}
				}
				// If the purchase information is null, we can't proceed any futher
				if( googlePurchaseInfo == null )
				{
					Debug.LogError("NULL PurchaseInfo. No incompleteTransaction found locally. Must get purchases from IAB plugin. UserID: " + ApplicationContextProxy.UserProfile.ProfileId);

					status = ServiceRequestStatus.CreateError(Localization.GetString("Transaction_Canceled_Use_Restore_Settings_Description"));
					yield return status;
					yield break;
				}


				// Store the current purchase transation if it isn't already stored
				sReceipt1 = googlePurchaseInfo.OriginalJson;
				sReceipt2 = googlePurchaseInfo.Signature;

                // Transactions are matched by purchase token. A new one is written to disk before
                // the consume and backend steps, so if either does not finish, a later call with
                // null purchaseInfo can recover it. Manual restores are never stored.
                bool bAlreadyStored = false;
                foreach (var transation in storedTransaction)
                {
                    if (transation.Token != null && transation.Token.Equals(googlePurchaseInfo.Token))
                    {
                        bAlreadyStored = true;
                        break;
                    }
                }

                if (bAlreadyStored)
                {
                    Debug.Log(string.Format("[NetworkPurchaseService] token {0} already stored.", googlePurchaseInfo.Token));
                }
                else if(!bManualRestore)
                {
                    Debug.Log("storedTransaction.Add: sku=" + googlePurchaseInfo.Sku);
                    storedTransaction.Add(googlePurchaseInfo);
                    File.WriteAllText(GetAndroidTransactionPath(), JsonConvert.SerializeObject(storedTransaction));
                }
                
                
                Debug.Log("pre consume : storedTransaction count : " + storedTransaction.Count);

				// Consume product if it is a consumable, don't consume if it's a plan product, those are subscription
				bool bConsume = true;
				// Plan products are subscriptions, so they are validated without being consumed.
				if( product.IsPlanProduct() )
				{
					bConsume = false;
				}
				if( bConsume )
				{
					Debug.Log("Google IAP : Consume product");
					// Perform the Consume on the product (through IAB Plugin)
					PurchaseService.Instance.ConsumeProduct(product.Sku, ( resultStatus, consumedPurchaseInfo ) => {
						switch ( resultStatus )
						{
							case ResultStatus.Success:
							{
								status = ServiceRequestStatus.Success;
								googlePurchaseInfo = consumedPurchaseInfo as GooglePurchaseInfo;
								break;
							}
							default:
							{
								status = ServiceRequestStatus.CreateError(Localization.GetString("Transaction_Canceled_Use_Restore_Settings_Description"));
								break;
							}
						}
					});
					
					
					while ( status.IsActive) 
					{
						yield return status;
					}
					
					// Error when attempting to consume? Exit out with an error.
					if ( status.State == ServiceRequestStatusState.Error )
					{
						Debug.Log("Google IAP : error on Consume product");
						yield return status;
						yield break;
					}
					Debug.Log("Google IAP : Consume successful. Validate with backend.");
				}
				else
				{
					Debug.Log("Google IAP : SKIP Consume product");
					Debug.Log("googlePurchaseInfo.OriginalJson = " + googlePurchaseInfo.OriginalJson);
					Debug.Log("googlePurchaseInfo.Signature = " + googlePurchaseInfo.Signature);
				}
				
				
				// The status is reset because a successful consume left it as Success, which would
				// end the wait below at once.
				status = ServiceRequestStatus.Active;
				
				// if manual restore, do not post to endpoint /api/acknowledge
				// Validate the transaction with the backend to ensure it's a valid purchase
				if(bManualRestore)
				{
					promise = ApplicationContextProxy.Backend.StoreRestoreGoogle( googlePurchaseInfo.OriginalJson, googlePurchaseInfo.Signature );
				}
				else
				{
					promise = ApplicationContextProxy.Backend.StoreGoogle( googlePurchaseInfo.OriginalJson, googlePurchaseInfo.Signature );
				}
				

				promise.AddFulfilled((payload) =>
				{
					Debug.Log("backend validation sucessful");
					
					// A confirmed transaction is removed from the file by token; manual restores
					// were never stored, so nothing is removed for them.
					if(!bManualRestore)
					{
						storedTransaction.RemoveAll(pPurchase => pPurchase.Token.Equals(googlePurchaseInfo.Token));
						Debug.Log("final : storedTransaction count : " + storedTransaction.Count);
						File.WriteAllText(GetAndroidTransactionPath(), JsonConvert.SerializeObject(storedTransaction));
					}
					
					PurchaseResult purchaseResult = FinishSuccessPurchase( payload, product );
					AppsFlyerManager.Instance.TrackRevenue(product.RevenuePrice);

					// This reports AlreadyOwned for a transaction recovered from the file, and
					// Success otherwise.
					purchaseResult.Result = bRestoringPurchase ? ResultStatus.AlreadyOwned : ResultStatus.Success;
					status = ServiceRequestStatus.CreateSuccess( purchaseResult );
				});

				promise.AddFailed((reason) =>
				{
                    // On a 409 the transaction is also dropped from the file, so it is not retried
                    // again, though the status is an error.
                    if (reason.StatusCode == 409)
					{
                        storedTransaction.RemoveAll(pPurchase => pPurchase.Token.Equals(googlePurchaseInfo.Token));
                        Debug.Log("[Error 409] final : storedTransaction count : " + storedTransaction.Count);
                        File.WriteAllText(GetAndroidTransactionPath(), JsonConvert.SerializeObject(storedTransaction));
					}
					
					status = ServiceRequestStatus.CreateError(Localization.GetString("Transaction_Canceled_Use_Restore_Settings_Description"));
				});

				while (status.IsActive) 
				{
					yield return status;
				}
			}
			// EDITOR VALIDATION
			else if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
			{
				// The editor uses fixed receipt labels, which only show up in error tracking.
				sReceipt1 = "Editor Receipt 1";
				sReceipt2 = "Editor Receipt 2";
				
				// Fake receipt simulation
                bool bFakeReceipt = ServiceLocalUtilities.IsUsingLocalTest(typeof(NetworkPurchaseService));
				// When local testing is on, an empty FakeData sends FakeReceipt to the Apple
				// endpoint; otherwise FakeData and FakeReceipt go to the Google endpoint as data
				// and signature.
				if(bFakeReceipt)
				{
                    string sData = ServiceLocalUtilities.GetLocalTestParamString(typeof(NetworkPurchaseService), "FakeData");
                    string sReceipt = ServiceLocalUtilities.GetLocalTestParamString(typeof(NetworkPurchaseService), "FakeReceipt");
					if( string.IsNullOrEmpty(sData) )
					{
						promise = ApplicationContextProxy.Backend.StoreApple( sReceipt );
					}
					else
					{
						promise = ApplicationContextProxy.Backend.StoreGoogle( sData, sReceipt );
					}
					
					promise.AddFulfilled((payload) =>
					{
						PurchaseResult res = FinishSuccessPurchase( payload, product );
						res.Result = ResultStatus.Success;
						status = ServiceRequestStatus.CreateSuccess( res );
					});
					
					promise.AddFailed((reason) =>
					{
						status = ServiceRequestStatus.CreateError(Localization.GetString("Transaction_Canceled_Use_Restore_Settings_Description"));
					});
					
					while (status.IsActive) 
					{
						yield return status;
					}
				}
				else    // Default editor simulation
				{
					// Without local testing, the result is built with no backend call and no
					// profile change. Claimable-reward entries become ClaimableRewardInfo items,
					// and Items is created only when the first one is found.
					PurchaseResult res = new PurchaseResult();
					foreach(RewardData rewardData in product.GetRewards())
					{
						if( rewardData.RewardType == RewardType.ClaimableReward)
						{
							ClaimableRewardInfo claimableReward = new ClaimableRewardInfo();
							claimableReward.StaticId = rewardData.ProductId;
							if(res.Items == null)
							{
								res.Items = new InfoItems();
							}
							res.Items.ClaimableRewards.Add(claimableReward);
						}
					}
					AddCurrencyRewardsFromProduct(res, product);
					res.Result = ResultStatus.Success;
					status = ServiceRequestStatus.CreateSuccess(res);
				}
			}
			
			// Track results
			ServiceRequestStatusState eState;
			// Only errors are tracked here, with the caller's transaction id and the receipts of
			// whichever branch ran.
			if( ( eState = status.State ) == ServiceRequestStatusState.Error ) 
			{
				MixpanelManager.Instance.TrackPurchaseState(sTransactionId, sReceipt1, sReceipt2, product, eState.ToString(), null);
			}
			yield return status;
		}


		/// <summary>
		/// Completes a partial transaction. On Android, the purchase is validated with Magic's
		/// Backend service by checking the receipt.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> CompletePartialTransaction( Product product, PurchaseInfo purchaseInfo )
		{
			// This is for a transaction already known to the plugin. On Android the receipt goes
			// straight to the backend, with no consume and no change to the stored transaction
			// file.
			ServiceRequestStatus status = ServiceRequestStatus.Active;
			
			// ANDROID VALIDATION
			if( Application.platform == RuntimePlatform.Android )
			{
				// A direct cast, so purchase info of any other type throws InvalidCastException.
				GooglePurchaseInfo googlePurchaseInfo = (GooglePurchaseInfo) purchaseInfo;

				
				Backend.ServerPromise<MagicContext> promise = ApplicationContextProxy.Backend.StoreGoogle( googlePurchaseInfo.OriginalJson, googlePurchaseInfo.Signature );

				promise.AddFulfilled((payload) =>
				{					
					PurchaseResult purchaseResult = FinishSuccessPurchase( payload, product );
					AppsFlyerManager.Instance.TrackRevenue(product.RevenuePrice);
					status = ServiceRequestStatus.CreateSuccess( purchaseResult );
				});

				promise.AddFailed((reason) =>
				{
					status = ServiceRequestStatus.CreateError(reason);
				});

				while (status.IsActive) 
				{
					yield return status;
				}
			}
			else
			{
				// Complete a partial transaction for now.
				status = ServiceRequestStatus.Success;
			}

			yield return status; 
		}


		public static IEnumerator<IServiceRequestStatus> ClaimProduct(string productId)
		{		
			// The claimable reward is looked up in the local collection by product id; if it is
			// missing, the coroutine ends with an error and makes no backend call.
			ClaimableRewardInfo claimableRewardInfo = ApplicationContextProxy.UserProfile.Collection.GetClaimableRewardByProductId(productId);
			if(claimableRewardInfo == null)
			{
				yield return ServiceRequestStatus.CreateError( "Service_Purchase_ClaimProductError" );
				yield break;
			}

			ServiceRequestStatus status = ServiceRequestStatus.Active;

			// The backend claims the reward by the reward's own Id, not by the product id.
			Backend.ServerPromise<MagicContext> promise = ApplicationContextProxy.Backend.ClaimReward(claimableRewardInfo.Id);

			promise.AddFulfilled((payload) =>
            {
                ProfileService.SetProfile(payload.Profile);
				InfoItems items = NetworkSerializationUtilities.ConvertServerItemsToInfoItems(payload.Inventory);
				ProfileService.UpdateInventory(items);
				// The reward leaves the local collection only after the backend confirms, so a
				// failed claim keeps it available.
				ApplicationContextProxy.UserProfile.Collection.RemoveClaimableReward(claimableRewardInfo);
				PurchaseResult res = new PurchaseResult () { Items = items };
                status = ServiceRequestStatus.CreateSuccess(res);
            });

            promise.AddFailed((reason) =>
            {
				Debug.LogError(reason);
                status = ServiceRequestStatus.CreateError(reason);
            });

			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		public static IEnumerator<IServiceRequestStatus> PurchaseBooster(FormatType format, ManaColor color, Rarity rarity, bool noDuplicates)
		{
			ServiceRequestStatus status = ServiceRequestStatus.Active;
			
			// Crafting a booster is a backend call; the new profile and inventory are applied
			// before the status turns successful.
			Backend.ServerPromise<MagicContext> promise = ApplicationContextProxy.Backend.CraftBooster( format, color, rarity, noDuplicates);
			promise.AddFulfilled((payload) =>
			{
                ProfileService.SetProfile(payload.Profile);
				InfoItems items = NetworkSerializationUtilities.ConvertServerItemsToInfoItems(payload.Inventory);
				ProfileService.UpdateInventory(items);
				PurchaseResult res = new PurchaseResult () { Items = items };
				status = ServiceRequestStatus.CreateSuccess(res);
			});

			promise.AddFailed((reason) =>
			{
				status = ServiceRequestStatus.CreateError( reason );
				Debug.LogError("[NetworkPurchaseService] Craft booster error : " + reason);
			});
			
			while (status.IsActive) 
			{
				yield return status;
			}
			yield return status;
		}
		
		#endregion

		/// <summary>
		/// Unlike the lookups below, this does not wait for ProductDatabase to initialize. Select
		/// is lazy, so Product objects are built each time the result is enumerated.
		/// </summary>
		public static IEnumerator<ServiceRequestStatus<IEnumerable<Product>>> GetStoreBundleProducts()
		{
			// Get all store bundle entities and convert them into Product objects.
			IEnumerable<Entity> starterPacks = ProductDatabase.GetProductsByTag("store_bundle_products");
			yield return ServiceRequestStatus<IEnumerable<Product>>
				.CreateSuccess(
					starterPacks.Select( x => new Product( IapDatabase, BoxDatabase, BoosterDatabase, x ))
				);
		}

		public static IEnumerator<ServiceRequestStatus<Product>> GetProductById(string productId) 
		{
			// Callers receive null items while the database loads and must step past them.
			while (!ProductDatabase.Initialized)
			{
				yield return null;
			}

			// The found entity is wrapped without a null check, so the Product constructor
			// receives whatever GetProduct returns.
			Entity product = ProductDatabase.GetProduct(productId);
			yield return ServiceRequestStatus<Product>.CreateSuccess( new Product( IapDatabase, BoxDatabase, BoosterDatabase, product ));
		}

		public static IEnumerator<ServiceRequestStatus<Product>> GetProductBySku(string sku)
		{
			while (!ProductDatabase.Initialized)
			{
				yield return null;
			}

			Entity product = ProductDatabase.GetProductBySku(sku);
			yield return ServiceRequestStatus<Product>.CreateSuccess( new Product( IapDatabase, BoxDatabase, BoosterDatabase, product ));
		}
		
		public static IEnumerator<ServiceRequestStatus<Product>> GetStarterPackProduct() 
		{
			while (!ProductDatabase.Initialized)
			{
				yield return null;
			}

			// Get all starter pack entities and convert them into Product objects.
			IEnumerable<Entity> starterPacks = ProductDatabase.GetProductsByTag("starter_pack");
			// FirstOrDefault gives null when no entity has the tag, and that null is passed to the
			// Product constructor.
			Entity starterPack = starterPacks.FirstOrDefault();
			yield return ServiceRequestStatus<Product>
				.CreateSuccess( new Product( IapDatabase, BoxDatabase, BoosterDatabase, starterPack ));
		}

		public static IEnumerator<ServiceRequestStatus<IEnumerable<Product>>> GetBoxProducts()
		{
			while (!ProductDatabase.Initialized)
			{
				yield return null;
			}

			// This is built lazily by Select, like the other tag lookups.
			IEnumerable<Entity> boxProducts = ProductDatabase.GetProductsByTag("box_product");
			yield return ServiceRequestStatus<IEnumerable<Product>>
				.CreateSuccess(
					boxProducts.Select( x => new Product( IapDatabase, BoxDatabase, BoosterDatabase, x ))
				);
		}
		
		public static IEnumerator<ServiceRequestStatus<IEnumerable<Product>>> GetPromotionProducts()
		{
			while (!ProductDatabase.Initialized)
			{
				yield return null;
			}
			
			// Get all promotion entities and convert them into Product objects.
			IEnumerable<Entity> promoProducts = ProductDatabase.GetProductsByTag("promotion_product");
			yield return ServiceRequestStatus<IEnumerable<Product>>
				.CreateSuccess(
					promoProducts.Select( x => new Product( IapDatabase, BoxDatabase, BoosterDatabase, x ))
				);
		}

		public static IEnumerator<ServiceRequestStatus<IEnumerable<Product>>> GetPlaneswalkerProducts()
		{
			while (!ProductDatabase.Initialized)
			{
				yield return null;
			}

			IEnumerable<Entity> boxProducts = ProductDatabase.GetProductsByTag("planeswalker_product");
			yield return ServiceRequestStatus<IEnumerable<Product>>
				.CreateSuccess(
					boxProducts.Select( x => new Product( IapDatabase, BoxDatabase, BoosterDatabase, x ))
				);
		}

		public static IEnumerator<ServiceRequestStatus<IEnumerable<Product>>> GetSubscriptionPlanProducts()
		{
			while (!ProductDatabase.Initialized)
			{
				yield return null;
			}

			// Get all subscription plan entities and convert them into Product objects.
			IEnumerable<Entity> planProducts = ProductDatabase.GetProductsByTag("plan_product");
			yield return ServiceRequestStatus<IEnumerable<Product>>
				.CreateSuccess(
					planProducts.Select( x => new Product( IapDatabase, BoxDatabase, BoosterDatabase, x ))
				);
		}

		public static IEnumerator<ServiceRequestStatus<IEnumerable<Product>>> GetPotionProducts()
		{
			while (!ProductDatabase.Initialized)
			{
				yield return null;
			}

			IEnumerable<Entity> products = ProductDatabase.GetProductsByTag("potion_product");
			yield return ServiceRequestStatus<IEnumerable<Product>>
				.CreateSuccess(
					products.Select( x => new Product( IapDatabase, BoxDatabase, BoosterDatabase, x ))
				);
		}

		public static IEnumerator<ServiceRequestStatus<Product>> GetPlaneswalkerExperienceProduct()
		{
			while (!ProductDatabase.Initialized)
			{
				yield return null;
			}

			IEnumerable<Entity> products = ProductDatabase.GetProductsByTag("planeswalker_experience");
			// Only the first entity with the tag is used; any others are ignored.
			Entity product = products.FirstOrDefault();
			yield return ServiceRequestStatus<Product>
				.CreateSuccess(new Product( IapDatabase, BoxDatabase, BoosterDatabase, product ));
		}

		public static IEnumerator<ServiceRequestStatus<Product>> GetEditGuildTokenProduct()
		{
			while (!ProductDatabase.Initialized)
			{
				yield return null;
			}

			IEnumerable<Entity> products = ProductDatabase.GetProductsByTag("edit_guild_token");
			Entity product = products.FirstOrDefault();
			yield return ServiceRequestStatus<Product>
				.CreateSuccess(new Product( IapDatabase, BoxDatabase, BoosterDatabase, product ));
		}

		public static IEnumerator<ServiceRequestStatus<Product>> GetFreeEditGuildTokenProduct()
		{
			while (!ProductDatabase.Initialized)
			{
				yield return null;
			}

			IEnumerable<Entity> products = ProductDatabase.GetProductsByTag("edit_guild_token_free");
			Entity product = products.FirstOrDefault();
			yield return ServiceRequestStatus<Product>
				.CreateSuccess(new Product( IapDatabase, BoxDatabase, BoosterDatabase, product ));
		}

		// The starter pack's product, as the service locator's purchase service
		IEnumerator<ServiceRequestStatus<Product>> IPurchaseService.GetStarterPackProduct()
		{
			// This interface member forwards to the static method of the same name, so both give
			// the same enumerator behavior.
			return GetStarterPackProduct();
		}
	}
}
