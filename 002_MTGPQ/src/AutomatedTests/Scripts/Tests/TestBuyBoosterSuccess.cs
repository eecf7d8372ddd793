/*
 * Buys the booster product named by the scene's TestContext, then checks that the purchase
 * returned cards and that hard currency dropped by exactly the product's price. The returned cards
 * are expanded into per-booster lists, as in TestClaimTutorialBooster, but only the number of
 * distinct booster indices is checked.
 */
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Service.Generic;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AutomatedTests.Scripts.Tests
{
    public class TestBuyBoosterSuccess : MonoBehaviour
    {
        private IEnumerator Start()
        {
            var context = FindObjectOfType<TestContext>();

            var getProduct = NetworkPurchaseService.GetProductById(context.BoosterPackToBuy);
            while (getProduct.MoveNext())
            {
                yield return null;
            }
            var product = getProduct.Current.Payload;

            // Computed before buying: with 500 hard currency and a price of 120, the profile must
            // show 380 afterwards.
            var predictedHardcurrency = ApplicationContextProxy.UserProfile.Currency.Hard - product.HardCurrencyPrice;

            var transactionId = Guid.NewGuid().ToString();
            var request = NetworkPurchaseService.PurchaseProduct(product, transactionId, 1, string.Empty);
            while (request.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Assert(request.Current.State == ServiceRequestStatusState.Success, "Backend call failed");

            var requestStatus = (ServiceRequestStatus)request.Current;
            // The as cast yields null if the payload is some other type; the loops below assume a
            // PurchaseResult.
            var purchaseResult = requestStatus.Payload as PurchaseResult;

            var boosterToCard = new Dictionary<int, List<Card>>();

            for (var i = 0; i < purchaseResult.Items.Cards.Count; i++)
            {
                var cardInfo = purchaseResult.Items.Cards[i];
                for (var j = 0; j < cardInfo.Quantity; j++)
                {
                    var newCard = CardFactory.Instance.CreateCard(purchaseResult.Items.Cards[i].StaticId, false);

                    // Copies beyond the listed booster ids are created but not grouped: Quantity 3
                    // with two BoosterIds puts two cards into lists and drops the third.
                    if (j >= cardInfo.BoosterIds.Count)
                    {
                        continue;
                    }

                    if (!boosterToCard.ContainsKey(cardInfo.BoosterIds[j].Index))
                    {
                        boosterToCard[cardInfo.BoosterIds[j].Index] = new List<Card>();
                    }

                    boosterToCard[cardInfo.BoosterIds[j].Index].Add(newCard);
                }
            }

            var purchasedCards = boosterToCard.Values.ToList();

            // Passes as long as at least one booster index received a card.
            IntegrationTest.Assert(purchasedCards.Count > 0, "purchasedCards.Count > 0");
            IntegrationTest.Assert(predictedHardcurrency == ApplicationContextProxy.UserProfile.Currency.Hard, "predictedHardcurrency == ApplicationContextProxy.UserProfile.Currency.Hard");
            IntegrationTest.Pass();
        }
    }
}
