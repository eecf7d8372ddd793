/*
 * Ends every event created for the test run by taking each stored creation request, setting its
 * expiry and end date to the current time, and sending it back to the Godfather host as a JSON
 * PUT. Start walks TestContext.TestEvents and runs EndEvent for one event at a time. It waits for
 * each event to finish before starting the next, then passes the test. EndEvent sends the request
 * asynchronously and polls a flag that the response callback sets, so the coroutine resumes only
 * after BestHTTP has called back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BestHTTP;
using BestHTTP.Cookies;
using Lorrorio.Unity.BuildTools;
using Newtonsoft.Json;
using TestCreateEvents;
using UnityEngine;

namespace AutomatedTests.Scripts.Tests
{
    public class TestEndEventGodfather : MonoBehaviour
    {
        /// <summary>
        /// Set in Start; supplies the events to end and the session cookie for each request.
        /// </summary>
        private TestContext _testContext;

        public IEnumerator Start()
        {
            _testContext = FindObjectOfType<TestContext>();

            foreach (KeyValuePair<string, CreateEventRequest> eventRequest in _testContext.TestEvents)
            {
                // Yielding the started coroutine makes the events end one after another rather
                // than all at once.
                yield return StartCoroutine(EndEvent(eventRequest.Key, eventRequest.Value));
            }
            
            IntegrationTest.Pass();
        }

        public IEnumerator EndEvent(string eventId, CreateEventRequest requestData)
        {
            TestContext.Log("Stopping event : " + eventId);

            string uriString = BuildInfo.GodfatherHostUrl;

            uriString += "/api/magic/event/" + eventId;
            TestContext.Log(uriString);

            // One timestamp is used for both fields below, so expiry and end date match exactly.
            long nowTimestamp = NetworkTime.DateTimeToTimeStampMilliseconds(DateTime.UtcNow);
            
            bool isDone = false;
            // The stored request object is changed in place, so the entry in
            // TestContext.TestEvents keeps the new dates after this call.
            requestData.expire_at = nowTimestamp;
            requestData.json_data.endDate = nowTimestamp;

            HTTPRequest httpRequest = new HTTPRequest(new Uri(uriString),
            HTTPMethods.Put, (request, response) =>
            {
                // A null response stands for no response at all; the failure message then falls
                // back to fixed text.
                if (response == null || !response.IsSuccess)
                {
                    IntegrationTest.Fail(string.Format("Godfather Create failed : {0}", response == null ? "Unkown" : response.Message));
                }

                // Set on success and failure alike, so the wait loop below ends once the callback
                // has run.
                isDone = true;
            });

            string postData = JsonConvert.SerializeObject(requestData);
            TestContext.Log(postData);

            httpRequest.AddHeader("content-type", "application/json");

            // The cookie held by the context authenticates the call to the Godfather host.
            httpRequest.Cookies = new List<Cookie> {_testContext.GodfatherCookie};

            // The body is the UTF-8 bytes of the same JSON that was just logged.
            httpRequest.RawData = System.Text.Encoding.UTF8.GetBytes(postData);

            httpRequest.Send();

            // Checks the flag once per frame until the callback has run.
            while (!isDone)
            {
                yield return null;
            }
        }
    }
}
