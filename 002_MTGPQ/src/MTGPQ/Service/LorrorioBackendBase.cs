/*
 * Builds, sends and awaits HTTP requests to the game gateway for derived service classes, and
 * returns each as a ServiceRequest that wraps an iterator. Every verb helper joins the relative
 * path onto _base, which RefreshConnectIds resolves from build configuration during construction.
 * It then adds the caller's headers, the JSON headers and an optional proxy, encodes any body as
 * JSON or Thrift bytes according to BuildInfo.UseJsonSerialization, and sends. The completion
 * callback replaces a captured status, and the iterator keeps yielding that status while it is
 * active. Once it is done, the iterator logs the response under the id from LogRequest, records
 * the timing through TrackRequest and yields the final status one more time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

using UnityEngine;

using Thrift.Protocol;
using BestHTTP;
using Lorrorio.Core;
using Lorrorio.Unity.BuildTools;
using Magic.Backend;
using MTGPQ.Service.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Reflection;
using Solmevio.DataCollection;

namespace MTGPQ.Service
{
	public abstract class LorrorioBackendBase
	{
		/// <summary>
		/// Json.NET resolver used for every JSON body sent or received, so Thrift types map to the
		/// wire names the gateway uses.
		/// </summary>
		private class ThriftToJsonContractResolver : DefaultContractResolver
		{
			public ThriftToJsonContractResolver()
			{
			}

			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				// Thrift TBase types carry an "__isset" member that tracks which fields were set;
				// returning null keeps it out of both serialization and deserialization.
				if (typeof(TBase).IsAssignableFrom(member.DeclaringType) && member.Name == "__isset")
				{
					return null;
				}
				return base.CreateProperty(member, memberSerialization);
			}

			protected override string ResolvePropertyName(string propertyName)
			{
				// Only the first character is lowered, so "UserId" becomes "userId" and "userID"
				// becomes "userID"; names that already start lowercase pass through unchanged.
				if (!char.IsLower(propertyName[0]))
				{
					return char.ToLower(propertyName[0]) + propertyName.Substring(1);
				}
				else
				return propertyName;
			}
		}

		#region fields

		/// <summary>
		/// Pairs each request with its response: the id returned by LogRequest is passed back to
		/// LogResponse when the request completes.
		/// </summary>
		protected BackendLogger Logger;
		
		/// <summary>
		/// Gateway root URL that every relative request path is joined onto; it changes only
		/// through RefreshConnectIds.
		/// </summary>
		private string _base;

		/// <summary>
		/// Shape of a JSON error body. JsonUtility fills these fields by their exact names, so the
		/// keys error, message and statusCode must match the server's JSON.
		/// </summary>
		[Serializable]
		private struct InnerError
		{
			public string error;
			public string message;
			public string statusCode;
		}

		/// <summary>
		/// Static, so all backend instances share it; it is read inside the response callbacks and
		/// by every JSON serialization call.
		/// </summary>
		private static JsonSerializerSettings _jsonNetSerializerSettings;

		protected RequestDataCollector m_pCollector;
		#endregion


		#region constructor
		protected LorrorioBackendBase()
		{
			// Each construction replaces the shared settings with an equivalent new instance, and
			// null members are left out of outgoing JSON.
			_jsonNetSerializerSettings = new JsonSerializerSettings
			{
				ContractResolver = new ThriftToJsonContractResolver(),
				NullValueHandling = NullValueHandling.Ignore
			};

			// Created before RefreshConnectIds so the logger exists before any request can be
			// built.
			Logger = new BackendLogger(null);
			// Resolves _base now, so requests made right after construction already have a root
			// URL.
			RefreshConnectIds();
		}
		#endregion

		#region properties

		protected string Platform
		{
			// Lowercased string form of the build target, for example "Android" becomes "android".
			get { return BuildInfo.AppBuildTargetPlatform.ToString().ToLower(); }
		}

		protected string AppVersion
		{
			get { return BuildInfo.AppVersionId; }
		}

		protected string FindLorrorioGameGatewayAppConnectId()
		{
			IEnumerable<string> ids = BuildInfo.ServiceConnectIdList(ServiceId.LorrorioGameGateway, ConfiguredItem.app);
			// First() throws InvalidOperationException if the configuration lists no app connect
			// id, which would also make the constructor fail.
			string connectId = ids.First();
			return connectId;
		}

		#endregion

		public static bool CrashIt
		{
			// Stored in PlayerPrefs, so it persists between sessions. Any stored value above zero
			// reads as true, and while it is true the verb helpers skip the caller-supplied
			// headers.
			get { return PlayerPrefs.GetInt( "Backend.CrashIt", 0 ) > 0 ? true : false; }
			set { PlayerPrefs.SetInt( "Backend.CrashIt", value?1:0 ); }
		}

		/// <summary>
		/// Only requests built after this call use the new root; requests already sent keep the
		/// uriString they were created with.
		/// </summary>
		public void RefreshConnectIds()
		{
			string connectId = FindLorrorioGameGatewayAppConnectId();
			string overrideUrl = BuildInfo.ServiceAppBasedConnectRootUrl( ServiceId.LorrorioGameGateway, ConfiguredItem.app, connectId );
			_base = overrideUrl;
		}

		public virtual ServiceRequestError GenerateError( RenrenorHTTPRequest request )
		{
			// A missing request or response gives an empty URL and status 0 instead of throwing.
			var url = request != null && request.Uri != null ? request.Uri.ToString() : string.Empty;
			var status = request != null && request.Response != null ? request.Response.StatusCode : 0;
			var message = GetErrorMessage( request );
			// GetErrorMessage returns null when the request or its response is missing, so that
			// case is reported as "No response".
			message = message == null ? "No response" : message;
			return new ServiceRequestError( url, status, message, null );
		}

		/// <summary>
		/// Starts from the HTTP response message and replaces it with the body's "message" field
		/// when the body parses as InnerError with a non-empty message.
		/// </summary>
		public string GetErrorMessage( RenrenorHTTPRequest pRequest, bool bDebug = false )
		{
			if ( pRequest != null && pRequest.Response != null )
			{
				string message = pRequest.Response.Message;

				try
				{
					// A body that is not JSON throws here and falls to the catch, which keeps the
					// plain response message.
					InnerError parsed = JsonUtility.FromJson<InnerError>( pRequest.Response.DataAsText );
					if ( ! String.IsNullOrEmpty( parsed.message ) )
					{
						if ( bDebug )
						{
							// Debug form, for example "Error: NotFound\nMessage: no user\nCode:
							// 404", built from the three parsed fields.
							message = string.Format("Error: {0}\nMessage: {1}\nCode: {2}", parsed.error, parsed.message, parsed.statusCode.ToString());
						}
						else
						{
							message = parsed.message;
						}
					}
				}
				catch (Exception e)
				{
					// Parse failures are only logged, never rethrown, so error reporting cannot
					// itself fail on a malformed body.
					UnityEngine.Debug.Log( "====> parsing error: " + e.Message );
				}
				return message;
			}
			// Null tells GenerateError there was no response at all.
			return null;
		}

		#region GET

		/// <summary>
		/// Completion-only GET: the resulting status carries no payload whether the call succeeds
		/// or fails.
		/// </summary>
		protected ServiceRequest Get( string uri, params KeyValuePair<string, string>[] headers )
		{
			return new ServiceRequest( GetInternal( uri, headers ) );
		}

		private IEnumerator<IServiceRequestStatus> GetInternal( string uri, params KeyValuePair<string, string>[] headers )
		{
			// Captured by the callback below; the callback's assignment is how the loop further
			// down learns that the request finished.
			ServiceRequestStatus result = ServiceRequestStatus.Active;
			string uriString = String.Join( "/", _base, uri );
			int requestId = Logger.LogRequest( HTTPMethods.Get, uriString );

			RenrenorHTTPRequest httpRequest = new RenrenorHTTPRequest( new Uri( uriString ), HTTPMethods.Get, (request, response) =>
				{
					if ( response != null && response.IsSuccess )
					{
						// Any response body is ignored on success; only the status code matters
						// here.
						result = ServiceRequestStatus.CreateSuccess( null );
					}
					else
					{
						result = ServiceRequestStatus.CreateError( GenerateError( (RenrenorHTTPRequest)request ) );
					}
				} );

			// While CrashIt is set, none of the caller's headers, such as auth tokens, are added.
			if ( !CrashIt )
			{
				for ( int i = 0; i < headers.Length; ++i )
				{
					httpRequest.AddHeader( headers[i].Key, headers[i].Value );
				}
			}

			// GET has no body, but the JSON headers are still sent so the server replies in JSON.
			if (BuildInfo.UseJsonSerialization)
			{
				httpRequest.AddHeader("accept", "application/json");
				httpRequest.AddHeader("content-type", "application/json");
			}

			if ( BuildInfo.UseProxy )
			{
				httpRequest.Proxy = new HTTPProxy( new Uri( BuildInfo.ProxyAddress ) );
			}

			Stopwatch watch = new Stopwatch();
			// The timer starts just before Send and stops only when this iterator next runs after
			// completion, so the measured time includes the caller's polling interval.
			watch.Start();

			httpRequest.UseAlternateSSL = true;
			httpRequest.Send();

			// yielding till all chunk are processed and merged
			while ( result.IsActive )
			{
				// Keeps yielding the same active status so the driving ServiceRequest keeps
				// polling until the callback swaps in a success or error.
				yield return result;
			}

			watch.Stop();
			
			// Logging and tracking run only after completion, so a request that never completes is
			// never logged or tracked.
			Logger.LogResponse( requestId, HTTPMethods.Get, uriString, watch.Elapsed );
			TrackRequest( HTTPMethods.Get, uriString, watch.Elapsed );

			// The final status is yielded once more so the caller sees the terminal result.
			yield return result;
		}

		#endregion

		#region GETGeneric

		protected ServiceRequest<TResponseType> Get<TResponseType>(string uri, params KeyValuePair<string, string>[] headers)
			where TResponseType : class, TBase, new()
			{
				return new ServiceRequest<TResponseType>(GetInternal<TResponseType>(uri, headers));
			}

		/// <summary>
		/// Generic get that deserializes a thrift Object
		/// </summary>
		private IEnumerator<ServiceRequestStatus<TResponseType>> GetInternal<TResponseType>(string uri, params KeyValuePair<string, string>[] headers)
			where TResponseType : class, TBase, new()
			{
				ServiceRequestStatus<TResponseType> result = ServiceRequestStatus<TResponseType>.Active;
				string uriString = String.Join( "/", _base, uri );
                int requestId = Logger.LogRequest( HTTPMethods.Get, uriString );

				RenrenorHTTPRequest httpRequest = new RenrenorHTTPRequest( new Uri( uriString ), HTTPMethods.Get, (request, response) =>
               		{
						if ( response != null && response.IsSuccess )
						{
							TResponseType responseData;
							// An empty or missing body still counts as success and yields a
							// default-constructed response instead of null.
							if (response.Data != null && response.Data.Length != 0)
							{
								if (BuildInfo.UseJsonSerialization)
								{
									// The raw JSON body is written to the Unity log on every
									// successful JSON response.
									UnityEngine.Debug.Log(response.DataAsText);
									try
									{
										responseData = JsonConvert.DeserializeObject<TResponseType>(response.DataAsText, _jsonNetSerializerSettings);
									}
									catch (Exception)
									{
										// A body that cannot be turned into TResponseType becomes
										// an error status; return skips the success assignment
										// below.
										result = ServiceRequestStatus<TResponseType>.CreateError( GenerateError( (RenrenorHTTPRequest)request ) );
										return;
									}
								}
								else
								{
									// The binary path needs an existing instance, which is handed
									// to TBaseExtension.FromByteArray together with the raw body
									// bytes.
									responseData = System.Activator.CreateInstance<TResponseType>();
                                    TBaseExtension.FromByteArray(responseData, response.Data);
								}
							}
							else
							{
								responseData = System.Activator.CreateInstance<TResponseType>();
							}

							result = ServiceRequestStatus<TResponseType>.CreateSuccess( responseData );
						}
						else
						{
							result = ServiceRequestStatus<TResponseType>.CreateError( GenerateError( (RenrenorHTTPRequest)request ) );
						}
					} );

				if ( !CrashIt )
				{
					for ( int i = 0; i < headers.Length; ++i )
					{
						httpRequest.AddHeader( headers[i].Key, headers[i].Value );
					}
				}

				if (BuildInfo.UseJsonSerialization)
				{
					httpRequest.AddHeader("accept", "application/json");
					httpRequest.AddHeader("content-type", "application/json");
				}

				if ( BuildInfo.UseProxy )
				{
					httpRequest.Proxy = new HTTPProxy( new Uri( BuildInfo.ProxyAddress ) );
				}

                Stopwatch watch = new Stopwatch();
                watch.Start();

				httpRequest.UseAlternateSSL = true;
				httpRequest.Send();
			
				// yielding till all chunk are processed and merged
				while ( result.IsActive )
				{
					// Same polling contract as the plain GET; Payload is read only after the loop,
					// once it has been set by the callback.
					yield return result;
				}

                watch.Stop();

                Logger.LogResponse<TResponseType>(requestId, HTTPMethods.Get, uriString, result.Payload, watch.Elapsed);
				TrackRequest( HTTPMethods.Get, uriString, watch.Elapsed );

				yield return result;
			}

		#endregion

		#region POST

		protected ServiceRequest<TResponseType> Post<TRequestType, TResponseType>(string uri, TRequestType request, params KeyValuePair<string, string>[] headers)
			where TRequestType : class, TBase
			where TResponseType : class, TBase, new()
			{
				return new ServiceRequest<TResponseType>(PostInternal<TRequestType, TResponseType>(uri, request, headers));
			}

		/// <summary>
		/// Unlike GET and DELETE, POST logs the request after the body is attached, so the logger
		/// receives requestData.
		/// </summary>
		private IEnumerator<ServiceRequestStatus<TResponseType>> PostInternal<TRequestType, TResponseType>(string uri, TRequestType requestData, params KeyValuePair<string, string>[] headers)
			where TRequestType : class, TBase
			where TResponseType : class, TBase, new()
			{
				ServiceRequestStatus<TResponseType> result = ServiceRequestStatus<TResponseType>.Active;
				string uriString = String.Join( "/", _base, uri );
				
				RenrenorHTTPRequest httpRequest = new RenrenorHTTPRequest( new Uri( uriString ), HTTPMethods.Post, (request, response) =>
                {
					if ( response != null && response.IsSuccess )
					{
						TResponseType responseData;
				
						if ( response.Data != null && response.Data.Length != 0 )
						{
							if (BuildInfo.UseJsonSerialization)
							{
								UnityEngine.Debug.Log(response.DataAsText);
								try
								{
									responseData = JsonConvert.DeserializeObject<TResponseType>(response.DataAsText, _jsonNetSerializerSettings);
								}
								catch (Exception)
								{
									result = ServiceRequestStatus<TResponseType>.CreateError( GenerateError( (RenrenorHTTPRequest)request ) );
									return;
								}
							}
							else

							{
								responseData = System.Activator.CreateInstance<TResponseType>();
								TBaseExtension.FromByteArray(responseData, response.Data);
							}
						}
						else
						{
							responseData = System.Activator.CreateInstance<TResponseType>();
						}
				
						result = ServiceRequestStatus<TResponseType>.CreateSuccess( responseData );
					}
					else
					{
						result = ServiceRequestStatus<TResponseType>.CreateError( GenerateError( (RenrenorHTTPRequest)request ) );
					}
				} );

				if ( !CrashIt )
				{
					for ( int i = 0; i < headers.Length; ++i )
					{
						httpRequest.AddHeader( headers[i].Key, headers[i].Value );
					}
				}

				if (!(requestData is ServiceRequestEmpty))
				{
					// A ServiceRequestEmpty argument sends no body and no JSON headers at all.
					// Otherwise the same object is encoded as UTF-8 JSON or as Thrift bytes,
					// depending on the build flag.
					if (BuildInfo.UseJsonSerialization)
					{
						httpRequest.AddHeader("accept", "application/json");
						httpRequest.AddHeader("content-type", "application/json");
						// Uses the shared resolver, so property names go out with a lowercase
						// first letter and the "__isset" member is dropped.
						httpRequest.RawData = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(requestData, _jsonNetSerializerSettings));
					}
					else
					{
						httpRequest.RawData = TBaseExtension.ToByteArray(requestData);
					}
				}
			
				int requestId = Logger.LogRequest( HTTPMethods.Post, uriString, requestData );

				if ( BuildInfo.UseProxy )
				{
					httpRequest.Proxy = new HTTPProxy( new Uri( BuildInfo.ProxyAddress ) );
				}

				Stopwatch watch = new Stopwatch();
				watch.Start();

				httpRequest.UseAlternateSSL = true;
				httpRequest.Send();
			
				// yielding till all chunk are processed and merged
				while ( result.IsActive )
				{
					// The callback may set result from outside this iterator; the loop only
					// observes the change and never waits on a thread.
					yield return result;
				}

				watch.Stop();

				Logger.LogResponse<TResponseType>( requestId, HTTPMethods.Post, uriString, result.Payload, watch.Elapsed );
				TrackRequest( HTTPMethods.Post, uriString, watch.Elapsed );

				yield return result;
			}

		#endregion

		#region PUT

		protected ServiceRequest<TResponseType> Put<TRequestType, TResponseType>(string uri, TRequestType request, params KeyValuePair<string, string>[] headers)
			where TRequestType : class, TBase
			where TResponseType : class, TBase, new()
			{
				return new ServiceRequest<TResponseType>(PutInternal<TRequestType, TResponseType>(uri, request, headers));
			}

		/// <summary>
		/// PUT with a typed reply. It follows the POST flow, except that a binary body is not
		/// decoded when TResponseType is ServiceResponseEmpty.
		/// </summary>
		private IEnumerator<ServiceRequestStatus<TResponseType>> PutInternal<TRequestType, TResponseType>(
			string uri, TRequestType requestData, params KeyValuePair<string, string>[] headers)
			where TRequestType : class, TBase
			where TResponseType : class, TBase, new()
		{
			ServiceRequestStatus<TResponseType> result = ServiceRequestStatus<TResponseType>.Active;
			string uriString = String.Join("/", _base, uri);
			
			RenrenorHTTPRequest httpRequest = new RenrenorHTTPRequest(new Uri(uriString), HTTPMethods.Put,
			(request, response) =>
			{
				if (response != null && response.IsSuccess)
				{
					TResponseType responseData;
			
					if ( response.Data != null && response.Data.Length != 0 )
					{
						if (BuildInfo.UseJsonSerialization)
						{
							UnityEngine.Debug.Log(response.DataAsText);
							try
							{
								responseData = JsonConvert.DeserializeObject<TResponseType>(response.DataAsText, _jsonNetSerializerSettings);
							}
							catch (Exception)
							{
								result = ServiceRequestStatus<TResponseType>.CreateError(GenerateError((RenrenorHTTPRequest)request));
								return;
							}
						}
						else
						{
							responseData = System.Activator.CreateInstance<TResponseType>();
							// Dirty hack to not crash when no binary data is sent back from some PUT request
							if (!(responseData is ServiceResponseEmpty))
							{
								// For ServiceResponseEmpty the success payload is the fresh
								// instance, whatever bytes the server returned.
								TBaseExtension.FromByteArray(responseData, response.Data);
							}
						}
					}
					else
					{
						// An empty body gives a default instance, just as in the other typed
						// helpers.
						responseData = System.Activator.CreateInstance<TResponseType>();
					}
			
					result = ServiceRequestStatus<TResponseType>.CreateSuccess(responseData);
				}
				else
				{
					result = ServiceRequestStatus<TResponseType>.CreateError(GenerateError((RenrenorHTTPRequest)request));
				}
			});

			if ( !CrashIt )
			{
				for ( int i = 0; i < headers.Length; ++i )
				{
					httpRequest.AddHeader( headers[i].Key, headers[i].Value );
				}
			}

			if (!(requestData is ServiceRequestEmpty))
			{
				if (BuildInfo.UseJsonSerialization)
				{
					httpRequest.AddHeader("accept", "application/json");
					httpRequest.AddHeader("content-type", "application/json");
					httpRequest.RawData = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(requestData, _jsonNetSerializerSettings));
				}
				else
				{
					httpRequest.RawData = TBaseExtension.ToByteArray(requestData);
				}
			}
			
			int requestId = Logger.LogRequest(HTTPMethods.Put, uriString, requestData);
			
			if ( BuildInfo.UseProxy )
			{
				httpRequest.Proxy = new HTTPProxy( new Uri( BuildInfo.ProxyAddress ) );
			}

			Stopwatch watch = new Stopwatch();
			watch.Start();

			httpRequest.UseAlternateSSL = true;
			httpRequest.Send();
			
			// yielding till all chunk are processed and merged
			while ( result.IsActive )
			{
				yield return result;
			}

			watch.Stop();

			Logger.LogResponse(requestId, HTTPMethods.Put, uriString, result.Payload, watch.Elapsed);
			TrackRequest( HTTPMethods.Put, uriString, watch.Elapsed );

			yield return result;
		}

		/// <summary>
		/// PUT whose reply body is ignored; it succeeds on any successful status code.
		/// </summary>
		protected ServiceRequest Put<TRequestType>(string uri, TRequestType request, params KeyValuePair<string, string>[] headers)
			where TRequestType : class, TBase
		{
			return new ServiceRequest(PutInternal<TRequestType>(uri, request, headers));
		}

		private IEnumerator<IServiceRequestStatus> PutInternal<TRequestType>(string uri, TRequestType requestData, params KeyValuePair<string, string>[] headers)
			where TRequestType : class, TBase
		{
			ServiceRequestStatus result = ServiceRequestStatus.Active;
			string uriString = String.Join( "/", _base, uri );

			RenrenorHTTPRequest httpRequest = new RenrenorHTTPRequest( new Uri( uriString ), HTTPMethods.Put, (request, response) =>
				{
					if ( response != null && response.IsSuccess )
					{
						// Uses the shared Success status instead of CreateSuccess, because no
						// payload is produced.
						result = ServiceRequestStatus.Success;
					}
					else
					{
						result = ServiceRequestStatus.CreateError( GenerateError( (RenrenorHTTPRequest)request ) );
					}
				} );
			
			if ( !CrashIt )
			{
				for ( int i = 0; i < headers.Length; ++i )
				{
					httpRequest.AddHeader( headers[i].Key, headers[i].Value );
				}
			}

			if (!(requestData is ServiceRequestEmpty))
			{
				if (BuildInfo.UseJsonSerialization)
				{
					httpRequest.AddHeader("accept", "application/json");
					httpRequest.AddHeader("content-type", "application/json");
					httpRequest.RawData = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(requestData, _jsonNetSerializerSettings));
				}
				else
				{
					httpRequest.RawData = TBaseExtension.ToByteArray(requestData);
				}
			}
			
			// Logged after the body is set, so requestData is available to the logger.
			int requestId = Logger.LogRequest( HTTPMethods.Put, uriString, requestData );

			if ( BuildInfo.UseProxy )
			{
				httpRequest.Proxy = new HTTPProxy( new Uri( BuildInfo.ProxyAddress ) );
			}

			Stopwatch watch = new Stopwatch();
			watch.Start();

			httpRequest.UseAlternateSSL = true;
			httpRequest.Send();
			
			// yielding till all chunk are processed and merged
			while ( result.IsActive )
			{
				yield return result;
			}

			watch.Stop();

			// The untyped LogResponse overload is used, because there is no payload to log.
			Logger.LogResponse( requestId, HTTPMethods.Put, uriString, watch.Elapsed );
			TrackRequest( HTTPMethods.Put, uriString, watch.Elapsed );

			yield return result;
		}

		#endregion

		#region DELETE

		/// <summary>
		/// DELETE without a body; like the plain GET, it reports only completion.
		/// </summary>
		protected ServiceRequest Delete( string uri, params KeyValuePair<string, string>[] headers )
		{
			return new ServiceRequest( DeleteInternal( uri, headers ) );
		}

		private IEnumerator<IServiceRequestStatus> DeleteInternal( string uri, params KeyValuePair<string, string>[] headers )
		{
			ServiceRequestStatus result = ServiceRequestStatus.Active;
			string uriString = String.Join("/", _base, uri);
			
			// Logged before the request object exists, as in GET, because there is no body to
			// include.
			int requestId = Logger.LogRequest(HTTPMethods.Delete, uriString);

			RenrenorHTTPRequest httpRequest = new RenrenorHTTPRequest(new Uri(uriString), HTTPMethods.Delete, (request, response) =>
				{
					if (response != null && response.IsSuccess)
					{
						// Any body returned by the server is discarded.
						result = ServiceRequestStatus.CreateSuccess(null);
					}
					else
					{
						result = ServiceRequestStatus.CreateError(GenerateError((RenrenorHTTPRequest)request));
					}
				});

			if (!CrashIt)
			{
				for (int i = 0; i < headers.Length; ++i)
				{
					httpRequest.AddHeader(headers[i].Key, headers[i].Value);
				}
			}
			
			if (BuildInfo.UseJsonSerialization)
			{
				httpRequest.AddHeader("accept", "application/json");
				httpRequest.AddHeader("content-type", "application/json");
			}
			
			if (BuildInfo.UseProxy)
			{
				httpRequest.Proxy = new HTTPProxy(new Uri(BuildInfo.ProxyAddress));
			}

			Stopwatch watch = new Stopwatch();
			watch.Start();

			httpRequest.UseAlternateSSL = true;
			httpRequest.Send();

			// yielding till all chunk are processed and merged
			while (result.IsActive)
			{
				yield return result;
			}

			watch.Stop();
			
			Logger.LogResponse( requestId, HTTPMethods.Delete, uriString, watch.Elapsed );
			TrackRequest( HTTPMethods.Delete, uriString, watch.Elapsed );

			yield return result;
		}

		#endregion

		#region GenericDelete

		/// <summary>
		/// DELETE that can carry a Thrift body and returns a typed reply; the encoding rules match
		/// POST.
		/// </summary>
		protected ServiceRequest<TResponseType> Delete<TRequestType, TResponseType>(string uri, TRequestType request, params KeyValuePair<string, string>[] headers)
			where TRequestType : class, TBase
			where TResponseType : class, TBase, new()
			{
				return new ServiceRequest<TResponseType>(DeleteInternal<TRequestType, TResponseType>(uri, request, headers));
			}

		private IEnumerator<ServiceRequestStatus<TResponseType>> DeleteInternal<TRequestType, TResponseType>(string uri, TRequestType requestData, params KeyValuePair<string, string>[] headers)
			where TRequestType : class, TBase
			where TResponseType : class, TBase, new()
		{
			ServiceRequestStatus<TResponseType> result = ServiceRequestStatus<TResponseType>.Active;
			string uriString = String.Join("/", _base, uri);
			
			RenrenorHTTPRequest httpRequest = new RenrenorHTTPRequest(new Uri(uriString), HTTPMethods.Delete,
			(request, response) =>
			{
				if (response != null && response.IsSuccess)
				{
					TResponseType responseData;
			
					if ( response.Data != null && response.Data.Length != 0 )
					{
						if (BuildInfo.UseJsonSerialization)
						{
							UnityEngine.Debug.Log(response.DataAsText);
							try
							{
								responseData = JsonConvert.DeserializeObject<TResponseType>(response.DataAsText, _jsonNetSerializerSettings);
							}
							catch (Exception)
							{
								result = ServiceRequestStatus<TResponseType>.CreateError(GenerateError((RenrenorHTTPRequest)request));
								return;
							}
						}
						else
						{
							responseData = System.Activator.CreateInstance<TResponseType>();
							TBaseExtension.FromByteArray(responseData, response.Data);
						}
					}
					else
					{
						responseData = System.Activator.CreateInstance<TResponseType>();
					}
			
					result = ServiceRequestStatus<TResponseType>.CreateSuccess(responseData);
				}
				else
				{
					result = ServiceRequestStatus<TResponseType>.CreateError(GenerateError((RenrenorHTTPRequest)request));
				}
			});

			if ( !CrashIt )
			{
				for ( int i = 0; i < headers.Length; ++i )
				{
					httpRequest.AddHeader( headers[i].Key, headers[i].Value );
				}
			}

			if (!(requestData is ServiceRequestEmpty))
			{
				if (BuildInfo.UseJsonSerialization)
				{
					httpRequest.AddHeader("accept", "application/json");
					httpRequest.AddHeader("content-type", "application/json");
					httpRequest.RawData = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(requestData, _jsonNetSerializerSettings));
				}
				else
				{
					httpRequest.RawData = TBaseExtension.ToByteArray(requestData);
				}
			}
			
			int requestId = Logger.LogRequest(HTTPMethods.Delete, uriString, requestData);
			
			if ( BuildInfo.UseProxy )
			{
				httpRequest.Proxy = new HTTPProxy( new Uri( BuildInfo.ProxyAddress ) );
			}

			Stopwatch watch = new Stopwatch();
			watch.Start();

			httpRequest.UseAlternateSSL = true;
			httpRequest.Send();
			
			// yielding till all chunk are processed and merged
			while ( result.IsActive )
			{
				// The terminal status is yielded below only after the response has been logged and
				// tracked.
				yield return result;
			}

			watch.Stop();
			
			Logger.LogResponse<TResponseType>( requestId, HTTPMethods.Delete, uriString, result.Payload, watch.Elapsed );
			TrackRequest( HTTPMethods.Delete, uriString, watch.Elapsed );

			yield return result;
		}

		#endregion

		/// <summary>
		/// Records the timing of each completed request. When the collector's send rule allows it,
		/// the stats gathered so far are flushed to analytics first.
		/// </summary>
		private void TrackRequest( HTTPMethods eMethodType, string sRequest, TimeSpan pTime )
		{
			// The collector is created lazily on the first completed request and loads its
			// previously saved stats.
			if ( m_pCollector == null )
			{
				m_pCollector = new RequestDataCollector();
				m_pCollector.Load();
			}

			if ( m_pCollector.SendRule.CanSend )
			{
				// Each stored route sends one analytics event with its average, minimum, maximum
				// and count.
				foreach ( KeyValuePair<string, RequestDataCollector.RequestStat> pPair in m_pCollector.RequestStatList )
				{
					RequestDataCollector.RequestStat pData = pPair.Value;

					SingletonBehaviour<MixpanelManager>.Instance.TrackRequest( pData.MethodType, pData.Route, pData.AverageSeconds, pData.MinSeconds, pData.MaxSeconds, pData.Count );
				}
				// Clearing happens after the flush, so each aggregate is sent once and counting
				// restarts from zero.
				m_pCollector.ClearSave();
			}

			if ( m_pCollector != null )
			{
				// The current request is recorded after any flush, so it becomes part of the next
				// batch and not the one just sent.
				m_pCollector.TrackRequest( eMethodType.ToString(), sRequest, pTime.TotalSeconds );
			}
		}
	}
}
