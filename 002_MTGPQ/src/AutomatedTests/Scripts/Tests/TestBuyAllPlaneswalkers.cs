/*
 * Buys every enabled planeswalker product that is currently on sale and asserts that each purchase
 * succeeds. The static BuyAllPlaneswalkers coroutine can be reused by other code, and the
 * component's Start waits on it before passing.
 */
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.Service;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AutomatedTests.Scripts.Tests
{
    public class TestBuyAllPlaneswalkers : MonoBehaviour
    {
        private IEnumerator Start()
        {
            yield return StartCoroutine(BuyAllPlaneswalkers());
            IntegrationTest.Pass();
        }

        public static IEnumerator BuyAllPlaneswalkers()
        {
            var productRequest = NetworkPurchaseService.GetPlaneswalkerProducts();
            // Run through the CoroutineHelper singleton so the static method needs no
            // MonoBehaviour of its own; Current then holds the finished request's status.
            yield return SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(productRequest);

            var products = productRequest.Current.Payload.ToList();

            foreach (var product in products)
            {
                if (product.Enabled)
                {
                    // A product with no date list counts as on sale; otherwise the network time
                    // must fall in one of its ranges.
                    if (product.Dates == null || product.Dates.Count == 0 || NetworkTime.IsInDateRangeList(product.Dates))
                    {
                        Debug.Log("buying : " + product.Name);
                        // Each purchase gets a fresh GUID as its transaction id.
                        var transactionId = Guid.NewGuid().ToString();
                        var request = NetworkPurchaseService.PurchaseProduct(product, transactionId, 1, string.Empty);
                        while (request.MoveNext())
                        {
                            yield return null;
                        }

                        IntegrationTest.Assert(request.Current.State == ServiceRequestStatusState.Success, "requestStatus.State == ServiceRequestStatusState.Success");
                    }
                }
            }
        }
    }
}
