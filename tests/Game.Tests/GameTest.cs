using System;
using System.IO;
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
    }

    protected string PlayerLog => File.ReadAllText(Path.Combine(SaveFolder, "Player.log"));

    public void Dispose()
    {
        Engine.Reset();
    }
}
