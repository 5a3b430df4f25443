// The host: plays Unity's part for the game. It loads the splash scene, runs frames at 50 a
// second, feeds the player's input and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Host
{
    public const float FrameTime = 0.02f;

    private const string VersionJson = "{\"versionCode\":1,\"versionName\":\"1.0.0\"}";

    /// <summary>Starts the game as a fresh launch, with the saved data in the prefs folder.</summary>
    public void Start(int seed = 0)
    {
        Engine.Reset(seed);
        ResetGameStatics();
        SceneManager.sceneLoaded += SceneBuilder.Build;
        SceneManager.LoadScene(SceneName.SplashScene.ToString());
        Engine.Step(FrameTime);
        Engine.Step(FrameTime);
        // The Java side sends the splash its version, as Android does.
        GameObject.Find("SplashScene").SendMessage("Message", VersionJson);
    }

    public bool Quitted
    {
        get { return Application.isQuitting; }
    }

    /// <summary>Runs one typed command; answers false for one it does not know.</summary>
    public bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        switch (words[0])
        {
            case "wait":
                Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                return true;
            case "click":
                Click(words[1], words[2]);
                return true;
            case "back":
                Engine.KeyUp(KeyCode.Escape);
                Engine.Step(FrameTime);
                return true;
            case "press":
                Engine.SetMousePosition(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
                return true;
            case "release":
                Engine.MouseUp();
                Engine.Step(FrameTime);
                return true;
            case "swipe":
                Engine.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), 0) });
                Engine.Step(FrameTime);
                Engine.SetTouches();
                Engine.Step(FrameTime);
                return true;
            case "show":
                Console.Write(Show());
                return true;
            case "quit":
                Application.Quit();
                return true;
            default:
                return false;
        }
    }

    /// <summary>Runs frames for the given seconds.</summary>
    public void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / FrameTime) && !Quitted; i++)
        {
            Engine.Step(FrameTime);
        }
    }

    /// <summary>
    /// Calls OnClick on the active behaviour of that type, as the scene's button does; the
    /// argument is a number or a SettingBtn or buttons member.
    /// </summary>
    public void Click(string typeName, string argument)
    {
        Type type = typeof(PlayScene).Assembly.GetType(typeName);
        MonoBehaviour target = Engine.ActiveObjects.Select(go => go.GetComponent(type)).OfType<MonoBehaviour>().LastOrDefault();
        if (target == null)
        {
            Console.WriteLine("no active " + typeName);
            return;
        }
        int value;
        if (!int.TryParse(argument, out value))
        {
            value = Enum.TryParse(argument, out SettingBtn setting) ? (int)setting : (int)Enum.Parse<buttons>(argument);
        }
        target.GetType().GetMethod("OnClick").Invoke(target, new object[] { value });
        Engine.Step(FrameTime);
    }

    /// <summary>What the screen shows: the scene, the texts, the buttons' looks and the saved data.</summary>
    public string Show()
    {
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        text.AppendLine("scene: " + SceneManager.GetActiveScene().name);
        foreach (GameObject go in Engine.ActiveObjects)
        {
            Text label = go.GetComponent<Text>();
            Vector3 position = go.transform.position;
            if (label != null && label.text.Length > 0 && position.x >= 0 && position.x <= 800)
            {
                // A button's label is its child "Text"; it is shown under the button's name.
                text.AppendLine("  " + (go.name == "Text" ? go.transform.parent.name : go.name) + ": " + label.text);
            }
            Button button = go.GetComponent<Button>();
            if (button != null && button.image.sprite != null)
            {
                text.AppendLine("  " + go.name + " [" + button.image.sprite.name + "]");
            }
        }
        AudioSource music = GameObject.Find("BGMController")?.GetComponent<AudioSource>();
        if (music != null)
        {
            text.AppendLine(string.Format(CultureInfo.InvariantCulture, "music: {0} at volume {1:F1}", music.isPlaying && music.clip != null ? music.clip.name : "none", music.volume));
        }
        GameData data = GameDataManager.GameData;
        if (data != null)
        {
            text.AppendLine(string.Format("energy: {0}, round score: {1}, jumps: {2}, state: {3}", data.TotalEnergyBallCount, data.TotalScorePerRounds, data.JumpBuildingCount, data.CurrentState));
            text.AppendLine("best scores: " + string.Join(", ", data.HighestScore));
            text.AppendLine("unlocked: " + string.Join(", ", data.UnLockLevel) + "; tried: " + string.Join(", ", data.IsTryLevel));
            text.AppendLine(string.Format("music {0}, sound {1}, vibrate {2}, launches {3}, rated {4}, saved round {5}", data.IsMusicOpen, data.IsSoundOpen, data.IsVibrateOpen, data.LaunchCount, data.IsRateUs, data.IsNeedRestore));
        }
        text.AppendLine(string.Format(CultureInfo.InvariantCulture, "screen: {0}x{1}, scale {2} {3:F3}", Screen.width, Screen.height, Config.ScaleType, Config.ScaleFactor));
        return text.ToString();
    }

    /// <summary>
    /// Clears what the game keeps in statics, as a new launch of the app does.
    /// </summary>
    private static void ResetGameStatics()
    {
        foreach (Type type in new[] { typeof(GameDataManager), typeof(BGMController), typeof(ADController), typeof(IAPHelper), typeof(GameServicesManager) })
        {
            type.GetField("Init", BindingFlags.Public | BindingFlags.Static).SetValue(null, null);
        }
        GameDataManager.GameData = null;
        typeof(VB).GetField("_init", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        LevelScene.ScrollValue = 0;
        Config.IsCalcScale = false;
        Config.ScaleType = ScaleType.None;
        Config.ScaleFactor = 1f;
    }
}
