/*
 * Wraps backend profile calls in coroutine-style enumerators that report progress as
 * IServiceRequestStatus values, and applies what the server returns to the local user profile.
 * Each request method starts with an Active status and starts a backend promise. Its fulfilled or
 * failed callback replaces the captured status. The method yields that status until it stops being
 * active, then yields the settled value once more. SetProfile, SetInventory and UpdateInventory
 * are the shared paths by which server data reaches ApplicationContextProxy.UserProfile:
 * SetInventory replaces the collection, while UpdateInventory merges items into it and rebuilds
 * models. The deck-editing methods at the end change a local deck directly and yield a single
 * status without a backend call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Localization;
using Magic.Backend;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Service
{
	/// <summary>
	/// Holds no fields; the state read or changed lives behind ApplicationContextProxy or in a Deck
	/// passed in, so requests running at the same time all write to the same UserProfile.
	/// </summary>
	public static class ProfileService
	{
		/// <summary>
		/// As an iterator, nothing here runs, not even the backend request, until the caller first
		/// calls MoveNext. The caller must keep enumerating, for example as a Unity coroutine, to
		/// the end to get the outcome. On success the inventory replaces the collection as a whole.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> LoadProfile()
		{
			// The callbacks below capture this local, so when they assign to it, the waiting loop
			// sees the new value on its next check.
			var status = ServiceRequestStatus.Active;
			var promise = ApplicationContextProxy.Backend.RetrieveProfile();
			promise.AddFulfilled(payload =>
			{
				// Profile, then inventory, then RebuildModels, so the rebuild works from the
				// freshly set profile and collection.
				SetProfile(payload.Profile);
				SetInventory(payload.Inventory);

				ApplicationContextProxy.UserProfile.RebuildModels(false);
				status = ServiceRequestStatus.CreateSuccess(payload);
			});
            // The failure reason is passed on unchanged in the error status and is not logged
            // here.
            promise.AddFailed(reason => { status = ServiceRequestStatus.CreateError(reason); });

			// Wait until the call is completed
			while (status.IsActive)
			{
				// Yields the Active status once per step. If the promise settled before this
				// point, the loop body never runs and the caller sees only the final status.
				yield return status;
			}

            
            // The settled status, success or error, is always the last value yielded. A promise
            // that never settles keeps this enumerator yielding Active indefinitely.
            yield return status;
		}

        /// <summary>
        /// Only reports the outcome; the local UserProfile is not cleared or changed here.
        /// </summary>
        public static IEnumerator<IServiceRequestStatus> DeleteProfile()
        {
            var status = ServiceRequestStatus.Active;
            var promise = ApplicationContextProxy.Backend.DeleteProfile();
            promise.AddFulfilled(payload =>
            {
                status = ServiceRequestStatus.CreateSuccess(payload);
            });
            promise.AddFailed(reason =>
            {
                Debug.LogError(reason);
                status = ServiceRequestStatus.CreateError(reason);
            });

            // Wait until the call is completed
            while (status.IsActive)
            {
                yield return status;
            }
            
            yield return status;
        }

		/// <summary>
		/// Never ends in an error status: a failed request is logged and turned into a success that
		/// carries the device's current UTC time.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> GetServerDate()
		{
			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.GetDate();
			promise.AddFulfilled(payload => 
			{
				 Debug.Log(payload.Timestamp);
				 status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason => 
			{
				Debug.LogError(reason);

				// No point in making everything else fail
				var payload = new ServiceQaGetTime();
				// Built in the same ServiceQaGetTime shape the server returns, so callers read
				// Timestamp the same way on either path.
				payload.Timestamp = NetworkTime.DateTimeToTimeStampMilliseconds(System.DateTime.UtcNow);
				status = ServiceRequestStatus.CreateSuccess(payload);
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

        /// <summary>
        /// Reports the outcome only. The local collection is not updated here, so unlocked cards
        /// appear locally only after the inventory is loaded or updated by another call.
        /// </summary>
        public static IEnumerator<IServiceRequestStatus> UnlockAllCards()
        {
            var status = ServiceRequestStatus.Active;

            var promise = ApplicationContextProxy.Backend.UnlockAllCards();
            promise.AddFulfilled(payload => 
            {
                status = ServiceRequestStatus.CreateSuccess(payload);
            });
            promise.AddFailed(reason => 
            {
                Debug.LogError(reason);
                status = ServiceRequestStatus.CreateError(reason);
            });
 
            // Wait until the call is completed
            while (status.IsActive)
            {
                yield return status;
            }
            
            yield return status;
        }

        /// <summary>
        /// The amount is sent as given, with no sign or range check. The enum is mapped to the
        /// server's currency name first.
        /// </summary>
        public static IEnumerator<IServiceRequestStatus> AddCurrency(int currency, CurrencyType currencyType)
        {
            // Any CurrencyType value not listed in the switch keeps this default, so an unhandled
            // value is sent as soft currency.
            var currencyName = "softCurrency";
            switch (currencyType)
            {
                case CurrencyType.Soft:
                    currencyName = "softCurrency";
                    break;
                case CurrencyType.Hard:
                    currencyName = "hardCurrency";
                    break;
                case CurrencyType.Elite:
                    currencyName = "eliteCurrency";
                    break;
                case CurrencyType.Basic:
                    currencyName = "basicCurrency";
                    break;
                case CurrencyType.Premium:
                    currencyName = "premiumCurrency";
                    break;
            }
            var status = ServiceRequestStatus.Active;

            // Only the server balance changes; the local profile is not updated by this method.
            var promise = ApplicationContextProxy.Backend.AddCurrency(currency, currencyName);
            promise.AddFulfilled(payload => 
            {
                status = ServiceRequestStatus.CreateSuccess(payload);
            });
            promise.AddFailed(reason => 
            {
                Debug.LogError(reason);
                status = ServiceRequestStatus.CreateError(reason);
            });
 
            // Wait until the call is completed
            while (status.IsActive)
            {
                yield return status;
            }
            
            yield return status;
        }

		/// <summary>
		/// int.Parse throws for a non-numeric Id. Because this is an iterator, that exception
		/// surfaces on the first MoveNext rather than at the call.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> SaveDeck(Model.Planeswalker planeswalker, MTGPQ.Model.Deck deck)
		{
			// can only be done (and is only possible) for your main account
			int planeswalkerId = int.Parse(planeswalker.Id);

			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.UpdateDeck(planeswalkerId, deck.Info);
			promise.AddFulfilled(payload => 
			{
				// The deck info the server returns is merged into the collection, so the local
				// deck matches what was saved.
				ApplicationContextProxy.UserProfile.Collection.AddOrUpdateDeckInfo(payload.Deck);
				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason => 
			{
				Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		/// <summary>
		/// Sends the favorite's slot id together with either the full DeckInfo of the deck in that
		/// slot, or null when the slot holds the configured empty-slot id.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> SaveDeckFavorite(FavoriteDeck deck)
		{
			IGameConfigurationDatabase pGameConfig = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>();
			var status = ServiceRequestStatus.Active;
			// Declared here and assigned in both branches, so the callback wiring below is shared
			// by either request.
			Backend.ServerPromise promise = null;

			string sInventoryId = deck.GetDeckId();
			string sEmptyDeckSlotId = pGameConfig.GetConfigurationValue("empty_deck_slot_id");
			// string.Equals compares ordinally and treats two nulls as equal. For example, if
			// GetDeckId returns exactly the configured empty marker, the null branch runs.
			if (!string.Equals(sInventoryId, sEmptyDeckSlotId))
			{
				// The slot stores an inventory id, so the deck is found through the collection by
				// that id, not by the favorite's own id.
				MTGPQ.Model.Deck pDeck = ApplicationContextProxy.UserProfile.Collection.GetDeckByInventoryId(sInventoryId);
				DeckInfo pDeckInfo = pDeck.Info;
				promise = ApplicationContextProxy.Backend.UpdateDeckFavorite(pDeckInfo, deck.GetId());
			}
			else
			{
				// With no deck to send, only the favorite's id goes with the request.
				promise = ApplicationContextProxy.Backend.UpdateDeckFavorite(null, deck.GetId());
			}

			promise.AddFulfilled(payload =>
			{
				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason =>
			{
				Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

        /// <summary>
        /// On success the returned profile and the single planeswalker item are merged in, then the
        /// potion figures are recomputed.
        /// </summary>
        public static IEnumerator<IServiceRequestStatus> RegeneratePlaneswalker(string planeswalkerId)
        {
            var status = ServiceRequestStatus.Active;

            var promise = ApplicationContextProxy.Backend.RegeneratePlaneswalker(planeswalkerId);
            promise.AddFulfilled(payload => 
            {
				SetProfile(payload.Profile);
				// The single-item overload wraps the planeswalker in a one-element list before
				// conversion.
				UpdateInventory(payload.Planeswalker);

                // These run after SetProfile, so both calculations see the profile the server just
                // returned.
                ApplicationContextProxy.UserProfile.CalculatePotionsRegenerated();
                ApplicationContextProxy.UserProfile.CalculateTimeUntilNextPotionRegeneration();

                status = ServiceRequestStatus.CreateSuccess(payload);
            });

            promise.AddFailed(reason => { status = ServiceRequestStatus.CreateError(reason); });

            // Wait until the call is completed
            while (status.IsActive)
            {
                yield return status;
            }
            
            yield return status;
        }

		/// <summary>
		/// Merges rather than replaces the inventory: only the items in payload.Inventory are added
		/// or updated.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> ClaimGiftReward(string messageId)
		{
			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.ClaimGiftReward(messageId);
			promise.AddFulfilled(payload =>
			{
				// SetProfile logs and skips a null profile, so a missing profile does not stop the
				// inventory update or the success status.
				SetProfile(payload.Profile);
				UpdateInventory(payload.Inventory);

				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason => { 
				Debug.LogError("[NetworkProfilesService] ClaimGiftReward error : " + reason);
				status = ServiceRequestStatus.CreateError(reason); 
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

        /// <summary>
        /// Same flow as ClaimGiftReward but with no message id: merge the returned profile and
        /// items, then report.
        /// </summary>
        public static IEnumerator<IServiceRequestStatus> ClaimDailyReward()
        {
			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.ClaimDailyReward();
			promise.AddFulfilled(payload =>
			{
				SetProfile(payload.Profile);
				UpdateInventory(payload.Inventory);

				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason => { 
				Debug.LogError("[NetworkProfilesService] Daily Message error : " + reason);
				status = ServiceRequestStatus.CreateError(reason); 
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
        }


		/// <summary>
		/// Same merge flow as the other claim methods, keyed by the deck id passed in.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> ClaimThemedDeck(string deckId)
		{
			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.ClaimThemeDeck(deckId);
			promise.AddFulfilled(payload =>
			{
				SetProfile(payload.Profile);
				UpdateInventory(payload.Inventory);

				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason => {
				Debug.LogError("[NetworkProfilesService] Claim Deck error : " + reason);
				status = ServiceRequestStatus.CreateError(reason); 
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		/// <summary>
		/// Converts the server messages into an ActivityLogResponse and stores the raw messages on
		/// the UserProfile. The success status carries the converted response, not the server
		/// payload.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> GetMessages()
		{
			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.GetMessages();
			promise.AddFulfilled(payload =>
			{
				// Results and Pack start empty and are not filled in this method. Entries,
				// Messages and EntriesData each gain one element per server message, so their
				// indices line up.
				ActivityLogResponse activityLogResponse = new ActivityLogResponse
				{
					Entries = new List<Entity>(),
					Messages = new List<ActivityLogMessageData>(),
					EntriesData = new List<ActivityLogEntryData>(),
					Results = new List<ActivityLogResultData>(),
					Pack = new ActivityLogCustomPackData()
				};

				foreach (Message serverMessage in payload.Messages)
				{
					// Each entity lists the ids of its entry and its message as components. This
					// links the three parallel lists.
					Entity pEntity = new Entity()
					{
						Components = new List<string>()
					};
					ActivityLogEntryData activityLogEntry = new ActivityLogEntryData();
					ActivityLogMessageData activityLogMessage = new ActivityLogMessageData() { Id = serverMessage.Id };

					// A new GUID is assigned before DeserializeProperties runs, while the message
					// starts out with the server message id.
					activityLogEntry.Id = Guid.NewGuid().ToString();

					string loc = Localization.GetLocale();
					// The text is chosen in this order. If the marker key is present, its value is
					// a localization key resolved through Localization. Otherwise the entry for
					// the current locale is used, and failing that, the first entry in the map.
					// With an empty map, Message stays unset. For example, with locale X and keys
					// X and Y, X's value is used.
					if (serverMessage.MessageLocalizationMap.ContainsKey(Constants.kServerMessageLocMarker))
					{
						activityLogMessage.Message = Localization.GetString(serverMessage.MessageLocalizationMap[Constants.kServerMessageLocMarker]);
					}
					else if (serverMessage.MessageLocalizationMap.ContainsKey(loc))
					{
						activityLogMessage.Message = serverMessage.MessageLocalizationMap[loc];
					}
					else if (serverMessage.MessageLocalizationMap.Count > 0)
					{
						activityLogMessage.Message = serverMessage.MessageLocalizationMap.First().Value;
					}
					// The params value is split into variables by taking every run of lowercase
					// letters and digits. For example, "gold, 25" gives gold and 25, and "Name"
					// gives only ame, because capitals are not matched.
					if (serverMessage.MessageLocalizationMap.ContainsKey("params"))
					{
						// Allocated only when params exist, so it stays null for messages without
						// them.
						if (activityLogMessage.MessageTitleLocVariable == null)
						{
							activityLogMessage.MessageTitleLocVariable = new System.Collections.Generic.List<string>();
						}
						string RegexString = "[0-9a-z]+";
						System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(RegexString);
						string sVariable = serverMessage.MessageLocalizationMap["params"];
						System.Text.RegularExpressions.MatchCollection matches = regex.Matches(sVariable);

						for (int i = 0; i < matches.Count; i++)
						{
							if (string.IsNullOrEmpty(matches[i].Value))
							{
								continue;
							}
							activityLogMessage.MessageTitleLocVariable.Add(matches[i].Value);
						}
					}

					// The title uses the same precedence as the message text: marker key, then
					// current locale, then first entry.
					if (serverMessage.TitleLocalizationMap.ContainsKey(Constants.kServerMessageLocMarker))
					{
						activityLogMessage.Title = Localization.GetString(serverMessage.TitleLocalizationMap[Constants.kServerMessageLocMarker]);
					}
					else if (serverMessage.TitleLocalizationMap.ContainsKey(loc))
					{
						activityLogMessage.Title = serverMessage.TitleLocalizationMap[loc];
					}
					else if (serverMessage.TitleLocalizationMap.Count > 0)
					{
						activityLogMessage.Title = serverMessage.TitleLocalizationMap.First().Value;
					}

					// The same params extraction as above, feeding TitleLocVariable from the title
					// map.
					if (serverMessage.TitleLocalizationMap.ContainsKey("params"))
					{
						if (activityLogMessage.TitleLocVariable == null)
						{
							activityLogMessage.TitleLocVariable = new System.Collections.Generic.List<string>();
						}

						string RegexString = "[0-9a-z]+";
						System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(RegexString);
						string sVariable = serverMessage.TitleLocalizationMap["params"];
						System.Text.RegularExpressions.MatchCollection matches = regex.Matches(sVariable);

						for (int i = 0; i < matches.Count; i++)
						{
							if (string.IsNullOrEmpty(matches[i].Value))
							{
								continue;
							}
							activityLogMessage.TitleLocVariable.Add(matches[i].Value);
						}
					}

					activityLogMessage.Picture = serverMessage.SmallIconUrl;
					activityLogMessage.ExpirationDate = serverMessage.ExpirationDateIso;
					// Set for every message, whether or not ExpirationDateIso has a value.
					activityLogMessage.ExpirationCountdown = true;
					activityLogMessage.Background = serverMessage.LargeIconUrl;
					activityLogMessage.GiftId = serverMessage.GiftId;
					activityLogMessage.Claimed = serverMessage.Claimed;

					// Deserialize Properties into ActivityLogMessageData & ActivityLogEntryData
					NetworkSerializationUtilities.DeserializeProperties(serverMessage.Properties, activityLogMessage, activityLogEntry);

					// The ids are read after properties were deserialized, so the entity links to
					// whatever ids the entry and message hold at this point.
					pEntity.Components.Add(activityLogEntry.Id);
					pEntity.Components.Add(activityLogMessage.Id);

					activityLogResponse.Entries.Add(pEntity);
					activityLogResponse.Messages.Add(activityLogMessage);
					activityLogResponse.EntriesData.Add(activityLogEntry);
				}

				// The raw server list is what gets stored on the profile; the converted response
				// only goes to the caller.
				ApplicationContextProxy.UserProfile.UpdateSetMessages(payload.Messages);

				status = ServiceRequestStatus.CreateSuccess(activityLogResponse);
			});
			// The error status is set before logging, which is the reverse of the order in most
			// methods here; either way the loop sees it on its next check.
			promise.AddFailed(reason => { 
				status = ServiceRequestStatus.CreateError(reason); 
				Debug.LogError("[NetworkProfilesService] Get Messages error : " + reason);
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		/// <summary>
		/// Only the server is told; messages already stored on the profile are not changed here.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> DeleteMessage(string messageId)
		{
			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.DeleteMessage(messageId);
			promise.AddFulfilled(payload =>
			{
				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason => { 
				status = ServiceRequestStatus.CreateError(reason); Debug.LogError("[NetworkProfilesService] Delete Message error : " + reason);
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		/// <summary>
		/// Failures are logged as warnings, not errors. The local profile's name is not updated by
		/// this method.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> SetPlayerName(string playername)
		{
			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.SetPlayerName(playername);
			promise.AddFulfilled(payload =>
			{
				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason => { 
				status = ServiceRequestStatus.CreateError(reason); 
				Debug.LogWarning("[NetworkProfilesService] Set Player Name error : " + reason);
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		/// <summary>
		/// Sends the custom data as given and reports the outcome; nothing local is changed.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> UpdatePlayerCustomData(PlayerCustomData pCustomData)
		{
			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.UpdatePlayerCustomData(pCustomData);
			promise.AddFulfilled(payload =>
			{
				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason => { 
				status = ServiceRequestStatus.CreateError(reason); 
				Debug.LogWarning("[NetworkProfilesService] Update Player Custom Data error : " + reason);
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		/// <summary>
		/// Sends the metadata as given and reports the outcome; nothing local is changed.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> UpdatePlayerMetaData(PlayerMetaData pMetaData)
		{
			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.UpdatePlayerMetaData(pMetaData);
			promise.AddFulfilled(payload =>
			{
				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason => { 
				status = ServiceRequestStatus.CreateError(reason); 
				Debug.LogWarning("[NetworkProfilesService] Update Player Meta Data error : " + reason);
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		/// <summary>
		/// The server's failure reason is only logged. The caller always receives the localized
		/// Referral_Invalid_Code text instead.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> ReferralInvite()
		{
			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.ValidateReferralInvite();
			promise.AddFulfilled(payload =>
			{
				SetProfile(payload.Profile);
				UpdateInventory(payload.Inventory);

				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason =>
			{
				Debug.LogWarning("[NetworkProfilesService] Referral invite error : " + reason);
				status = ServiceRequestStatus.CreateError(Localization.GetString("Referral_Invalid_Code"));
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}
		/// <summary>
		/// Only the rewards the code added, from AddedRewards.AddedItems, are merged into the
		/// inventory. On failure the caller again gets the localized invalid-code text.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> ValidateReferralCode(string code)
		{
			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.ValidateReferralCode(code);
			promise.AddFulfilled(payload =>
			{
				SetProfile(payload.Profile);
				UpdateInventory(payload.AddedRewards.AddedItems);

				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason => { 
				Debug.LogError("[NetworkProfilesService] Set Player Name error : " + reason);
				status = ServiceRequestStatus.CreateError(Localization.GetString("Referral_Invalid_Code")); 
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}


		/// <summary>
		/// Sends the whole Tutorials state from the UserProfile. On success it clears
		/// ModifiedTutorial and schedules a local notification for each returned reward that the
		/// TutorialRewards config marks with Notify.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> SetTutorial()
		{
			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.SetTutorial(ApplicationContextProxy.UserProfile.Tutorials);
			promise.AddFulfilled(payload =>
			{
				// Reset only on success, so after a failed request the flag stays set.
				ApplicationContextProxy.UserProfile.ModifiedTutorial = false;
				if (payload.Rewards.Count > 0)
				{
					IGameConfigurationDatabase pGameConfig = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>();
					Entity pRewardsConfigEntity = pGameConfig.GetConfiguration("TutorialRewards");
					List<GiftRewardConfigurationItemData> rewardsConfig = pRewardsConfigEntity.GetComponent<GiftRewardConfigurationData>().Items;

					foreach (string rewardId in payload.Rewards)
					{
						// Reward ids are matched against the config list. A reward id missing from
						// the config schedules nothing, and an id repeated in the payload
						// schedules again with the same notification id.
						for (int i = 0; i < rewardsConfig.Count; i++)
						{
							if (rewardId.Equals(rewardsConfig[i].Id) && rewardsConfig[i].Notify)
							{
								// The notification id is 200 plus the reward's index in the
								// config. For example, the third item (i = 2) posts id 202, so
								// each configured reward keeps its own id.
								Lorrorio.Core.SingletonBehaviour<LocalNotificationManager>.Instance.PostNotification(
									200 + i, 
									2, 
									"", 
									rewardsConfig[i].NotificationKey, 
									rewardsConfig[i].Delay,
									"TutorialRewards",
									null
								);
							}
						}

					}
				}
				
				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason => { 
				status = ServiceRequestStatus.CreateError(reason);
				Debug.LogError("[NetworkProfilesService] Set Tutorial error : " + reason);
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		/// <summary>
		/// Replaces the inventory through SetInventory instead of merging it through
		/// UpdateInventory, then rebuilds models the same way LoadProfile does.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> ConvertDuplicatedCards ()
		{
			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.ConvertDuplicateCards();
			promise.AddFulfilled(payload =>
			{
				SetProfile(payload.Profile);
				SetInventory(payload.Inventory);

				ApplicationContextProxy.UserProfile.RebuildModels(false);
				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason => { 
				Debug.LogError("[NetworkProfilesService] Convert Duplicate Cards error : " + reason);
				status = ServiceRequestStatus.CreateError(reason); }
			);

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

        public static IEnumerator<IServiceRequestStatus> AcceptTerms(bool bAccept)
        {
			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.AcceptTerms(bAccept);
			promise.AddFulfilled(payload =>
			{
				SetProfile(payload.Profile);
                // Inventory may be absent from this response. UpdateInventory, unlike
                // SetInventory, does no null check of its own.
                if (payload.Inventory != null)
                {
                    UpdateInventory(payload.Inventory);
                }
				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason => { 
				Debug.LogError("[NetworkProfilesService] AcceptTerms error : " + reason);
				status = ServiceRequestStatus.CreateError(reason); 
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}


		/// <summary>
		/// Fills ApplicationContextProxy.OtherProfile with the player that was found. A player who
		/// is not found still ends in success, so callers must check payload.Profile.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> SearchPlayerById(string sAccountId)
		{
			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.SearchPlayerById(sAccountId);
			promise.AddFulfilled(payload =>
			{
				if (payload.Profile != null)
				{
					// Reset first so nothing from a previously viewed player carries over into the
					// new one. Profile, then inventory, then the local-data marker.
					ApplicationContextProxy.ResetOtherProfile();
					SetOtherProfile(payload.Profile);
					SetOtherInventory(payload.Inventory);
					// Tags the other profile with the account id that was searched for, not with
					// the id from the response.
					ApplicationContextProxy.OtherProfile.SetAsLocalData(sAccountId);

					Debug.Log("Player found: " + payload.Profile.Account_id);
				}
				else
				{
					Debug.Log("Not found.");
				}

				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason => { 
				status = ServiceRequestStatus.CreateError(reason);
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		/// <summary>
		/// Only logs the results. Nothing is stored; the list reaches the caller only through the
		/// success payload.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> SearchPlayersByName(string sId)
		{
			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.SearchPlayersByName(sId);
			promise.AddFulfilled(payload =>
			{
				if (payload.Players != null)
				{
					Debug.Log("Players: " + payload.Players.Count);
					foreach (var player in payload.Players)
					{
						Debug.LogFormat("account id : {0}, ", player.Account_id);
					}
				}

				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason => { 
				status = ServiceRequestStatus.CreateError(reason);
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		public static IEnumerator<IServiceRequestStatus> LevelUpPlayer(string sId)
		{
			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.LevelUpPlayer(sId);
			promise.AddFulfilled(payload =>
			{
			    SetProfile(payload.Profile);
				// Converted explicitly and then passed to the InfoItems overload, which is the
				// same path UpdateInventory(List<ServerItem>) takes.
				var items = NetworkSerializationUtilities.ConvertServerItemsToInfoItems(payload.Inventory);
				UpdateInventory(items);
			    
			    status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason => { 
				status = ServiceRequestStatus.CreateError(reason);
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		public static IEnumerator<IServiceRequestStatus> UpdateProfileSegment()
		{
			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.RetrieveProfileSegment();
			promise.AddFulfilled(payload =>
			{
				// Segment tags are applied only when present; a null list leaves the current tags
				// in place.
				if (payload.PlayerSegmentTags != null)
				{
					ApplicationContextProxy.UserProfile.UpdateSetSegmentTag(payload.PlayerSegmentTags);
				}

				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason => { 
				status = ServiceRequestStatus.CreateError(reason);
				
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		public static IEnumerator<IServiceRequestStatus> UpdateVipPeriods()
		{
			var status = ServiceRequestStatus.Active;

			var promise = ApplicationContextProxy.Backend.RetrieveVipPeriods();
			promise.AddFulfilled(payload =>
			{
                // The profile is applied only when the response contains one, which avoids
                // SetProfile's error log when there is no profile.
                if (payload.Profile != null)
                {
                    SetProfile(payload.Profile);
                }
				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason => { 
				status = ServiceRequestStatus.CreateError(reason);
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		public static IEnumerator<IServiceRequestStatus> GetSpecialOffers()
		{
			var status = ServiceRequestStatus.Active;
			var promise = ApplicationContextProxy.Backend.GetSpecialOffers();
			promise.AddFulfilled(payload =>
			{
				// Offers are stored on the UserProfile before success is reported, so a caller
				// resuming after the final yield sees them.
				ApplicationContextProxy.UserProfile.SetSpecialOffers(payload.Offers);

				status = ServiceRequestStatus.CreateSuccess(payload);
			});
			promise.AddFailed(reason => { 
				Debug.LogError("[NetworkProfilesService] GetSpecialOffers error : " + reason);
				status = ServiceRequestStatus.CreateError(reason);
			});

			// Wait until the call is completed
			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

        /// <summary>
        /// CreateReplayData, UpdateReplayData and GetReplayData pass their arguments straight to
        /// the backend and report the outcome; none of them touches local state.
        /// </summary>
        public static IEnumerator<IServiceRequestStatus> CreateReplayData(string sReplayId, int iPlayerId, string sEncounterId, string sReplayData)
        {
            var status = ServiceRequestStatus.Active;
            var promise = ApplicationContextProxy.Backend.CreateReplayData(sReplayId, iPlayerId, sEncounterId, sReplayData);
            promise.AddFulfilled(payload =>
            {
                status = ServiceRequestStatus.CreateSuccess(payload);
            });
            promise.AddFailed(reason =>
            {
                Debug.LogError("[NetworkProfilesService] CreateReplayData error : " + reason);
                status = ServiceRequestStatus.CreateError(reason);
            });

            // Wait until the call is completed
            while (status.IsActive)
            {
                yield return status;
            }

            yield return status;
        }

        /// <summary>
        /// bCompleted is forwarded with the rest of the replay fields; nothing is checked locally.
        /// </summary>
        public static IEnumerator<IServiceRequestStatus> UpdateReplayData(string sReplayId, int iPlayerId, string sEncounterId, string sReplayData, bool bCompleted)
        {
            var status = ServiceRequestStatus.Active;
            var promise = ApplicationContextProxy.Backend.UpdateReplayData(sReplayId, iPlayerId, sEncounterId, sReplayData, bCompleted);
            promise.AddFulfilled(payload =>
            {
                status = ServiceRequestStatus.CreateSuccess(payload);
            });
            promise.AddFailed(reason =>
            {
                Debug.LogError("[NetworkProfilesService] UpdateReplayData error : " + reason);
                status = ServiceRequestStatus.CreateError(reason);
            });

            // Wait until the call is completed
            while (status.IsActive)
            {
                yield return status;
            }

            yield return status;
        }

        /// <summary>
        /// The replay content comes back only inside the success payload.
        /// </summary>
        public static IEnumerator<IServiceRequestStatus> GetReplayData(string sReplayId)
        {
            var status = ServiceRequestStatus.Active;
            var promise = ApplicationContextProxy.Backend.GetReplayData(sReplayId);
            promise.AddFulfilled(payload =>
            {
                status = ServiceRequestStatus.CreateSuccess(payload);
            });
            promise.AddFailed(reason =>
            {
                Debug.LogError("[NetworkProfilesService] GetReplayData error : " + reason);
                status = ServiceRequestStatus.CreateError(reason);
            });

            // Wait until the call is completed
            while (status.IsActive)
            {
                yield return status;
            }

            yield return status;
        }

		/// <summary>
		/// A null profile is logged and ignored, so callers can pass a response profile without
		/// checking it first.
		/// </summary>
		public static void SetProfile(ServerProfile serverProfile)
		{
			if (serverProfile == null)
			{
				Debug.LogError("[NetworkProfileService] Unable to SetProfile, profile is null");
				return;
			}

			ApplicationContextProxy.UserProfile.UpdateInfo(serverProfile);
		}

		/// <summary>
		/// Same null handling as SetProfile, but it updates the viewed player's profile instead of
		/// the user's.
		/// </summary>
		public static void SetOtherProfile(ServerProfile serverProfile)
		{
			if (serverProfile == null)
			{
				Debug.LogError("[NetworkProfileService] Unable to SetOtherProfile, profile is null");
				return;
			}

			ApplicationContextProxy.OtherProfile.UpdateInfo(serverProfile);
		}

		/// <summary>
		/// Replaces the viewed player's collection and rebuilds its models in one step.
		/// SetInventory, by contrast, leaves the rebuild to its caller.
		/// </summary>
		public static void SetOtherInventory(List<ServerItem> serverItems)
		{
			var infoItems = NetworkSerializationUtilities.ConvertServerItemsToInfoItems(serverItems);
			ApplicationContextProxy.OtherProfile.UpdateInfoCollection(infoItems);
			ApplicationContextProxy.OtherProfile.RebuildModels(false);
		}

		/// <summary>
		/// A null list is logged and ignored, which leaves the current collection untouched.
		/// </summary>
		public static void SetInventory(List<ServerItem> serverItems)
		{
			if (serverItems == null)
			{
				Debug.LogError("[NetworkProfileService] Unable to SetProfile, profile is null");
				return;
			}

			SetInventory(NetworkSerializationUtilities.ConvertServerItemsToInfoItems(serverItems));
		}

		/// <summary>
		/// Replaces the collection but does not rebuild models. LoadProfile and
		/// ConvertDuplicatedCards call RebuildModels(false) right after it.
		/// </summary>
		public static void SetInventory(InfoItems infoItems)
		{
			ApplicationContextProxy.UserProfile.UpdateInfoCollection(infoItems);
		}

		/// <summary>
		/// Wraps one item in a list so it goes through the same list conversion.
		/// </summary>
		public static void UpdateInventory(ServerItem serverItem)
		{
			UpdateInventory(NetworkSerializationUtilities.ConvertServerItemsToInfoItems(new List<ServerItem>() { serverItem }));
		}

		public static void UpdateInventory(List<ServerItem> serverItems)
		{
			UpdateInventory(NetworkSerializationUtilities.ConvertServerItemsToInfoItems(serverItems));
		}

		/// <summary>
		/// Merges each category into the existing collection with AddOrUpdate calls, so items
		/// absent from infoItems are kept. It then saves PlayerPrefs and rebuilds models. Every
		/// list on infoItems is read through Count, so each list must be non-null.
		/// </summary>
		public static void UpdateInventory(InfoItems infoItems)
		{
			MTGPQ.Model.Collection collection = ApplicationContextProxy.UserProfile.Collection;

			for (int i = 0; i < infoItems.Cards.Count; i++)
			{
				collection.AddOrUpdateCardInfo(infoItems.Cards[i]);
			}

			for (int i = 0; i < infoItems.Decks.Count; i++)
			{
				collection.AddOrUpdateDeckInfo(infoItems.Decks[i]);
			}

			for (int i = 0; i < infoItems.FavoriteDecks.Count; i++)
			{
				collection.AddOrUpdateFavoriteDeckInfo(infoItems.FavoriteDecks[i]);
			}

			for (int i = 0; i < infoItems.Planeswalkers.Count; i++)
			{
				collection.AddOrUpdatePlaneswalkerInfo(infoItems.Planeswalkers[i]);
			}

			for (int i = 0; i < infoItems.ClaimableRewards.Count; i++)
			{
				collection.AddOrUpdateClaimableRewardInfo(infoItems.ClaimableRewards[i]);
			}

			for (int i = 0; i < infoItems.EditGuildTokenIds.Count; i++)
			{
				collection.AddOrUpdateEditGuildTokenInfo(infoItems.EditGuildTokenIds[i]);
			}

			for (int i = 0; i < infoItems.EditGuildTokenIds.Count; i++)
			{
				collection.AddOrUpdateEditGuildTokenInfo(infoItems.EditGuildTokenIds[i]);
			}

			// Writes pending PlayerPrefs changes to disk before the model rebuild.
			PlayerPrefs.Save();

			ApplicationContextProxy.UserProfile.RebuildModels(false, true);
		}

		/// <summary>
		/// Updates only the tutorial state from a server profile; a null profile is logged and
		/// ignored.
		/// </summary>
		public static void SetTutorialInfo(ServerProfile serverProfile)
		{
			if (serverProfile == null)
			{
				Debug.LogError("[NetworkProfileService] Unable to SetTutorialInfo, profile is null");
				return;
			}

			ApplicationContextProxy.UserProfile.UpdateInfoTutorial(serverProfile.Tutorial);
		}

		/// <summary>
		/// Not an iterator: the planeswalker and deck are looked up as soon as this is called,
		/// while the clearing itself waits for the first MoveNext on the returned enumerator.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> ClearDeck(string planeswalkerId, string deckId)
		{

			Model.Collection pCollection = ApplicationContextProxy.UserProfile.Collection;
			Model.Planeswalker pPlaneswalker = pCollection.GetPlaneswalker(planeswalkerId);
			Model.Deck pDeck = null;
			// An unknown planeswalker leaves pDeck null, which the overload reports as a "Deck not
			// found" error.
			if (pPlaneswalker != null)
			{
				pDeck = pPlaneswalker.GetDeck(deckId);
			}
			return ClearDeck(pDeck);
		}

		/// <summary>
		/// Purely local. It yields exactly one status: Success after clearing, or an error when
		/// deck is null.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> ClearDeck(MTGPQ.Model.Deck deck)
		{
			if (deck != null)
			{

				deck.Clear();

				yield return ServiceRequestStatus.Success;
			}
			else
			{
				Debug.LogError("[LocalClientService] Failed to clear deck, deck is null");
				yield return ServiceRequestStatus.CreateError("Deck not found");
			}
		}

		/// <summary>
		/// Eager lookup like ClearDeck; a missing planeswalker passes a null deck on, which
		/// produces the "Deck is null" error.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> AddCardToDeck(string cardId, string planeswalkerId, string deckId)
		{

			Model.Collection pCollection = ApplicationContextProxy.UserProfile.Collection;
			Model.Planeswalker pPlaneswalker = pCollection.GetPlaneswalker(planeswalkerId);
			Model.Deck pDeck = null;
			if (pPlaneswalker != null)
			{
				pDeck = pPlaneswalker.GetDeck(deckId);
			}
			return AddCardToDeck(cardId, pDeck);
		}

		/// <summary>
		/// Owned cards go into the deck and unowned ones into its wishlist. A card already present
		/// yields an error and changes nothing. Exactly one status is yielded.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> AddCardToDeck(string cardId, MTGPQ.Model.Deck deck)
		{

			Model.Collection collection = ApplicationContextProxy.UserProfile.Collection;
			// The card is looked up before the deck check, so the lookup runs even when deck is
			// null.
			Model.CollectionCard card = collection.GetCardByStaticId(cardId);

			if (deck != null)
			{
				if (!deck.ContainsCard(cardId, false))
				{
					// Ownership decides the target list; the card's StaticId, not the cardId
					// argument, is what gets stored.
					if (!card.Owned)
					{
						deck.AddCardToWishlist(card.StaticId);
						yield return ServiceRequestStatus.Success;
					}
					else
					{
						deck.AddCard(card.StaticId);
						yield return ServiceRequestStatus.Success;
					}
				}
				else
				{
					Debug.LogError("[LocalClientService] Failed to add card to deck, card already added");
					yield return ServiceRequestStatus.CreateError("Card already added to deck");
				}

			}
			else
			{
				Debug.LogError("[LocalClientService] Failed to add card to deck, deck is null");
				yield return ServiceRequestStatus.CreateError("Deck is null");
			}



		}

		/// <summary>
		/// Eager lookup like ClearDeck; a missing planeswalker yields the "Deck not found" error
		/// from the overload.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> RemoveCardFromDeck(string cardId, string planeswalkerId, string deckId)
		{

			Model.Collection pCollection = ApplicationContextProxy.UserProfile.Collection;
			Model.Planeswalker pPlaneswalker = pCollection.GetPlaneswalker(planeswalkerId);
			Model.Deck pDeck = null;
			if (pPlaneswalker != null)
			{
				pDeck = pPlaneswalker.GetDeck(deckId);
			}
			return RemoveCardFromDeck(cardId, pDeck);
		}

		/// <summary>
		/// Ownership decides which list the card is removed from: the wishlist for unowned cards,
		/// the deck for owned ones. A false return from either yields "Card not found in deck".
		/// Exactly one status is yielded.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus> RemoveCardFromDeck(string cardId, MTGPQ.Model.Deck deck)
		{


			Model.Collection collection = ApplicationContextProxy.UserProfile.Collection;
			Model.CollectionCard card = collection.GetCardByStaticId(cardId);

			if (deck != null)
			{
				// This must mirror AddCardToDeck. A card whose ownership changed after it was
				// added is looked for in the other list, and the removal then reports not found.
				if (!card.Owned)
				{
					if (!deck.RemoveCardFromWishlist(card.StaticId))
					{
						Debug.LogError(String.Format("[LocalClientService] Failed to remove card {0}, card not found in deck wishlist {1}", cardId, deck.Id));
						yield return ServiceRequestStatus.CreateError("Card not found in deck");
					}
					else
					{
						yield return ServiceRequestStatus.Success;
					}
				}
				else
				{
					if (!deck.RemoveCard(card.StaticId))
					{
						Debug.LogError(String.Format("[LocalClientService] Failed to remove card {0}, card not found in deck {1}", cardId, deck.Id));
						yield return ServiceRequestStatus.CreateError("Card not found in deck");
					}
					else
					{
						yield return ServiceRequestStatus.Success;
					}
				}
			}
			else
			{
				Debug.LogError(String.Format("[LocalClientService] Failed to remove card {0}, deck is null", cardId));
				yield return ServiceRequestStatus.CreateError("Deck not found");
			}

		}
	}
}
