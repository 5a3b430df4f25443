/*
 * Selection UI outcome: 1 and 2 mean an entry was selected or the user closed the UI; negative
 * values are errors.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SelectUIStatus
	{
		SavedGameSelected = 1,
		UserClosedUI = 2,
		InternalError = -1,
		TimeoutError = -2,
		AuthenticationError = -3,
		BadInputError = -4
	}
}
