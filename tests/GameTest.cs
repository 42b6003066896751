using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Game state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh, as the README's command does, in a folder of its own, and
/// drives it with the lines a user types.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string folder = Directory.CreateTempSubdirectory("game").FullName;
    MyGnomonController scene;
    bool paused;
    float loadedAt;

    protected GameTest()
    {
        Application.dataPath = Path.Combine(folder, "Data");
        GameState.audioOn = true;
        GameState.rotationSpeed = 25;
        GameState.pauseGame = false;
        Start();
    }

    protected static string SaveFile => Application.dataPath + "\\myGameData.txt";

    protected static string TraceFile => Application.dataPath + "\\myGameTrace.csv";

    protected void Start()
    {
        GameState.gameState = null;
        Session.Start();
        Do();
    }

    /// <summary>
    /// Types the lines, a wait frame by frame to see when a scene loads or the game pauses or goes
    /// on, which makes new clocks; false once the game has quit.
    /// </summary>
    protected bool Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            int frames = line.StartsWith("wait ") ? (int)Math.Round(float.Parse(line[5..], CultureInfo.InvariantCulture) * 60) : 1;
            for (int i = 0; i < frames; i++)
            {
                if (!Session.Do(line.StartsWith("wait ") ? "wait 0.0167" : line))
                    return false;
                if (Scenes.controller != scene || GameState.pauseGame != paused)
                {
                    scene = Scenes.controller;
                    paused = GameState.pauseGame;
                    loadedAt = Time.time;
                }
            }
        }
        return true;
    }

    /// <summary>Space in the middle of the hour when the clock stands at its mark.</summary>
    protected bool Press(int clock)
    {
        float hour = 360f / Config.num_divs_time / GameState.rotationSpeed;
        float wait = loadedAt + hour * (clock + 0.5f) - Time.time - 1 / 60f;
        while (wait < 0)
            wait += Config.num_divs_time * hour;
        return Do("wait " + wait.ToString(CultureInfo.InvariantCulture), "space");
    }

    protected static T Named<T>(string name) => Scenes.named[name].GetComponent<T>();

    protected static Vector3 At(string name) => Scenes.named[name].transform.position;

    // The views of the clocks in the scene now.
    protected static IView[] Views() =>
        GameObject.FindGameObjectsWithTag("Untagged").Select(o => o.GetComponent<IView>()).Where(v => v != null).ToArray();

    public void Dispose()
    {
        Directory.Delete(folder, true);
        Assert.Empty(SceneHost.errors);
    }
}
