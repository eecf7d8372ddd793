/*
 * Looks up the booster product named by the scene's TestContext, tries to buy it, and passes only
 * if the purchase ends in an error. The pass depends on the profile being unable to pay, which
 * this code does not arrange.
 */
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Service.Generic;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AutomatedTests.Scripts.Tests
{
    public class TestBuyBoosterOutOfCurrency : MonoBehaviour
    {
        private IEnumerator Start()
        {
            // FindObjectOfType returns null if no TestContext is in the scene, and the next line
            // then throws.
            var context = FindObjectOfType<TestContext>();

            var getProduct = NetworkPurchaseService.GetProductById(context.BoosterPackToBuy);
            while (getProduct.MoveNext())
            {
                yield return null;
            }
            var product = getProduct.Current.Payload;

            var transactionId = Guid.NewGuid().ToString();
            var request = NetworkPurchaseService.PurchaseProduct(product, transactionId, 1, string.Empty);
            while (request.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Assert(request.Current.State == ServiceRequestStatusState.Error, "request.Status.State == ServiceRequestStatusState.Error");
            IntegrationTest.Pass();
        }
    }
}
