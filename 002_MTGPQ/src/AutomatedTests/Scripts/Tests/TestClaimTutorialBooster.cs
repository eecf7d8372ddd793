/*
 * Claims the first product tagged as the first tutorial booster and groups the returned cards by
 * booster index. It then checks that at least one booster came back and that the collection owns
 * the card named by the scene's TestContext. The ownership check reads the in-memory profile with
 * no reload here, so it relies on the claim having updated it.
 */
using MTGPQ.Data;
using MTGPQ.Service;
using MTGPQ.Model;
using MTGPQ.Service.Generic;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using System.Linq;

namespace AutomatedTests.Scripts.Tests
{
    public class TestClaimTutorialBooster : MonoBehaviour
    {

        private IEnumerator Start()
        {
            var products = ApplicationContextProxy.StaticDatabaseLocator.Get<IProductDatabase>().GetProductsByTag("tutorial_booster_1");
            // First throws if no product carries the tag.
            var productId = products.First().Id;
            var request = NetworkPurchaseService.ClaimProduct(productId);
            while (request.MoveNext())
            {
                yield return null;
            }

            var requestStatus = (ServiceRequestStatus)request.Current;

            IntegrationTest.Assert(requestStatus.State == ServiceRequestStatusState.Success, "Backend call failed");

            var purchaseResult = requestStatus.Payload as PurchaseResult;

            var boosterToCard = new Dictionary<int, List<Card>>();

            for (var i = 0; i < purchaseResult.Items.Cards.Count; i++)
            {
                var cardInfo = purchaseResult.Items.Cards[i];
                for (var j = 0; j < cardInfo.Quantity; j++)
                {
                    var newCard = CardFactory.Instance.CreateCard(purchaseResult.Items.Cards[i].StaticId, false);

                    // Both guards skip copies past the end of BoosterIds, so a card with Quantity
                    // 2 and one booster id adds only its first copy.
                    if (j < cardInfo.BoosterIds.Count && !boosterToCard.ContainsKey(cardInfo.BoosterIds[j].Index))
                    {
                        boosterToCard[cardInfo.BoosterIds[j].Index] = new List<Card>();
                    }

                    if (j < cardInfo.BoosterIds.Count) boosterToCard[cardInfo.BoosterIds[j].Index].Add(newCard);
                }
            }

            var purchasedCards = boosterToCard.Values.ToList();

            IntegrationTest.Assert(purchasedCards.Count > 0, "purchasedCards.Count > 0");

            var context = FindObjectOfType<TestContext>();
            // Checked against the whole collection, so a card owned before the claim also
            // satisfies it.
            var hasDwynensElite = ApplicationContextProxy.UserProfile.Collection.OwnsCardWithStaticId(context.CardToTestInTutorial);

            IntegrationTest.Assert(hasDwynensElite, "hasDwynensElite");
            IntegrationTest.Pass();
        }
    }
}
