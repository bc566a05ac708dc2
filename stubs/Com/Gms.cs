// Stand-in for the Google Play services Java bindings: empty types, only so the interfaces in src/Com compile.
namespace Com.Google.Android.Gms.Common.Api {
	public class Status { }

	public class GoogleApiClient { }

	public class PendingResult<R> { }
}

namespace Com.Google.Android.Gms.Games.Stats {
	public class Stats_LoadPlayerStatsResultObject { }
}
