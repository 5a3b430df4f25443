// Stand-in for the Google Play Games plugin type the game's interfaces name; empty.
namespace GooglePlayGames.BasicApi.SavedGame
{
    public struct SavedGameMetadataUpdate
    {
    }
}
