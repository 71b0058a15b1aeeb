using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game started as the example starts it, with its own data folder and output.</summary>
public sealed class Game : IDisposable
{
    public readonly StringWriter Output = new StringWriter();
    public readonly string Data = Path.Combine(Path.GetTempPath(), "birdhunt-tests", Guid.NewGuid().ToString("N"));

    public static string Internet
    {
        get
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "stubs", "internet"))) dir = dir.Parent;
            return Path.Combine(dir.FullName, "stubs", "internet");
        }
    }

    public Game(bool online = false, string data = null)
    {
        Data = data ?? Data;
        Engine.DataFolder = Data;
        Engine.InternetFolder = online ? Internet : null;
        Engine.Output = Output;
        Engine.Seed(7);
        // The scripts' singletons outlive a scene in one process; a new start begins without them.
        foreach (FieldInfo f in typeof(bowAndArrow).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            if (!f.FieldType.IsValueType && f.FieldType != typeof(string) && !f.IsLiteral && !f.IsInitOnly) f.SetValue(null, null);
        typeof(RewardBasedVideoAd).GetProperty("Instance").SetValue(null, Activator.CreateInstance(typeof(RewardBasedVideoAd), true));
        Host.Start();
    }

    public Game Do(params string[] commands)
    {
        foreach (string command in commands) Host.Execute(command);
        return this;
    }

    public GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);
    public T Get<T>(string name) => Find(name).GetComponent<T>();
    public bool Shown(string name) => Find(name)?.activeInHierarchy == true;
    public int Printed(string text) => Output.ToString().Split(text).Length - 1;

    public void Dispose()
    {
        Engine.Output = Console.Out;
        Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));
        if (Directory.Exists(Data)) Directory.Delete(Data, true);
    }
}

public static class Play
{
    /// <summary>Drags from behind the bow and lets go: the arrow flies at this angle, at full pull.</summary>
    public static Game Shoot(this Game game, float degrees = 0)
    {
        double a = degrees * Math.PI / 180, x = 312 - 32.4 * Math.Cos(a), y = 324 - 32.4 * Math.Sin(a);
        return game.Do($"touch {x:0.0} {y:0.0}", "release");
    }

    /// <summary>A still bird from the GameManager's prefabs, right in front of the bow.</summary>
    public static GameObject PlaceBird(this Game game, int prefab, float x = -2)
    {
        GameObject bird = UnityEngine.Object.Instantiate(game.Get<GameManager>("GameManager").birds[prefab], new Vector3(x, -2, -3), Quaternion.identity);
        game.Do("wait 0.02");
        foreach (Behaviour mover in bird.transform.GetComponentsInChildren<Behaviour>())
            if (mover is moveonpath || mover is MovingBird) mover.enabled = false;
        bird.transform.position = new Vector3(x, -2, -3);
        return bird;
    }

    public static Game Endless(this Game game) => game.Do("wait 0.1", "press PlayEndless", "wait 0.02").Quiet();

    /// <summary>No more birds spawn, so only the birds a test places fly.</summary>
    public static Game Quiet(this Game game)
    {
        game.Get<GameManager>("GameManager").spawnInterval = 1e6f;
        return game;
    }

    /// <summary>Shoots the arrows left into the sky until none is on the bow.</summary>
    public static Game Miss(this Game game, int times)
    {
        for (int i = 0; i < times; i++) game.Shoot(80).Do("wait 1");
        return game;
    }

    public static Game Level(this Game game, int level)
    {
        PlayerPrefs.SetInt("LockLevelID" + level, 1);
        return game.Do("wait 0.1", "press LevelModeButton", "press Levels", "press Level" + level, "press StartClose").Quiet();
    }
}
