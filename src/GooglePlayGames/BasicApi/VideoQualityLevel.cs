/*
 * Quality levels from SD as 0 up to FullHD as 3, with Unknown as -1.
 */
namespace GooglePlayGames.BasicApi
{
	public enum VideoQualityLevel
	{
		Unknown = -1,
		SD,
		HD,
		XHD,
		FullHD
	}
}
