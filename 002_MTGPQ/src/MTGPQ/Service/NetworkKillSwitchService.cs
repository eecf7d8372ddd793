/*
 * Queries the remote kill-switch service and turns its answer into a KillSwitchStatus. KillSwitch
 * builds the URL from build configuration and drives GetInternal through a ServiceRequest,
 * forwarding each in-progress status. GetInternal sends a BestHTTP GET and deserializes the JSON
 * body into ServiceResponseKillSwitch. A status id of "up" means Up. Any other id, or a missing
 * status, means Down, with KillswitchInfo parsed from the message when present. Transport or JSON
 * failures become an error status carrying a localized message.
 */
using MTGPQ.Service.Generic;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using BestHTTP;
using Newtonsoft.Json;
using Opencoding.Console;
using Lorrorio.Localization;
using Lorrorio.Unity.BuildTools;

namespace MTGPQ.Service
{
    /// <summary>
    /// Network Service For KillSwitch
    /// </summary>
    public class NetworkKillSwitchService : KillSwitchServiceBase
    {
        /// <summary>
        /// Network Service For KillSwitch
        /// </summary>
        /// <returns></returns>
        public override IEnumerator<IServiceRequestStatus> KillSwitch()
        {
            //
            // Compose
            //

            IEnumerable<string> connectIdList = BuildInfo.ServiceConnectIdList(ServiceId.LorrorioGameKillswitch, ConfiguredItem.app);
            // FirstOrDefault yields null when no connect id is configured, and that null is passed
            // on to the URL builder.
            string connectId = connectIdList.FirstOrDefault();
            string url = BuildInfo.ServiceAppBasedConnectRootUrl(ServiceId.LorrorioGameKillswitch, ConfiguredItem.app, connectId);
            url = url.ToLower(); // KillSwitch is not supporting upper case in query at all
            // The status id must equal this exactly, because the comparison is case-sensitive.
            string killSwitchStatus = "up";
            if (ApplicationContextProxy.UserProfile.LogDebug)
            {
                Debug.Log(string.Format("[{0}] url : [{1}]", "NetworkKillSwitchService", url));
            }

            //
            // Request
            //

            ServiceRequest<ServiceResponseKillSwitch> request = new ServiceRequest<ServiceResponseKillSwitch>(
                GetInternal<ServiceResponseKillSwitch>(url));

            // Relays GetInternal's Active statuses to the caller until the request finishes.
            while (request.MoveNext())
                yield return request.Status;

            // The check time is recorded whether the request succeeded or failed.
            SetLastCheckNow();

            //
            // Return
            //

            if (request.HasSucceeded)
            {
                ServiceResponseKillSwitch response = request.Payload;

                // A body without a status object is logged as a deserialization failure and
                // reported as Down, not as an error.
                if (response.status != null)
                {
                    if (response.status.id == killSwitchStatus)
                    {
                        yield return ServiceRequestStatus<KillSwitchStatus>.CreateSuccess(new KillSwitchStatus(KillSwitchStatus.State.Up, null));
                        yield break;
                    }

                    // The message field holds nested JSON. A malformed message makes
                    // DeserializeObject throw here, and nothing in this method catches it.
                    KillswitchInfo ksJson = response.message != null ? JsonConvert.DeserializeObject<KillswitchInfo>(response.message) : null;

                    if (ksJson != null)
                    {
                        yield return ServiceRequestStatus<KillSwitchStatus>.CreateSuccess(new KillSwitchStatus(KillSwitchStatus.State.Down, ksJson));
                        yield break;
                    }

                    yield return ServiceRequestStatus<KillSwitchStatus>.CreateSuccess(new KillSwitchStatus(KillSwitchStatus.State.Down, null));
                    yield break;
                }

                Debug.LogError(string.Format("[{0}] Failed to Deserialize", typeof(NetworkKillSwitchService).Name));

                yield return ServiceRequestStatus<KillSwitchStatus>.CreateSuccess(new KillSwitchStatus(KillSwitchStatus.State.Down, null));

            }
            else
            {
                Debug.LogError(string.Format("[{0}] {1}", typeof(NetworkKillSwitchService).Name, request.Error));
                // Network failures yield an error rather than Down, leaving the decision to the
                // caller.
                yield return ServiceRequestStatus.CreateError(request.Error, Localization.GetString("Network_NoResponse"));
            }
        }

        /// <summary>
        /// Service Response
        /// </summary>
        public class ServiceResponseKillSwitch
        {
            /// <summary>
            /// Service Status
            /// </summary>
            public Status status;

            /// <summary>
            /// Message Wrapped In Json (KillswitchInfo or null);
            /// </summary>
            public string message;

            /// <summary>
            /// Service Status
            /// </summary>
            public class Status
            {
                /// <summary>
                /// Status Id
                /// </summary>
                public string id;

                /// <summary>
                /// Status Name
                /// </summary>
                public string name;

                /// <summary>
                /// Status description
                /// </summary>
                public string description;

                /// <summary>
                /// Service Level
                /// </summary>
                public string level;
            }
        }

        /// <summary>
        /// Get Ressource at specific uri
        /// </summary>
        /// <typeparam name="TResponseType"></typeparam>
        /// <param name="uri"></param>
        /// <param name="headers"></param>
        /// <returns></returns>
        static IEnumerator<ServiceRequestStatus<TResponseType>> GetInternal<TResponseType>(string uri,
            params KeyValuePair<string, string>[] headers)
            where TResponseType : class, new()
        {
            //
            // Log
            //
            if (ApplicationContextProxy.UserProfile.LogDebug)
            {
                // Log lines are cut to Constants.kDebugStringLength characters.
                string sLog = string.Format("[Backend] Request >> Method:{0} uri:{1}", HTTPMethods.Get, uri);
                Debug.Log(sLog.Substring(0, sLog.Length >= Constants.kDebugStringLength ? Constants.kDebugStringLength : sLog.Length));
            }

            //
            // Service Request
            //

            ServiceRequestStatus<TResponseType> result = ServiceRequestStatus<TResponseType>.Active;


            // The callback runs when the request completes and replaces the captured result, which
            // the loop below polls.
            HTTPRequest httpRequest = new HTTPRequest(new System.Uri(uri), HTTPMethods.Get, (request, response) =>
            {
                // A null response, such as from a connection failure, takes the else branch with
                // status code 0 and an empty message.
                if (response != null && response.IsSuccess)
                {
                    try
                    {
                        result = ServiceRequestStatus<TResponseType>.CreateSuccess(
                            JsonConvert.DeserializeObject<TResponseType>(response.DataAsText));
                    }
                    catch (JsonException e)
                    {
                        // An unparsable body becomes an error that carries the request path, the
                        // HTTP code and the exception text.
                        result = ServiceRequestStatus<TResponseType>.CreateError(new ServiceRequestError(
                            request.Uri.AbsolutePath, response.StatusCode, e.Message));
                    }
                }
                else
                {
                    ServiceRequestError error = new ServiceRequestError(
                        request.Uri.AbsolutePath,
                        response != null ? response.StatusCode : 0,
                        response != null ? response.Message : string.Empty);

                    result = ServiceRequestStatus<TResponseType>.CreateError(error);
                }
            });

            for (int i = 0; i < headers.Length; ++i)
            {
                httpRequest.AddHeader(headers[i].Key, headers[i].Value);
            }

            // Switches BestHTTP to its alternate TLS implementation for this request.
            httpRequest.UseAlternateSSL = true;

            httpRequest.Send();

            // Yields Active until the callback sets a success or an error; if the callback never
            // runs, this loop never ends.
            while (result.IsActive)
            {
                yield return result;
            }

            //
            // Log
            //
            if (ApplicationContextProxy.UserProfile.LogDebug)
            {
                string sLog = string.Format("[Backend] Response << Method:{0} uri:{1} payload:{2}", HTTPMethods.Get, uri, result.Payload);
                Debug.Log(sLog.Substring(0, sLog.Length >= Constants.kDebugStringLength ? Constants.kDebugStringLength : sLog.Length));
            }

            // The final success or error status is yielded once after the loop.
            yield return result;
        }


    }
}
