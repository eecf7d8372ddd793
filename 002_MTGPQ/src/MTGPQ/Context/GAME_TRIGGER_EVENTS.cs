/*
 * Game-wide trigger events for encounters, loading, the activity log, the IAP database, quitting
 * and turn changes, numbered 0 to 7 by declaration order.
 */
namespace MTGPQ.Context
{
	public enum GAME_TRIGGER_EVENTS
	{
		OnEncounterStart,			//	0
		OnEncounterFinish,			//	1
		OnLoadingStart,				//	2
		OnLoadingFinish,			//	3
		OnActivityLogOpen,          //  4
        OnIapDatabaseLoaded,        //  5
        OnApplicationQuit,        //  6
        OnEncounterTurnChanged		// 7
	}
}
