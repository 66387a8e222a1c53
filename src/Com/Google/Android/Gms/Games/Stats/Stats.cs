/*
 * Declares the player stats loader, returning a pending result for an API client.
 */
namespace Com.Google.Android.Gms.Games.Stats{
	public interface Stats {
		Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResult> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient apiClient, bool forceReload);
	}
}
