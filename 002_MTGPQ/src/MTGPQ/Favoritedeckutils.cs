/*
 * Deck helpers. A coroutine saves a favourite deck through the backend request queue and reports
 * the final status. Decks are ordered into display groups. The game configuration database lookup
 * is cached. A completion callback logs the outcome of a favourite removal and releases the
 * matching input lock. The caller must run the save coroutine and receives the result only through
 * its callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using Opencoding.Console;
using Solmevio.UGUI;
using UnityEngine;

namespace MTGPQ
{
    public class FavoriteDeckUtils
    {
        /// <summary>
        /// Queues the save on the backend repo with cancel-on-error allowed and no waiting popup,
        /// then polls each frame until the repo marks it complete.
        /// </summary>
        public static IEnumerator SaveFavoriteDeckRequest(FavoriteDeck pFavDeck, Action<IServiceRequestStatus> OnFinish)
        {
            IEnumerator<IServiceRequestStatus> pSaveFavoriteDeckRequest = ProfileService.SaveDeckFavorite(pFavDeck);
            BackendServiceRequestRepo pBackend = ApplicationContextProxy.BackendServiceRequestRepo;

            // The factory lambda returns this same enumerator, so after completion its Current
            // holds whatever status it last yielded, and that is what OnFinish receives.
            int iRequestID = pBackend.QueueBackendServiceRequest(
                "N/A",
                ServiceRequestFactory.CreateFactory(() => pSaveFavoriteDeckRequest),
                new BackendServiceRequestSettings()
                {
                    AllowCancelOnError = true,
                    ShowWaitingPopup = false
                });

            while (false == pBackend.IsBackendServiceRequestCompleted(iRequestID))
            {
                yield return null;
            }

            if( OnFinish != null )
            {
                IServiceRequestStatus pServiceRequestStatus = pSaveFavoriteDeckRequest.Current;
                OnFinish( pServiceRequestStatus );
            }
        }


        /// <summary>
        /// Puts each deck in the group of the first matching branch, then joins the groups in this
        /// order: event; theme with 10+ cards; owned theme under 10; owned 10+; VIP meeting segment
        /// 10+; owned under 10; VIP meeting segment under 10; unowned plus non-VIP with null Info;
        /// VIP missing segment or with null Info. Input order is kept inside each group.
        /// </summary>
        public static List<Deck> SortDecks(List<Deck> pDecks)
        {
            // Sort order is important. 
            List<Deck> pReturn = new List<Deck>();
            List<Deck> pBasicNoncompleteDecks = new List<Deck>();
            List<Deck> pEventDecks = new List<Deck>();
            List<Deck> pThemeDecks = new List<Deck>();
            List<Deck> pOwnedThemeDecks = new List<Deck>();
            List<Deck> pOwnedDecks = new List<Deck>();
            List<Deck> pOwnedRestrictedNoncompletedeDecks = new List<Deck>();
            List<Deck> pOwnedNoncompleteDecks = new List<Deck>();
            List<Deck> pOwnedVIPNoncompleteDecks = new List<Deck>();
            List<Deck> pNoRequirementsNoncompletedDecks = new List<Deck>();

            for (int i = 0; i < pDecks.Count; i++)
            {
                // Decks with null Info skip every other test, including IsEventDeck.
                Deck pDeck = pDecks[i];

                // Basic Non-Completed Decks
                if (pDeck.Info == null)
                {
                    if (pDeck.IsDeckVIP)
                    {
                        pNoRequirementsNoncompletedDecks.Add(pDeck);
                    }
                    else
                    {
                        pBasicNoncompleteDecks.Add(pDeck);
                    }

                    // Event Decks
                }
                else if (pDeck.IsEventDeck)
                {
                    pEventDecks.Add(pDeck);

                    // Theme Decks
                }
                else if (pDeck.IsThemeDeck & pDeck.Cards.Count >= 10)
                {
                    pThemeDecks.Add(pDeck);
                }
                else if (pDeck.IsThemeDeck & pDeck.Cards.Count < 10 && pDeck.Owned)
                {
                    pOwnedThemeDecks.Add(pDeck);

                    // Decks that don't meet the segment requirement (V.I.P)
                }
                else if (pDeck.IsDeckVIP && pDeck.SegmentRequirementMet && pDeck.Cards.Count >= 10)
                {
                    pOwnedRestrictedNoncompletedeDecks.Add(pDeck);
                }
                else if (pDeck.IsDeckVIP && pDeck.SegmentRequirementMet && pDeck.Cards.Count < 10)
                {
                    pOwnedVIPNoncompleteDecks.Add(pDeck);
                }
                else if (pDeck.IsDeckVIP && !pDeck.SegmentRequirementMet)
                {
                    pNoRequirementsNoncompletedDecks.Add(pDeck);

                    // All Owned Decks
                }
                else if (pDeck.Owned && pDeck.Cards.Count >= 10)
                {
                    pOwnedDecks.Add(pDeck);
                }
                else if (pDeck.Owned && pDeck.Cards.Count < 10)
                {
                    pOwnedNoncompleteDecks.Add(pDeck);

                    // All not Owned Decks
                }
                else
                {
                    pBasicNoncompleteDecks.Add(pDeck);
                }
            }

            pReturn.AddRange(pEventDecks);
            pReturn.AddRange(pThemeDecks);
            pReturn.AddRange(pOwnedThemeDecks);
            pReturn.AddRange(pOwnedDecks);
            pReturn.AddRange(pOwnedRestrictedNoncompletedeDecks);
            pReturn.AddRange(pOwnedNoncompleteDecks);
            pReturn.AddRange(pOwnedVIPNoncompleteDecks);
            pReturn.AddRange(pBasicNoncompleteDecks);
            pReturn.AddRange(pNoRequirementsNoncompletedDecks);

            return pReturn;
        }

        /// <summary>
        /// Static cache shared by all callers, filled on the first call and reused afterwards.
        /// </summary>
        static IGameConfigurationDatabase m_pGameConfig = null;
        public static IGameConfigurationDatabase GetGameConfig()
        {
          if( m_pGameConfig == null )
          {
            m_pGameConfig = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>();
          }
          return m_pGameConfig;
        }       

        /// <summary>
        /// Logs an error for a null or failed status and a message on success. It then releases the
        /// "Favorite Deck" input lock whatever the outcome, including states that are neither.
        /// </summary>
        public static void RemoveFavoriteCallback( IServiceRequestStatus pServiceRequestStatus )   
        {
            if ( pServiceRequestStatus == null || pServiceRequestStatus.State == ServiceRequestStatusState.Error )
            {
                Debug.LogError( pServiceRequestStatus == null ? (object)"No service request status" : pServiceRequestStatus.Error );
            }
            else if ( pServiceRequestStatus.State == ServiceRequestStatusState.Success )
            {
                Debug.Log( "Removed Favorite Deck" );
            }

            Solmevio.UGUI.UGUIUtility.InputUnlock( "Favorite Deck" );
        }
    }
}
