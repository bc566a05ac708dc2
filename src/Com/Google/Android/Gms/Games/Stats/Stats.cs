/*
 * Declares a stats contract whose loadPlayerStats returns a PendingResult for a GoogleApiClient,
 * and a Result type that also exposes the loaded PlayerStats.
 */
using UnityEngine;
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats {
    public interface Stats
    {
        PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{

    public interface Stats_LoadPlayerStatsResult :  Result
    {

        PlayerStats getPlayerStats();
    }
}
