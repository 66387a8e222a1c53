/*
 * Result of a player stats load, carrying its Status plus the PlayerStats.
 */
namespace Com.Google.Android.Gms.Games.Stats{
	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result {
		PlayerStats getPlayerStats();
	}
}
