// Shared helper: a fresh save at a chosen local hour, the example's scene, the host's commands and
// what they print.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    // Fresh save at local hour `hour`, the setup commands, then the scene; returns what it printed.
    public static string New(int hour, params string[] setup)
    {
        PlayerPrefs.DeleteAll();
        Hour(hour);
        foreach (string line in setup)
            Host.Run(line);
        return Capture(Scene.Build);
    }

    public static string Run(params string[] lines) => Capture(() => Array.ForEach(lines, Host.Run));

    public static string Capture(Action action)
    {
        TextWriter old = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        try { action(); }
        finally { Console.SetOut(old); }
        return writer.ToString();
    }

    // TZ such that DateTime.Now is at local hour h.
    public static void Hour(int h)
    {
        int off = ((h - DateTime.UtcNow.Hour) % 24 + 24) % 24;
        if (off > 14)
            off -= 24;
        Environment.SetEnvironmentVariable("TZ", off >= 0 ? "Etc/GMT-" + off : "Etc/GMT+" + -off);
        TimeZoneInfo.ClearCachedData();
    }

    // Seeds the generator so that its next Random.Range(0, max) is roll.
    public static void Seed(int roll, int max)
    {
        int seed = 0;
        while (true)
        {
            UnityEngine.Random.InitState(seed);
            if (UnityEngine.Random.Range(0, max) == roll)
                break;
            seed++;
        }
        UnityEngine.Random.InitState(seed);
    }

    // Every collider under the object off, as the window opened over it would leave them.
    public static void CollidersOff(string path)
    {
        foreach (Collider2D collider in GameObject.Find(path).GetComponentsInChildren<Collider2D>(true))
            collider.enabled = false;
    }

    public static T Get<T>(string path) => GameObject.Find(path).GetComponent<T>();

    public static bool Active(string path) => GameObject.Find(path).activeInHierarchy;

    public static int Int(string key) => EncryptedPlayerPrefs.GetInt(key);

    public static string Str(string key) => EncryptedPlayerPrefs.GetString(key);

    public static int Count(string text, string part) => text.Split(part).Length - 1;

    public static string Text(string path) => Get<EasyFontTextMesh>(path).Text;

    public static string Sprite(string path) => Get<SpriteRenderer>(path).sprite?.name;
}
