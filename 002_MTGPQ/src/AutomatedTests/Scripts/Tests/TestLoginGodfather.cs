/*
 * Logs in to the Godfather host by posting a JSON credential to its /api/login endpoint, and
 * stores the first returned cookie in TestContext. The HTTP callback and the waiting coroutine
 * share the local isDone flag. The callback sets the flag after both success and failure, and the
 * coroutine polls it once per frame until then.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.Unity.BuildTools;
using UnityEngine;
using System;
using System.Text;
using BestHTTP;
using MTGPQ.Service;
using Newtonsoft.Json;

namespace AutomatedTests.Scripts.Tests
{
    public class TestLoginGodfather : MonoBehaviour
    {
        /// <summary>
        /// Json.NET serialises this class through its public fields, so the field names become the
        /// JSON keys in the request body.
        /// </summary>
        class LoginGodfatherCredential
        {
            public string userName = "IntegrationTest";
            public string password = "<password>";
        }
        
        private IEnumerator Start()
        {
            var loginRequest = LoginGodfather();
            while (loginRequest.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Pass();
        }
        
      

        public static IEnumerator LoginGodfather()
        {
            var uriString = BuildInfo.GodfatherHostUrl;
            uriString += "/api/login";
            Debug.Log(uriString);
            var requestData = new LoginGodfatherCredential();
            var isDone = false;
            var httpRequest = new HTTPRequest(new Uri(uriString), HTTPMethods.Post, (request, response) =>
            {
                if (response == null || !response.IsSuccess)
                {
                    // On a null response the message falls back to a fixed text; isDone is set
                    // after this branch, so the wait loop still ends.
                    IntegrationTest.Fail(string.Format("Godfather login failed : {0}", response == null ? "Unkown" : response.Message));
                }
                else
                {
                    var context = FindObjectOfType<TestContext>();
                    context.GodfatherCookie = response.Cookies[0];
                }

                isDone = true;
            });
            
            // The headers and body are attached before Send, and the body is the UTF-8 bytes of
            // the serialised JSON text.
            var data = JsonConvert.SerializeObject(requestData);
            httpRequest.AddHeader("accept", "application/json");
            httpRequest.AddHeader("content-type", "application/json");
            httpRequest.RawData = Encoding.UTF8.GetBytes(data);
            httpRequest.Send();
            
            while (isDone == false)
            {
                yield return null;
            }
        }
    }
}
