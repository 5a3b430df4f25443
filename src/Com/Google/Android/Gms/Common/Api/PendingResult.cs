/*
 * Empty generic interface with one type parameter, used as the return type of
 * Stats.loadPlayerStats.
 */
namespace Com.Google.Android.Gms.Common.Api
{
	public interface PendingResult<PendingResult_R>
	{
	}
}
