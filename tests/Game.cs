using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene of the example's as a new run of the game and plays typed commands into it.
/// </summary>
static class Game
{
    public static void Start(int scene, params string[] commands)
    {
        EngineHost.Reset();
        Scenes.Register();
        EngineHost.LoadScene(scene);
        EngineHost.Frame();
        Play(commands);
    }

    public static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Execute(command);
        }
    }

    public static GameObject Get(string name)
    {
        return EngineHost.Find(name);
    }

    public static bool Shown(string name)
    {
        return Get(name).activeInHierarchy;
    }

    public static int Pref(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public static T Script<T>()
    {
        return EngineHost.Scripts.OfType<T>().First();
    }
}
