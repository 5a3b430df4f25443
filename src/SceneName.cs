/// <summary>
/// Scenes; UnlockScene passes ToString() names to SceneManager.LoadScene, so member names must
/// match the scene names.
/// </summary>
public enum SceneName
{
    SplashScene,
    MenuScene,
    HelpScene,
    LevelScene,
    PlayScene,
    FinishScene,
    UnlockScene,
    ShopScene,
    None
}
