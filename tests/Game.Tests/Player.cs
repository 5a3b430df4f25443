// Drives the game through the host as a player does, for the tests.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public sealed class Player
{
    public readonly Host Host = new Host();

    /// <summary>A new player with no saved data; a later Launch keeps the same data.</summary>
    public Player()
    {
        PlayerPrefs.Folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Launch();
    }

    public static VB VB
    {
        get { return VB.Init; }
    }

    public static GameData Data
    {
        get { return GameDataManager.GameData; }
    }

    public static CharacterBase Character
    {
        get { return VB.Init.CharacterScript; }
    }

    public static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    /// <summary>Starts the app and waits for the menu.</summary>
    public void Launch()
    {
        Engine.PrintLog = false;
        Host.Start();
        Host.Wait(4);
    }

    public void Relaunch()
    {
        Host.Run("click MenuScene btn_quitOk");
        Launch();
    }

    public void Click(string type, object argument)
    {
        Host.Click(type, argument.ToString());
        Host.Wait(0.1f);
    }

    /// <summary>Runs frames until the condition holds; fails after the given seconds.</summary>
    public void WaitFor(Func<bool> condition, float seconds = 10)
    {
        for (int i = 0; i < seconds / Host.FrameTime; i++)
        {
            if (condition())
            {
                return;
            }
            Engine.Step(Host.FrameTime);
        }
        throw new TimeoutException("still waiting in " + Scene + ", state " + Data.CurrentState);
    }

    /// <summary>From the menu, plays stage i of the level select and waits for the swing.</summary>
    public void StartStage(int stage)
    {
        Click("MenuScene", SettingBtn.btn_restart);
        Host.Wait(0.5f);
        Click("LevelScene", stage);
        WaitFor(() => Scene == "PlayScene" && Data.CurrentState == GameState.Jumping);
    }

    /// <summary>Lets go of the rope a few frames past the bottom of the swing.</summary>
    public void ReleaseAfterBottom(int frames = 8)
    {
        WaitFor(() => Character.RopeTail.x < Character.SuspensionPoint.x);
        Host.Wait(frames * Host.FrameTime);
        Host.Run("release");
    }

    /// <summary>Lets go at once and waits for the save-me panel.</summary>
    public void Fall()
    {
        Host.Run("release");
        WaitFor(() => Data.CurrentState == GameState.SaveMe);
    }

    public GameObject Find(string path)
    {
        string[] parts = path.Split(new[] { '/' }, 2);
        GameObject root = Engine.ActiveObjects.Last(go => go.name == parts[0]);
        return parts.Length == 1 ? root : root.transform.Find(parts[1]).gameObject;
    }

    public string Text(string path)
    {
        return Find(path).GetComponent<UnityEngine.UI.Text>().text;
    }

    public bool Logged(string line)
    {
        return Engine.LogLines.Contains(line);
    }
}
