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

    public void Dispose()
    {
        Engine.Output = Console.Out;
        Assert.Empty(Engine.Errors);
        if (Directory.Exists(Data)) Directory.Delete(Data, true);
    }
}
