/*
 * Adds the serialized amount of the serialized currency type through the profile service, waiting
 * frame by frame for the request to finish, then passes without checking its status.
 */
using MTGPQ.Data;
using MTGPQ.Service;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AutomatedTests.Scripts.Tests
{
    public class TestAddCurrency : MonoBehaviour
    {
        [SerializeField] private int _amount;
        [SerializeField] private CurrencyType _currencyType;

        private IEnumerator Start()
        {
            var request = ProfileService.AddCurrency(_amount, _currencyType);
            while (request.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Pass();
        }
    }
}
