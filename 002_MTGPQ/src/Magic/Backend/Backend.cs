/*
 * Exposes the game's server calls as promises that are settled by Unity coroutines. Each public
 * request method asks the adapter for a ServiceRequest, creates a ServerPromise, and starts a
 * RunRequest coroutine. That coroutine steps the request with MoveNext, pausing on a shared
 * real-time wait between steps, then fulfils the promise with the payload or fails it with the
 * request's Error. A static locker is locked while a RunRequest is in progress and is read by
 * IsRunningRequest. Initialize must run once before any request method, because it creates both
 * the wait instruction and the adapter that every request goes through.
 */
using System;
using System.Collections;
using Lorrorio.Unity.AssetBundleManager.Promises;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Service.Generic;
using Solmevio.Utils;
using UnityEngine;
using Guilds = MTGPQ.Guilds;

namespace Magic.Backend
{
    /// <summary>
    /// Derives from MonoBehaviour so that StartCoroutine is available. Every request coroutine is
    /// owned by this component, and Unity stops a component's coroutines when its GameObject is
    /// deactivated or destroyed, so the object must stay alive while promises are pending.
    /// </summary>
    public class Backend : MonoBehaviour
    {
        /// <summary>
        /// Set in the Inspector and read only by CreateBackendAdapter during Initialize. Changing
        /// it after Initialize has no effect on the adapter already created.
        /// </summary>
        [SerializeField] private BackendType _backendType;

        /// <summary>
        /// Stays null until CreateBackendAdapter assigns it. Initialize treats a non-null value as
        /// "already initialized", and every request method dereferences it when the method is
        /// called.
        /// </summary>
        private IBackendAdapter _adapter = null;

        /// <summary>
        /// Unity serializes enum fields by their integer value. Inserting or reordering members
        /// therefore changes which backend existing scenes and prefabs select for _backendType.
        /// </summary>
        private enum BackendType
        {
            Mock,
            Lorrorio,
            GameSparks
        }

        /// <summary>
        /// Static, so one locker is shared by every Backend instance and every running request.
        /// RunRequest locks it before stepping a request and unlocks it after the promise has been
        /// settled.
        /// </summary>
        private static RenrenorLocker m_pRunningRequest = new RenrenorLocker();
        /// <summary>
        /// Static and shared by all RunRequest coroutines, which yield this same instance between
        /// request steps. It is null until Initialize creates it.
        /// </summary>
        private static CustomYieldInstruction m_pWaitInstruction;

        /// <summary>
        /// Must be called once before any request method. A second call throws once an adapter
        /// exists, which keeps the shared wait instruction and the adapter from being replaced
        /// while requests are using them.
        /// </summary>
        public void Initialize()
        {
            if ( _adapter != null )
            {
                throw new Exception( "Cannot initialize the backend service again, it has already been intialized" );
            }

            // WaitForSecondsRealtime counts unscaled time, so requests keep advancing even when
            // Time.timeScale is 0. For example, the game can be paused and requests still
            // progress. The 0.01 second wait is also shorter than a typical frame, so in practice
            // a request is stepped about once per frame.
            m_pWaitInstruction = new WaitForSecondsRealtime( 0.01f );
            // Called last, after the wait instruction exists, so no request can be started before
            // the coroutines have something to yield.
            CreateBackendAdapter();
        }

        /// <summary>
        /// Chooses the adapter from _backendType. Only the Lorrorio case constructs one here.
        /// </summary>
        private void CreateBackendAdapter()
        {
            switch ( _backendType )
            {
                case BackendType.Mock:
                    break;
                case BackendType.Lorrorio:
                    _adapter = new LorrorioBackend();
                    break;
                case BackendType.GameSparks:
                    break;
            }
        }

        /// <summary>
        /// Runs requests that carry no payload. The promise is fulfilled with null on success and
        /// failed with the request's Error otherwise.
        /// </summary>
        private static IEnumerator RunRequest( ServiceRequest request, GenericPromise< ServiceResponseEmpty, ServiceRequestError > promise )
        {
            // Taken before the first MoveNext. Because StartCoroutine runs a coroutine
            // synchronously up to its first yield, the lock is already held when the public
            // request method returns.
            m_pRunningRequest.Lock();

            // Steps the request until MoveNext returns false. For example, a request that returns
            // true three times and then false gives three yields of the 0.01 second real-time
            // wait, so it settles no earlier than about 30 ms later. If the first MoveNext returns
            // false, nothing is yielded and the promise is settled before the public method
            // returns.
            while ( request.MoveNext() )
            {
                yield return m_pWaitInstruction;
            }

            // HasSucceeded is read only after MoveNext has returned false, that is, once the
            // request reports that it is done.
            if ( request.HasSucceeded )
            {
                // Null is passed because the non-generic path has no payload to deliver.
                promise.FulfilPromise( null );
            }
            else
            {
                promise.FailPromise( request.Error );
            }

            // Runs after the promise has been settled, so the locker stays locked for the whole
            // time the promise is being fulfilled or failed.
            m_pRunningRequest.Unlock();
        }

        /// <summary>
        /// Same stepping loop as the non-generic overload, but on success it delivers
        /// request.Payload. The class constraint limits payloads to reference types, which
        /// ServiceResponseEmpty and every response type used below satisfy.
        /// </summary>
        private static IEnumerator RunRequest<T>( ServiceRequest< T > request, GenericPromise< T, ServiceRequestError > promise ) where T : class
        {
            m_pRunningRequest.Lock();

            while ( request.MoveNext() )
            {
                yield return m_pWaitInstruction;
            }

            if ( request.HasSucceeded )
            {
                promise.FulfilPromise( request.Payload );
            }
            else
            {
                promise.FailPromise( request.Error );
            }

            m_pRunningRequest.Unlock();
        }

        /// <summary>
        /// Reflects the shared static locker, so it reports requests started by any Backend
        /// instance, not only this one.
        /// </summary>
        public bool IsRunningRequest()
        {
            // The locker is assigned at declaration and never reassigned in this class, so in
            // practice this returns IsLocked(). The false branch only covers a null field.
            return m_pRunningRequest != null ? m_pRunningRequest.IsLocked() : false;
        }

        /// <summary>
        /// Calls the adapter directly, with no coroutine, promise or lock. It still requires
        /// Initialize to have created the adapter first.
        /// </summary>
        public void RefreshConnectIds()
        {
            _adapter.RefreshConnectIds();
        }

        /// <summary>
        /// Promise type for requests with no meaningful payload. Because it is a
        /// ServerPromise&lt;ServiceResponseEmpty&gt;, it fits both RunRequest overloads. Which
        /// overload runs decides whether success delivers null or request.Payload.
        /// </summary>
        public class ServerPromise : ServerPromise< ServiceResponseEmpty >
        {

        }

        /// <summary>
        /// Adds nothing to GenericPromise. It fixes the error type to ServiceRequestError and gives
        /// callers a promise type nested under Backend.
        /// </summary>
        public class ServerPromise< TPromise > : GenericPromise< TPromise, ServiceRequestError >
        {

        }

        /// <summary>
        /// Shows the pattern every request method follows. The adapter call is evaluated first, so
        /// the ServiceRequest exists, and any exception from building it reaches the caller, before
        /// StartCoroutine runs. The promise is returned immediately and is settled later by
        /// RunRequest.
        /// </summary>
        public ServerPromise< ServiceQaGetTime > GetDate()
        {
            ServerPromise< ServiceQaGetTime > serverPromise = new ServerPromise< ServiceQaGetTime >();
            StartCoroutine( RunRequest< ServiceQaGetTime >( _adapter.GetDate(), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Delivers the VersionResponse payload through the generic RunRequest.
        /// </summary>
        public ServerPromise< VersionResponse > GetVersion()
        {
            ServerPromise< VersionResponse > serverPromise = new ServerPromise< VersionResponse >();
            StartCoroutine( RunRequest< VersionResponse >( _adapter.GetVersion(), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Same flow as GetVersion, with ServiceResponseOverrideDataVersion as the payload type.
        /// </summary>
        public ServerPromise< ServiceResponseOverrideDataVersion > GetOverrideDataVersion()
        {
            ServerPromise< ServiceResponseOverrideDataVersion > serverPromise = new ServerPromise< ServiceResponseOverrideDataVersion >();
            StartCoroutine( RunRequest< ServiceResponseOverrideDataVersion >( _adapter.GetOverrideDataVersion(), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// No type argument is given, so the compiler chooses the RunRequest overload that matches
        /// the adapter's return type. If the non-generic overload is chosen, the promise is
        /// fulfilled with null.
        /// </summary>
        public ServerPromise VerifyPassword( string password )
        {
            ServerPromise serverPromise = new ServerPromise();
            StartCoroutine( RunRequest( _adapter.VerifyPassword( password ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// deviceId is forwarded unchanged, including its default value. How it is interpreted is
        /// left entirely to the adapter.
        /// </summary>
        public ServerPromise< ServiceResponseGenerateCredential > GenerateCredentials( string deviceId = "" )
        {
            ServerPromise< ServiceResponseGenerateCredential > serverPromise = new ServerPromise< ServiceResponseGenerateCredential >();
            StartCoroutine( RunRequest< ServiceResponseGenerateCredential >( _adapter.GenerateCredentials( deviceId ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// The guest id and password are forwarded unchanged. This method, FakeInitGuest and
        /// GenerateTokenGuest take the same pair and differ only in the adapter method called and
        /// in the payload type.
        /// </summary>
        public ServerPromise< ServiceResponseInit > PlayerInitGuest( string id, string password )
        {
            ServerPromise< ServiceResponseInit > serverPromise = new ServerPromise< ServiceResponseInit >();
            StartCoroutine( RunRequest< ServiceResponseInit >( _adapter.PlayerInitGuest( id, password ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Uses the same inputs as PlayerInitGuest but settles with a ServiceResponseFakeInit
        /// payload.
        /// </summary>
        public ServerPromise< ServiceResponseFakeInit > FakeInitGuest( string id, string password )
        {
            ServerPromise< ServiceResponseFakeInit > serverPromise = new ServerPromise< ServiceResponseFakeInit >();
            StartCoroutine( RunRequest< ServiceResponseFakeInit >( _adapter.FakeInitGuest( id, password ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Settles with a ServerAccount rather than an init response.
        /// </summary>
        public ServerPromise< ServerAccount > GenerateTokenGuest( string id, string password )
        {
            ServerPromise< ServerAccount > serverPromise = new ServerPromise< ServerAccount >();
            StartCoroutine( RunRequest< ServerAccount >( _adapter.GenerateTokenGuest( id, password ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// The Facebook pair is forwarded as is. This method, GenerateTokenFb and PlayerMigrate all
        /// receive the same two strings.
        /// </summary>
        public ServerPromise< ServiceResponseInit > PlayerInitFacebook( string facebookId, string facebookToken )
        {
            ServerPromise< ServiceResponseInit > serverPromise = new ServerPromise< ServiceResponseInit >();
            StartCoroutine( RunRequest< ServiceResponseInit >( _adapter.PlayerInitFacebook( facebookId, facebookToken ), serverPromise ) );

            return serverPromise;
        }

        public ServerPromise< ServerAccount > GenerateTokenFb( string facebookId, string facebookToken )
        {
            ServerPromise< ServerAccount > serverPromise = new ServerPromise< ServerAccount >();
            StartCoroutine( RunRequest< ServerAccount >( _adapter.GenerateTokenFb( facebookId, facebookToken ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Success carries no payload. Callers learn only whether the request succeeded or failed.
        /// </summary>
        public ServerPromise PlayerMigrate( string facebookId, string facebookToken )
        {
            ServerPromise serverPromise = new ServerPromise();
            StartCoroutine( RunRequest( _adapter.PlayerMigrate( facebookId, facebookToken ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Takes no arguments and delivers the ServiceResponseRetrieveProfile payload.
        /// </summary>
        public ServerPromise< ServiceResponseRetrieveProfile > RetrieveProfile()
        {
            ServerPromise< ServiceResponseRetrieveProfile > serverPromise = new ServerPromise< ServiceResponseRetrieveProfile >();
            StartCoroutine( RunRequest< ServiceResponseRetrieveProfile >( _adapter.RetrieveProfile(), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Settles with no payload, like PlayerMigrate.
        /// </summary>
        public ServerPromise DeleteProfile()
        {
            ServerPromise serverPromise = new ServerPromise();
            StartCoroutine( RunRequest( _adapter.DeleteProfile(), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// The explicit ServiceResponseEmpty argument selects the generic RunRequest, so success
        /// passes request.Payload into the ServerPromise instead of null.
        /// </summary>
        public ServerPromise SetPlayerName( string newName )
        {
            ServerPromise serverPromise = new ServerPromise();
            StartCoroutine( RunRequest< ServiceResponseEmpty >( _adapter.SetPlayerName( newName ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Settles with a full ServiceResponseRetrieveProfile, not an empty response. Callers can
        /// read the updated profile from the payload.
        /// </summary>
        public ServerPromise< ServiceResponseRetrieveProfile > UpdatePlayerCustomData( PlayerCustomData pData )
        {
            ServerPromise< ServiceResponseRetrieveProfile > serverPromise = new ServerPromise< ServiceResponseRetrieveProfile >();
            StartCoroutine( RunRequest< ServiceResponseRetrieveProfile >( _adapter.UpdatePlayerCustomData( pData ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Same shape as UpdatePlayerCustomData, but it sends PlayerMetaData.
        /// </summary>
        public ServerPromise< ServiceResponseRetrieveProfile > UpdatePlayerMetaData( PlayerMetaData pData )
        {
            ServerPromise< ServiceResponseRetrieveProfile > serverPromise = new ServerPromise< ServiceResponseRetrieveProfile >();
            StartCoroutine( RunRequest< ServiceResponseRetrieveProfile >( _adapter.UpdatePlayerMetaData( pData ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// The 17 arguments are forwarded positionally to the adapter. Many of them share a type
        /// (string, int, bool, List, GameStats), so swapping two of them still compiles while
        /// sending the wrong values. Any change must keep this order aligned with the adapter's
        /// signature.
        /// </summary>
        public ServerPromise SendEncounterStatistics( string sEventId, string sPlayerId, string sOpponentId, bool bIsWinner, int iPlayerTeam, System.Collections.Generic.List< string > lPlayerCardIds, System.Collections.Generic.List< string > lOpponentCardIds, int iNumRounds,
                                                      bool bAbandoned, string sPlayerPlaneswalkerStaticId, string sOpponentPlaneswalkerStaticId, int iPlayerPlaneswalkerLevel, int iOpponentPlaneswalkerLevel, int iPlayerTier, GameStats pPlayerGameStats, GameStats pOpponentGameStats, bool bIsEventFinished )
        {
            ServerPromise serverPromise = new ServerPromise();
            // The explicit ServiceResponseEmpty selects the generic overload, so success delivers
            // request.Payload rather than null.
            StartCoroutine( RunRequest< ServiceResponseEmpty >( _adapter.SendEncounterStatistics( sEventId, sPlayerId, sOpponentId, bIsWinner, iPlayerTeam, lPlayerCardIds, lOpponentCardIds, iNumRounds, bAbandoned, sPlayerPlaneswalkerStaticId, sOpponentPlaneswalkerStaticId, iPlayerPlaneswalkerLevel, iOpponentPlaneswalkerLevel, iPlayerTier, pPlayerGameStats, pOpponentGameStats, bIsEventFinished ),
                serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// The TutorialInfo is handed to the adapter as it is at call time.
        /// </summary>
        public ServerPromise< ServiceResponseSetTutorial > SetTutorial( TutorialInfo tutorialInfo )
        {
            ServerPromise< ServiceResponseSetTutorial > serverPromise = new ServerPromise< ServiceResponseSetTutorial >();
            StartCoroutine( RunRequest< ServiceResponseSetTutorial >( _adapter.SetTutorial( tutorialInfo ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Takes no input. Its result arrives as a ServiceResponseConvertDuplicateCards payload.
        /// </summary>
        public ServerPromise< ServiceResponseConvertDuplicateCards > ConvertDuplicateCards()
        {
            ServerPromise< ServiceResponseConvertDuplicateCards > serverPromise = new ServerPromise< ServiceResponseConvertDuplicateCards >();
            StartCoroutine( RunRequest< ServiceResponseConvertDuplicateCards >( _adapter.ConvertDuplicateCards(), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// The bAccept flag is forwarded as is, whether true or false. The response is a full
        /// profile.
        /// </summary>
        public ServerPromise< ServiceResponseRetrieveProfile > AcceptTerms( bool bAccept )
        {
            ServerPromise< ServiceResponseRetrieveProfile > serverPromise = new ServerPromise< ServiceResponseRetrieveProfile >();
            StartCoroutine( RunRequest< ServiceResponseRetrieveProfile >( _adapter.AcceptTerms( bAccept ), serverPromise ) );

            return serverPromise;
        }

        public ServerPromise< ServiceUserSegmentResponse > RetrieveProfileSegment()
        {
            ServerPromise< ServiceUserSegmentResponse > serverPromise = new ServerPromise< ServiceUserSegmentResponse >();
            StartCoroutine( RunRequest< ServiceUserSegmentResponse >( _adapter.RetrieveProfileSegment(), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// The payload type here is ServiceResponseProfile, not the ServiceResponseRetrieveProfile
        /// that the other profile calls use.
        /// </summary>
        public ServerPromise< ServiceResponseProfile > RetrieveVipPeriods()
        {
            ServerPromise< ServiceResponseProfile > serverPromise = new ServerPromise< ServiceResponseProfile >();
            StartCoroutine( RunRequest< ServiceResponseProfile >( _adapter.RetrieveVipPeriods(), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Settles with a single profile, whereas SearchPlayersByName settles with a
        /// ServiceResponsePlayerList.
        /// </summary>
        public ServerPromise< ServiceResponseRetrieveProfile > SearchPlayerById( string sId )
        {
            ServerPromise< ServiceResponseRetrieveProfile > serverPromise = new ServerPromise< ServiceResponseRetrieveProfile >();
            StartCoroutine( RunRequest< ServiceResponseRetrieveProfile >( _adapter.SearchPlayerById( sId ), serverPromise ) );

            return serverPromise;
        }
        public ServerPromise< ServiceResponsePlayerList > SearchPlayersByName( string sName )
        {
            ServerPromise< ServiceResponsePlayerList > serverPromise = new ServerPromise< ServiceResponsePlayerList >();
            StartCoroutine( RunRequest< ServiceResponsePlayerList >( _adapter.SearchPlayersByName( sName ), serverPromise ) );

            return serverPromise;
        }        

        /// <summary>
        /// Settles with a MagicContext, the payload type shared by the reward-claim, store and
        /// crafting methods.
        /// </summary>
        public ServerPromise< MagicContext > LevelUpPlayer( string sId )
        {
            ServerPromise< MagicContext > serverPromise = new ServerPromise< MagicContext >();
            StartCoroutine( RunRequest< MagicContext >( _adapter.LevelUpPlayer( sId ), serverPromise ) );

            return serverPromise;
        }

        public ServerPromise< ServiceResponseGetSpecialOffers > GetSpecialOffers()
        {
            ServerPromise< ServiceResponseGetSpecialOffers > serverPromise = new ServerPromise< ServiceResponseGetSpecialOffers >();
            StartCoroutine( RunRequest< ServiceResponseGetSpecialOffers >( _adapter.GetSpecialOffers(), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Create and Update take the same first four arguments. The replay data string is passed
        /// through without being altered here.
        /// </summary>
        public ServerPromise< ServiceResponseEmpty > CreateReplayData( string sReplayId, int iPlayerId, string sEncounterId, string sReplayData )
        {
            ServerPromise< ServiceResponseEmpty > serverPromise = new ServerPromise< ServiceResponseEmpty >();
            StartCoroutine( RunRequest< ServiceResponseEmpty >( _adapter.CreateReplayData( sReplayId, iPlayerId, sEncounterId, sReplayData ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Differs from CreateReplayData only by adding the bCompleted flag.
        /// </summary>
        public ServerPromise< ServiceResponseEmpty > UpdateReplayData( string sReplayId, int iPlayerId, string sEncounterId, string sReplayData, bool bCompleted )
        {
            ServerPromise< ServiceResponseEmpty > serverPromise = new ServerPromise< ServiceResponseEmpty >();
            StartCoroutine( RunRequest< ServiceResponseEmpty >( _adapter.UpdateReplayData( sReplayId, iPlayerId, sEncounterId, sReplayData, bCompleted ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Looks up a replay by its id alone and delivers ServiceResponseGetReplay.
        /// </summary>
        public ServerPromise< ServiceResponseGetReplay > GetReplayData( string sReplayId )
        {
            ServerPromise< ServiceResponseGetReplay > serverPromise = new ServerPromise< ServiceResponseGetReplay >();
            StartCoroutine( RunRequest< ServiceResponseGetReplay >( _adapter.GetReplayData( sReplayId ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Takes no input, so whatever it validates comes from the adapter's own state.
        /// </summary>
        public ServerPromise< ServiceResponseReferralInvite > ValidateReferralInvite()
        {
            ServerPromise< ServiceResponseReferralInvite > serverPromise = new ServerPromise< ServiceResponseReferralInvite >();
            StartCoroutine( RunRequest< ServiceResponseReferralInvite >( _adapter.ValidateReferralInvite(), serverPromise ) );

            return serverPromise;
        }

        public ServerPromise< ServiceResponseReferralCodeValidation > ValidateReferralCode( string code )
        {
            ServerPromise< ServiceResponseReferralCodeValidation > serverPromise = new ServerPromise< ServiceResponseReferralCodeValidation >();
            StartCoroutine( RunRequest< ServiceResponseReferralCodeValidation >( _adapter.ValidateReferralCode( code ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Here the planeswalker id is a string, while UpdateDeck takes it as an int.
        /// </summary>
        public ServerPromise< ServiceResponseRegeneratePlaneswalker > RegeneratePlaneswalker( string planeswalkerId )
        {
            ServerPromise< ServiceResponseRegeneratePlaneswalker > serverPromise = new ServerPromise< ServiceResponseRegeneratePlaneswalker >();
            StartCoroutine( RunRequest< ServiceResponseRegeneratePlaneswalker >( _adapter.RegeneratePlaneswalker( planeswalkerId ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Forwards both the integer planeswalker id and the DeckInfo, and settles with
        /// ServiceResponseUpdateDeck.
        /// </summary>
        public ServerPromise< ServiceResponseUpdateDeck > UpdateDeck( int planeswalkerId, DeckInfo deckInfo )
        {
            ServerPromise< ServiceResponseUpdateDeck > serverPromise = new ServerPromise< ServiceResponseUpdateDeck >();
            StartCoroutine( RunRequest< ServiceResponseUpdateDeck >( _adapter.UpdateDeck( planeswalkerId, deckInfo ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Uses the explicit generic overload, so success carries request.Payload.
        /// </summary>
        public ServerPromise UpdateDeckFavorite( DeckInfo deckInfo, string favoriteDeckId )
        {
            ServerPromise serverPromise = new ServerPromise();
            StartCoroutine( RunRequest< ServiceResponseEmpty >( _adapter.UpdateDeckFavorite( deckInfo, favoriteDeckId ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// The message id from GetMessages identifies which gift to claim. The response is a
        /// GiftResponse.
        /// </summary>
        public ServerPromise< GiftResponse > ClaimGiftReward( string messageId )
        {
            ServerPromise< GiftResponse > serverPromise = new ServerPromise< GiftResponse >();
            StartCoroutine( RunRequest< GiftResponse >( _adapter.ClaimGiftReward( messageId ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// This method, ClaimThemeDeck and ClaimReward all settle with a MagicContext.
        /// </summary>
        public ServerPromise< MagicContext > ClaimDailyReward()
        {
            ServerPromise< MagicContext > serverPromise = new ServerPromise< MagicContext >();
            StartCoroutine( RunRequest< MagicContext >( _adapter.ClaimDailyReward(), serverPromise ) );

            return serverPromise;
        }

        public ServerPromise< MagicContext > ClaimThemeDeck( string deckId )
        {
            ServerPromise< MagicContext > serverPromise = new ServerPromise< MagicContext >();
            StartCoroutine( RunRequest< MagicContext >( _adapter.ClaimThemeDeck( deckId ), serverPromise ) );

            return serverPromise;
        }

        public ServerPromise< MagicContext > ClaimReward( string rewardId )
        {
            ServerPromise< MagicContext > serverPromise = new ServerPromise< MagicContext >();
            StartCoroutine( RunRequest< MagicContext >( _adapter.ClaimReward( rewardId ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Delivers a MessageResponse. DeleteMessage and ClaimGiftReward both take a messageId.
        /// </summary>
        public ServerPromise< MessageResponse > GetMessages()
        {
            ServerPromise< MessageResponse > serverPromise = new ServerPromise< MessageResponse >();
            StartCoroutine( RunRequest< MessageResponse >( _adapter.GetMessages(), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// No type argument is given, so the overload follows the adapter's return type, as in
        /// VerifyPassword.
        /// </summary>
        public ServerPromise DeleteMessage( string messageId )
        {
            ServerPromise serverPromise = new ServerPromise();
            StartCoroutine( RunRequest( _adapter.DeleteMessage( messageId ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Settles with ServiceResponseGetEvents. GetPlayerGameEvents instead settles with the
        /// player's ServerExtendedUserEvents.
        /// </summary>
        public ServerPromise< ServiceResponseGetEvents > GetGameEvents()
        {
            ServerPromise< ServiceResponseGetEvents > serverPromise = new ServerPromise< ServiceResponseGetEvents >();
            StartCoroutine( RunRequest< ServiceResponseGetEvents >( _adapter.GetGameEvents(), serverPromise ) );

            return serverPromise;
        }

        public ServerPromise< ServerExtendedUserEvent > GetUserEvent( string eventId )
        {
            ServerPromise< ServerExtendedUserEvent > serverPromise = new ServerPromise< ServerExtendedUserEvent >();
            StartCoroutine( RunRequest< ServerExtendedUserEvent >( _adapter.GetUserEvent( eventId ), serverPromise ) );

            return serverPromise;
        }

        public ServerPromise< ServerExtendedUserEvents > GetPlayerGameEvents()
        {
            ServerPromise< ServerExtendedUserEvents > serverPromise = new ServerPromise< ServerExtendedUserEvents >();
            StartCoroutine( RunRequest< ServerExtendedUserEvents >( _adapter.GetPlayerGameEvents(), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Settles with the same ServerExtendedUserEvent type as GetUserEvent.
        /// </summary>
        public ServerPromise< ServerExtendedUserEvent > JoinEvent( string eventId )
        {
            ServerPromise< ServerExtendedUserEvent > serverPromise = new ServerPromise< ServerExtendedUserEvent >();
            StartCoroutine( RunRequest< ServerExtendedUserEvent >( _adapter.JoinEvent( eventId ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// All six arguments are forwarded in order. The three id strings that follow
        /// planeswalkerId share a type, so their order must match the adapter's signature.
        /// </summary>
        public ServerPromise< ServiceResponseStartBattle > StartEventEncounter( string planeswalkerId, string opponentId, string nodeId, string eventId, string chapterId, bool bDoNotConsiderPlaneswalker )
        {
            ServerPromise< ServiceResponseStartBattle > serverPromise = new ServerPromise< ServiceResponseStartBattle >();
            StartCoroutine( RunRequest< ServiceResponseStartBattle >( _adapter.StartEventEncounter( planeswalkerId, opponentId, nodeId, eventId, chapterId, bDoNotConsiderPlaneswalker ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Takes no event or encounter id. Only GameStats and the flag are passed to the adapter.
        /// </summary>
        public ServerPromise< ServiceResponseEndBattle > EndEventEncounter( GameStats gameStats, bool bDoNotConsiderPlaneswalker )
        {
            ServerPromise< ServiceResponseEndBattle > serverPromise = new ServerPromise< ServiceResponseEndBattle >();
            StartCoroutine( RunRequest< ServiceResponseEndBattle >( _adapter.EndEventEncounter( gameStats, bDoNotConsiderPlaneswalker ), serverPromise ) );

            return serverPromise;
        }

        public ServerPromise< ServiceResponseEndEvent > EndEvent( string eventId )
        {
            ServerPromise< ServiceResponseEndEvent > serverPromise = new ServerPromise< ServiceResponseEndEvent >();
            StartCoroutine( RunRequest< ServiceResponseEndEvent >( _adapter.EndEvent( eventId ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// EndEvent and ClaimEvent take the same eventId and share the ServiceResponseEndEvent
        /// payload type.
        /// </summary>
        public ServerPromise< ServiceResponseEndEvent > ClaimEvent( string eventId )
        {
            ServerPromise< ServiceResponseEndEvent > serverPromise = new ServerPromise< ServiceResponseEndEvent >();
            StartCoroutine( RunRequest< ServiceResponseEndEvent >( _adapter.ClaimEvent( eventId ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Shares the ServiceResponseEventMatch payload type with GetPvpOpponent, which takes only
        /// an eventId.
        /// </summary>
        public ServerPromise< ServiceResponseEventMatch > GetMatch( string eventId, string nodeId )
        {
            ServerPromise< ServiceResponseEventMatch > serverPromise = new ServerPromise< ServiceResponseEventMatch >();
            StartCoroutine( RunRequest< ServiceResponseEventMatch >( _adapter.GetMatch( eventId, nodeId ), serverPromise ) );

            return serverPromise;
        }

        public ServerPromise< ServiceResponseLeaderboardTeams > GetEventScores( string eventId )
        {
            ServerPromise< ServiceResponseLeaderboardTeams > serverPromise = new ServerPromise< ServiceResponseLeaderboardTeams >();
            StartCoroutine( RunRequest< ServiceResponseLeaderboardTeams >( _adapter.GetEventScores( eventId ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// The team number and the list of opponent teams are passed to the adapter when this
        /// method is called.
        /// </summary>
        public ServerPromise< ServiceResponseUpdateTeam > UpdateEventTeams( string eventId, int iTeam, System.Collections.Generic.List< int > lOpponentTeams )
        {
            ServerPromise< ServiceResponseUpdateTeam > serverPromise = new ServerPromise< ServiceResponseUpdateTeam >();
            StartCoroutine( RunRequest< ServiceResponseUpdateTeam >( _adapter.UpdateEventTeams( eventId, iTeam, lOpponentTeams ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// nodeIds is passed as an array together with the deck and event id. Success carries no
        /// payload.
        /// </summary>
        public ServerPromise AssignDeckToNodes( Deck deck, string eventId, string[] nodeIds )
        {
            ServerPromise serverPromise = new ServerPromise();
            StartCoroutine( RunRequest( _adapter.AssignDeckToNodes( deck, eventId, nodeIds ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// The event and story abandon calls both take damagesTaken and use the explicit generic
        /// overload.
        /// </summary>
        public ServerPromise AbandonEventEncounter( int damagesTaken )
        {
            ServerPromise serverPromise = new ServerPromise();
            StartCoroutine( RunRequest< ServiceResponseEmpty >( _adapter.AbandonEventEncounter( damagesTaken ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Forwards a PromotionType together with a segment string.
        /// </summary>
        public ServerPromise< ServiceResponseGetCustomEvent > GetCustomEvent( PromotionType ePromotionType, string sSegment )
        {
            ServerPromise< ServiceResponseGetCustomEvent > serverPromise = new ServerPromise< ServiceResponseGetCustomEvent >();
            StartCoroutine( RunRequest< ServiceResponseGetCustomEvent >( _adapter.GetCustomEvent( ePromotionType, sSegment ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Here planeswalkerId is a string, while EndEncounter takes it as an int.
        /// </summary>
        public ServerPromise< ServiceResponseStartGame > StartEncounter( string encounterId, string planeswalkerId, string deckId, bool bDoNotConsiderPlaneswalker )
        {
            ServerPromise< ServiceResponseStartGame > serverPromise = new ServerPromise< ServiceResponseStartGame >();
            StartCoroutine( RunRequest< ServiceResponseStartGame >( _adapter.StartEncounter( encounterId, planeswalkerId, deckId, bDoNotConsiderPlaneswalker ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Completed objective ids, the win flag and the planeswalker colour string are forwarded
        /// unchanged.
        /// </summary>
        public ServerPromise< ServiceResponseEndGame > EndEncounter( string encounterId, int planeswalkerId, int damageTaken, System.Collections.Generic.List< string > completedObjectiveIds, bool win, string planeswalkerColors )
        {
            ServerPromise< ServiceResponseEndGame > serverPromise = new ServerPromise< ServiceResponseEndGame >();
            StartCoroutine( RunRequest< ServiceResponseEndGame >( _adapter.EndEncounter( encounterId, planeswalkerId, damageTaken, completedObjectiveIds, win, planeswalkerColors ), serverPromise ) );

            return serverPromise;
        }

        public ServerPromise AbandonStoryEncounter( int damagesTaken )
        {
            ServerPromise serverPromise = new ServerPromise();
            StartCoroutine( RunRequest< ServiceResponseEmpty >( _adapter.AbandonStoryEncounter( damagesTaken ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Guild Apis
        /// </summary>
        public ServerPromise< Guilds.CreateGuildResponse > CreateGuild( string guildName, bool isPrivate, string iconId )
        {
            // Guild calls follow the same promise pattern. The payload types come from the Guilds
            // namespace alias.
            ServerPromise< Guilds.CreateGuildResponse > serverPromise = new ServerPromise< Guilds.CreateGuildResponse >();
            StartCoroutine( RunRequest< Guilds.CreateGuildResponse >( _adapter.CreateGuild( guildName, isPrivate, iconId ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Takes all the fields of CreateGuild plus guildId and tokenId.
        /// </summary>
        public ServerPromise< Guilds.ModifyGuildResponse > ModifyGuild( int guildId, string guildName, bool isPrivate, string iconId, string tokenId )
        {
            ServerPromise< Guilds.ModifyGuildResponse > serverPromise = new ServerPromise< Guilds.ModifyGuildResponse >();
            StartCoroutine( RunRequest< Guilds.ModifyGuildResponse >( _adapter.ModifyGuild( guildId, guildName, isPrivate, iconId, tokenId ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Settles with the same ModifyGuildResponse as ModifyGuild.
        /// </summary>
        public ServerPromise< Guilds.ModifyGuildResponse > ModifyGuildLeaderRequest( int guildId, int iPlayerId )
        {
            ServerPromise< Guilds.ModifyGuildResponse > serverPromise = new ServerPromise< Guilds.ModifyGuildResponse >();
            StartCoroutine( RunRequest< Guilds.ModifyGuildResponse >( _adapter.ModifyGuildLeaderRequest( guildId, iPlayerId ), serverPromise ) );

            return serverPromise;
        }

        public ServerPromise< Guilds.GetGuildDataResponse > GetGuildData( int guildId )
        {
            ServerPromise< Guilds.GetGuildDataResponse > serverPromise = new ServerPromise< Guilds.GetGuildDataResponse >();
            StartCoroutine( RunRequest< Guilds.GetGuildDataResponse >( _adapter.GetGuildData( guildId ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// start and max are forwarded unchanged as the paging window for the log.
        /// </summary>
        public ServerPromise< Guilds.GetGuildLogResponse > GetGuildLog( int guildId, int start, int max )
        {
            ServerPromise< Guilds.GetGuildLogResponse > serverPromise = new ServerPromise< Guilds.GetGuildLogResponse >();
            StartCoroutine( RunRequest< Guilds.GetGuildLogResponse >( _adapter.GetGuildLog( guildId, start, max ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// The three guild search methods share SearchGuildsResponse and differ only in the adapter
        /// query they call.
        /// </summary>
        public ServerPromise< Guilds.SearchGuildsResponse > GetGuildsByName( string guildName )
        {
            ServerPromise< Guilds.SearchGuildsResponse > serverPromise = new ServerPromise< Guilds.SearchGuildsResponse >();
            StartCoroutine( RunRequest< Guilds.SearchGuildsResponse >( _adapter.GetGuildsByName( guildName ), serverPromise ) );

            return serverPromise;
        }

        public ServerPromise< Guilds.SearchGuildsResponse > GetGuildsByRandom()
        {
            ServerPromise< Guilds.SearchGuildsResponse > serverPromise = new ServerPromise< Guilds.SearchGuildsResponse >();
            StartCoroutine( RunRequest< Guilds.SearchGuildsResponse >( _adapter.GetGuildsByRandom(), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// startIndex and isFull are passed to the adapter as they are.
        /// </summary>
        public ServerPromise< Guilds.SearchGuildsResponse > GetGuildsByRank( int startIndex, bool isFull )
        {
            ServerPromise< Guilds.SearchGuildsResponse > serverPromise = new ServerPromise< Guilds.SearchGuildsResponse >();
            StartCoroutine( RunRequest< Guilds.SearchGuildsResponse >( _adapter.GetGuildsByRank( startIndex, isFull ), serverPromise ) );

            return serverPromise;
        }

        public ServerPromise< Guilds.JoinGuildResponse > JoinGuild( int guildId )
        {
            ServerPromise< Guilds.JoinGuildResponse > serverPromise = new ServerPromise< Guilds.JoinGuildResponse >();
            StartCoroutine( RunRequest< Guilds.JoinGuildResponse >( _adapter.JoinGuild( guildId ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Takes a second player id alongside the guild id and returns LeaveGuildResponse.
        /// </summary>
        public ServerPromise< Guilds.LeaveGuildResponse > LeaveGuild( int guildId, int playerToKickId )
        {
            ServerPromise< Guilds.LeaveGuildResponse > serverPromise = new ServerPromise< Guilds.LeaveGuildResponse >();
            StartCoroutine( RunRequest< Guilds.LeaveGuildResponse >( _adapter.LeaveGuild( guildId, playerToKickId ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// The parameterless overload lets the adapter decide which player to look up. The overload
        /// below names the account explicitly.
        /// </summary>
        public ServerPromise< Guilds.GetPlayerGuildResponse > GetPlayerGuildData()
        {
            ServerPromise< Guilds.GetPlayerGuildResponse > serverPromise = new ServerPromise< Guilds.GetPlayerGuildResponse >();
            StartCoroutine( RunRequest< Guilds.GetPlayerGuildResponse >( _adapter.GetPlayerGuildData(), serverPromise ) );

            return serverPromise;
        }
        
        /// <summary>
        /// Forwards sAccountId to the adapter's matching overload.
        /// </summary>
        public ServerPromise< Guilds.GetPlayerGuildResponse > GetPlayerGuildData( string sAccountId )
        {
            ServerPromise< Guilds.GetPlayerGuildResponse > serverPromise = new ServerPromise< Guilds.GetPlayerGuildResponse >();
            StartCoroutine( RunRequest< Guilds.GetPlayerGuildResponse >( _adapter.GetPlayerGuildData( sAccountId ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Settles with ServerUserLeaderboard, the payload shared with both guild event
        /// leaderboards.
        /// </summary>
        public ServerPromise< ServerUserLeaderboard > GetGuildGlobalLeaderboard()
        {
            ServerPromise< ServerUserLeaderboard > serverPromise = new ServerPromise< ServerUserLeaderboard >();
            StartCoroutine( RunRequest< ServerUserLeaderboard >( _adapter.GetGuildGlobalLeaderboard(), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// eventId is an int here, whereas the event methods elsewhere in this class take string
        /// ids.
        /// </summary>
        public ServerPromise< ServerUserLeaderboard > GetGuildMemberEventLeaderboard( int eventId )
        {
            ServerPromise< ServerUserLeaderboard > serverPromise = new ServerPromise< ServerUserLeaderboard >();
            StartCoroutine( RunRequest< ServerUserLeaderboard >( _adapter.GetGuildMemberEventLeaderboard( eventId ), serverPromise ) );

            return serverPromise;
        }

        public ServerPromise< ServerUserLeaderboard > GetGuildEventLeaderboard( int eventId )
        {
            ServerPromise< ServerUserLeaderboard > serverPromise = new ServerPromise< ServerUserLeaderboard >();
            StartCoroutine( RunRequest< ServerUserLeaderboard >( _adapter.GetGuildEventLeaderboard( eventId ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// All five arguments are forwarded in order, including quantity and ignoreSalvage.
        /// </summary>
        public ServerPromise< MagicContext > StoreBuy( string productId, string transactionId, int quantity, string planeswalkerId, bool ignoreSalvage )
        {
            ServerPromise< MagicContext > serverPromise = new ServerPromise< MagicContext >();
            StartCoroutine( RunRequest< MagicContext >( _adapter.StoreBuy( productId, transactionId, quantity, planeswalkerId, ignoreSalvage ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// The receipt string is forwarded unchanged. StoreApple follows the same flow.
        /// </summary>
        public ServerPromise< MagicContext > StoreSolmevio( string receipt )
        {
            ServerPromise< MagicContext > serverPromise = new ServerPromise< MagicContext >();
            StartCoroutine( RunRequest< MagicContext >( _adapter.StoreSolmevio( receipt ), serverPromise ) );

            return serverPromise;
        }

        public ServerPromise< MagicContext > StoreApple( string receipt )
        {
            ServerPromise< MagicContext > serverPromise = new ServerPromise< MagicContext >();
            StartCoroutine( RunRequest< MagicContext >( _adapter.StoreApple( receipt ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// The Google calls take the original JSON and its signature as two separate strings.
        /// </summary>
        public ServerPromise< MagicContext > StoreGoogle( string originalJson, string signature )
        {
            ServerPromise< MagicContext > serverPromise = new ServerPromise< MagicContext >();
            StartCoroutine( RunRequest< MagicContext >( _adapter.StoreGoogle( originalJson, signature ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// The restore variants mirror the three purchase calls and also settle with a
        /// MagicContext.
        /// </summary>
        public ServerPromise< MagicContext > StoreRestoreSolmevio( string receipt )
        {
            ServerPromise< MagicContext > serverPromise = new ServerPromise< MagicContext >();
            StartCoroutine( RunRequest< MagicContext >( _adapter.StoreRestoreSolmevio( receipt ), serverPromise ) );

            return serverPromise;
        }

        public ServerPromise< MagicContext > StoreRestoreApple( string receipt )
        {
            ServerPromise< MagicContext > serverPromise = new ServerPromise< MagicContext >();
            StartCoroutine( RunRequest< MagicContext >( _adapter.StoreRestoreApple( receipt ), serverPromise ) );

            return serverPromise;
        }

        public ServerPromise< MagicContext > StoreRestoreGoogle( string originalJson, string signature )
        {
            ServerPromise< MagicContext > serverPromise = new ServerPromise< MagicContext >();
            StartCoroutine( RunRequest< MagicContext >( _adapter.StoreRestoreGoogle( originalJson, signature ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Passes the format, colour, rarity and duplicate flag through to the adapter.
        /// </summary>
        public ServerPromise< MagicContext > CraftBooster( FormatType format, ManaColor color, Rarity rarity, bool noDuplicates )
        {
            ServerPromise< MagicContext > serverPromise = new ServerPromise< MagicContext >();
            StartCoroutine( RunRequest< MagicContext >( _adapter.CraftBooster( format, color, rarity, noDuplicates ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Uses the explicit generic overload, so success carries request.Payload.
        /// </summary>
        public ServerPromise UnlockAllCards()
        {
            ServerPromise serverPromise = new ServerPromise();
            StartCoroutine( RunRequest< ServiceResponseEmpty >( _adapter.UnlockAllCards(), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// The amount and currency name are forwarded unchanged.
        /// </summary>
        public ServerPromise AddCurrency( int amount, string currencyName )
        {
            ServerPromise serverPromise = new ServerPromise();
            StartCoroutine( RunRequest< ServiceResponseEmpty >( _adapter.AddCurrency( amount, currencyName ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// iVersion is forwarded unchanged. The result arrives as ServiceResponseGetSdChanges.
        /// </summary>
        public ServerPromise< ServiceResponseGetSdChanges > GetSdChanges( int iVersion )
        {
            ServerPromise< ServiceResponseGetSdChanges > serverPromise = new ServerPromise< ServiceResponseGetSdChanges >();
            StartCoroutine( RunRequest< ServiceResponseGetSdChanges >( _adapter.GetSdChanges( iVersion ), serverPromise ) );

            return serverPromise;
        }

        public ServerPromise< ServiceResponseEventMatch > GetPvpOpponent( string eventId )
        {
            ServerPromise< ServiceResponseEventMatch > serverPromise = new ServerPromise< ServiceResponseEventMatch >();
            StartCoroutine( RunRequest< ServiceResponseEventMatch >( _adapter.GetPvpOpponent( eventId ), serverPromise ) );

            return serverPromise;
        }

        /// <summary>
        /// Takes a string eventId and settles with ServiceResponseLeaderboard.
        /// </summary>
        public ServerPromise< ServiceResponseLeaderboard > GetEventLeaderboard( string eventId )
        {
            ServerPromise< ServiceResponseLeaderboard > serverPromise = new ServerPromise< ServiceResponseLeaderboard >();
            StartCoroutine( RunRequest< ServiceResponseLeaderboard >( _adapter.GetEventLeaderboard( eventId ), serverPromise ) );

            return serverPromise;
        }
    }
}
