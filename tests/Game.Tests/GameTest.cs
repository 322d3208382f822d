using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the player anew on an empty save folder.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Engine.Reset();
        Application.persistentDataPath = SaveFolder;
        GameComment.CommentIndexForHomeProp.Clear();
        Setting.ifAudio = true;
        DayTimeWeek.ifChangeDay_LoanDay = DayTimeWeek.ifChangeTime = false;
    }

    protected string PlayerLog => File.ReadAllText(Path.Combine(SaveFolder, "Player.log"));

    /// <summary>Starts the game with the host on the save folder, holding the given saved values.</summary>
    protected static void Play(string saveFolder, params (string key, object value)[] saved)
    {
        foreach ((string key, object value) in saved)
            if (value is string text)
                PlayerPrefs.SetString(key, text);
            else
                PlayerPrefs.SetInt(key, (int)value);
        PlayerPrefs.Save();
        Engine.Reset();
        Host.Start(saveFolder);
    }

    protected void Play(params (string key, object value)[] saved) => Play(SaveFolder, saved);

    /// <summary>Taps the buttons one after another, as the player types their names.</summary>
    protected static void Click(params string[] names)
    {
        foreach (string name in names)
            Assert.Null(Host.Do(name));
    }

    protected static int Pref(string key) => PlayerPrefs.GetInt(key);

    protected static string Screen => Host.Screen();

    protected static string[] Buttons => Screen.Split('\n').First(l => l.StartsWith("buttons: ")).Substring(9).Split(", ");

    protected static T Find<T>(string name) where T : Component => UnityEngine.Object.FindObjectsOfType<T>().First(c => c.name == name);

    public void Dispose()
    {
        Engine.Reset();
    }
}
